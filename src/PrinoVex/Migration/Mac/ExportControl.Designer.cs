namespace PrinoVex.Migration.Mac
{
    partial class ExportControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.openOlmFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.selectDestinationFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.workerThread = new System.ComponentModel.BackgroundWorker();
            this.stylesSheetManager1 = new PrinoVex.Gadgets.Windows.Forms.StylesSheet.StylesSheetManager(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlSectionHeader = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlSecondRow = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlThirdRow = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.txDestinationPath = new System.Windows.Forms.TextBox();
            this.btnDestination = new System.Windows.Forms.Button();
            this.pnlFourthRow = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rbPST = new System.Windows.Forms.RadioButton();
            this.rbCSV = new System.Windows.Forms.RadioButton();
            this.rbVCard = new System.Windows.Forms.RadioButton();
            this.grpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNameEML = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdbNameGuid = new System.Windows.Forms.RadioButton();
            this.rdbNameSubject = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblFolder = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rdbFolderYes = new System.Windows.Forms.RadioButton();
            this.rdbFolderNo = new System.Windows.Forms.RadioButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.grpControls = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMailCount = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFolderName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlSectionHeader.SuspendLayout();
            this.pnlSecondRow.SuspendLayout();
            this.pnlThirdRow.SuspendLayout();
            this.pnlFourthRow.SuspendLayout();
            this.panel7.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel8.SuspendLayout();
            this.grpControls.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // workerThread
            // 
            this.workerThread.WorkerSupportsCancellation = true;
            this.workerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.workerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlSectionHeader, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlSecondRow, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlThirdRow, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlFourthRow, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.grpOptions, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(640, 470);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.panel4);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Convert a Mac Outlook address book";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Height = 2;
            this.panel4.Name = "panel4";
            // 
            // pnlSectionHeader
            // 
            this.pnlSectionHeader.Controls.Add(this.label2);
            this.pnlSectionHeader.Controls.Add(this.panel5);
            this.pnlSectionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSectionHeader.Name = "pnlSectionHeader";
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.Text = "Choose the .olm archive, the destination folder and the target format.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Height = 1;
            this.panel5.Name = "panel5";
            // 
            // pnlSecondRow
            // 
            this.pnlSecondRow.Controls.Add(this.label1);
            this.pnlSecondRow.Controls.Add(this.txtFilePath);
            this.pnlSecondRow.Controls.Add(this.btnBrowse);
            this.pnlSecondRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondRow.Name = "pnlSecondRow";
            this.pnlSecondRow.Size = new System.Drawing.Size(634, 30);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "OLM file:";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilePath.Location = new System.Drawing.Point(116, 5);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(420, 20);
            this.txtFilePath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(542, 3);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 26);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click_1);
            // 
            // pnlThirdRow
            // 
            this.pnlThirdRow.Controls.Add(this.label8);
            this.pnlThirdRow.Controls.Add(this.txDestinationPath);
            this.pnlThirdRow.Controls.Add(this.btnDestination);
            this.pnlThirdRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThirdRow.Name = "pnlThirdRow";
            this.pnlThirdRow.Size = new System.Drawing.Size(634, 30);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 20);
            this.label8.Text = "Destination folder:";
            // 
            // txDestinationPath
            // 
            this.txDestinationPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txDestinationPath.Location = new System.Drawing.Point(116, 5);
            this.txDestinationPath.Name = "txDestinationPath";
            this.txDestinationPath.ReadOnly = true;
            this.txDestinationPath.Size = new System.Drawing.Size(420, 20);
            this.txDestinationPath.TabIndex = 3;
            // 
            // btnDestination
            // 
            this.btnDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDestination.Location = new System.Drawing.Point(542, 3);
            this.btnDestination.Name = "btnDestination";
            this.btnDestination.Size = new System.Drawing.Size(90, 26);
            this.btnDestination.TabIndex = 4;
            this.btnDestination.Text = "Browse...";
            this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click_1);
            // 
            // pnlFourthRow
            // 
            this.pnlFourthRow.Controls.Add(this.label3);
            this.pnlFourthRow.Controls.Add(this.panel7);
            this.pnlFourthRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFourthRow.Name = "pnlFourthRow";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.Text = "Target format:";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.rbPST);
            this.panel7.Controls.Add(this.rbCSV);
            this.panel7.Controls.Add(this.rbVCard);
            this.panel7.Location = new System.Drawing.Point(116, 2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(420, 30);
            // 
            // rbPST
            // 
            this.rbPST.Location = new System.Drawing.Point(0, 4);
            this.rbPST.Name = "rbPST";
            this.rbPST.Size = new System.Drawing.Size(100, 22);
            this.rbPST.TabIndex = 5;
            this.rbPST.Text = "PST";
            this.rbPST.CheckedChanged += new System.EventHandler(this.rbPST_CheckedChanged);
            // 
            // rbCSV
            // 
            this.rbCSV.Location = new System.Drawing.Point(110, 4);
            this.rbCSV.Name = "rbCSV";
            this.rbCSV.Size = new System.Drawing.Size(100, 22);
            this.rbCSV.TabIndex = 6;
            this.rbCSV.Text = "CSV";
            this.rbCSV.CheckedChanged += new System.EventHandler(this.rbCSV_CheckedChanged);
            // 
            // rbVCard
            // 
            this.rbVCard.Location = new System.Drawing.Point(220, 4);
            this.rbVCard.Name = "rbVCard";
            this.rbVCard.Size = new System.Drawing.Size(100, 22);
            this.rbVCard.TabIndex = 7;
            this.rbVCard.Text = "vCard";
            this.rbVCard.CheckedChanged += new System.EventHandler(this.rbVCard_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.ColumnCount = 2;
            this.grpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 113F));
            this.grpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grpOptions.Controls.Add(this.panel1, 0, 0);
            this.grpOptions.Controls.Add(this.panel2, 1, 0);
            this.grpOptions.Controls.Add(this.panel3, 0, 1);
            this.grpOptions.Controls.Add(this.panel6, 1, 1);
            this.grpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.RowCount = 2;
            this.grpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.grpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.grpOptions.Size = new System.Drawing.Size(634, 62);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNameEML);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // lblNameEML
            // 
            this.lblNameEML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNameEML.Name = "lblNameEML";
            this.lblNameEML.Text = "Name EML files by:";
            this.lblNameEML.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdbNameGuid);
            this.panel2.Controls.Add(this.rdbNameSubject);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // rdbNameGuid
            // 
            this.rdbNameGuid.Location = new System.Drawing.Point(0, 3);
            this.rdbNameGuid.Name = "rdbNameGuid";
            this.rdbNameGuid.Size = new System.Drawing.Size(100, 22);
            this.rdbNameGuid.Text = "Guid";
            this.rdbNameGuid.CheckedChanged += new System.EventHandler(this.rdbNameGuid_CheckedChanged);
            // 
            // rdbNameSubject
            // 
            this.rdbNameSubject.Location = new System.Drawing.Point(110, 3);
            this.rdbNameSubject.Name = "rdbNameSubject";
            this.rdbNameSubject.Size = new System.Drawing.Size(100, 22);
            this.rdbNameSubject.Text = "Subject";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblFolder);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 
            // lblFolder
            // 
            this.lblFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "Keep folders:";
            this.lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rdbFolderYes);
            this.panel6.Controls.Add(this.rdbFolderNo);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            // 
            // rdbFolderYes
            // 
            this.rdbFolderYes.Location = new System.Drawing.Point(0, 3);
            this.rdbFolderYes.Name = "rdbFolderYes";
            this.rdbFolderYes.Size = new System.Drawing.Size(100, 22);
            this.rdbFolderYes.Text = "Yes";
            this.rdbFolderYes.CheckedChanged += new System.EventHandler(this.rdbFolderYes_CheckedChanged);
            // 
            // rdbFolderNo
            // 
            this.rdbFolderNo.Location = new System.Drawing.Point(110, 3);
            this.rdbFolderNo.Name = "rdbFolderNo";
            this.rdbFolderNo.Size = new System.Drawing.Size(100, 22);
            this.rdbFolderNo.Text = "No";
            this.rdbFolderNo.CheckedChanged += new System.EventHandler(this.rdbFolderYes_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.grpControls);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Name = "panel8";
            // 
            // grpControls
            // 
            this.grpControls.Controls.Add(this.label4);
            this.grpControls.Controls.Add(this.lblMailCount);
            this.grpControls.Controls.Add(this.label5);
            this.grpControls.Controls.Add(this.lblFolderName);
            this.grpControls.Controls.Add(this.label6);
            this.grpControls.Controls.Add(this.lblFolderPath);
            this.grpControls.Controls.Add(this.label7);
            this.grpControls.Controls.Add(this.lblSubject);
            this.grpControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpControls.Enabled = false;
            this.grpControls.Name = "grpControls";
            this.grpControls.Text = "Progress";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Items converted:";
            // 
            // lblMailCount
            // 
            this.lblMailCount.Location = new System.Drawing.Point(116, 24);
            this.lblMailCount.Name = "lblMailCount";
            this.lblMailCount.Size = new System.Drawing.Size(500, 20);
            this.lblMailCount.Text = "0";
            this.lblMailCount.Click += new System.EventHandler(this.lblMailsCount_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Folder name:";
            // 
            // lblFolderName
            // 
            this.lblFolderName.Location = new System.Drawing.Point(116, 50);
            this.lblFolderName.Name = "lblFolderName";
            this.lblFolderName.Size = new System.Drawing.Size(500, 20);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "Folder path:";
            // 
            // lblFolderPath
            // 
            this.lblFolderPath.Location = new System.Drawing.Point(116, 76);
            this.lblFolderPath.Name = "lblFolderPath";
            this.lblFolderPath.Size = new System.Drawing.Size(500, 20);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.Text = "Item:";
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(116, 102);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(500, 20);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnExport);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(634, 40);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Enabled = false;
            this.btnExport.Location = new System.Drawing.Point(350, 8);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(90, 28);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(446, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(542, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // ExportControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportControl";
            this.Size = new System.Drawing.Size(640, 470);
            this.Load += new System.EventHandler(this.ExportControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlSectionHeader.ResumeLayout(false);
            this.pnlSecondRow.ResumeLayout(false);
            this.pnlSecondRow.PerformLayout();
            this.pnlThirdRow.ResumeLayout(false);
            this.pnlThirdRow.PerformLayout();
            this.pnlFourthRow.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.grpControls.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
