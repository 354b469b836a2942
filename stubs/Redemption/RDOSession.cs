// Stand-in for the Redemption COM library (Outlook's Extended MAPI), which cannot be had here.
// Only the members that the program calls are written. A store lives in memory and is written
// out as a plain XML listing of its folders and items: that is not a real PST file.
using System.IO;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// A MAPI session. It opens PST stores; there is no profile or server behind it.
    /// </summary>
    public class RDOSession
    {
        public RDOStores Stores = new RDOStores();

        /// <summary>
        /// Logs on to the default profile. The stand-in has no profile, so there is nothing to open.
        /// </summary>
        public void Logon(object p_oProfile, object p_oPassword, object p_oShowDialog, object p_oNewSession, object p_oParentWnd, object p_oNoMail)
        {
        }

        /// <summary>
        /// Opens a new store at p_strPath under p_strDisplayName. Format, password and encryption
        /// have no meaning for the XML listing.
        /// </summary>
        public RDOPstStore LogonPstStore(string p_strPath, object p_oFormat, string p_strDisplayName, object p_oPassword, object p_oEncryption)
        {
            return Stores.AddPSTStore(p_strPath, p_oFormat, p_strDisplayName);
        }

        /// <summary>
        /// Ends the session. Stores are saved by their own Save, so nothing is left to write.
        /// </summary>
        public void Logoff()
        {
        }
    }

    /// <summary>
    /// The stores that a session has opened.
    /// </summary>
    public class RDOStores
    {
        public RDOPstStore AddPSTStore(string p_strPath, object p_oFormat, string p_strDisplayName)
        {
            return new RDOPstStore(p_strPath, p_strDisplayName);
        }
    }

    /// <summary>
    /// A message store with its IPM folder tree.
    /// </summary>
    public class RDOStore
    {
        public string Name;
        public RDOFolder IPMRootFolder;
    }

    /// <summary>
    /// A PST store. Its file is created at once and rewritten by every Save.
    /// </summary>
    public class RDOPstStore : RDOStore
    {
        private string m_strPath;

        public RDOPstStore(string p_strPath, string p_strDisplayName)
        {
            m_strPath = p_strPath;
            Name = p_strDisplayName;
            IPMRootFolder = new RDOFolder2(Name, 6, this, null);
            Save();
        }

        /// <summary>
        /// Makes sure that the default folders of a new store stand under the IPM root.
        /// </summary>
        public void ValidateIPMTree()
        {
            foreach (string strName in new[] { "Deleted Items", "Inbox", "Outbox", "Sent Items" })
            {
                IPMRootFolder.Folders.Add(strName, 6);
            }
        }

        /// <summary>
        /// Writes the folder tree, with every saved item and its properties, to the store's path.
        /// </summary>
        public void Save()
        {
            XElement oStore = new XElement("store", new XAttribute("name", Name));
            foreach (RDOFolder oFolder in IPMRootFolder.Folders)
            {
                oStore.Add(oFolder.ToXml());
            }
            File.WriteAllText(m_strPath, oStore.ToString());
        }
    }
}
