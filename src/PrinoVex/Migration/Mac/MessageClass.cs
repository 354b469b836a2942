using log4net;

namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// Settings and state that the program's parts share.
    /// </summary>
    internal class MessageClass
    {
        public static ILog m_objLogFile = LogManager.GetLogger(typeof(MessageClass));
        /// <summary>
        /// This program is the PST, CSV and vCard form, so the EML naming options stay hidden.
        /// </summary>
        public static bool bPSTForm = true;
        /// <summary>
        /// "OLMTOPST", "OLMTOCSV" or "OLMTOVCARD" once a target format is chosen.
        /// </summary>
        public static string strOptionSelected = "";
        public static string strAppName = "OLM Address Book Converter";
        /// <summary>
        /// The output folder that ExportControl makes under the chosen destination.
        /// </summary>
        public static string strFolderName = "OLM Address Book";
        public static string strCreatedPSTPath;
        public static string sEMLName;
        public static bool bFolderHierarchy;
        /// <summary>
        /// How many items the trial converts.
        /// </summary>
        public static int iDemoCount = 15;
        public static MainForm objMailForm;
    }
}
