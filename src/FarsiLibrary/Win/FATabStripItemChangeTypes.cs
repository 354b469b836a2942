namespace FarsiLibrary.Win
{
    /// <summary>
    /// The kind of change to the tab strip's item collection.
    /// </summary>
    public enum FATabStripItemChangeTypes
    {
        Added,
        Removed,
        Changed
    }
}
