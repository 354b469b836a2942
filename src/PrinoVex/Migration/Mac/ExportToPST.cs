/*
 * Converts an OLM file into a new PST through a Redemption session. convertOlmToPst names the PST
 * after the OLM file. createRDOSession opens the session and calls createNewPST, which picks a
 * free file name and has createPST open the store and empty its top-level folders. The OLM is then
 * handed to ZipReader with the store's IPM root, and ZipReader's status events are passed on
 * through this class's StatusUpdate event. FinalMethod runs last, saving the store and logging
 * off. The folder helpers return results through the shared fields m_objCurrFolder and
 * m_objDestFolder, so each result holds only until the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Redemption;

namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// Create Pst
    /// </summary>
    internal class ExportToPST
    {
        /// <summary>
        /// Delegate declaration
        /// </summary>
        /// <param name="updateObj"></param>
        public delegate void OnStatusUpdate(StatusUpdate updateObj);

        /// <summary>
        /// Event declaration
        /// </summary>
        public event OnStatusUpdate StatusUpdate;

        public string m_strAttachmentPath;
        string m_strOLMName;
        string m_strOlmFolderPath;

        /// <summary>
        /// Result slot for getFolderInstance: createFolders clears it before each search, and the
        /// recursive search sets it when a folder's name and path both match.
        /// </summary>
        Redemption.RDOFolder m_objCurrFolder = null;


        public static int m_siAttachCnt = 0;

        #region Declare Redemption Data members
        /// <summary>
        /// The session and store are filled by createRDOSession and createPST; FinalMethod checks
        /// both for null because either step can fail before they are set.
        /// </summary>
        private RDOSession m_objRDOSession;
        private RDOPstStore m_objDestPstStore;
        private RDOFolder m_objDestFolder;
        private RDOFolder m_objParentFolder;
        #endregion

        private string m_StrPstName;
        private string m_StrPstPath;

        ZipReader oZipReader = null;

        public ExportToPST()
        {
            m_StrPstName = "";
            m_StrPstPath = "";
            this.oZipReader = new ZipReader();
        }

        /// <summary>
        /// Errors are logged and rethrown, so the caller learns that the export failed. FinalMethod
        /// always runs, saving the store and logging off when a session exists.
        /// </summary>
        public void convertOlmToPst(string p_strSourceOlmPath, string p_strPathToSave)
        {
            try
            {
                // Set before createRDOSession because createNewPST uses it as the PST name;
                // "C:\Data\Mail.olm" gives "Mail".
                m_strOLMName = Path.GetFileNameWithoutExtension(p_strSourceOlmPath);

                createRDOSession(p_strSourceOlmPath, p_strPathToSave);
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ExportToPST Class -> convertOlmToPst :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                throw;
            }
            finally
            {
                FinalMethod();
            }
        }

        #region Create Redemption Session.( Create New PST / Append Existing PST, Create Folder, Folder export to PST )
        internal void createRDOSession(string p_strSourceOlmPath, string p_strPathToSave)
        {
            try
            {
                // The session must exist before createNewPST, since createPST logs it onto the
                // store.
                m_objRDOSession = new RDOSession();

                // Create New PST at Specified Path.
                createNewPST(p_strPathToSave, m_strOLMName, true);

                // Attached before ReadZip so that progress raised while reading is forwarded.
                oZipReader.StatusUpdate += new ZipReader.OnStatusUpdate(oZipReader_StatusUpdate);

                // createNewPST only logs its own errors, so if no store was opened, reading
                // IPMRootFolder here throws; that exception is logged and rethrown.
                oZipReader.ReadZip(p_strSourceOlmPath, m_strOlmFolderPath, m_objDestPstStore.IPMRootFolder, p_strPathToSave);
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ExportToPST Class -> createRDOSession :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                throw;
            }
        }

        // Receives Mail Export Details from ZipReader
        private void oZipReader_StatusUpdate(StatusUpdate updateObj)
        {
            //  Send Status To GUI
            if (StatusUpdate != null)
            {
                // The ZipReader's object is passed on unchanged to this class's subscribers.
                StatusUpdate(updateObj);
            }
        }
        #endregion

        #region Release Redemption Session
        public void FinalMethod()
        {
            try
            {
                // The store, when it was opened, is saved before the session logs off. Any
                // exception skips the remaining steps and is only logged.
                if (m_objRDOSession != null)
                {
                    // Save PST
                    if (m_objDestPstStore != null)
                        m_objDestPstStore.Save();

                    // Do a garbage collection so all resources are released
                    GC.Collect();

                    // Logoff session.
                    m_objRDOSession.Logoff();
                }
            }
            catch (Exception ex)
            {
                // Logged only, so an exception already leaving convertOlmToPst is not replaced by
                // one from cleanup.
                MessageClass.m_objLogFile.Error("ExportToPST Class -> FinalMethod() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Creates folder at Pst

        /// <summary>
        /// A parent id of 0 places the folder directly under oParent, or under the IPM root when
        /// oParent is null. A positive id treats p_strFolderPath as a full path from the IPM root.
        /// A negative id creates nothing and returns m_objDestFolder from an earlier call.
        /// </summary>
        private RDOFolder createMailTypeFolders(int p_iParentId, string p_strFolderName, string p_strFolderPath, RDOFolder oParent)
        {
            try
            {
                string strFolderName = p_strFolderName;

                if (strFolderName == "Trash")
                {
                    strFolderName = "Deleted Items";
                }

                if (p_iParentId == 0)
                {
                    if (oParent != null)
                    {
                        m_objDestFolder = createFolders(oParent, strFolderName, 6);
                    }
                    else
                    {
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strFolderName, 6);
                    }

                    if (m_objDestFolder == null)
                    {
                        // Fallback for when createFolders returns null, which happens when it was
                        // given no root folder or failed before reaching one.
                        m_objDestFolder = m_objDestPstStore.IPMRootFolder.Folders.Add(strFolderName, 6);
                    }
                }
                else if (p_iParentId > 0)
                {
                    m_objParentFolder = null;

                    string strFolderPath = p_strFolderPath;

                    // Only a whole folder name "Trash" is mapped, as at the top level, so
                    // "Inbox\Trash" becomes "Inbox\Deleted Items" and "OldTrash" stays.
                    if (strFolderPath.Contains("Trash"))
                        strFolderPath = string.Join("\\", strFolderPath.Split('\\').Select(s => s == "Trash" ? "Deleted Items" : s));

                    m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strFolderPath, 6);

                    return m_objDestFolder;
                }

                return m_objDestFolder;
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> createMailTypeFolders() :  On " + e.StackTrace + e.Message);
            }

            // Reached only after an exception, so the value may be left over from an earlier call.
            return m_objDestFolder;
        }

        // Create Folder and Sub-Folder with specified path of PST which is Opened with PST_WRITE and PST_RW access.
        private RDOFolder createFolders(RDOFolder p_objRootFolder, string p_strFolderPath, int p_iFolderType)
        {
            RDOFolder objRootFolder = null;
            // Built to look like a Redemption FolderPath with the store name removed. For
            // "Inbox\Work", the first pass gives three backslashes followed by "Inbox", the second
            // adds "\Work".
            string strSubFolderPath = @"\\";

            try
            {
                objRootFolder = p_objRootFolder;


                string[] strArr;
                string strFolderName;

                strArr = p_strFolderPath.Split('\\');

                for (int i = 0; i < strArr.Length; i++)
                {
                    m_objCurrFolder = null;

                    strFolderName = strArr[i];

                    strSubFolderPath = strSubFolderPath + "\\" + strFolderName;

                    // Each search starts again from the original root, not the current parent; the
                    // accumulated path is what tells apart same-named folders at different depths.
                    getFolderInstance(p_objRootFolder, strFolderName, strSubFolderPath);


                    if (m_objCurrFolder == null)
                    {
                        // Only a segment that was not found is created, under the folder reached
                        // so far, so existing folders are reused.
                        m_objCurrFolder = objRootFolder.Folders.Add(strFolderName, p_iFolderType);
                    }

                    // Descends so that the next segment is looked up and created inside this one.
                    objRootFolder = m_objCurrFolder;
                }
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> createFolders() : " + e.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }

            // Returns the deepest folder. After an exception it returns the last folder reached,
            // or the root.
            return objRootFolder;
        }

        public void getFolderInstance(RDOFolder p_objFolder, string f_strFolderToSearch, string f_strFolderPath)
        {
            try
            {
                int intNoOfFolder = p_objFolder.Folders.Count;

                // Redemption folder collections are indexed from 1 to Count.
                for (int i = 1; i <= intNoOfFolder; i++)
                {
                    RDOFolder2 objCurrFolder = (RDOFolder2)p_objFolder.Folders[i];

                    string strFolderPath = objCurrFolder.FolderPath;

                    // Removes the store name at the head of the path only, not one inside a folder
                    // name.
                    strFolderPath = strFolderPath.Remove(strFolderPath.IndexOf(m_objDestPstStore.Name), m_objDestPstStore.Name.Length);
                    // A slash inside a folder name shows up as "%2F" in FolderPath; decoding it
                    // lets the comparison match the plain name.
                    strFolderPath = strFolderPath.Replace("%2F", "/");

                    // Both the name and the path are compared case-insensitively.
                    if (objCurrFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase) &&
                         strFolderPath.Equals(f_strFolderPath, StringComparison.OrdinalIgnoreCase))
                    {
                        m_objCurrFolder = objCurrFolder;

                        // The break ends only this level's loop; the enclosing recursive calls go
                        // on scanning their remaining siblings.
                        break;
                    }

                    if (objCurrFolder.Folders.Count > 0)
                    {
                        // Depth-first: a folder's whole subtree is searched before its next
                        // sibling.
                        getFolderInstance(objCurrFolder, f_strFolderToSearch, f_strFolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error(" ExportToPST -> getFolderInstance() : " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        #endregion

        #region Creates PST at Specified Path
        private void createNewPST(string p_strDestPstPath, string p_strOLMName, bool p_bIsUnicode)
        {
            try
            {
                string strPstName = p_strOLMName;
                // With "D:\Out" and "Mail" this is "D:\Out\Mail.pst"; when that file exists,
                // getNewPstName supplies "Mail(1)" or the next free number.
                string strPstPath = Path.Combine(p_strDestPstPath, p_strOLMName + ".pst");

                if (File.Exists(strPstPath))
                {
                    strPstName = getNewPstName(p_strDestPstPath, strPstName);

                    strPstPath = Path.Combine(p_strDestPstPath, strPstName + ".pst");
                }

                // Errors are logged and not rethrown, so the caller may go on with no store open.
                createPST(p_bIsUnicode, strPstName, strPstPath);
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> createNewPST():  On " + e.StackTrace + e.Message);
            }
        }

        /// <summary>
        /// Returns the first free name from name(1) on, so an existing file is never reused.
        /// </summary>
        private string getNewPstName(string p_strDestPath, string p_strPstName)
        {
            string strPstName = null;

            try
            {
                // No upper bound: the loop stops at the first number with no file; if Mail(1).pst
                // and Mail(2).pst exist, the result is Mail(3).
                for (int i = 1; ; i++)
                {
                    strPstName = p_strPstName + "(" + i + ")";

                    if (!File.Exists(Path.Combine(p_strDestPath, strPstName + ".pst")))
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageClass.m_objLogFile.Error("ExportToPST class -> getNewPstName():  On " + e.StackTrace + e.Message);
            }

            return strPstName;
        }

        /// <summary>
        /// Creates PST, if specified PST is not exists.
        /// </summary>
        /// <param name="p_bIsUnicode"></param>
        /// <param name="f_strPstName"></param>
        /// <param name="f_strPstPath"></param>
        private void createPST(bool p_bIsUnicode, string f_strPstName, string f_strPstPath)
        {
            try
            {
                // The flag only selects which of the two format values is passed to LogonPstStore;
                // true selects 2.
                int siPSTUniCodeFormat;

                if (p_bIsUnicode == false)
                {
                    siPSTUniCodeFormat = 3;
                }
                else
                {
                    siPSTUniCodeFormat = 2;
                }

                this.m_StrPstPath = f_strPstPath;
                // The path is published before the store is opened, so it is set even when opening
                // fails.
                MessageClass.strCreatedPSTPath = m_StrPstPath;
                this.m_StrPstName = f_strPstName;

                try
                {
                    // ValidateIPMTree is called on the store just opened, before its folders are
                    // cleared below.
                    m_objDestPstStore = m_objRDOSession.LogonPstStore(f_strPstPath, siPSTUniCodeFormat, f_strPstName, null, null);
                    m_objDestPstStore.ValidateIPMTree();
                }
                catch
                {
                    // If the direct logon fails, the session logs on with all-null arguments and
                    // the PST is added as a store, with format 2 and an empty name whatever
                    // p_bIsUnicode was.
                    m_objRDOSession.Logon(null, null, null, null, null, null);
                    m_objDestPstStore = m_objRDOSession.Stores.AddPSTStore(f_strPstPath, 2, "");
                }
                // Deletes every top-level folder under the IPM root, including any already in an
                // existing file at this path. The walk runs from the last index down, so a delete
                // does not shift the folders still to come.
                for (int i = m_objDestPstStore.IPMRootFolder.Folders.Count; i >= 1; i--)
                {
                    m_objDestPstStore.IPMRootFolder.Folders[i].Delete();
                }
                // Saves the emptied store before ZipReader starts filling it.
                m_objDestPstStore.Save();
            }
            catch (Exception e)
            {
                // Only logged, so a failure here leaves m_objDestPstStore null or partly set up.
                MessageClass.m_objLogFile.Error("ExportToPST class -> createPST():  On " + e.StackTrace + e.Message);
            }
        }

        #endregion
    }
}
