/*
 * Provides the screen for converting an OLM file: the user picks the file, a destination folder
 * and a target format of PST, CSV or vCard, then the conversion runs on a BackgroundWorker.
 * btnExport_Click validates the input, records the format in MessageClass.strOptionSelected,
 * creates a fresh subfolder and starts the worker. DoWork hands the file and folder to
 * ExportToPST.convertOlmToPst and relays its status events to the progress labels through
 * SetControlPropertyThreadSafe. RunWorkerCompleted reports the outcome and, for CSV and vCard,
 * deletes the PST at MessageClass.strCreatedPSTPath. Settings and the host form are shared through
 * static MessageClass fields.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Redemption;
using PrinoVex.Gadgets;

namespace PrinoVex.Migration.Mac
{
    #region Publishers
    public partial class ExportControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Trimmed OLM path taken from txtFilePath when Export is clicked; DoWork passes it to
        /// convertOlmToPst.
        /// </summary>
        private string m_sOLMFileName;
        /// <summary>
        /// Kept in a field so btnCancel_Click can call FinalMethod on the converter the worker is
        /// running; null until the first export starts.
        /// </summary>
        private ExportToPST oExport;
        /// <summary>
        /// Set just before the worker starts and cleared in RunWorkerCompleted; btnCancel_Click
        /// does nothing while it is false.
        /// </summary>
        private bool bConversionstarted;
        /// <summary>
        /// Holds the dialog's folder at first, then is replaced by the new subfolder, which is
        /// where output is written and what the completion message shows.
        /// </summary>
        private string m_strPathToSave;
        /// <summary>
        /// Cleared whenever a new file is chosen; btnCancel_Click cancels the run when it is true
        /// and closes the host form when it is false.
        /// </summary>
        private bool m_bFileExtracted;
        /// <summary>
        /// Set by a cancel; only choosing a new file clears it.
        /// </summary>
        private bool bCancelled = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openOlmFileDialog;
        private System.Windows.Forms.FolderBrowserDialog selectDestinationFolder;
        private System.ComponentModel.BackgroundWorker workerThread;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PrinoVex.Gadgets.Windows.Forms.StylesSheet.StylesSheetManager stylesSheetManager1;
        private System.Windows.Forms.Panel pnlFourthRow;
        private System.Windows.Forms.Panel pnlThirdRow;
        private System.Windows.Forms.Panel pnlSecondRow;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlSectionHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txDestinationPath;
        private System.Windows.Forms.Button btnDestination;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel grpOptions;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdbNameGuid;
        private System.Windows.Forms.RadioButton rdbNameSubject;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblNameEML;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rdbFolderYes;
        private System.Windows.Forms.RadioButton rdbFolderNo;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.GroupBox grpControls;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblFolderName;
        private System.Windows.Forms.Label lblFolderPath;
        private System.Windows.Forms.Label lblMailCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbPST;
        private System.Windows.Forms.RadioButton rbVCard;
        private System.Windows.Forms.RadioButton rbCSV;

        public ExportControl()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The same dialog component is opened each time, so its settings and file name are
                // reset on every open.
                openOlmFileDialog.Multiselect = false;
                openOlmFileDialog.FileName = "";
                openOlmFileDialog.DefaultExt = ".olm";
                openOlmFileDialog.Filter = @"OLM Files (*.olm)|*.olm";
                if (openOlmFileDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                txtFilePath.Text = openOlmFileDialog.FileName;

                // Choosing a file enables Export, disables the progress group and clears both
                // per-run flags, so state from an earlier run does not carry over.
                this.btnExport.Enabled = true;
                grpControls.Enabled = false;
                m_bFileExtracted = false;
                bCancelled = false;
            }
            catch (Exception ex) 
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> btnBrowse_Click() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The format is written to the static field before any validation, so it changes
                // even if a check below returns early. If no button is checked the field keeps its
                // earlier value, and the empty check below catches that only while the field is
                // still null or empty.
                if (rbPST.Checked)
                {
                    MessageClass.strOptionSelected = "OLMTOPST";
                }
                else if (rbCSV.Checked)
                {
                    MessageClass.strOptionSelected = "OLMTOCSV";
                }
                else if (rbVCard.Checked)
                {
                    MessageClass.strOptionSelected = "OLMTOVCARD";
                }

                m_sOLMFileName = txtFilePath.Text.Trim();
                if (m_sOLMFileName == "")
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppName, "Please select OLM file to migrate.", Choice.OK);
                    return;
                }
                // The destination is read from the dialog's SelectedPath, not from
                // txDestinationPath, so the folder must have been chosen through btnDestination.
                if (selectDestinationFolder.SelectedPath == "")
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppName, "Please select destination folder.", Choice.OK);
                    return;
                }
                if (string.IsNullOrEmpty(MessageClass.strOptionSelected))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppName, "Please select the Target Format.", Choice.OK);
                    return;
                }
                m_strPathToSave = selectDestinationFolder.SelectedPath;
                if (MessageClass.objMailForm.m_bIsDemoVersion)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppName, "In Demo Version only 15 contacts will get migrated.", Choice.OK);
                }
                // Outside the PST screen the options group is swapped for the progress group once
                // the input is valid.
                if (!MessageClass.bPSTForm)
                {
                    grpOptions.Visible = false;
                    grpControls.Visible = true;
                }

                string sFolderName = MessageClass.strFolderName;
                // Output goes into a subfolder named MessageClass.strFolderName under the chosen
                // folder.
                string sPathToSave = System.IO.Path.Combine(m_strPathToSave, sFolderName);
                if (Directory.Exists(sPathToSave))
                {
                    // Tries "Name(1)", "Name(2)" and so on, and takes the first that does not
                    // exist, so an earlier run's folder is never reused.
                    for (int iForIdx = 1; ; iForIdx++)
                    {
                        // With strFolderName "Export" and both "Export" and "Export(1)" present,
                        // the loop stops at "Export(2)".
                        sFolderName = MessageClass.strFolderName + '(' + iForIdx + ')';
                        // DoEvents lets the window keep processing messages while the loop probes
                        // the disk.
                        Application.DoEvents();
                        sPathToSave = System.IO.Path.Combine(m_strPathToSave, sFolderName);
                        if (!Directory.Exists(sPathToSave))
                        {
                            break;
                        }
                    }
                }
                // CreateDirectory also makes any missing parent folders, and the path is then
                // stored so the worker and the completion alert both use the subfolder.
                Directory.CreateDirectory(sPathToSave);
                m_strPathToSave = sPathToSave; 

                // Inputs are disabled before RunWorkerAsync, which throws if the worker is already
                // busy, so Export cannot start a second run while one is active.
                this.btnExport.Enabled = false;
                this.btnBrowse.Enabled = false;
                btnDestination.Enabled = false;

                bConversionstarted = true;

                MessageClass.objMailForm.mainMenu.Enabled = false;
                MessageClass.objMailForm.ToolStripMain.Enabled = false;
                grpControls.Enabled = true;
                // Returns at once; the conversion continues in backgroundWorker1_DoWork and ends
                // in backgroundWorker1_RunWorkerCompleted, which runs back on the UI thread.
                workerThread.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> btnExport_Click() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions are logged and rethrown, so RunWorkerCompleted
        /// finds them in its Error and reports the failure instead of "Migration Completed".
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A new converter is created for each run and stored in oExport so a cancel can
                // reach it.
                oExport = new ExportToPST();

                // The handler is attached before convertOlmToPst, so every update raised during
                // the conversion reaches the labels.
                oExport.StatusUpdate += oExport_StatusUpdate;
                oExport.convertOlmToPst(m_sOLMFileName, m_strPathToSave);
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> backgroundWorker1_DoWork() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Sets a property by name on a control from any thread. If the caller is not on the
        /// control's thread, Invoke runs this same method on that thread and blocks until it
        /// finishes; on the right thread the property is set through reflection. For example,
        /// (lblMailCount, "Text", "42") ends as lblMailCount.Text = "42". A misspelled property
        /// name fails only at run time.
        /// </summary>
        public void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate
                (SetControlPropertyThreadSafe),
                new object[] { control, propertyName, propertyValue });
            }
            else
            {
                control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty,
                    null, control, new object[] { propertyValue });
            }
        }


        /// <summary>
        /// Matches SetControlPropertyThreadSafe's signature so Control.Invoke can call it back with
        /// the same three arguments.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// Copies the four status values into the progress labels. Each value is turned into text
        /// with ToString, so none of them may be null.
        /// </summary>
        void oExport_StatusUpdate(StatusUpdate statusObj)
        {
            Application.DoEvents();
            SetControlPropertyThreadSafe(lblMailCount, "Text", statusObj.MailCount.ToString());
            SetControlPropertyThreadSafe(lblFolderName, "Text", statusObj.FolderName.ToString());
            SetControlPropertyThreadSafe(lblFolderPath, "Text", statusObj.FolderPath.ToString());
            SetControlPropertyThreadSafe(lblSubject, "Text", statusObj.Subject.ToString());
            Application.DoEvents();
        }



        /// <summary>
        /// Does nothing until a conversion has started. CancelAsync only sets the worker's
        /// CancellationPending flag, which DoWork does not read; oExport.FinalMethod is called
        /// directly, and bCancelled tells RunWorkerCompleted to skip its alerts.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (bConversionstarted)
                {
                    if (m_bFileExtracted)
                    {
                        workerThread.CancelAsync();
                        if (oExport != null)
                        {
                            oExport.FinalMethod();
                        }
                        grpControls.Visible = false;
                        bCancelled = true;
                        System.Windows.Forms.MessageBox.Show("Migration Cancelled");
                    }
                    else
                    {
                        // If the file was not yet extracted, the cancel closes the host form
                        // instead.
                        MessageClass.objMailForm.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> btnCancel_Click() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void lblMailsCount_Click(object sender, EventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancel is checked before Error, so a cancelled run only disables the progress
                // group and shows no alert.
                if (bCancelled)
                {
                    grpControls.Enabled = false;
                }
                else if (e.Error != null)
                {
                    // A failure rethrown by DoWork arrives here in e.Error; its message is shown
                    // and OK is offered, which closes the host form.
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppName, "Migration failed: " + e.Error.Message, Choice.OK);
                    btnOK.Visible = true;
                    btnOK.Enabled = true;
                }
                else
                {
                    // Both branches show OK; only the alert text differs between PST and email
                    // output.
                    if (MessageClass.bPSTForm)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert("Migration Completed", "Please find PST file at location " + m_strPathToSave + ".");
                        btnOK.Visible = true;
                        btnOK.Enabled = true;
                    }
                    else
                    {
                        PrinoVex.Gadgets.Util.ShowAlert("Migration Completed", "Please find emails at location " + m_strPathToSave + ".");
                        btnOK.Visible = true;
                        btnOK.Enabled = true;
                    }
                }

                // Cleared whatever the outcome, so Cancel does nothing once the run has ended.
                bConversionstarted = false;
                // For CSV and vCard the PST file at strCreatedPSTPath is removed, leaving only the
                // chosen format; this also runs after cancels and failures. File.Exists returns
                // false for a null or empty path, so nothing is deleted then.
                if (MessageClass.strOptionSelected == "OLMTOVCARD" || MessageClass.strOptionSelected == "OLMTOCSV")
                {
                    if (File.Exists(MessageClass.strCreatedPSTPath))
                    {
                        File.Delete(MessageClass.strCreatedPSTPath);
                    }
                }
            }
            catch (Exception ex) 
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> backgroundWorker1_RunWorkerCompleted() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void ExportControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Styles are applied first, then one group is hidden: the PST screen hides the
                // options group, and any other screen hides the progress group until Export shows
                // it.
                stylesSheetManager1.ApplyStyles();
                if (MessageClass.bPSTForm)
                {
                    grpOptions.Visible = false;
                    
                }
                else
                {
                    grpControls.Visible = false;
                }
            }
            catch (Exception ex) 
            {
                MessageClass.m_objLogFile.Error("ExportControl Class -> backgroundWorker1_RunWorkerCompleted() :: " + ex.Message);
                MessageClass.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only updates the text box on OK; the dialog itself keeps SelectedPath, which is what
        /// btnExport_Click reads.
        /// </summary>
        private void btnDestination_Click(object sender, EventArgs e)
        {
            if (selectDestinationFolder.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            txDestinationPath.Text = selectDestinationFolder.SelectedPath;
        }

        /// <summary>
        /// Runs on both checking and unchecking, so MessageClass.sEMLName is "Guid" while this
        /// button is checked and "Subject" otherwise.
        /// </summary>
        private void rdbNameGuid_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbNameGuid.Checked)
            {
                MessageClass.sEMLName = "Guid";
            }
            else
            {
                MessageClass.sEMLName = "Subject";
            }
        }

        /// <summary>
        /// Tests rdbFolderNo, so MessageClass.bFolderHierarchy is false only while rdbFolderNo is
        /// checked and true otherwise.
        /// </summary>
        private void rdbFolderYes_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbFolderNo.Checked)
            {
                MessageClass.bFolderHierarchy = false;
            }
            else
            {
                MessageClass.bFolderHierarchy = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MessageClass.objMailForm.Close();
        }

        /// <summary>
        /// The _Click_1 handlers forward to the matching handler, so both names run the same body.
        /// </summary>
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        /// <summary>
        /// Unchecking the other two keeps at most one format checked. Their own CheckedChanged
        /// handlers fire but do nothing, because each acts only when its button is checked.
        /// </summary>
        private void rbPST_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPST.Checked)
            {
                rbCSV.Checked = false;
                rbVCard.Checked = false;
            }
        }

        private void rbVCard_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVCard.Checked)
            {
                rbPST.Checked = false;
                rbCSV.Checked = false;
            }
  
        }

        private void rbCSV_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCSV.Checked)
            {
                rbPST.Checked = false;
                rbVCard.Checked = false;
            }
        }

        private void btnDestination_Click_1(object sender, EventArgs e)
        {
            btnDestination_Click(sender, e);
        }

        private void btnBrowse_Click_1(object sender, EventArgs e)
        {
            btnBrowse_Click(sender, e);
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            btnCancel_Click(sender, e);
        }

        private void btnExport_Click_1(object sender, EventArgs e)
        {
            btnExport_Click(sender, e);
        }

        /// <summary>
        /// components holds the designer-created components and is disposed only on an explicit
        /// Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion


}
