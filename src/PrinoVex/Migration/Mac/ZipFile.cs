namespace PrinoVex.Migration.Mac
{
    using Redemption;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// An instance holds the state of one archive, and nothing in this class resets m_ContactCount
    /// or FirstTime. A second Read on the same instance therefore continues the count and the demo
    /// limit from where the first stopped, and it no longer accepts the split signature in front of
    /// the first entry.
    /// </summary>
    public class ZipFile
    {
        /// <summary>
        /// Raised after items are written. Within one pass the same StatusUpdate object is handed
        /// to every raise and its fields are changed in place, so a handler that keeps a reference
        /// sees later values.
        /// </summary>
        public event OnStatusUpdate StatusUpdate;
        /// <summary>
        /// Store folder under which createFolders builds the output folders, and whose
        /// DefaultItemType createMailItem uses. getFolderInstance strips its Store.Name from folder
        /// paths, so it must be set before any pass runs.
        /// </summary>
        internal RDOFolder RootFolder;
        /// <summary>
        /// Output directory for the CSV and vCard files. Paths are built by adding a backslash and
        /// a file or group name after it.
        /// </summary>
        internal string sPathToSave;
        internal string folderPath;
        
        /// <summary>
        /// Archive entries whose bytes are to be attached to mails, keyed by the same string as
        /// EmailAttachmentEntries. At the end of the header walk, each key is passed to
        /// addAttachment together with its ZipFileEntry.
        /// </summary>
        public ListDictionary AttachmentEntries = new ListDictionary();
        /// <summary>
        /// Attachment references collected from mail XML, keyed by attachment URL. Each value is an
        /// AttachmentObject whose FileNames and MailObjects lists grow in step, one pair per mail
        /// that refers to the URL.
        /// </summary>
        public ListDictionary EmailAttachmentEntries = new ListDictionary();
        /// <summary>
        /// Path of the archive opened by Read. Its name without extension also names the contacts
        /// CSV file.
        /// </summary>
        public string FileName;
        public int iFileCount = 0;
        /// <summary>
        /// Contacts.xml entry found by the header walk. Read starts a conversion only when this is
        /// set, and each contact pass decodes its bytes as UTF-8 XML.
        /// </summary>
        internal ZipFileEntry objContactXML;
        internal ZipFileEntry objCalendarXML;
        /// <summary>
        /// Groups.xml entry. When it is null, CreateContacts skips the group pass for every output
        /// type.
        /// </summary>
        internal ZipFileEntry objGroupXML;
       
        /// <summary>
        /// Contact folder of the last contact pass, set only when createFolders returned a folder.
        /// The group passes read its FolderPath and Name, and CreateGroup adds its items to it, so
        /// a contact pass must run first.
        /// </summary>
        internal RDOFolder m_objContact;
        /// <summary>
        /// Entries read by CreateCalendars, which casts each element to ZipFileEntry and parses its
        /// bytes as one calendar XML document.
        /// </summary>
        internal ArrayList m_objFileEntry = new ArrayList();
        /// <summary>
        /// Running count of contacts and groups written by this instance. It feeds MailCount in the
        /// status events and is compared with MessageClass.iDemoCount to stop early when
        /// Gadgets.Util.IsFullVersion returns false.
        /// </summary>
        internal int m_ContactCount = 0;
        /// <summary>
        /// The recurring flag of the appointment being read in the calendar pass.
        /// </summary>
        private string f_strIsRecc;
        /// <summary>
        /// CSV table shared by the contact pass and the CSV group pass. CreateContacts creates it
        /// with a Full Name column and clears its rows and columns between the two passes.
        /// </summary>
        private DataTable m_DataTable;
        /// <summary>
        /// Last row built by addRowToDataTable or addRowsToDataTableGroup; each call replaces it.
        /// </summary>
        private DataRow m_DataRow;
        /// <summary>
        /// True until the first entry is read. While it is set, readZipFileEntry accepts the
        /// split-archive signature in front of the first local header.
        /// </summary>
        private bool FirstTime = true;

        /// <summary>
        /// Only stores the archive path; no file is opened until Read.
        /// </summary>
        public ZipFile(string fileName)
        {
            this.FileName = fileName;
            this.AttachmentEntries = new ListDictionary();
            this.EmailAttachmentEntries = new ListDictionary();
        }

        /// <summary>
        /// On any error in a pass, the message is logged and thrown on, and the rest of that pass,
        /// plus the group pass after it, is skipped. An error in a single item is only logged.
        /// </summary>
        public void CreateContacts()
        {
            try
            {
                // An option value that matches no case converts nothing and raises no error.
                switch (MessageClass.strOptionSelected)
                {
                    // PST output saves each contact in the store, then turns each group into a
                    // distribution list in the folder the contact pass left in m_objContact.
                    case "OLMTOPST":
                        StartConversionToPST();
                        //Call the method to Create Group
                        if (objGroupXML != null)
                        {
                            CreateGroup();
                        }
                        break;
                    case "OLMTOCSV":
                        // The table is created here with only Full Name; the contact pass adds one
                        // column per contact field as it meets the field.
                        m_DataTable = new DataTable();
                        m_DataTable.Columns.Add("Full Name");
                        StartConversionToCSV();
                        // Emptying rows and columns lets CreateGroupCSV reuse the same table with
                        // the group layout; otherwise the group rows would also carry every
                        // contact column.
                        m_DataTable.Rows.Clear();
                        m_DataTable.Columns.Clear();
                        if (objGroupXML != null)
                        {
                            //Call the method to Create Group
                            CreateGroupCSV();
                        }
                        break;

                    // vCard output writes each contact as its own .vcf file under sPathToSave, and
                    // each group as a subfolder holding one .vcf per member.
                    case "OLMTOVCARD":
                        StartConversionToVCard();
                        if (objGroupXML != null)
                        {
                            //Call the method to Create Group
                            CreateGroupVCard();
                        }
                        break;
                }
                
            }
            catch (Exception exep)
            {
                // A failure rethrown by a pass is logged by that pass, again here, and once more
                // in Read before it leaves the class.
                MessageClass.m_objLogFile.Error("ZipReader  -> CreateContacts()  :: " + exep.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + exep.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
            
        }
        /// <summary>
        /// Writes Groups.csv with one row per group member. For each group node, it creates a store
        /// contact that carries the group name, adds a row of group name, member name and address
        /// for each member, and raises a status event. The demo limit shares m_ContactCount with
        /// the contact pass, so contacts already written use up the same allowance.
        /// </summary>
        private void CreateGroupCSV()
        {
            try
            {
                StatusUpdate objStatus = new StatusUpdate();

                //group nodes
                System.Xml.XmlDocument oDistListDoc = new System.Xml.XmlDocument();
                // Both are handed to ReadingXMLGroupFieldsCSV; oDistributionList comes back by ref
                // holding the contact created for the current group, whose FullName becomes the
                // status subject.
                RDOItems objDistListItems = null;
                RDOContactItem oDistributionList = null;
                
               string xmlData = Encoding.UTF8.GetString(this.objGroupXML.FileData);
               oDistListDoc.LoadXml(xmlData);


                // GetElementsByTagName finds group elements at any depth, in document order, so
                // rows follow the order of Groups.xml.
                XmlNodeList oGroupNodes = oDistListDoc.GetElementsByTagName("group");
                RDOFolder rdoGroupFolder = createFolders("Contact", o_constantsRdo.olFolderContact);
                // The status lines use m_objContact, which only the contact pass sets; this is why
                // a contact pass has to run before this method.
                objStatus.FolderPath = m_objContact.FolderPath;
                objStatus.FolderName = m_objContact.Name;
                // CreateContacts left the table empty, so these three columns form the whole group
                // layout, and addRowsToDataTableGroup writes to them by name.
                CreateDataTableColoumns(m_DataTable);

                
                    
                foreach (XmlNode distListNodeList in oGroupNodes)
                {
                    try
                    {
                        // Tested before each group, so with a demo count of 10 and ten contacts
                        // already written, no group row is added at all.
                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;
               
                        this.ReadingXMLGroupFieldsCSV(objDistListItems, rdoGroupFolder, ref oDistributionList,(XmlElement)distListNodeList, distListNodeList);
                        
                        // Counted only when the group's rows were built; if
                        // ReadingXMLGroupFieldsCSV throws, the catch below skips the count for
                        // that group.
                        m_ContactCount++;
                        // A group without a display name has an empty FullName, so its status
                        // subject becomes Not Available.
                        if (string.IsNullOrEmpty(oDistributionList.FullName) == false)
                            objStatus.Subject = oDistributionList.FullName;
                        else
                            objStatus.Subject = "Not Available";

                        objStatus.MailCount = m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }

                    }
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->CreateGroupCSV() Exception inreading single group node inside forloop :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    }

            }
                {
                    // Written once after the loop, so the file holds the rows of every group
                    // processed before the loop ended or hit the demo limit.
                    string strCsvFilePath = sPathToSave + "\\Groups.csv";
                    Gadgets.Util.CreateCSVFile(m_DataTable, strCsvFilePath, true);
                }

            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->CreateGroupCSV() Exception outside forloop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                throw;
            }
        }
        /// <summary>
        /// Adds the three group columns. DataTable.Columns.Add throws on a name that is already
        /// present, so this expects a table without these columns.
        /// </summary>
        private void CreateDataTableColoumns(DataTable p_DataTable)
        {
            p_DataTable.Columns.Add("GROUP NAME");
            p_DataTable.Columns.Add("MEMBER NAME");
            p_DataTable.Columns.Add("MEMBER EMAIL ADDRESS");
        }
        /// <summary>
        /// Adds a contact item to the folder and sets its FullName to the group's display name,
        /// then adds one table row per member. The created item reaches the caller through the ref
        /// parameter, and this method does not call Save on it.
        /// </summary>
        private void ReadingXMLGroupFieldsCSV(RDOItems p_Item, RDOFolder p_oContactFolder, ref RDOContactItem p_ContactItem, XmlElement p_Element, XmlNode p_oDistNode)
        {
            p_Item = p_oContactFolder.Items;
            //Adding Distribution List Item in Contact Folder
            p_ContactItem = (RDOContactItem)p_Item.Add(p_oContactFolder.DefaultItemType);
            // A group without a display name gives an empty string here, and every one of its rows
            // then has an empty GROUP NAME.
            p_ContactItem.FullName = RetrieveGroupProperties("OPFGroupCopyDisplayName", p_Element);
            //Adding members to the Group 
            XmlNodeList oDistMembers = p_Element.Clone().SelectNodes("//OPFGroupCopyMemberList//emailAddress");
            
            // The XPath starts with //, so it is run on a detached clone, which limits matches to
            // this group's member list; run on the element itself, // would search the whole
            // document.
            foreach (XmlNode oMember in oDistMembers)
            {
                try {
                    String sMemberAddress = "";
                    String sMemberName = "";
                    // A member that lacks an attribute gets an empty value for that column, and a
                    // row is still added with whatever the member has.
                    if (oMember.Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        sMemberAddress = sMemberAddress + RetrieveGroupMembers("OPFContactEmailAddressAddress", oMember);
                    }
                    if (oMember.Attributes["OPFContactEmailAddressName"] != null)
                    {
                        sMemberName = RetrieveGroupMembers("OPFContactEmailAddressName", oMember);
                    }
                    // All rows of one group take their group name from the same item, so they
                    // share one GROUP NAME.
                    addRowsToDataTableGroup(p_ContactItem.FullName, sMemberName, sMemberAddress);
                }
                catch (Exception Ex)
                {
                    MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFieldsVCard() Exception inreading single member from group and saving as vcardcontact :");
                    MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                    MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                }                


            }
            
        }
        /// <summary>
        /// Adds one group row after passing each value through Replace, and returns the row's index
        /// in the table. Any failure, such as a missing column, is swallowed: no row is added and 0
        /// is returned, the same value as a real first row.
        /// </summary>
        private int addRowsToDataTableGroup(string p_GroupName,string p_MemberName,string p_MemberAddress)
        {
            int iDataTableRowindex = 0;
            try
            {

                m_DataRow = m_DataTable.NewRow();
                // Replace turns a null value into an empty string, so each cell gets text.
                String DistListName = Replace(p_GroupName);
                String DistListMemberName = Replace(p_MemberName);
                String DistListMemberAddress = Replace(p_MemberAddress);
                m_DataRow["GROUP NAME"] = DistListName;
                m_DataRow["MEMBER NAME"] = DistListMemberName;
                m_DataRow["MEMBER EMAIL ADDRESS"] = DistListMemberAddress;
                
                m_DataTable.Rows.Add(m_DataRow);
                iDataTableRowindex = m_DataTable.Rows.IndexOf(m_DataRow);               

            }
            catch (Exception Ex) { }
            return iDataTableRowindex;
        }

        /// <summary>
        /// Removes carriage returns and line feeds from a value that contains a line feed or a
        /// comma; commas themselves stay. For example, "a\r\nb" becomes "ab" and "x,\r" becomes
        /// "x,", while "y\r", which has neither, is returned unchanged. A null value throws inside
        /// the try and comes back as an empty string.
        /// </summary>
        private string Replace(string p_Value)
        {            
            try
            {
                if (p_Value.Contains("\n"))
                {
                    p_Value = p_Value.Replace("\r", "").Replace("\n", "");
                }
                if (p_Value.Contains(","))
                {
                    p_Value = p_Value.Replace("\r", "").Replace("\n", "");
                }
            }
            catch (Exception Ex)
            {
                p_Value = "";
            }
            return p_Value;
        }
        /// <summary>
        /// Fills m_DataTable with one row per contact and writes it as &lt;archive name&gt;.csv
        /// under sPathToSave. It still creates the Contact folder under RootFolder and records it
        /// in m_objContact, and the group pass reads that folder for its status. One ContactFields
        /// object is reused for all contacts; ReadingXMLContactFields sets each field on every
        /// call, so a contact that is read completely carries nothing over from the one before.
        /// </summary>
        private void StartConversionToCSV()
        {
            #region try

            try
            {
                
                ContactFields objContactField = new ContactFields();
                StatusUpdate objStatus = new StatusUpdate();
                RDOFolder rdoFolder = createFolders("Contact", o_constantsRdo.olFolderContact);
                // Stays 0 throughout; addRowToDataTable returns it only when adding a row fails.
                int iDataTableRowIndex = 0;
                if (rdoFolder != null)
                {
                    m_objContact = rdoFolder;
                }
                // If createFolders returned null, this line throws, the pass logs and rethrows,
                // and no CSV file is written.
                objStatus.FolderPath = rdoFolder.FolderPath;
                objStatus.FolderName = rdoFolder.Name;

                //parsing into the xmlformat
                string xmlData = Encoding.UTF8.GetString(this.objContactXML.FileData);
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(xmlData);


                //Contact Node
                XmlNodeList oContactNodes = xmlDoc.GetElementsByTagName("contact");
                // Contact elements are found at any depth in document order, so rows follow the
                // order of Contacts.xml.
                foreach (System.Xml.XmlNode oContactNode in oContactNodes)
                    {
                        try
                        {
                        // With a demo count of 10, the loop stops when the eleventh contact is
                        // reached.
                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;

                        XmlElement oContactElement = (XmlElement)oContactNode;
                        // Overwrites the shared ContactFields object with this contact's values or
                        // empty strings; a date that fails to parse ends the read at that field
                        // and leaves the later fields unchanged.
                        ReadingXMLContactFields(oContactElement, oContactNode, objContactField);
                        // ConvertOLMTOCSV logs its own errors and does not throw, so the count and
                        // status below go ahead even for a contact whose row is incomplete.
                        ConvertOLMTOCSV(objContactField,m_DataTable, iDataTableRowIndex);
                        m_ContactCount++;
                        if (string.IsNullOrEmpty(objContactField.FirstName) == false)
                            objStatus.Subject = objContactField.FirstName;
                        else
                            objStatus.Subject = "Not Available";

                        objStatus.MailCount = this.m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }
                    }
                        catch (Exception Ex)
                        {
                            MessageClass.m_objLogFile.Error("ZipReader->StartConversionToCSV() Exception in reading a single node in forloop :");
                            MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                            MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                        }

                }

                    // The CSV is named after the archive: an archive at C:\in\Export.zip is
                    // written as sPathToSave\Export.csv.
                    var strUserInput = System.IO.Path.GetFileNameWithoutExtension(FileName);
                    string strCsvFilePath = sPathToSave + "\\" + strUserInput + ".csv";
                    Gadgets.Util.CreateCSVFile(m_DataTable, strCsvFilePath, true);
                
                
                
            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->StartConversionToCSV() Exception in method outside forloop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                throw;
            }
               

            #endregion
        }

        /// <summary>
        /// Adds a row for the contact, then copies every public field of ContactFields into the
        /// column of the same name, adding a column the first time a field name is met. Rows added
        /// earlier have no value in a column created later. Names and values go through Replace,
        /// and each value becomes text through ToString, so a null field throws in the loop; the
        /// outer catch logs it and the remaining fields of that contact stay empty. Date fields are
        /// written as DateTime.ToString gives them in the current culture, including
        /// DateTime.MinValue for a missing date.
        /// </summary>
        private void ConvertOLMTOCSV(ContactFields f_objContactField, DataTable m_DataTable,int p_RowIndex)
        {
            
            try
            {
                // Row index from addRowToDataTable; if adding the row failed, this is the caller's
                // 0, and the values below go to the first row.
                int iDatRow = addRowToDataTable(f_objContactField, m_DataTable, p_RowIndex);
            Type t = f_objContactField.GetType();

            Dictionary<string, object> data = new Dictionary<string, object>();
            // Type.GetFields without flags returns the public fields, static ones included;
            // private fields and properties are not exported.
            foreach (System.Reflection.FieldInfo f in t.GetFields())
            {
                data.Add(f.Name, f.GetValue(f_objContactField));
            }
            
               String columnName = string.Empty;
                String columnValue = string.Empty;

               
                
                    foreach (KeyValuePair<string, object> entry in data)
                    {
                        columnName = entry.Key;
                        columnValue = entry.Value.ToString();
                        try
                        {
                            columnValue = Replace(columnValue);
                            columnName = Replace(columnName);
                        }
                        catch (Exception Ex)
                        {
                            MessageClass.m_objLogFile.Error("ZipReader->ConvertOLMTOCSV() Exception in the Coloumn Value due to '\n',',','\r'characters in it. Initialise Coloumn name to Empty String :");
                            MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                            MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                            columnValue = "";
                        }
                        
                        // A field met for the first time becomes a new column at the right end,
                        // and its cells in earlier rows stay DBNull.
                        if (!m_DataTable.Columns.Contains(columnName))
                        {
                            m_DataTable.Columns.Add(columnName);
                            m_DataTable.Rows[iDatRow][columnName] = columnValue;
                        }
                        else
                        {
                            m_DataTable.Rows[iDatRow][columnName] = columnValue;
                        }
                     
                        
                    }
                
            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->ConvertOLMTOCSV()");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
            }
        }

        /// <summary>
        /// Adds a row whose Full Name is first, middle and last name joined with no separator and
        /// returns the row's index; for example, Ann, an empty middle name and Lee give AnnLee. On
        /// failure, it logs and returns the index passed in.
        /// </summary>
        private int addRowToDataTable(ContactFields p_ContactField, DataTable m_DataTable,int p_DataTableRowIndex)
        {

            try
            {
                m_DataRow = m_DataTable.NewRow();
                m_DataRow["Full Name"] = p_ContactField.FirstName + p_ContactField.MiddleName + p_ContactField.LastName;
                m_DataTable.Rows.Add(m_DataRow);

                p_DataTableRowIndex = m_DataTable.Rows.IndexOf(m_DataRow);               
            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->addRowToDataTable() Exception in adding row with the coloumn name as contact full name :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");

            }
            return p_DataTableRowIndex;
        }
        /// <summary>
        /// Writes each group as a subfolder of sPathToSave named after the group, holding one .vcf
        /// file per member. For each group node, ReadingXMLGroupFieldsVCard creates a contact item,
        /// then sets its name and address for each member in turn and saves it as a vCard. The
        /// group then counts once toward m_ContactCount and the demo limit, whatever its member
        /// count.
        /// </summary>
        private void CreateGroupVCard()
        {
            try
            {
                StatusUpdate objStatus = new StatusUpdate();

                //group nodes
                System.Xml.XmlDocument oDistListDoc = new System.Xml.XmlDocument();
                RDOItems objDistListItems = null;
                RDOContactItem oDistributionList = null;

                //parsing into the xmlformat
                string xmlData = Encoding.UTF8.GetString(this.objGroupXML.FileData);
                
                oDistListDoc.LoadXml(xmlData);


                XmlNodeList oGroupNodes = oDistListDoc.GetElementsByTagName("group");
                RDOFolder rdoGroupFolder = createFolders("Contact", o_constantsRdo.olFolderContact);
                // Like the CSV group pass, this reads the folder set by the contact pass.
                objStatus.FolderPath = m_objContact.FolderPath;
                objStatus.FolderName = m_objContact.Name;


                foreach (XmlNode distListNodeList in oGroupNodes)
                {
                    try
                    {

                        // Checked before each group, against the same count the contact pass used.
                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;

                        XmlElement distListElement = (XmlElement)distListNodeList;
                        // oDistributionList comes back by ref holding the item created for this
                        // group; its FullName, the group name, becomes the status subject.
                        ReadingXMLGroupFieldsVCard(objDistListItems, rdoGroupFolder, ref oDistributionList, distListElement, distListNodeList, objStatus);
                        m_ContactCount++;
                        if (string.IsNullOrEmpty(oDistributionList.FullName) == false)
                            objStatus.Subject = oDistributionList.FullName;
                        else
                            objStatus.Subject = "Not Available";

                        objStatus.MailCount = m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }

                    }
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->CreateGroupVCard() Exception inreading single group node inside forloop :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    }
                }
               
            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->CreateGroupVCard() Exception outside forloop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                throw;
            }
        }



        /// <summary>
        /// Uses one contact item for the whole group. Its FullName is set to the group name, and
        /// for each member the item's FirstName and Email1Address are set to that member's values
        /// before it is saved as a vCard. The file goes to
        /// sPathToSave\&lt;group&gt;\&lt;member&gt;.vcf, with both names made file-safe by
        /// ToFileName, so members with the same name share one path. A failure for one member is
        /// logged and the next member is tried.
        /// </summary>
        private void ReadingXMLGroupFieldsVCard(RDOItems p_Item, RDOFolder p_oContactFolder, ref RDOContactItem p_ContactItem, XmlElement p_Element, XmlNode p_Node, StatusUpdate p_objStatusUpdate)
        {
            try
            {
                
                p_Item = p_oContactFolder.Items;
                //Configure the distribution member as a vcard contact
                p_ContactItem = (RDOContactItem)p_Item.Add(p_oContactFolder.DefaultItemType);
                p_ContactItem.FullName = RetrieveGroupProperties("OPFGroupCopyDisplayName", p_Element);
                //Adding members to the Group 
                XmlNodeList oDistMembers = p_Element.Clone().SelectNodes("//OPFGroupCopyMemberList//emailAddress");



                RDOMail objsaveMail = null;
                foreach (XmlNode oMember in oDistMembers)
                {
                    try
                    {
                        String sMemberAddress = "";
                        String sMemberName = "";
                        if (oMember.Attributes["OPFContactEmailAddressAddress"] != null)
                        {
                            sMemberAddress = sMemberAddress + RetrieveGroupMembers("OPFContactEmailAddressAddress", oMember);
                        }
                        if (oMember.Attributes["OPFContactEmailAddressName"] != null)
                        {
                            sMemberName = RetrieveGroupMembers("OPFContactEmailAddressName", oMember);
                        }
                        // These overwrite the previous member's values on the same item before
                        // each save.
                        p_ContactItem.FirstName = sMemberName;
                        p_ContactItem.Email1Address = sMemberAddress;




                        objsaveMail = (RDOMail)p_ContactItem;
                        // For group Team and member Ann, this is sPathToSave\Team here, and the
                        // branch below extends it to sPathToSave\Team\Ann.vcf.
                        string sDistributionPathToSave = sPathToSave + "\\" + ToFileName(p_ContactItem.FullName);
                        try
                        {
                            // Both branches end with the same file path; the only difference is
                            // that the missing directory is created first.
                            if (!Directory.Exists(sDistributionPathToSave))
                            {
                                System.IO.Directory.CreateDirectory(sDistributionPathToSave);
                                sDistributionPathToSave = sDistributionPathToSave + "\\" + ToFileName(p_ContactItem.FirstName) + ".vcf";

                            }
                            else
                            {
                                sDistributionPathToSave = sDistributionPathToSave + "\\" + ToFileName(p_ContactItem.FirstName) + ".vcf";
                            }
                        }
                        catch (Exception Ex)
                        {
                            MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFieldsVCard() Exception increating Directory with the name of group. In this casethe directory will not be created :");
                            MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                            MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                            // The save below then uses sPathToSave unchanged as its path.
                            sDistributionPathToSave = sPathToSave;
                        }

                        if (objsaveMail != null)
                        {
                            objsaveMail.SaveAs(sDistributionPathToSave, o_constantsRdo.olVCard);
                        }
                    }
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFieldsVCard() Exception inreading single member from group and saving as vcardcontact :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    }

                    
                }
            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFieldsVCard() Outside the forloop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
            }
        }

    
        /// <summary>
        /// Makes a name usable as a file name. Null becomes empty, each character listed by
        /// Path.GetInvalidFileNameChars becomes an underscore, and a name made only of spaces and
        /// dots has its dots replaced. For example, a/b:c gives a_b_c, .. gives __, and an empty
        /// name stays empty.
        /// </summary>
        private string ToFileName(string p_Name)
        {
            string sName = p_Name ?? "";
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                sName = sName.Replace(ch, '_');
            }
            // The test is true only for a non-empty name that contains nothing but spaces and
            // dots, such as " . ", which becomes " _ ".
            if (sName.Length > 0 && sName.Trim(' ', '.').Length == 0)
            {
                sName = sName.Replace('.', '_');
            }
            return sName;
        }

        /// <summary>
        /// Writes each contact as a .vcf file under sPathToSave. ReadingXMLContactFields fills the
        /// shared ContactFields object, ConvertOLMTOPST turns it into a new contact item in the
        /// Contact folder, and SaveAs writes that item in vCard format. The item is not saved to
        /// the store with Save in this pass. m_ContactCount grows only after SaveAs returns, so a
        /// contact whose save throws is logged and does not count toward the demo limit.
        /// </summary>
        private void StartConversionToVCard()
        {
           
            #region try

            try
            {
               ContactFields objContactField = new ContactFields();
               StatusUpdate objStatus = new StatusUpdate();
                RDOContactItem objContactItem = null;
                RDOItems objContactItems = null;
                RDOMail objsaveMail = null;
                string strPathToSave = "";
                //create the specified folder in the new pst
                RDOFolder rdoFolder = createFolders("Contact", o_constantsRdo.olFolderContact);
                // m_objContact is set here as well, because the vCard group pass reads its path
                // and name.
                if (rdoFolder != null)
                {
                    m_objContact = rdoFolder;
                }
                objStatus.FolderPath = rdoFolder.FolderPath;
                objStatus.FolderName = rdoFolder.Name;

            //parsing into the xmlformat
            string xmlData = Encoding.UTF8.GetString(this.objContactXML.FileData);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(xmlData);


                //Contact Node
                XmlNodeList oContactNodes = xmlDoc.GetElementsByTagName("contact");
                foreach (System.Xml.XmlNode oContactNode in oContactNodes)
                {
                    try
                    {
                        strPathToSave = "";

                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;


                        XmlElement oContactElement = (XmlElement)oContactNode;
                        ReadingXMLContactFields(oContactElement, oContactNode, objContactField);
                        // ConvertOLMTOPST adds a new contact item on every call and returns it.
                        objContactItem = ConvertOLMTOPST(objContactItems, objContactItem, rdoFolder, objContactField);
                        objsaveMail = (RDOMail)objContactItem;
                        //Make the vcard file name safe: the full name may contain characters that are invalid in a file name
                        #region Vcard Path not Safe Added on August 9Th
                        if (string.IsNullOrEmpty(objContactItem.FullName) == false)
                        {
                            // The full name is made file-safe by the same character replacement as
                            // ToFileName, without its dot rule. For a full name AnnLee, the path
                            // is sPathToSave\AnnLee.vcf, and two contacts with the same full name
                            // get the same path.
                            string strToEvaluate = objContactItem.FullName;
                            char[] invalidFileChars = Path.GetInvalidFileNameChars();
                            foreach (char ch in invalidFileChars)
                            {
                                strToEvaluate = strToEvaluate.Replace(ch, '_');
                            }
                            strPathToSave = sPathToSave + "\\" + strToEvaluate + ".vcf";
                        }
                        else
                        {                         
                            // With no full name, the first name is used instead, and an empty
                            // first name as well gives the path sPathToSave\.vcf.
                            strPathToSave = sPathToSave + "\\" + ToFileName(objContactItem.FirstName) + ".vcf";
                        }
                        #endregion

                        if (objsaveMail != null)
                        {
                            objsaveMail.SaveAs(strPathToSave, o_constantsRdo.olVCard);
                            // Counted after the file is written, so the status count and the demo
                            // limit follow written files.
                            m_ContactCount++;
                        }
                        if (string.IsNullOrEmpty(objContactItem.FullName) == false)
                            objStatus.Subject = objContactItem.FullName;
                        else
                            objStatus.Subject = "Not Available";

                        objStatus.MailCount = m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }
            
            }
                    
                       
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->StartConversionToVCard() Exception in reading a single node in the forloop :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    }
                }

            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->StartConversionToVCard() Exception in method outside for loop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                throw;
            }

            #endregion
        }

        /// <summary>
        /// Saves one store contact per contact element into the Contact folder under RootFolder,
        /// sets m_objContact for the group pass, and raises a status event after each saved item.
        /// The count and the demo limit advance only for items whose Save returned.
        /// </summary>
        private void StartConversionToPST()
        {
            #region try

            try
            {
                ContactFields objContactField = new ContactFields(); 
                StatusUpdate objStatus = new StatusUpdate(); 
                RDOContactItem oContactItem = null;
                RDOItems objContactItems = null;

                RDOFolder rdoFolder = createFolders("Contact", o_constantsRdo.olFolderContact);
                if (rdoFolder != null)
                {
                    m_objContact = rdoFolder;
                }
                objStatus.FolderPath = rdoFolder.FolderPath;
                objStatus.FolderName = rdoFolder.Name;

                //parsing into the xmlformat
                string xmlData = Encoding.UTF8.GetString(this.objContactXML.FileData);
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(xmlData);


                //Contact Node
                XmlNodeList oContactNodes = xmlDoc.GetElementsByTagName("contact");
                foreach (XmlNode oContactNode in oContactNodes)
                {
                    try
                    {
                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;

                        XmlElement oContactElement = (XmlElement)oContactNode;
                        ReadingXMLContactFields(oContactElement, oContactNode, objContactField);
                        // Each call adds a new item to the folder, and oContactItem takes the
                        // newest one.
                        oContactItem = ConvertOLMTOPST(objContactItems, oContactItem, rdoFolder, objContactField);

                        // ConvertOLMTOPST returns the item even when copying some fields failed,
                        // so a partly filled contact is still saved.
                        if (oContactItem != null)
                        {
                            oContactItem.Save();
                            m_ContactCount++;
                        }
                         // The subject shows the FullName the item reports after saving.
                         if (string.IsNullOrEmpty(oContactItem.FullName) == false)
                            objStatus.Subject = oContactItem.FullName;
                        else
                            objStatus.Subject = "Not Available";

                        objStatus.MailCount = m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }
                        
                    }
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->StartConversionToPST() Exception in reading a single node in forloop :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");

                    }
                }


            }
            catch (Exception Ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader->StartConversionToPST() Exception in method outside for loop :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                throw;
            }

            #endregion
        }

       
        /// <summary>
        /// Adds a new contact item to the folder's Items and copies the parsed fields onto it.
        /// FullName is first, middle and last name joined without spaces, so Ann, Q and Lee give
        /// AnnQLee. An error while copying is logged, and the item is returned with the fields set
        /// before the failing one. Adding the item is outside the try, so a failure there reaches
        /// the caller's per-contact catch.
        /// </summary>
        private RDOContactItem ConvertOLMTOPST(RDOItems p_Item, RDOContactItem p_ContactItem, RDOFolder p_oContactFolder, ContactFields p_objContactField)
        {
            
            p_Item = p_oContactFolder.Items;
            //create a new contact item in new pst
            p_ContactItem = (RDOContactItem)(p_Item.Add(p_oContactFolder.DefaultItemType));

            
                //Assigning the Contact fields property to RDOContactItem Object :: 

            try
            {
                p_ContactItem.FirstName = p_objContactField.FirstName;
                p_ContactItem.LastName = p_objContactField.LastName;
                p_ContactItem.MiddleName = p_objContactField.MiddleName;
                p_ContactItem.FullName = p_objContactField.FirstName + p_objContactField.MiddleName + p_objContactField.LastName;
                p_ContactItem.Email1Address = p_objContactField.Email1Address;
                p_ContactItem.Email2Address = p_objContactField.Email2Address;
                p_ContactItem.Email3Address = p_objContactField.Email3Address;
                // Anniversary and Birthday receive DateTime.MinValue when the XML had no such tag.
                p_ContactItem.Anniversary = p_objContactField.Anniversary;
                p_ContactItem.AssistantTelephoneNumber = p_objContactField.AssistantTelephoneNumber;
                p_ContactItem.Birthday = p_objContactField.Birthday;
                p_ContactItem.BusinessAddressCity = p_objContactField.BusinessAddressCity;
                p_ContactItem.CompanyName = p_objContactField.CompanyNameOLM;
                p_ContactItem.Department = p_objContactField.Department;
                p_ContactItem.BusinessFaxNumber = p_objContactField.BusinessFaxNumber;
                p_ContactItem.BusinessHomePage = p_objContactField.BusinessHomePage;
                p_ContactItem.BusinessTelephoneNumber = p_objContactField.BusinessTelephoneNumber;
                p_ContactItem.BusinessAddressState= p_objContactField.BusinessAddressState;
                p_ContactItem.BusinessAddressCountry = p_objContactField.BusinessAddressCountry;
                p_ContactItem.BusinessAddressStreet = p_objContactField.BusinessAddressStreet;
                p_ContactItem.Business2TelephoneNumber = p_objContactField.Business2TelephoneNumber;
                p_ContactItem.JobTitle = p_objContactField.JobTitile;
                p_ContactItem.BusinessAddressPostalCode = p_objContactField.BusinessAddressPostalCode;
                p_ContactItem.MobileTelephoneNumber = p_objContactField.MobileTelephoneNumber;
                p_ContactItem.HomeAddressCity = p_objContactField.HomeAddressCity;
                p_ContactItem.HomeAddressCountry = p_objContactField.HomeAddressCountry;
                p_ContactItem.HomeFaxNumber = p_objContactField.HomeFaxNumber;
                p_ContactItem.HomeTelephoneNumber = p_objContactField.HomeTelephoneNumber;
                p_ContactItem.Home2TelephoneNumber = p_objContactField.Home2TelephoneNumber;
              
                p_ContactItem.HomeAddressState= p_objContactField.HomeAddressState;
                p_ContactItem.HomeAddressStreet= p_objContactField.HomeAddressStreet;
                p_ContactItem.WebPage = p_objContactField.WebPage;
                p_ContactItem.HomeAddressPostalCode = p_objContactField.HomeAddressPostalCode;
                p_ContactItem.Hobby = p_objContactField.Hobby;
                p_ContactItem.NickName = p_objContactField.NickName;
                p_ContactItem.PagerNumber = p_objContactField.PagerNumber;
                // The notes text becomes the contact's body.
                p_ContactItem.Body = p_objContactField.Body;
            }
            catch(Exception Ex)
            {
                 MessageClass.m_objLogFile.Error("ZipReader->ConvertOLMTOPST() Exception in assigningvalues from contact field object to RDOContactItem object :");
                MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
            }

            return p_ContactItem;
            
        }
        /// <summary>
        /// Every tag is read from within this contact element; the e-mail addresses are searched
        /// in a clone of it.
        /// </summary>
        private void ReadingXMLContactFields(XmlElement oContactElement, XmlNode oContactNode, ContactFields p_objContactField)
            {
                
                // Each tag is looked up twice, once to test and once to read. GetElementsByTagName
                // searches all descendants, so only the first match in document order is used, and
                // the XmlNodeList indexer returns null when nothing matched, which selects the
                // else branch.
                try
                {
                    //Name
                    if (oContactElement.GetElementsByTagName("OPFContactCopyFirstName")[0] != null)
                        p_objContactField.FirstName = oContactElement.GetElementsByTagName("OPFContactCopyFirstName")[0].InnerText;
                    else
                        p_objContactField.FirstName = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyLastName")[0] != null)
                        p_objContactField.LastName = oContactElement.GetElementsByTagName("OPFContactCopyLastName")[0].InnerText;
                    else
                        p_objContactField.LastName = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyMiddleName")[0] != null)
                        p_objContactField.MiddleName = oContactElement.GetElementsByTagName("OPFContactCopyMiddleName")[0].InnerText;
                    else
                        p_objContactField.MiddleName = "";

                // The XPath starts with "//", so it runs on a clone of the contact, which keeps the
                // search to this contact's own addresses.
                XmlNodeList oEmailAddresses1 = oContactNode.Clone().SelectNodes("//OPFContactCopyDefaultEmailAddress//contactEmailAddress");
                // Only the first matching address is taken, so a contact with several default
                // addresses keeps the first in document order.
                if (oEmailAddresses1 != null)
                    {
                    if (oEmailAddresses1.Count > 0)
                    {
                        // A missing attribute gives an empty address.
                        if (oEmailAddresses1[0].Attributes["OPFContactEmailAddressAddress"] != null)
                        {
                            p_objContactField.Email1Address = oEmailAddresses1[0].Attributes["OPFContactEmailAddressAddress"].Value;
                        }
                        else
                            p_objContactField.Email1Address = "";
                    }
                    else
                        p_objContactField.Email1Address = "";
                }
                else
                        p_objContactField.Email1Address = "";
                     
                // Email2Address comes from the first address in the first list, with the same
                // first-match and empty-default rules.
                XmlNodeList oEmailAddresses2 = oContactNode.Clone().SelectNodes("//OPFContactCopyEmailAddressList1//contactEmailAddress");
                if (oEmailAddresses2 != null)
                {
                    if (oEmailAddresses2.Count > 0)
                    {
                    if (oEmailAddresses2[0].Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        p_objContactField.Email2Address = oEmailAddresses2[0].Attributes["OPFContactEmailAddressAddress"].Value;
                    }
                    else
                        p_objContactField.Email2Address = "";
                    }
                    else
                        p_objContactField.Email2Address = "";

                }
                else
                        p_objContactField.Email2Address = "";
                  
                // Email3Address comes from the second list in the same way.
                XmlNodeList oEmailAddresses3 = oContactNode.Clone().SelectNodes("//OPFContactCopyEmailAddressList2//contactEmailAddress");
                if (oEmailAddresses3 != null)
                {
                    if (oEmailAddresses3.Count > 0)
                    {
                    if (oEmailAddresses3[0].Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        p_objContactField.Email3Address = oEmailAddresses3[0].Attributes["OPFContactEmailAddressAddress"].Value;
                    }
                    else
                        p_objContactField.Email3Address = "";

                    }
                    else
                        p_objContactField.Email3Address = "";

                }
                else
                        p_objContactField.Email3Address = "";
                 
                    //Anniversary
                if (oContactElement.GetElementsByTagName("OPFContactCopyAnniversary")[0] != null)
                {
                    
                    // Convert.ToDateTime parses with the current culture, so text it cannot parse
                    // throws, and the catch ends the read at this field.
                    p_objContactField.Anniversary = System.Convert.ToDateTime(oContactElement.GetElementsByTagName("OPFContactCopyAnniversary")[0].InnerText);
                }
                else
                    p_objContactField.Anniversary = System.DateTime.MinValue;


                    //Assistant

                    if (oContactElement.GetElementsByTagName("OPFContactCopyAssistantPhone")[0] != null)
                        p_objContactField.AssistantTelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyAssistantPhone")[0].InnerText;
                    else
                        p_objContactField.AssistantTelephoneNumber = "";

                    //Birthday
                if (oContactElement.GetElementsByTagName("OPFContactCopyBirthday")[0] != null)
                {
                    // The birthday follows the same rule: a missing tag gives DateTime.MinValue,
                    // and unparsable text ends the read.
                    p_objContactField.Birthday = System.Convert.ToDateTime(oContactElement.GetElementsByTagName("OPFContactCopyBirthday")[0].InnerText);
                }
                else
                    p_objContactField.Birthday = System.DateTime.MinValue;



                //Business Address

                if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessCity")[0] != null)
                        p_objContactField.BusinessAddressCity = oContactElement.GetElementsByTagName("OPFContactCopyBusinessCity")[0].InnerText;
                    else
                        p_objContactField.BusinessAddressCity = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessCompany")[0] != null)
                        p_objContactField.CompanyNameOLM = oContactElement.GetElementsByTagName("OPFContactCopyBusinessCompany")[0].InnerText;
                    else
                        p_objContactField.CompanyNameOLM = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessCountry")[0] != null)
                        p_objContactField.BusinessAddressCountry = oContactElement.GetElementsByTagName("OPFContactCopyBusinessCountry")[0].InnerText;
                    else
                        p_objContactField.BusinessAddressCountry = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessDepartment")[0] != null)
                        p_objContactField.Department = oContactElement.GetElementsByTagName("OPFContactCopyBusinessDepartment")[0].InnerText;
                    else
                        p_objContactField.Department = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessFax")[0] != null)
                        p_objContactField.BusinessFaxNumber = oContactElement.GetElementsByTagName("OPFContactCopyBusinessFax")[0].InnerText;
                    else
                        p_objContactField.BusinessFaxNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessHomePage")[0] != null)
                        p_objContactField.BusinessHomePage = oContactElement.GetElementsByTagName("OPFContactCopyBusinessHomePage")[0].InnerText;
                    else
                        p_objContactField.BusinessHomePage = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessPhone")[0] != null)
                        p_objContactField.BusinessTelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyBusinessPhone")[0].InnerText;
                    else
                        p_objContactField.BusinessTelephoneNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessStreetAddress")[0] != null)
                        p_objContactField.BusinessAddressStreet = oContactElement.GetElementsByTagName("OPFContactCopyBusinessStreetAddress")[0].InnerText;
                    else
                        p_objContactField.BusinessAddressStreet = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessState")[0] != null)
                        p_objContactField.BusinessAddressState = oContactElement.GetElementsByTagName("OPFContactCopyBusinessState")[0].InnerText;
                    else
                        p_objContactField.BusinessAddressState = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessPhone2")[0] != null)
                        p_objContactField.Business2TelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyBusinessPhone2")[0].InnerText;
                    else
                        p_objContactField.Business2TelephoneNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessTitle")[0] != null)
                        p_objContactField.JobTitile = oContactElement.GetElementsByTagName("OPFContactCopyBusinessTitle")[0].InnerText;
                    else
                        p_objContactField.JobTitile = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyBusinessZip")[0] != null)
                        p_objContactField.BusinessAddressPostalCode = oContactElement.GetElementsByTagName("OPFContactCopyBusinessZip")[0].InnerText;
                    else
                        p_objContactField.BusinessAddressPostalCode = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyCellPhone")[0] != null)
                        p_objContactField.MobileTelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyCellPhone")[0].InnerText;
                    else
                        p_objContactField.MobileTelephoneNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeCity")[0] != null)
                        p_objContactField.HomeAddressCity = oContactElement.GetElementsByTagName("OPFContactCopyHomeCity")[0].InnerText;
                    else
                        p_objContactField.HomeAddressCity = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeCountry")[0] != null)
                        p_objContactField.HomeAddressCountry = oContactElement.GetElementsByTagName("OPFContactCopyHomeCountry")[0].InnerText;
                    else
                        p_objContactField.HomeAddressCountry = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeFax")[0] != null)
                        p_objContactField.HomeFaxNumber = oContactElement.GetElementsByTagName("OPFContactCopyHomeFax")[0].InnerText;
                    else
                        p_objContactField.HomeFaxNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomePhone")[0] != null)
                        p_objContactField.HomeTelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyHomePhone")[0].InnerText;
                    else
                        p_objContactField.HomeTelephoneNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomePhone2")[0] != null)
                        p_objContactField.Home2TelephoneNumber = oContactElement.GetElementsByTagName("OPFContactCopyHomePhone2")[0].InnerText;
                    else
                        p_objContactField.Home2TelephoneNumber = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeState")[0] != null)
                        p_objContactField.HomeAddressState = oContactElement.GetElementsByTagName("OPFContactCopyHomeState")[0].InnerText;
                    else
                        p_objContactField.HomeAddressState = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeStreetAddress")[0] != null)
                        p_objContactField.HomeAddressStreet = oContactElement.GetElementsByTagName("OPFContactCopyHomeStreetAddress")[0].InnerText;
                    else
                        p_objContactField.HomeAddressStreet = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeWebPage")[0] != null)
                        p_objContactField.WebPage = oContactElement.GetElementsByTagName("OPFContactCopyHomeWebPage")[0].InnerText;
                    else
                        p_objContactField.WebPage = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyHomeZip")[0] != null)
                        p_objContactField.HomeAddressPostalCode = oContactElement.GetElementsByTagName("OPFContactCopyHomeZip")[0].InnerText;
                    else
                        p_objContactField.HomeAddressPostalCode = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyInterests")[0] != null)
                        p_objContactField.Hobby = oContactElement.GetElementsByTagName("OPFContactCopyInterests")[0].InnerText;
                    else
                        p_objContactField.Hobby = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyNickName")[0] != null)
                        p_objContactField.NickName = oContactElement.GetElementsByTagName("OPFContactCopyNickName")[0].InnerText;
                    else
                        p_objContactField.NickName = "";

                    if (oContactElement.GetElementsByTagName("OPFContactCopyPager")[0] != null)
                        p_objContactField.PagerNumber = oContactElement.GetElementsByTagName("OPFContactCopyPager")[0].InnerText;
                    else
                        p_objContactField.PagerNumber = "";

                    // The plain notes become the contact body; this is the last field read.
                    if (oContactElement.GetElementsByTagName("OPFContactCopyNotesPlain")[0] != null)
                        p_objContactField.Body = oContactElement.GetElementsByTagName("OPFContactCopyNotesPlain")[0].InnerText;
                    else
                        p_objContactField.Body = "";
                }
                catch (Exception Ex)
                {
                    MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLContactFields() Exception inreading a properties from XML and assigning them to contactfield object :");
                    MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                    MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                }
            }

        
       
        /// <summary>
        /// Reads the whole archive, then converts the contacts. An error that reaches this method,
        /// such as an archive that cannot be opened, is logged and thrown on to the caller.
        /// </summary>
        public void Read()
        {
            FileStream zipFile = null;
            BinaryReader zipFileReader = null;
            try
            {
                // The file is opened for reading only, so a read-only archive opens, while a writer
                // elsewhere blocks the open. It stays open until the conversion is done, since
                // attachment copying needs it.
                zipFile = new FileStream(this.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // Walks the whole archive and copies queued attachments out in its finally block,
                // so every entry has been seen by the time the check below runs.
                this.readLocalHeaderFiles(zipFile, zipFileReader);
                // Only the contacts entry starts a conversion; an archive with Groups.xml but no
                // Contacts.xml produces nothing.
                if (objContactXML != null)
                {
                    //function to create more then one contacts
                    this.CreateContacts();
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader  -> Read()  :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                throw;
            }
            finally
            {
                if (zipFileReader != null)
                {
                    zipFileReader.Close();
                }
                if (zipFile != null)
                {
                    // The stream is closed only here, after the attachments were copied and the
                    // conversion ran.
                    zipFile.Close();
                }
            }
        }
        
       /// <summary>
       /// Turns each group node into a distribution list in m_objContact, saves it and raises a
       /// status event, so it depends on the PST contact pass having set m_objContact. Loading the
       /// XML and reading the folder's path and name happen outside the try, so a malformed
       /// Groups.xml or a missing folder reaches CreateContacts. Errors inside the loop are only
       /// logged.
       /// </summary>
       private void CreateGroup()
        {
            
                StatusUpdate objStatus = new StatusUpdate();
                System.Xml.XmlDocument oDistListDoc = new System.Xml.XmlDocument();
                RDODistListItem oDistributionList = null;
                //parsing into the xmlformat
                string xmlData = Encoding.UTF8.GetString(this.objGroupXML.FileData);

                oDistListDoc.LoadXml(xmlData);
                XmlNodeList oGroupNodes = oDistListDoc.GetElementsByTagName("group");


            objStatus.FolderPath = m_objContact.FolderPath;
            objStatus.FolderName = m_objContact.Name;
            try
            {
                foreach (XmlNode f_oDistNode in oGroupNodes)
                {
                    try
                    {
                        // With the demo limit, contacts already saved use up the same allowance as
                        // groups.
                        if (Gadgets.Util.IsFullVersion() == false &&
                            m_ContactCount >= MessageClass.iDemoCount)
                            break;

                        // Passing null in means that a failure in Items.Add comes back as null, so
                        // nothing is saved for that group.
                        oDistributionList = null;
                        XmlElement oDistListElement = (XmlElement)f_oDistNode;
                        oDistributionList = ReadingXMLGroupFields(oDistributionList, oDistListElement, f_oDistNode, objStatus);
                        if (oDistributionList != null)
                        {
                            // Saved before the count, so only saved lists are counted.
                            oDistributionList.Save();
                            m_ContactCount++;
                        }

                        // A group without a name keeps the previous group's subject in the status;
                        // a null list throws here, and the group is logged, not counted.
                        if (string.IsNullOrEmpty(oDistributionList.DLName) == false)
                            objStatus.Subject = oDistributionList.DLName;

                        objStatus.MailCount = m_ContactCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(objStatus);
                        }
                    }
                    catch (Exception Ex)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader->CreateGroup() Exception inreading a single node of distlist in forloop :");
                        MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                        MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    }
                }
            }
            catch (Exception Ex)
            {
                // This catch only logs, so an error outside the per-group catch does not reach the
                // caller.
                MessageClass.m_objLogFile.Error("Exception in reading group properties :: " + Ex.StackTrace);

            }
        }
            
            
         /// <summary>
         /// Creates an IPM.DistList item in m_objContact and fills its categories, name, members
         /// and notes from the group element. A member whose read fails is still added as an empty
         /// entry, so the list keeps one entry per member node. An error outside the member loop is
         /// logged, and the partly filled item is returned for CreateGroup to save.
         /// </summary>
         private RDODistListItem ReadingXMLGroupFields(RDODistListItem p_objDistList, XmlElement oDistListElement, XmlNode f_oDistNode,StatusUpdate p_StatusUpdate)
         {
             try
             {
            p_objDistList = (RDODistListItem)m_objContact.Items.Add("IPM.DistList");

            // RetrieveGroupProperties gives an empty string for a missing tag, so a group without
            // categories gets empty Categories.
            p_objDistList.Categories = RetrieveGroupProperties("OPFGroupCopyCategoryList", oDistListElement);
            p_objDistList.DLName = RetrieveGroupProperties("OPFGroupCopyDisplayName", oDistListElement);
            
            // The XPath starts with "//", so it runs on a clone of the group, which keeps the search
            // to this group's own members.
            XmlNodeList oDistMembers = oDistListElement.Clone().SelectNodes("//OPFGroupCopyMemberList//emailAddress");

         
            foreach (XmlNode oMember in oDistMembers)
            {
                try
                {
                    String sMemberAddress = "";
                    String sMemberName = "";
                    if (oMember.Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        sMemberAddress = sMemberAddress + RetrieveGroupMembers("OPFContactEmailAddressAddress", oMember);
                    }
                    if (oMember.Attributes["OPFContactEmailAddressName"] != null)
                    {
                        sMemberName = RetrieveGroupMembers("OPFContactEmailAddressName", oMember);
                    }
                    // Name and address are passed as read, with an empty third argument.
                    p_objDistList.AddMemberEx(sMemberName, sMemberAddress, "");
                }
                catch (Exception Ex)
                {
                    MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFields() Exception inreading a member from XML for contact group.In this case initialise sMemberName and SMemberAddresses to Empty String :");
                    MessageClass.m_objLogFile.Error("Message: " + Ex.Message);
                    MessageClass.m_objLogFile.Error("StackTrace: " + Ex.StackTrace + "============================================================");
                    p_objDistList.AddMemberEx("", "", "");
                } 
            }

            // The notes are read after the members, so an error in the member loop setup skips
            // them.
            p_objDistList.Body = RetrieveGroupProperties("OPFGroupCopyNotesPlain", oDistListElement);
             }
             catch (Exception exep)
             {
                 MessageClass.m_objLogFile.Error("ZipReader->ReadingXMLGroupFields() :: " + exep.Message);
                 MessageClass.m_objLogFile.Error("Exception in reading group properties :: " + exep.StackTrace);
             }
            return p_objDistList;
        }

         /// <summary>
         /// Returns the inner text of the first descendant with the tag. When there is none, the
         /// indexer's null throws, and the error is caught, logged and turned into an empty string.
         /// </summary>
         private string RetrieveGroupProperties(string p_PropertyName, XmlElement p_oDistListElement)
         {
             string sRetrivedProperty = null;
             try
             {
                 sRetrivedProperty = p_oDistListElement.GetElementsByTagName(p_PropertyName)[0].InnerText;
             }
             catch (Exception exep)
             {
                 sRetrivedProperty = "";
                 MessageClass.m_objLogFile.Error("RetrieveGroupProperties" + exep.Message);
             }
             return sRetrivedProperty;
         }
         /// <summary>
         /// Returns the value of the named attribute, or an empty string without logging when it is
         /// missing.
         /// </summary>
         private string RetrieveGroupMembers(string p_PropertyName, XmlNode p_oNode)
         {
             string sRetrivedProperty = null;
             try
             {
                 sRetrivedProperty = p_oNode.Attributes[p_PropertyName].Value;
             }
             catch (Exception exep)
             {
                 sRetrivedProperty = "";
             }
             return sRetrivedProperty;
         }
        /// <summary>
        /// Nothing calls it. It processes every entry in m_objFileEntry as calendar
        /// XML.
        /// </summary>
        private void CreateCalendars()
        {
           
            try
            {
                StatusUpdate objStatus = new StatusUpdate();
                int iCalCount = 0;   
                RDOAppointmentItem f_objAppointment = null;
                RDOItems objCalendarItems = null;
                
                // All calendar entries go into one Calendar folder under RootFolder.
                RDOFolder rdoFolder = createFolders("Calendar", o_constantsRdo.olFolderCalendar);

                for (int i = 0; i < m_objFileEntry.Count; i++)
                {
                    // objCalendarXML is reassigned for each entry, so after the loop it holds the
                    // last one.
                    objCalendarXML = (ZipFileEntry)m_objFileEntry[i];
                    //parsing into the xmlformat
                    string xmlData = Encoding.UTF8.GetString(this.objCalendarXML.FileData);
                    // iCalCount is passed by value and stays 0 here, so MailCount in the status
                    // events starts again from 1 for each calendar file.
                    addCalendarToPST(ref f_objAppointment, ref objCalendarItems, rdoFolder, xmlData, iCalCount, objStatus);                    
                }

            }
            catch (Exception Ex)
            {
                
                MessageClass.m_objLogFile.Error("Zipreader class -> CreateCalendars() : " + Ex.Message);
            }
        }

        /// <summary>
        /// Adds and saves one appointment per appointments/appointment node of one calendar XML
        /// document. It copies subject, text, location, categories, privacy, reminder, all-day
        /// flag, times, attendees, busy status and a yearly recurrence. A failure in one
        /// appointment is logged, that appointment is not saved, and the loop goes on with the
        /// next. The ref parameters come back holding the folder's Items and the last appointment
        /// created.
        /// </summary>
        private void addCalendarToPST(ref RDOAppointmentItem f_objAppointment, ref RDOItems objCalendarItems, RDOFolder oCalendarFolder, string xmlData, int p_CalCount, StatusUpdate p_statusObj)
        {
            try
            {
           
                
            System.Xml.XmlDocument oCalendarDoc = new System.Xml.XmlDocument();

                oCalendarDoc.LoadXml(xmlData);
            // The path is relative to the document node, so the root element must be named
            // appointments; any other root yields no nodes and nothing is added.
            XmlNodeList oCalendarNodes = oCalendarDoc.SelectNodes("appointments/appointment");
            RDORecurrencePattern recurrencePattern = null;
           p_statusObj.FolderPath = oCalendarFolder.FolderPath;
           p_statusObj.FolderName = oCalendarFolder.Name;

                foreach (XmlNode f_oCalendarNode in oCalendarNodes)
                {
                    try
                    {



                        XmlElement oCalendarElement = (XmlElement)f_oCalendarNode;

                        objCalendarItems = oCalendarFolder.Items;
                        // The appointment is created in the folder's default item type before any
                        // field is read.
                        f_objAppointment = (RDOAppointmentItem)objCalendarItems.Add(oCalendarFolder.DefaultItemType);

                        // Elapsed.Seconds is only the seconds part of the span, from 0 to 59, so
                        // an item that takes 75 seconds logs 15.
                        Stopwatch stopWatch = new Stopwatch();
                        stopWatch.Start();
                        MessageClass.m_objLogFile.Info("===================================");
                        MessageClass.m_objLogFile.Info(stopWatch.Elapsed.Seconds);
                        MessageClass.m_objLogFile.Info("===================================");
                        f_objAppointment.Subject = RetrieveProperties("OPFCalendarEventCopySummary", oCalendarElement);

                        MessageClass.m_objLogFile.Error("Zipreader class -> CreateCalendars() : " + f_objAppointment.Subject);

                        // Body is set from the description here, and the plain description may
                        // replace it below when the description is empty.
                        f_objAppointment.Body = RetrieveProperties("OPFCalendarEventCopyDescription", oCalendarElement);
                        f_objAppointment.Location = RetrieveProperties("OPFCalendarEventCopyLocation", oCalendarElement);
                        f_objAppointment.Categories = RetrieveProperties("OPFCalendarEventCopyCategoryList", oCalendarElement);


                        // Only the text 1 marks the item private; any other value leaves the
                        // sensitivity as the new item had it.
                        String isPrivateEventxml = RetrieveProperties("OPFCalendarEventGetIsPrivate", oCalendarElement);
                        if (isPrivateEventxml == "1")
                        {
                            f_objAppointment.Sensitivity = o_constantsRdo.rdoSensitivityPrivate;

                        }

                        //Calendar with rich format: if the description node is empty,
                        //take the plain description instead.
                        String sDescriptionNode = RetrieveProperties("OPFCalendarEventCopyDescription", oCalendarElement);
                        // A non-empty description also goes to HTMLBody; otherwise the plain
                        // description replaces Body. For an empty description and plain text
                        // Hello, Body ends as Hello.
                        if (!(string.IsNullOrEmpty(sDescriptionNode)))
                        {
                            f_objAppointment.HTMLBody = RetrieveProperties("OPFCalendarEventCopyDescription", oCalendarElement);
                        }
                        else // there are two parameters on has HTML other is HTML plain respectively for text and HTML
                        {
                            f_objAppointment.Body = RetrieveProperties("OPFCalendarEventCopyDescriptionPlain", oCalendarElement);
                        }



                        //Reminder option
                        String isReminder = RetrieveProperties("OPFCalendarEventGetHasReminder", oCalendarElement);

                        // Reminder minutes are the absolute value of the delta, so -15 and 15 both
                        // give 15. Convert.ToInt32 throws on an empty or non-numeric delta, and
                        // the appointment is then skipped.
                        if (isReminder == "1")
                        {
                            f_objAppointment.ReminderSet = true;
                            String reminderMinutes = RetrieveProperties("OPFCalendarEventCopyReminderDelta", oCalendarElement);
                            f_objAppointment.ReminderMinutesBeforeStart = Math.Abs(System.Convert.ToInt32(reminderMinutes));

                        }
                        else if (isReminder == "0")
                        {
                            f_objAppointment.ReminderSet = false;
                        }


                        // Values other than 0 and 1, including a missing tag, leave AllDayEvent as
                        // the new item had it.
                        String isAllDayEvent = RetrieveProperties("OPFCalendarEventGetIsAllDayEvent", oCalendarElement);

                        if (isAllDayEvent == "0")
                        {
                            f_objAppointment.AllDayEvent = false;
                        }
                        else if (isAllDayEvent == "1")
                        {
                            f_objAppointment.AllDayEvent = true;
                        }

                        // A missing or unparsable time becomes DateTime.MinValue; Start is set
                        // before End.
                        f_objAppointment.Start = readHeaderDateValues("OPFCalendarEventCopyStartTime", oCalendarElement);
                        f_objAppointment.End = readHeaderDateValues("OPFCalendarEventCopyEndTime", oCalendarElement);

                        //Attendee
                        XmlNodeList oAttendees = oCalendarElement.Clone().SelectNodes("//OPFCalendarEventCopyAttendeeList//appointmentAttendee");

                        // Each attendee is added with whatever attributes it has, missing ones as
                        // empty strings, and the type text is passed to AddEx as read.
                        foreach (XmlNode oAttendee in oAttendees)
                        {
                        String sAttendeeAddress = "";
                        String sAttendeeName = "";
                        String sAttendeeType = "";
                        if (oAttendee.Attributes["OPFCalendarAttendeeAddress"] != null)
                            {
                                sAttendeeAddress = sAttendeeAddress + RetrieveAttendee("OPFCalendarAttendeeAddress", oAttendee);
                            }
                        if (oAttendee.Attributes["OPFCalendarAttendeeName"] != null)
                            {
                                sAttendeeName = RetrieveAttendee("OPFCalendarAttendeeName", oAttendee);
                            }
                        if (oAttendee.Attributes["OPFCalendarAttendeeType"] != null)
                            {
                                sAttendeeType = RetrieveAttendee("OPFCalendarAttendeeType", oAttendee);
                            }
                            f_objAppointment.Recipients.AddEx(sAttendeeName, sAttendeeAddress, sAttendeeType, "");
                        }

                        // Only 0 to 3 are mapped; any other text leaves the busy status as the new
                        // item had it.
                        String f_strBusyStatus = RetrieveProperties("OPFCalendarEventCopyFreeBusyStatus", oCalendarElement);

                        if (!string.IsNullOrEmpty(f_strBusyStatus))
                        {
                            //BusyStatus
                            switch (f_strBusyStatus)
                            {
                                case "0":
                                    f_objAppointment.BusyStatus = rdoBusyStatus.olFree;
                                    break;
                                case "1":
                                    f_objAppointment.BusyStatus = rdoBusyStatus.olTentative;
                                    break;
                                case "2":
                                    f_objAppointment.BusyStatus = rdoBusyStatus.olBusy;
                                    break;
                                case "3":
                                    f_objAppointment.BusyStatus = rdoBusyStatus.olOutOfOffice;
                                    break;
                            }
                        }

                        //End Busy Status



                        //Added for recurring

                        if (oCalendarElement.GetElementsByTagName("OPFCalendarEventIsRecurring")[0] != null)
                        {
                            // An appointment with no recurring tag is not recurring.
                            f_strIsRecc = RetrieveProperties("OPFCalendarEventIsRecurring", oCalendarElement);
                        }
                        else
                            f_strIsRecc = "";
                        // Only the text 1 makes the appointment recurring; a missing tag was
                        // turned into an empty value above.
                        if (f_strIsRecc == "1")
                        {
                            recurrencePattern = f_objAppointment.GetRecurrencePattern();
                                String f_strRecPatternType = RetrieveProperties("OPFRecurrencePatternType", oCalendarElement); ;
                                if (!string.IsNullOrEmpty(f_strRecPatternType))
                                {
                                    // Only OPFRecurrencePatternAbsoluteYearly sets a type and
                                    // dates; any other pattern name leaves the pattern as
                                    // GetRecurrencePattern returned it.
                                    switch (f_strRecPatternType)
                                    {
                                        case "OPFRecurrencePatternAbsoluteYearly":
                                            recurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;
                                            recurrencePattern.PatternStartDate = readHeaderDateValues("OPFRecurrenceCopyStartDate", oCalendarElement);
                                            
                                            String isNoEndDate = RetrieveProperties("OPFRecurrenceIsNoEnd", oCalendarElement);

                                            // With no-end set, the pattern gets no end date;
                                            // otherwise the end comes from the end-date tag, or
                                            // DateTime.MinValue if that tag is missing.
                                            if (isNoEndDate == "1")
                                            {
                                                recurrencePattern.NoEndDate = true;
                                               
                                            }
                                            else
                                            {
                                                recurrencePattern.EndTime = readHeaderDateValues("OPFRecurrenceCopyEndDate", oCalendarElement);
                                            }

                                            break;
                                    }
                                }
                        }


                        // Save comes after all properties, so an exception earlier in this block
                        // leaves the appointment unsaved and uncounted.
                        f_objAppointment.Save();

                        stopWatch.Stop();

                        MessageClass.m_objLogFile.Info("===================================");
                        MessageClass.m_objLogFile.Info(stopWatch.Elapsed.Seconds);
                        MessageClass.m_objLogFile.Info("===================================");
                        // The count is local to this call, so it grows only across the
                        // appointments of this one document.
                        p_CalCount++;
                        p_statusObj.Subject = f_objAppointment.Subject;
                        p_statusObj.MailCount = p_CalCount;
                        if (this.StatusUpdate != null)
                        {
                            this.StatusUpdate(p_statusObj);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageClass.m_objLogFile.Error("Error at iterating calendars::" + ex.Message);
                    }
            }
            }
            
            catch (Exception x)
            {
                MessageClass.m_objLogFile.Error("Zipreader class -> addCalendarToPST() : " + x.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + x.StackTrace);
            }
        }

        /// <summary>
        /// Returns the named attribute's value, or an empty string when it is missing.
        /// </summary>
        private string RetrieveAttendee(string p_PropertyName, XmlNode p_oNode)
        {
            string sRetrivedProperty = "";
            try
            {
                sRetrivedProperty = p_oNode.Attributes[p_PropertyName].Value;
            }
            catch (Exception exep)
            {
                sRetrivedProperty = "";
            }
            return sRetrivedProperty;
        }
        /// <summary>
        /// Returns the inner text of the first descendant with the tag, or an empty string when
        /// there is none; callers compare the result with 0 and 1 as text.
        /// </summary>
        private string RetrieveProperties(string p_PropertyName, XmlElement p_oCalendarElement)
        {
            string sRetrivedProperty = "";
            try
            {
                if (p_oCalendarElement.GetElementsByTagName(p_PropertyName)[0] != null)
                {

                    sRetrivedProperty = p_oCalendarElement.GetElementsByTagName(p_PropertyName)[0].InnerText;
                }
            }
            catch (Exception exep)
            {
                sRetrivedProperty = "";
            }
            return sRetrivedProperty;
        }

        /// <summary>
        /// Parses the first matching tag's text with Convert.ToDateTime in the current culture; a
        /// missing tag or unparsable text is logged and gives DateTime.MinValue.
        /// </summary>
        private DateTime readHeaderDateValues(string p_PropertyName, XmlElement p_oCalendarElement)
        {
            string sRetrivedProperty = null;
            DateTime dtDateValue = DateTime.MinValue;
            try
            {
                sRetrivedProperty = p_oCalendarElement.GetElementsByTagName(p_PropertyName)[0].InnerText;

                dtDateValue = System.Convert.ToDateTime(sRetrivedProperty);
            }
            catch (Exception exep)
            {
                dtDateValue = DateTime.MinValue;
                MessageClass.m_objLogFile.Error("ZipReader -> readHeaderDateValues" + exep.Message);
            }
            return dtDateValue;
        }


        /// <summary>
        /// Builds one mail item in the given folder from the first email element of a mail XML
        /// document and returns its subject, or null when anything throws. Sender, To and CC are
        /// each a semicolon-joined list of addresses. The body format ends as 2 whenever the HTML
        /// flag is 1, whatever the rich-text flag said, because that test comes second. Attachments
        /// are only queued here by getMailAttachments and attached later from the archive.
        /// </summary>
        private string createMailItem(XmlDocument xmlDoc, RDOFolder rdoSelectedFolder)
        {
            // A document without an email element leaves mailElement null, so the first tag lookup
            // inside the try throws, and the method returns null.
            XmlNode mailNode = xmlDoc.GetElementsByTagName("email")[0];
            XmlElement mailElement = (XmlElement)mailNode;
            RDOMail oMailItem = null;
            string sSubject = null;
            try
            {
                // The item type is the default of RootFolder, not of the target folder.
                oMailItem = rdoSelectedFolder.Items.Add(RootFolder.DefaultItemType);
                if (mailElement.GetElementsByTagName("OPFMessageCopySentTime")[0] != null)
                    oMailItem.SentOn = System.Convert.ToDateTime(mailElement.GetElementsByTagName("OPFMessageCopySentTime")[0].InnerText);
                if (mailElement.GetElementsByTagName("OPFMessageCopyReceivedTime")[0] != null)
                    oMailItem.ReceivedTime = System.Convert.ToDateTime(mailElement.GetElementsByTagName("OPFMessageCopyReceivedTime")[0].InnerText);

                // These queries are not run on a clone, so // searches the whole document, which
                // holds one mail.
                XmlNodeList oFromContacts = mailElement.SelectNodes("//OPFMessageCopyFromAddresses//emailAddress");
                String sFromContactEmail = "";
                foreach (XmlNode oFromContact in oFromContacts)
                {
                    // The separator is added before the attribute test, so addresses a@x, a node
                    // without an address, and b@y join as a@x;;b@y.
                    if (sFromContactEmail != "")
                        sFromContactEmail = sFromContactEmail + ";";
                    if (oFromContact.Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        sFromContactEmail = sFromContactEmail + oFromContact.Attributes["OPFContactEmailAddressAddress"].Value;
                    }
                }
                // The joined sender text is used as the address, the display name and the
                // on-behalf-of name alike.
                oMailItem.SenderEmailAddress = sFromContactEmail;
                oMailItem.SenderName = sFromContactEmail;
                oMailItem.SentOnBehalfOfName = sFromContactEmail;

                oFromContacts = mailElement.SelectNodes("//OPFMessageCopyToAddresses//emailAddress");
                sFromContactEmail = "";
                foreach (XmlNode oFromContact in oFromContacts)
                {
                    if (sFromContactEmail != "")
                        sFromContactEmail = sFromContactEmail + ";";
                    if (oFromContact.Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        sFromContactEmail = sFromContactEmail + oFromContact.Attributes["OPFContactEmailAddressAddress"].Value;
                    }
                }

                oMailItem.To = sFromContactEmail;



                oFromContacts = mailElement.SelectNodes("//OPFMessageCopyCCAddresses//emailAddress");
                sFromContactEmail = "";
                foreach (XmlNode oFromContact in oFromContacts)
                {
                    if (sFromContactEmail != "")
                        sFromContactEmail = sFromContactEmail + ";";
                    if (oFromContact.Attributes["OPFContactEmailAddressAddress"] != null)
                    {
                        sFromContactEmail = sFromContactEmail + oFromContact.Attributes["OPFContactEmailAddressAddress"].Value;
                    }
                }
                oMailItem.CC = sFromContactEmail;

                if (mailElement.GetElementsByTagName("OPFMessageCopySubject")[0] != null)
                    oMailItem.Subject = mailElement.GetElementsByTagName("OPFMessageCopySubject")[0].InnerText;



                // Convert.ToInt16 throws on non-numeric text, which ends the method through the
                // catch before the item is saved.
                if (mailElement.GetElementsByTagName("OPFMessageCopyGetFlagStatus")[0] != null)

                    oMailItem.FlagStatus = System.Convert.ToInt16(mailElement.GetElementsByTagName("OPFMessageCopyGetFlagStatus")[0].InnerText);


                oMailItem.Sent = true;
                // The whole joined To text is added as one recipient entry.
                oMailItem.Recipients.Add(oMailItem.To);

                if (mailElement.GetElementsByTagName("OPFMessageCopyBody")[0] != null)
                    oMailItem.Body = mailElement.GetElementsByTagName("OPFMessageCopyBody")[0].InnerText;

                if (mailElement.GetElementsByTagName("OPFMessageGetHasRichText")[0] != null)
                {
                    if (mailElement.GetElementsByTagName("OPFMessageGetHasRichText")[0].InnerText.Equals("1"))
                    {
                        oMailItem.DownloadPictures = true;
                        oMailItem.BodyFormat = 1;
                    }

                }
                // Tested after the rich-text flag, so when both flags are 1, BodyFormat ends as 2
                // and the HTML body is used.
                if (mailElement.GetElementsByTagName("OPFMessageGetHasHTML")[0] != null)
                {
                    if (mailElement.GetElementsByTagName("OPFMessageGetHasHTML")[0].InnerText.Equals("1"))
                    {
                        oMailItem.DownloadPictures = true;
                        oMailItem.BodyFormat = 2;
                        if (mailElement.GetElementsByTagName("OPFMessageCopyHTMLBody")[0] != null)
                            oMailItem.HTMLBody = mailElement.GetElementsByTagName("OPFMessageCopyHTMLBody")[0].InnerText;
                    }
                }


                // Attachments are only registered here; the item is saved now, and
                // addAttachmentRDOMail saves it again after adding each file.
                getMailAttachments(xmlDoc, oMailItem);
                oMailItem.Sent = true;


                // The folder is saved after the item as well.
                oMailItem.Save();

                rdoSelectedFolder.Save();
                sSubject = oMailItem.Subject;
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> createMailItem() : " + e.Message);
            }
            return sSubject;
        }

        /// <summary>
        /// Queues each attachment of the mail under its URL in EmailAttachmentEntries, adding the
        /// attachment name and the mail object to that URL's AttachmentObject. Two mails that refer
        /// to the same URL share one AttachmentObject holding two pairs. Returns true when the
        /// document has at least one attachment node, and false when it has none or the query
        /// fails.
        /// </summary>
        private bool getMailAttachments(XmlDocument xmlDoc, RDOMail objMail)
        {
            try
            {
                // Searched over the whole document, not only the first email element.
                XmlNodeList oAttachments = xmlDoc.SelectNodes("//OPFMessageCopyAttachmentList//messageAttachment");
                if (oAttachments.Count > 0)
                {
                    foreach (XmlNode oAttachment in oAttachments)
                    {
                        try
                        {

                            String sAttachmentName = null;
                            String sAttachmentUrl = null;
                            // An attachment with no URL is skipped, and the scan goes on with the
                            // next one.
                            if (oAttachment.Attributes["OPFAttachmentURL"] != null)
                            {
                                sAttachmentUrl = oAttachment.Attributes["OPFAttachmentURL"].Value;
                            }
                            else
                            {
                                continue;
                            }
                            if (oAttachment.Attributes["OPFAttachmentName"] != null)
                            {
                                sAttachmentName = oAttachment.Attributes["OPFAttachmentName"].Value;
                            }

                            //Configure the attachment and store for adding it later after saving extracting from zip file 
                            AttachmentObject attachObject = null;

                            // Both lists are appended for every reference, so FileNames[i] and
                            // MailObjects[i] stay paired by index.
                            if (!(EmailAttachmentEntries.Contains(sAttachmentUrl)))
                            {
                                attachObject = new AttachmentObject();
                            }
                            else
                            {
                                attachObject = (AttachmentObject)EmailAttachmentEntries[sAttachmentUrl];
                            }
                            attachObject.FileNames.Add(sAttachmentName);
                            attachObject.MailObjects.Add(objMail);

                            try
                            {
                                // Storing an existing key again keeps the same object; the Add
                                // branch matters only for a new URL.
                                if (!(EmailAttachmentEntries.Contains(sAttachmentUrl)))
                                {
                                    EmailAttachmentEntries.Add(sAttachmentUrl, attachObject);
                                }
                                else
                                {
                                    EmailAttachmentEntries[sAttachmentUrl] = attachObject;
                                }
                            }
                            catch (Exception Ex)
                            {

                                MessageClass.m_objLogFile.Error("ZipReader Class -> getMailAttachments() :: " + Ex.Message);
                                MessageClass.m_objLogFile.Error("Stack Strace :: " + Ex.StackTrace);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageClass.m_objLogFile.Error("ZipReader Class -> getMailAttachments() :: " + ex.Message);
                            MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ZipReader  -> getMailAttachments() : " + ex.Message);
                MessageClass.m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
            return false;
        }
        /// <summary>
        /// Searches the subfolders of p_objFolder for one whose name and store-relative path both
        /// match, ignoring case. For a store named Out, the folder path \\Out\Contact becomes
        /// \\\Contact once the store name is removed, which is the path createFolders builds for a
        /// top-level Contact folder. It returns null when nothing matches or when a step throws,
        /// such as removing a store name that the path does not contain.
        /// </summary>
        public RDOFolder getFolderInstance(RDOFolder p_objFolder, String f_strFolderToSearch, String f_strFolderPath)
        {
            try
            {
                //Loop through Store SubFolders and Add once folder found pass it on.

                int iCount = p_objFolder.Folders.Count;
                // The folder collection is read from index 1 to Count.
                for (int iFolderCount = 1; iFolderCount <= iCount; iFolderCount++)
                {
                    RDOFolder2 objRDOFolder = (RDOFolder2)p_objFolder.Folders[iFolderCount];
                    string strFolderPath = objRDOFolder.FolderPath;
                    // The store name at the head of the path is removed, and "%2F" is turned back
                    // into "/", so the path can be compared with the caller's path, which has no
                    // store part.
                    strFolderPath = strFolderPath.Remove(strFolderPath.IndexOf(RootFolder.Store.Name), RootFolder.Store.Name.Length);
                    strFolderPath = strFolderPath.Replace("%2F", "/");

                    if (objRDOFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase)
                        && (strFolderPath.Equals(f_strFolderPath, StringComparison.OrdinalIgnoreCase)))
                    {
                        return (RDOFolder)objRDOFolder;
                    }
                    else
                    {
                        // A non-matching folder that has subfolders is searched in turn with the
                        // same name and path.
                        if (objRDOFolder.Folders.Count > 0)
                        {
                            getFolderInstance((RDOFolder)objRDOFolder, f_strFolderToSearch, f_strFolderPath);
                        }
                    }

                }

                
            }
            catch (Exception exp)
            {
                MessageClass.m_objLogFile.Error(" ExportToPST -> getFolderInstance() : " + exp.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
            return null;

        }
        
        
        #region createFolders
        /// <summary>
        /// Walks or creates each level of a backslash-separated path below RootFolder and returns
        /// the deepest folder; every level it creates gets the given folder type. On an error, it
        /// logs and returns the folder reached so far, which is RootFolder when the first level
        /// failed, or null when RootFolder is null.
        /// </summary>
        private RDOFolder createFolders(string p_strFolderPath, int p_iFolderType)
        {
            RDOFolder rdoAddedFolder = null;
            string[] strFolderArray = null;
            // The expected path grows one level per round: \\ followed by \Contact gives
            // \\\Contact, and a second level Sub gives \\\Contact\Sub.
            string sFolderPathToCheck = "\\\\";
            try
            {
                rdoAddedFolder = RootFolder;
                
                // A path without a backslash, such as Contact, gives one level.
                strFolderArray = p_strFolderPath.Split('\\');
                RDOFolder rdoSubFolder = null;

                //create the folder structure as in MAC
                for (int i = 0; i < strFolderArray.Length; i++)
                {
                    string strFolderName = strFolderArray[i];
                    
                    sFolderPathToCheck = sFolderPathToCheck + "\\" + strFolderName;
                    // The lookup is made under the folder found or created one level up, so nested
                    // levels are searched in their own parent.
                    rdoSubFolder = getFolderInstance(rdoAddedFolder, strFolderName, sFolderPathToCheck);
                    if (rdoSubFolder == null)
                        rdoSubFolder = rdoAddedFolder.Folders.Add(strFolderName, p_iFolderType);
                    rdoAddedFolder = rdoSubFolder;
                }
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> createFolders() : " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
            return rdoAddedFolder;
        }
        #endregion
        


        

        /// <summary>
        /// Reads the zip file header and populates the header properties.
        /// Calls readZipFileEntry after populating headers.
        /// </summary>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private void readLocalHeaderFiles(FileStream zipFile, BinaryReader zipFileReader)
        {
            
            // Reads entries one after another from the current position until fewer than five
            // bytes remain, remembering the contacts and groups XML entries by their exact path.
            // When the walk ends, normally or through an error, the finally block copies every
            // queued attachment entry out of the still-open stream into its mails.
            ZipFileEntry zipFileEntry = null; 
            try
            {
                
                while ((zipFile.Position + 4) < zipFile.Length)
                {
                    // A null result means the four bytes read were not a local header, or the
                    // header could not be read; the stream has still moved on, so the loop tests
                    // the next position.
                    zipFileEntry = readZipFileEntry(zipFile, zipFileReader);
                    if (zipFileEntry != null)
                    {   
                        try
                        {
                            // Entries whose file name starts with __message_attachment__ only let
                            // the Windows Forms UI process pending messages; their data is not
                            // kept here.
                            if (Path.GetFileName(zipFileEntry.FileName).StartsWith("__message_attachment__"))
                            {
                                Application.DoEvents();
                            } 
                            else
                            if (zipFileEntry.FileName.Contains(@"com.microsoft.__Attachments")  == true && zipFileEntry.FileName.EndsWith(@"/") == false)
                            {
                                // Files under com.microsoft.__Attachments are passed over;
                                // directory entries, which end in a slash, do not match this test.
                                continue;
                            }
                            else if (zipFileEntry.FileName.Equals(@"Local/Address Book/Contacts.xml") == true)
                            {
                                // A later entry with the same path replaces an earlier one.
                                objContactXML = zipFileEntry;
                            }
                            else if (zipFileEntry.FileName.Equals(@"Local/Address Book/Groups.xml") == true)
                            {
                                objGroupXML = zipFileEntry;
                            }
                        }
                        catch
                        {
                        }

                    }
                }
                
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ZipReader Class -> readLocalHeaderFiles() :: " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }

            finally
            {
                //If mail items and attachments are available, add the attachments
                foreach (String sKey in AttachmentEntries.Keys)
                {
                    ZipFileEntry zipEntryAdd = AttachmentEntries[sKey] as ZipFileEntry;
                    // An entry whose key was not queued by a mail is not copied, and addAttachment
                    // returns false for it.
                    addAttachment(zipFile, sKey, zipEntryAdd);
                }

            }
            
        }

       

        /// <summary>
        /// For each mail that queued this URL, copies the entry's stored bytes from StartOffset to
        /// EndOffset into a temporary file named after the attachment, attaches that file to the
        /// mail and deletes it. The temporary folder is a Temp directory next to the executing
        /// assembly. Returns true when the URL was queued, even if a copy failed, and false when it
        /// was not or the setup failed.
        /// </summary>
        private bool addAttachment(FileStream zipFile, String fileName, ZipFileEntry attachFileEntry)
        {
            
            try
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Temp\";
                Directory.CreateDirectory(path);
                if (EmailAttachmentEntries.Contains(fileName))
                {
                    string filePath = null;
                    FileStream createdTempFile = null;
                    try
                    {
                        AttachmentObject objAttachmentsHolder = (AttachmentObject)EmailAttachmentEntries[fileName];
                        int iCount = objAttachmentsHolder.MailObjects.Count;
                        for (int i = 0; i < iCount; i++)
                        {
                            // Only the temporary file name is cleaned; the original name is kept
                            // as the attachment's display name.
                            string strModifiedFileName = objAttachmentsHolder.FileNames[i].ToString();
                            char[] invalidFileChars = Path.GetInvalidFileNameChars();
                            foreach (char ch in invalidFileChars)
                            {
                                strModifiedFileName = strModifiedFileName.Replace(ch, '_');
                            }

                            filePath = path + strModifiedFileName;

                            // FileMode.Create truncates an existing file of the same name, so
                            // attachments with the same name reuse one temporary path in turn.
                            createdTempFile = new FileStream(filePath, System.IO.FileMode.Create);
                            

                            long read, offsetValue;
                            // Copied in blocks of 8192 bytes: a 20000-byte entry goes as 8192,
                            // 8192 and 3616 bytes, after which fileSize is 0 and the loop ends.
                            read = 8192;
                            offsetValue = attachFileEntry.Header.StartOffset;
                            long fileSize = attachFileEntry.Header.EndOffset - attachFileEntry.Header.StartOffset;
                            if (fileSize <= read)
                            {
                                read = fileSize;
                            }
                            // The shared stream is repositioned for each mail, so each copy starts
                            // at the entry's first data byte.
                            zipFile.Seek(offsetValue, SeekOrigin.Begin);
                            while (fileSize > 0)
                            {
                                byte[] buffer = new byte[read];
                                zipFile.Read(buffer, 0, (int)read);
                                createdTempFile.Write(buffer, 0, (int)read);
                                fileSize = fileSize - read;
                                if (fileSize <= read)
                                {
                                    read = fileSize;
                                }
                            }

                            createdTempFile.Close();

                            // The file is closed first so that it can be attached, and it is
                            // removed only after the mail has it.
                            addAttachmentRDOMail(objAttachmentsHolder, i, filePath);
                            File.Delete(filePath);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageClass.m_objLogFile.Error("ZipReader Class -> addAttachment() :: " + exc.Message);
                        MessageClass.m_objLogFile.Error("Stack Strace :: " + exc.StackTrace);
                        // The temporary file of the failed copy is closed and removed as well.
                        if (createdTempFile != null)
                        {
                            createdTempFile.Close();
                            File.Delete(filePath);
                        }
                    }

                    // Returned for any queued URL, even when the catch above ran.
                    return true;

                }
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ZipReader Class -> addAttachment() :: " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
            return false;
        }



        ///API for Post Attachment
        private void addAttachmentRDOMail(AttachmentObject attachObject, int i, string filePath)
        {
            // Attaches the file by value at position Count + 1, after the mail's existing
            // attachments, with the original attachment name as display name, and saves the mail
            // after each attachment.
            RDOMail objMail = (RDOMail)attachObject.MailObjects[i];
            RDOAttachments objAttachments = objMail.Attachments;
            objAttachments.Add(filePath, o_constantsRdo.olByValue, objAttachments.Count + 1, attachObject.FileNames[i]);
            objMail.Save();
        }

        #region readZipFileEntry Code
        /// <summary>
        /// This function parses zip header and return the ZipFileEntry object
        /// </summary>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private ZipFileEntry readZipFileEntry(FileStream zipFile, BinaryReader zipFileReader)
        {
            // Reads one local header at the current position and returns its entry with the data
            // bytes loaded. When the signature is not recognised, it returns null with the stream
            // four bytes further on. Each header is followed by a file name and an optional extra
            // field. The end of the data is taken from CompressedSize when the header gives it;
            // otherwise it is found by scanning for the next signature.
            try
            {
                ZipFileEntry zipEntry = null;
                // ChunkSize comes from the application settings, and Convert.ToInt32 returns 0 for
                // a missing setting. The scan steps back 3 bytes after each chunk, so a chunk must
                // be longer than 3 bytes to move forward; a chunk of 4 advances one byte per
                // round.
                int iIterateBytes = Convert.ToInt32(ConfigurationManager.AppSettings["ChunkSize"]);
                
                // Initialize the readers that read the OLM file content in Binary format
                zipFileReader = new BinaryReader(zipFile);
                // BinaryReader reads little-endian, and the four bytes are consumed whatever they
                // hold.
                uint uiSignature = zipFileReader.ReadUInt32();
                
                // Below if loop - i.e. if(FirstTime &&..) works only for opening the first file 
                // to be added in the OLK14Message/AttachMents folder
                // Following if is specific to local attachments because e-mail attachements in OLK14Message/Attachments 
                // as of now are stored as filename.<uniqueid>.file/filename
                if (FirstTime && uiSignature == ZIP_CONSTANT.ZIP_SPLIT_HEADER)
                {
                    
                    // Cleared as soon as the split signature is seen. If the next value is not a
                    // local header, the method goes on to the test below with the split signature
                    // still in uiSignature.
                    FirstTime = false;
                    int iSignatureCheck = zipFileReader.ReadInt32();
                    if (iSignatureCheck == ZIP_CONSTANT.ZIP_LOCAL_HEADER)//Start of file
                    {
                        zipEntry = new ZipFileEntry();
                        
                        // Reads the zip Local header properties from MAC file into C# variables
                        initZipLocalHeader(zipEntry, zipFileReader);
                        
                        // Initiating zip Filename with Name of the file read in Zip Local header
                        initZipFileName(zipEntry, zipEntry.Header.FileNameLength, zipFileReader);

                        // The percentage saved: 300 compressed bytes of a 1000-byte file give (1 -
                        // 0.3) * 100 = 70. The division is in float, so an UncompressedSize of 0
                        // gives an infinite or NaN value instead of an exception.
                        zipEntry.CompressRatio = ((1 - ((float)zipEntry.Header.CompressedSize / (float)zipEntry.Header.UncompressedSize))) * 100;


                        // Skip the extra field if the zip entry has one
                        if (zipEntry.Header.ExtraFieldLength > 0)
                        {
                            zipFileReader.ReadBytes(zipEntry.Header.ExtraFieldLength);
                        }

                        // Data starts right after the header, the file name and any extra field.
                        // When the header gives the size (no data descriptor flag), the data is
                        // CompressedSize bytes long; otherwise its end is found by scanning for the
                        // next signature.
                        zipEntry.Header.StartOffset = zipFile.Position;
                        // Bit 3 of the flags is tested with & 8. A stored size of 2^31 or more
                        // reads as a negative Int32, which also sends the entry to the scan.
                        bool bFileEntryFound = (zipEntry.Header.GenPurposeFlag & 8) == 0 && zipEntry.Header.CompressedSize >= 0;
                        if (bFileEntryFound)
                        {
                            zipFile.Seek(zipEntry.Header.CompressedSize, SeekOrigin.Current);
                        }
                        bool bFileBlockFound = false;
                        bool bFileBlockFoundAtEoF = false;
                        // Each round reads a chunk, turns it into hex text without dashes, and
                        // looks for the signatures in that text, two characters per byte.
                        while (bFileEntryFound == false)
                        {
                            int iReadBytes = 0;
                            string strHex;
                            // Near the end of the file, the remaining bytes are read instead, and
                            // the round is marked as the last.
                            if ((zipFile.Position + iIterateBytes) < zipFile.Length)
                            {
                                strHex = BitConverter.ToString(zipFileReader.ReadBytes(iIterateBytes));
                                iReadBytes = iIterateBytes;
                            }
                            else
                            {
                                iReadBytes = (int)(zipFile.Length - zipFile.Position);
                                strHex = BitConverter.ToString(zipFileReader.ReadBytes(iReadBytes));
                                bFileBlockFoundAtEoF = true;
                            }
                            // Read File Entry node till the specific end of file node 
                            strHex = strHex.Replace("-", "");
                            // A data descriptor after the data ends the entry as the central
                            // directory does, so its signature is handled as that one below.
                            strHex = strHex.Replace("504B0708", "504B0102");

                           
                            
                                // This marks the start of the central directory; the current entry
                                // ends here, the stream moves back to it and the scan loop stops.
                                if (strHex.Contains("504B0102"))//End of file - Signature 1
                                {
                                    // Restrict data - read from current file pointer position to last occurance of "End of file Signature 1"
                                    // and not all what is read already. 
                                    strHex = strHex.Substring(0, strHex.IndexOf("504B0102"));
                                    // The hex text before the signature has two characters per
                                    // byte, so the stream steps back from the end of the chunk to
                                    // the signature. With a 100-byte chunk and the signature at
                                    // byte 40, the prefix is 80 characters and the seek is -60.
                                    // iReadBytes becomes 40, so the next test measures from the
                                    // same chunk start.
                                    zipFile.Seek((iReadBytes - (strHex.Length / 2)) * -1, SeekOrigin.Current);
                                    iReadBytes = strHex.Length / 2;
                                    bFileBlockFound = true;
                                }

                                // This test runs on text that may already have been cut at the
                                // first signature, so a local header found before it wins. With
                                // iReadBytes now 40 and a header at byte 10, the seek of -(40 -
                                // 10) puts the stream on that header.
                                if (strHex.Contains("504B0304"))//End of file - Signature 2
                                {
                                    int iPos = strHex.IndexOf("504B0304");
                                    zipFile.Seek((iReadBytes - (iPos / 2)) * -1, SeekOrigin.Current);
                                    bFileEntryFound = true;
                                }
                                
                           
                            

                            // A central directory or data descriptor signature, or the last chunk,
                            // ends the scan with break; a local header ends it through the loop
                            // condition.
                            if (bFileBlockFoundAtEoF || bFileBlockFound)
                            {
                                break;
                            }
                            if (bFileEntryFound == false)
                            {
                                // Stepping back 3 bytes makes the next chunk overlap the last
                                // three bytes of this one, so a four-byte signature split across
                                // the boundary is still seen whole.
                                zipFile.Seek(-3, SeekOrigin.Current);
                            }
                        }

                        // When the scan stops at end of file, no seek back is done, so EndOffset
                        // is the end of the file; on the central directory it is its signature.
                        zipEntry.Header.EndOffset = zipFile.Position;
                        // EndOffset minus StartOffset is the data length. The stream returns to
                        // StartOffset to read or skip exactly that span, which leaves the position
                        // at EndOffset for the next call.
                        zipFile.Seek(zipEntry.Header.StartOffset, SeekOrigin.Begin);                     
                        

                        // Local attachments in the .olk14Message/Attachments folder are skipped;
                        // they don't contain useful attachments but rather the odc file info.
                        if (zipEntry.FileName.Contains(@"com.microsoft.__Attachments") == true && zipEntry.FileName.EndsWith(@"/") == false)
                        {

                            // The position lands on EndOffset, and FileData stays null for this
                            // entry.
                            zipFile.Position = zipFile.Position + (int)(zipEntry.Header.EndOffset - zipEntry.Header.StartOffset);

                        }
                        else
                        {
                            // The length is cast to int, so a single entry must fit in an
                            // int-sized span.
                            zipEntry.FileData = zipFileReader.ReadBytes((int)(zipEntry.Header.EndOffset - zipEntry.Header.StartOffset));

                        }

                        return zipEntry;
                    }
                }

                //Read the rest of the file entries 
                if (uiSignature == ZIP_CONSTANT.ZIP_LOCAL_HEADER)
                {
                    // A plain first header also clears FirstTime, so a split signature later in
                    // the archive is not handled as one.
                    FirstTime = false;
                    zipEntry = new ZipFileEntry();
                    initZipLocalHeader(zipEntry, zipFileReader);
                    initZipFileName(zipEntry, zipEntry.Header.FileNameLength, zipFileReader);
                    
                    zipEntry.CompressRatio = ((1 - ((float)zipEntry.Header.CompressedSize / (float)zipEntry.Header.UncompressedSize))) * 100;
                    if (zipEntry.Header.ExtraFieldLength > 0)
                    {
                        zipFileReader.ReadBytes(zipEntry.Header.ExtraFieldLength);
                    }

                    // Data starts after the header, the name and the extra field. The header's
                    // CompressedSize gives the entry's end, unless the data descriptor flag is set;
                    // then the end is found by scanning for the next signature.
                    zipEntry.Header.StartOffset = zipFile.Position;
                    // From here on, the steps are the same as in the split-header branch, so a
                    // change to one belongs in the other.
                    bool bFileEntryFound = (zipEntry.Header.GenPurposeFlag & 8) == 0 && zipEntry.Header.CompressedSize >= 0;
                    if (bFileEntryFound)
                    {
                        zipFile.Seek(zipEntry.Header.CompressedSize, SeekOrigin.Current);
                    }
                    bool bFileBlockFound = false;
                    bool bFileBlockFoundAtEoF = false;
                    while (bFileEntryFound == false)
                    {
                        int iReadBytes = 0;
                        string strHex;
                        if ((zipFile.Position + iIterateBytes) < zipFile.Length)
                        {
                            strHex = BitConverter.ToString(zipFileReader.ReadBytes(iIterateBytes));
                            iReadBytes = iIterateBytes;
                        }
                        else
                        {
                            iReadBytes = (int)(zipFile.Length - zipFile.Position);
                            strHex = BitConverter.ToString(zipFileReader.ReadBytes(iReadBytes));
                            bFileBlockFoundAtEoF = true;
                        }
                        // Read File Entry node till the specific end of file node 
                        strHex = strHex.Replace("-", "");
                        // A data descriptor after the data ends the entry as the central directory
                        // does, so its signature is handled as that one below.
                        strHex = strHex.Replace("504B0708", "504B0102");
                        
                        
                            if (strHex.Contains("504B0102"))//End of file - Signature 1
                            {
                                // Restrict data - read from current file pointer position to last occurance of "End of file Signature 1"
                                // and not all what is read already. 
                                strHex = strHex.Substring(0, strHex.IndexOf("504B0102"));
                                // Same seek arithmetic as above: the stream stops on the
                                // signature, and iReadBytes becomes the count of bytes before it.
                                zipFile.Seek((iReadBytes - (strHex.Length / 2)) * -1, SeekOrigin.Current);
                                iReadBytes = strHex.Length / 2;
                                bFileBlockFound = true;
                            }
                            if (strHex.Contains("504B0304"))//End of file - Signature 2
                            {
                                int iPos = strHex.IndexOf("504B0304");
                                // Measured from the cut text when the first signature was also
                                // found, so the earlier header wins.
                                zipFile.Seek((iReadBytes - (iPos / 2)) * -1, SeekOrigin.Current);
                                
                                bFileEntryFound = true;
                            }                       
                        

                        if (bFileBlockFound || bFileBlockFoundAtEoF)
                        {
                            break;
                        }
                        if (bFileEntryFound == false)
                        {
                            // The 3-byte overlap keeps a signature split across chunks visible.
                            zipFile.Seek(-3, SeekOrigin.Current);
                        }

                    }

                    // Without a seek back after the last chunk, EndOffset is the end of the file.
                    zipEntry.Header.EndOffset = zipFile.Position;
                    zipFile.Seek(zipEntry.Header.StartOffset, SeekOrigin.Begin);
                    // Local attachments in the .olk14Message/Attachments folder are skipped;
                    // they don't contain useful attachments but rather the odc file info.
                    if (zipEntry.FileName.Contains(@"com.microsoft.__Attachments") == true && zipEntry.FileName.EndsWith(@"/") == false)
                    {
                        //Ignore this
                        zipFile.Position = zipFile.Position + (int)(zipEntry.Header.EndOffset - zipEntry.Header.StartOffset);
                    }
                    else
                    {
                        // The span is cast to int.
                        zipEntry.FileData = zipFileReader.ReadBytes((int)(zipEntry.Header.EndOffset - zipEntry.Header.StartOffset));
                    }
                    
                    return zipEntry;

                }
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ZipReader Class -> readZipFileEntry() :: " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }

            // Reached for a signature that is neither a local header nor the first-entry split
            // signature followed by one, and after any error; the signature bytes, and anything
            // read before the error, stay consumed.
            return null;

        }

        /// <summary>
        /// Reads the name bytes that follow the fixed header and decodes them as UTF-8. On error,
        /// the name stays null, and the later name tests in readZipFileEntry throw into its catch,
        /// which returns null.
        /// </summary>
        private void initZipFileName(ZipFileEntry zipEntry, int fileLength, BinaryReader zipFileReader)
        {
            try
            {
                byte[] bytes = zipFileReader.ReadBytes(fileLength);
                zipEntry.FileName = Encoding.UTF8.GetString(bytes);
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ZipReader Class -> initZipFileName() :: " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        #region initZipLocalHeader
        /// <summary>
        /// iniatiates the Zip file ZipLocalheader
        /// </summary>
        /// <param name="zipEntry"></param>
        private void initZipLocalHeader(ZipFileEntry zipEntry, BinaryReader zipFileReader)
        {
            // Reads the 26 bytes of fixed fields that follow the signature, in file order: five
            // 16-bit values, the CRC, both sizes, then the name and extra-field lengths. The
            // 16-bit values are signed, so a name length above 32767 reads as negative, and
            // ReadBytes then throws in initZipFileName.
            try
            {
                ZipLocalHeader header = new ZipLocalHeader();
                // Set to the local header value even when the entry was preceded by the split
                // signature.
                header.Signature = ZIP_CONSTANT.ZIP_LOCAL_HEADER;
                header.Version = zipFileReader.ReadInt16();
                header.GenPurposeFlag = zipFileReader.ReadInt16();
                header.CompressionMethod = zipFileReader.ReadInt16();
                header.LastModFileTime = zipFileReader.ReadInt16();
                header.LastModFileDate = zipFileReader.ReadInt16();
                header.Crc = zipFileReader.ReadInt32();
                header.CompressedSize = zipFileReader.ReadInt32();
                header.UncompressedSize = zipFileReader.ReadInt32();
                header.FileNameLength = zipFileReader.ReadInt16();
                header.ExtraFieldLength = zipFileReader.ReadInt16();

                zipEntry.Header = header;
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ZipReader Class -> initZipLocalHeader() :: " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }
        #endregion
        #endregion

        
        #region unZip Function
        /// <summary>
        /// Declares the native uncompress export of PrinoVexZipLib.dll; destLen is passed by
        /// reference, so a value the native code stores there is seen by the caller after the call.
        /// </summary>
        [DllImport("PrinoVexZipLib.dll", EntryPoint = "uncompress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int uncompress(byte[] dest, ref int destLen, byte[] source, int sourceLen);
        #endregion

        /// <summary>
        /// Handlers receive the pass's shared StatusUpdate object, whose Subject, MailCount,
        /// FolderPath and FolderName describe the latest item.
        /// </summary>
        public delegate void OnStatusUpdate(StatusUpdate updateObj);
    }        
}
