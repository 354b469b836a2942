namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// Constants that ZipFile hands to Redemption: folder types, the vCard save type, the
    /// attachment type and the sensitivity.
    /// </summary>
    internal class o_constantsRdo
    {
        public const int olFolderCalendar = 9;
        public const int olFolderContact = 10;
        public const int olVCard = 6;
        public const int olByValue = 1;
        public const int rdoSensitivityPrivate = 2;
    }
}
