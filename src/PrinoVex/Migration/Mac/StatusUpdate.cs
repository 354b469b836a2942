namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// Export status sent to the GUI
    /// </summary>
    public class StatusUpdate
    {
        /// <summary>
        /// ExportToPST relays these objects from ZipReader to the GUI unchanged.
        /// </summary>
        public string FolderPath;
        public string FolderName;
        public string Subject;
        public long MailCount;
    }
}
