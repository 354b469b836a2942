// Stand-in for the Redemption COM library (Outlook's Extended MAPI), which cannot be had here.
// Folders and their items are kept in memory; the store's Save writes them out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// A folder of a store. Every folder that the stand-in makes is an RDOFolder2.
    /// </summary>
    public class RDOFolder
    {
        public string Name;
        public RDOFolders Folders;
        public RDOItems Items;
        /// <summary>
        /// 0 mail, 1 appointment, 2 contact: what Items.Add makes for this folder's own type.
        /// </summary>
        public int DefaultItemType;
        public RDOStore Store;
        internal RDOFolder m_oParent;

        internal RDOFolder(string p_strName, int p_iFolderType, RDOStore p_oStore, RDOFolder p_oParent)
        {
            Name = p_strName;
            DefaultItemType = p_iFolderType == 9 ? 1 : p_iFolderType == 10 ? 2 : 0;
            Store = p_oStore;
            m_oParent = p_oParent;
            Folders = new RDOFolders(this);
            Items = new RDOItems(this);
        }

        /// <summary>
        /// "\\Store\Parent\Child", with a '/' in a name written as %2F.
        /// </summary>
        public string FolderPath
        {
            get { return m_oParent == null ? @"\\" + Store.Name : m_oParent.FolderPath + @"\" + Name.Replace("/", "%2F"); }
        }

        /// <summary>
        /// Folder properties live in memory, so there is nothing to commit before the store saves.
        /// </summary>
        public void Save()
        {
        }

        public void Delete()
        {
            m_oParent.Folders.m_lstFolders.Remove(this);
        }

        internal XElement ToXml()
        {
            XElement oFolder = new XElement("folder", new XAttribute("name", Name), new XAttribute("path", FolderPath));
            foreach (RDOMail oItem in Items.m_lstItems)
            {
                oFolder.Add(oItem.ToXml());
            }
            foreach (RDOFolder oChild in Folders)
            {
                oFolder.Add(oChild.ToXml());
            }
            return oFolder;
        }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(string p_strName, int p_iFolderType, RDOStore p_oStore, RDOFolder p_oParent)
            : base(p_strName, p_iFolderType, p_oStore, p_oParent)
        {
        }
    }

    /// <summary>
    /// The subfolders of a folder, indexed from 1.
    /// </summary>
    public class RDOFolders : IEnumerable
    {
        internal List<RDOFolder> m_lstFolders = new List<RDOFolder>();
        private RDOFolder m_oParent;

        internal RDOFolders(RDOFolder p_oParent)
        {
            m_oParent = p_oParent;
        }

        public int Count
        {
            get { return m_lstFolders.Count; }
        }

        public RDOFolder this[int p_iIndex]
        {
            get { return m_lstFolders[p_iIndex - 1]; }
        }

        public RDOFolder Add(string p_strName, int p_iFolderType)
        {
            RDOFolder oFolder = new RDOFolder2(p_strName, p_iFolderType, m_oParent.Store, m_oParent);
            m_lstFolders.Add(oFolder);
            return oFolder;
        }

        /// <summary>
        /// Walks a snapshot, so that folders can be deleted during the walk.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_lstFolders.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// The items of a folder. An item joins the folder when it is saved.
    /// </summary>
    public class RDOItems
    {
        internal List<RDOMail> m_lstItems = new List<RDOMail>();
        private RDOFolder m_oFolder;

        internal RDOItems(RDOFolder p_oFolder)
        {
            m_oFolder = p_oFolder;
        }

        /// <summary>
        /// Makes an item by a default item type (0, 1, 2, 7) or a message class.
        /// </summary>
        public RDOMail Add(object p_oType)
        {
            string strType = Convert.ToString(p_oType);
            RDOMail oItem;
            if (strType == "1" || strType == "IPM.Appointment")
                oItem = new RDOAppointmentItem();
            else if (strType == "2" || strType == "IPM.Contact")
                oItem = new RDOContactItem();
            else if (strType == "7" || strType == "IPM.DistList")
                oItem = new RDODistListItem();
            else
                oItem = new RDOMail();
            oItem.m_oFolder = m_oFolder;
            return oItem;
        }
    }
}
