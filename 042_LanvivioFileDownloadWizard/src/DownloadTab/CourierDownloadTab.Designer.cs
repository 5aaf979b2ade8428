using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    partial class CourierDownloadTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.textSaveDownload = new System.Windows.Forms.TextBox();
            this.labelSaveDownload = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.labelDownloadTime = new System.Windows.Forms.Label();
            this.progressTotal = new System.Windows.Forms.ProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listDetails = new ILListView();
            this.colItem = new System.Windows.Forms.ColumnHeader();
            this.colItemImg = new System.Windows.Forms.ColumnHeader();
            this.colLocked = new System.Windows.Forms.ColumnHeader();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colStatus2 = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelLegend = new System.Windows.Forms.Panel();
            this.labelLegend = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelPending = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.labelInProg = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelComplete = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelError = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.panelComplete = new System.Windows.Forms.Panel();
            this.btnRetryFailedDownloads = new System.Windows.Forms.Button();
            this.labelViewDownload = new System.Windows.Forms.Label();
            this.btnViewDownload = new System.Windows.Forms.Button();
            this.btnOpenLog = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.labelBulkDownLog = new System.Windows.Forms.Label();
            this.labelBulkPrint = new System.Windows.Forms.Label();
            this.labelDownComplete = new System.Windows.Forms.Label();
            this.panelDownloading = new System.Windows.Forms.Panel();
            this.progressRetrievingFile = new System.Windows.Forms.ProgressBar();
            this.lblRetrievingFile = new System.Windows.Forms.Label();
            this.btnSkip = new System.Windows.Forms.Button();
            this.labelCurItemTime = new System.Windows.Forms.Label();
            this.labelCurItemProgress = new System.Windows.Forms.Label();
            this.labelCurItem = new System.Windows.Forms.Label();
            this.labelDownloading = new System.Windows.Forms.Label();
            this.labelCurComplete = new System.Windows.Forms.Label();
            this.labelCurWorkspace = new System.Windows.Forms.Label();
            this.picWorkspace = new System.Windows.Forms.PictureBox();
            this.panelStart = new System.Windows.Forms.Panel();
            this.labelStartLabel = new System.Windows.Forms.Label();
            this.listWorkspaces = new ILListView();
            this.colWorkspace = new System.Windows.Forms.ColumnHeader();
            this.colTotalItems = new System.Windows.Forms.ColumnHeader();
            this.colTotalSize = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.downloadTabToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelLegend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStatus.SuspendLayout();
            this.panelComplete.SuspendLayout();
            this.panelDownloading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWorkspace)).BeginInit();
            this.panelStart.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.textSaveDownload);
            this.panel1.Controls.Add(this.labelSaveDownload);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.labelDownloadTime);
            this.panel1.Controls.Add(this.progressTotal);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 53);
            this.panel1.TabIndex = 1;
            //
            // btnBrowse
            //
            this.btnBrowse.Location = new System.Drawing.Point(390, 7);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(62, 23);
            this.btnBrowse.TabIndex = 27;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            //
            // textSaveDownload
            //
            this.textSaveDownload.Location = new System.Drawing.Point(90, 9);
            this.textSaveDownload.Name = "textSaveDownload";
            this.textSaveDownload.ReadOnly = true;
            this.textSaveDownload.Size = new System.Drawing.Size(294, 21);
            this.textSaveDownload.TabIndex = 26;
            //
            // labelSaveDownload
            //
            this.labelSaveDownload.AutoSize = true;
            this.labelSaveDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaveDownload.Location = new System.Drawing.Point(2, 12);
            this.labelSaveDownload.Name = "labelSaveDownload";
            this.labelSaveDownload.Size = new System.Drawing.Size(82, 13);
            this.labelSaveDownload.TabIndex = 25;
            this.labelSaveDownload.Text = "Save files to:";
            //
            // btnStart
            //
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(780, 5);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 42);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "&Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            //
            // labelDownloadTime
            //
            this.labelDownloadTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDownloadTime.Location = new System.Drawing.Point(494, 30);
            this.labelDownloadTime.Name = "labelDownloadTime";
            this.labelDownloadTime.Size = new System.Drawing.Size(245, 13);
            this.labelDownloadTime.TabIndex = 1;
            this.labelDownloadTime.Text = "Estimated download time: {0}";
            this.labelDownloadTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // progressTotal
            //
            this.progressTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressTotal.Location = new System.Drawing.Point(472, 9);
            this.progressTotal.Name = "progressTotal";
            this.progressTotal.Size = new System.Drawing.Size(286, 18);
            this.progressTotal.TabIndex = 0;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 53);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.listDetails);
            this.splitContainer1.Panel1.Controls.Add(this.panelLegend);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.panelStatus);
            this.splitContainer1.Panel2.Controls.Add(this.listWorkspaces);
            this.splitContainer1.Size = new System.Drawing.Size(858, 362);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 5;
            //
            // listDetails
            //
            this.listDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItem,
            this.colItemImg,
            this.colLocked,
            this.colIndex,
            this.colFile,
            this.colSize,
            this.colStatus2});
            this.listDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listDetails.FullRowSelect = true;
            this.listDetails.Location = new System.Drawing.Point(0, 18);
            this.listDetails.MultiSelect = false;
            this.listDetails.Name = "listDetails";
            this.listDetails.OwnerDraw = true;
            this.listDetails.ShowItemToolTips = true;
            this.listDetails.Size = new System.Drawing.Size(858, 87);
            this.listDetails.SmallImageList = this.imageList;
            this.listDetails.TabIndex = 13;
            this.listDetails.UseCompatibleStateImageBehavior = false;
            this.listDetails.View = System.Windows.Forms.View.Details;
            this.listDetails.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listDetails_DrawColumnHeader);
            this.listDetails.DoubleClick += new System.EventHandler(this.listDetails_DoubleClick);
            this.listDetails.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listDetails_DrawSubItem);
            //
            // colItem
            //
            this.colItem.Text = "Item";
            this.colItem.Width = 51;
            //
            // colItemImg
            //
            this.colItemImg.Text = "";
            this.colItemImg.Width = 35;
            //
            // colLocked
            //
            this.colLocked.Text = "";
            this.colLocked.Width = 35;
            //
            // colIndex
            //
            this.colIndex.Text = "#";
            this.colIndex.Width = 65;
            //
            // colFile
            //
            this.colFile.Text = "File";
            this.colFile.Width = 200;
            //
            // colSize
            //
            this.colSize.Text = "Size";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 75;
            //
            // colStatus2
            //
            this.colStatus2.Text = "Status";
            this.colStatus2.Width = 393;
            //
            // imageList
            //
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            //
            // panelLegend
            //
            this.panelLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLegend.Controls.Add(this.labelLegend);
            this.panelLegend.Controls.Add(this.pictureBox4);
            this.panelLegend.Controls.Add(this.labelPending);
            this.panelLegend.Controls.Add(this.pictureBox3);
            this.panelLegend.Controls.Add(this.labelInProg);
            this.panelLegend.Controls.Add(this.pictureBox2);
            this.panelLegend.Controls.Add(this.labelComplete);
            this.panelLegend.Controls.Add(this.pictureBox1);
            this.panelLegend.Controls.Add(this.labelError);
            this.panelLegend.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLegend.Location = new System.Drawing.Point(0, 0);
            this.panelLegend.Name = "panelLegend";
            this.panelLegend.Size = new System.Drawing.Size(858, 18);
            this.panelLegend.TabIndex = 12;
            //
            // labelLegend
            //
            this.labelLegend.AutoSize = true;
            this.labelLegend.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelLegend.Location = new System.Drawing.Point(497, 0);
            this.labelLegend.Name = "labelLegend";
            this.labelLegend.Padding = new System.Windows.Forms.Padding(0, 1, 15, 0);
            this.labelLegend.Size = new System.Drawing.Size(61, 14);
            this.labelLegend.TabIndex = 8;
            this.labelLegend.Text = "Legend:";
            this.labelLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictureBox4
            //
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox4.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.pending_16;
            this.pictureBox4.Location = new System.Drawing.Point(558, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            //
            // labelPending
            //
            this.labelPending.AutoSize = true;
            this.labelPending.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelPending.Location = new System.Drawing.Point(574, 0);
            this.labelPending.Name = "labelPending";
            this.labelPending.Padding = new System.Windows.Forms.Padding(0, 1, 8, 0);
            this.labelPending.Size = new System.Drawing.Size(53, 14);
            this.labelPending.TabIndex = 6;
            this.labelPending.Text = "Pending";
            this.labelPending.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictureBox3
            //
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox3.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.inprogress_16;
            this.pictureBox3.Location = new System.Drawing.Point(627, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            //
            // labelInProg
            //
            this.labelInProg.AutoSize = true;
            this.labelInProg.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelInProg.Location = new System.Drawing.Point(643, 0);
            this.labelInProg.Name = "labelInProg";
            this.labelInProg.Padding = new System.Windows.Forms.Padding(0, 1, 8, 0);
            this.labelInProg.Size = new System.Drawing.Size(70, 14);
            this.labelInProg.TabIndex = 4;
            this.labelInProg.Text = "In Progress";
            this.labelInProg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictureBox2
            //
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.complete_16;
            this.pictureBox2.Location = new System.Drawing.Point(713, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            //
            // labelComplete
            //
            this.labelComplete.AutoSize = true;
            this.labelComplete.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelComplete.Location = new System.Drawing.Point(729, 0);
            this.labelComplete.Name = "labelComplete";
            this.labelComplete.Padding = new System.Windows.Forms.Padding(0, 1, 8, 0);
            this.labelComplete.Size = new System.Drawing.Size(60, 14);
            this.labelComplete.TabIndex = 2;
            this.labelComplete.Text = "Complete";
            this.labelComplete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictureBox1
            //
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.error_16;
            this.pictureBox1.Location = new System.Drawing.Point(789, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            //
            // labelError
            //
            this.labelError.AutoSize = true;
            this.labelError.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelError.Location = new System.Drawing.Point(805, 0);
            this.labelError.Name = "labelError";
            this.labelError.Padding = new System.Windows.Forms.Padding(0, 1, 20, 0);
            this.labelError.Size = new System.Drawing.Size(51, 14);
            this.labelError.TabIndex = 0;
            this.labelError.Text = "Error";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panelStatus
            //
            this.panelStatus.Controls.Add(this.panelComplete);
            this.panelStatus.Controls.Add(this.panelDownloading);
            this.panelStatus.Controls.Add(this.panelStart);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatus.Location = new System.Drawing.Point(0, 0);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(858, 116);
            this.panelStatus.TabIndex = 10;
            //
            // panelComplete
            //
            this.panelComplete.Controls.Add(this.btnRetryFailedDownloads);
            this.panelComplete.Controls.Add(this.labelViewDownload);
            this.panelComplete.Controls.Add(this.btnViewDownload);
            this.panelComplete.Controls.Add(this.btnOpenLog);
            this.panelComplete.Controls.Add(this.btnPrint);
            this.panelComplete.Controls.Add(this.labelBulkDownLog);
            this.panelComplete.Controls.Add(this.labelBulkPrint);
            this.panelComplete.Controls.Add(this.labelDownComplete);
            this.panelComplete.Location = new System.Drawing.Point(159, 0);
            this.panelComplete.Name = "panelComplete";
            this.panelComplete.Size = new System.Drawing.Size(683, 111);
            this.panelComplete.TabIndex = 10;
            //
            // btnRetryFailedDownloads
            //
            this.btnRetryFailedDownloads.Enabled = false;
            this.btnRetryFailedDownloads.Location = new System.Drawing.Point(449, 85);
            this.btnRetryFailedDownloads.Name = "btnRetryFailedDownloads";
            this.btnRetryFailedDownloads.Size = new System.Drawing.Size(147, 23);
            this.btnRetryFailedDownloads.TabIndex = 7;
            this.btnRetryFailedDownloads.Text = "Retry Failed Downloads";
            this.btnRetryFailedDownloads.UseVisualStyleBackColor = true;
            this.btnRetryFailedDownloads.Click += new System.EventHandler(this.btnRetryFailedDownloads_Click);
            //
            // labelViewDownload
            //
            this.labelViewDownload.AutoSize = true;
            this.labelViewDownload.Location = new System.Drawing.Point(113, 25);
            this.labelViewDownload.Name = "labelViewDownload";
            this.labelViewDownload.Size = new System.Drawing.Size(239, 13);
            this.labelViewDownload.TabIndex = 6;
            this.labelViewDownload.Text = "Open File Explorer to view the downloaded files:";
            //
            // btnViewDownload
            //
            this.btnViewDownload.Location = new System.Drawing.Point(449, 6);
            this.btnViewDownload.Name = "btnViewDownload";
            this.btnViewDownload.Size = new System.Drawing.Size(147, 23);
            this.btnViewDownload.TabIndex = 5;
            this.btnViewDownload.Text = "View File Download";
            this.btnViewDownload.UseVisualStyleBackColor = true;
            this.btnViewDownload.Click += new System.EventHandler(this.btnViewDownload_Click);
            //
            // btnOpenLog
            //
            this.btnOpenLog.Location = new System.Drawing.Point(449, 58);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size(147, 23);
            this.btnOpenLog.TabIndex = 4;
            this.btnOpenLog.Text = "Open Download Log";
            this.btnOpenLog.UseVisualStyleBackColor = true;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            //
            // btnPrint
            //
            this.btnPrint.Location = new System.Drawing.Point(449, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(147, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print These Documents";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            //
            // labelBulkDownLog
            //
            this.labelBulkDownLog.Location = new System.Drawing.Point(113, 74);
            this.labelBulkDownLog.Name = "labelBulkDownLog";
            this.labelBulkDownLog.Size = new System.Drawing.Size(302, 26);
            this.labelBulkDownLog.TabIndex = 2;
            this.labelBulkDownLog.Text = "Open the Bulk Download log to view detailed information about your downloads:";
            //
            // labelBulkPrint
            //
            this.labelBulkPrint.AutoSize = true;
            this.labelBulkPrint.Location = new System.Drawing.Point(113, 52);
            this.labelBulkPrint.Name = "labelBulkPrint";
            this.labelBulkPrint.Size = new System.Drawing.Size(293, 13);
            this.labelBulkPrint.TabIndex = 1;
            this.labelBulkPrint.Text = "You can use the Bulk Printing tool to print these documents:";
            //
            // labelDownComplete
            //
            this.labelDownComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDownComplete.AutoSize = true;
            this.labelDownComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDownComplete.Location = new System.Drawing.Point(113, 6);
            this.labelDownComplete.Name = "labelDownComplete";
            this.labelDownComplete.Size = new System.Drawing.Size(264, 13);
            this.labelDownComplete.TabIndex = 0;
            this.labelDownComplete.Text = "Your downloaded has completed successfully";
            //
            // panelDownloading
            //
            this.panelDownloading.BackColor = System.Drawing.SystemColors.Window;
            this.panelDownloading.Controls.Add(this.progressRetrievingFile);
            this.panelDownloading.Controls.Add(this.lblRetrievingFile);
            this.panelDownloading.Controls.Add(this.btnSkip);
            this.panelDownloading.Controls.Add(this.labelCurItemTime);
            this.panelDownloading.Controls.Add(this.labelCurItemProgress);
            this.panelDownloading.Controls.Add(this.labelCurItem);
            this.panelDownloading.Controls.Add(this.labelDownloading);
            this.panelDownloading.Controls.Add(this.labelCurComplete);
            this.panelDownloading.Controls.Add(this.labelCurWorkspace);
            this.panelDownloading.Controls.Add(this.picWorkspace);
            this.panelDownloading.Location = new System.Drawing.Point(32, 9);
            this.panelDownloading.Name = "panelDownloading";
            this.panelDownloading.Size = new System.Drawing.Size(698, 101);
            this.panelDownloading.TabIndex = 11;
            //
            // progressRetrievingFile
            //
            this.progressRetrievingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressRetrievingFile.Location = new System.Drawing.Point(420, 72);
            this.progressRetrievingFile.Name = "progressRetrievingFile";
            this.progressRetrievingFile.Size = new System.Drawing.Size(186, 19);
            this.progressRetrievingFile.Step = 1;
            this.progressRetrievingFile.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressRetrievingFile.TabIndex = 9;
            this.progressRetrievingFile.Visible = false;
            //
            // lblRetrievingFile
            //
            this.lblRetrievingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRetrievingFile.Location = new System.Drawing.Point(420, 56);
            this.lblRetrievingFile.Name = "lblRetrievingFile";
            this.lblRetrievingFile.Size = new System.Drawing.Size(267, 13);
            this.lblRetrievingFile.TabIndex = 8;
            this.lblRetrievingFile.Text = "Retrieving file from server...";
            this.lblRetrievingFile.Visible = false;
            //
            // btnSkip
            //
            this.btnSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkip.Location = new System.Drawing.Point(612, 71);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 7;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            //
            // labelCurItemTime
            //
            this.labelCurItemTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCurItemTime.AutoSize = true;
            this.labelCurItemTime.Location = new System.Drawing.Point(424, 71);
            this.labelCurItemTime.Name = "labelCurItemTime";
            this.labelCurItemTime.Size = new System.Drawing.Size(114, 13);
            this.labelCurItemTime.TabIndex = 6;
            this.labelCurItemTime.Text = "{0} seconds remaining";
            //
            // labelCurItemProgress
            //
            this.labelCurItemProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCurItemProgress.AutoSize = true;
            this.labelCurItemProgress.Location = new System.Drawing.Point(424, 56);
            this.labelCurItemProgress.Name = "labelCurItemProgress";
            this.labelCurItemProgress.Size = new System.Drawing.Size(89, 13);
            this.labelCurItemProgress.TabIndex = 5;
            this.labelCurItemProgress.Text = "{0} of {1} copied";
            //
            // labelCurItem
            //
            this.labelCurItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCurItem.AutoSize = true;
            this.labelCurItem.Location = new System.Drawing.Point(420, 36);
            this.labelCurItem.Name = "labelCurItem";
            this.labelCurItem.Size = new System.Drawing.Size(64, 13);
            this.labelCurItem.TabIndex = 4;
            this.labelCurItem.Text = "Name of file";
            //
            // labelDownloading
            //
            this.labelDownloading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDownloading.AutoSize = true;
            this.labelDownloading.Location = new System.Drawing.Point(334, 36);
            this.labelDownloading.Name = "labelDownloading";
            this.labelDownloading.Size = new System.Drawing.Size(72, 13);
            this.labelDownloading.TabIndex = 3;
            this.labelDownloading.Text = "Downloading:";
            //
            // labelCurComplete
            //
            this.labelCurComplete.AutoSize = true;
            this.labelCurComplete.Location = new System.Drawing.Point(72, 30);
            this.labelCurComplete.Name = "labelCurComplete";
            this.labelCurComplete.Size = new System.Drawing.Size(155, 13);
            this.labelCurComplete.TabIndex = 2;
            this.labelCurComplete.Text = "{0} of {1} done ({2} complete)";
            //
            // labelCurWorkspace
            //
            this.labelCurWorkspace.AutoEllipsis = true;
            this.labelCurWorkspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurWorkspace.Location = new System.Drawing.Point(72, 10);
            this.labelCurWorkspace.Name = "labelCurWorkspace";
            this.labelCurWorkspace.Size = new System.Drawing.Size(615, 16);
            this.labelCurWorkspace.TabIndex = 1;
            this.labelCurWorkspace.Text = "Workspace Name";
            //
            // picWorkspace
            //
            this.picWorkspace.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.work_arc;
            this.picWorkspace.InitialImage = null;
            this.picWorkspace.Location = new System.Drawing.Point(31, 10);
            this.picWorkspace.Name = "picWorkspace";
            this.picWorkspace.Size = new System.Drawing.Size(32, 32);
            this.picWorkspace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWorkspace.TabIndex = 0;
            this.picWorkspace.TabStop = false;
            //
            // panelStart
            //
            this.panelStart.BackColor = System.Drawing.SystemColors.Window;
            this.panelStart.Controls.Add(this.labelStartLabel);
            this.panelStart.Location = new System.Drawing.Point(13, 20);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(455, 83);
            this.panelStart.TabIndex = 7;
            //
            // labelStartLabel
            //
            this.labelStartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStartLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartLabel.Location = new System.Drawing.Point(16, 35);
            this.labelStartLabel.Name = "labelStartLabel";
            this.labelStartLabel.Size = new System.Drawing.Size(423, 13);
            this.labelStartLabel.TabIndex = 0;
            this.labelStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // listWorkspaces
            //
            this.listWorkspaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWorkspace,
            this.colTotalItems,
            this.colTotalSize,
            this.colStatus});
            this.listWorkspaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWorkspaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listWorkspaces.FullRowSelect = true;
            this.listWorkspaces.HideSelection = false;
            this.listWorkspaces.Location = new System.Drawing.Point(0, 0);
            this.listWorkspaces.MultiSelect = false;
            this.listWorkspaces.Name = "listWorkspaces";
            this.listWorkspaces.ShowItemToolTips = true;
            this.listWorkspaces.Size = new System.Drawing.Size(858, 253);
            this.listWorkspaces.SmallImageList = this.imageList;
            this.listWorkspaces.TabIndex = 5;
            this.listWorkspaces.UseCompatibleStateImageBehavior = false;
            this.listWorkspaces.View = System.Windows.Forms.View.Details;
            this.listWorkspaces.Visible = false;
            this.listWorkspaces.SelectedIndexChanged += new System.EventHandler(this.listWorkspaces_SelectedIndexChanged);
            //
            // colWorkspace
            //
            this.colWorkspace.Text = "Workspace";
            this.colWorkspace.Width = 200;
            //
            // colTotalItems
            //
            this.colTotalItems.Text = "Total Items";
            this.colTotalItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colTotalItems.Width = 80;
            //
            // colTotalSize
            //
            this.colTotalSize.Text = "Total Size";
            this.colTotalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colTotalSize.Width = 80;
            //
            // colStatus
            //
            this.colStatus.Text = "Status";
            this.colStatus.Width = 494;
            //
            // folderBrowserDialog
            //
            this.folderBrowserDialog.Description = "Select folder to save files into";
            //
            // CourierDownloadTab
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "CourierDownloadTab";
            this.Size = new System.Drawing.Size(858, 415);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelLegend.ResumeLayout(false);
            this.panelLegend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStatus.ResumeLayout(false);
            this.panelComplete.ResumeLayout(false);
            this.panelComplete.PerformLayout();
            this.panelDownloading.ResumeLayout(false);
            this.panelDownloading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWorkspace)).EndInit();
            this.panelStart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label labelDownloadTime;
        private System.Windows.Forms.ProgressBar progressTotal;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ILListView listWorkspaces;
        private System.Windows.Forms.ColumnHeader colWorkspace;
        private System.Windows.Forms.ColumnHeader colTotalItems;
        private System.Windows.Forms.ColumnHeader colTotalSize;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Label labelStartLabel;
        private System.Windows.Forms.Panel panelComplete;
        private System.Windows.Forms.Button btnOpenLog;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label labelBulkDownLog;
        private System.Windows.Forms.Label labelBulkPrint;
        private System.Windows.Forms.Label labelDownComplete;
        private System.Windows.Forms.Panel panelDownloading;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Label labelCurItemTime;
        private System.Windows.Forms.Label labelCurItemProgress;
        private System.Windows.Forms.Label labelCurItem;
        private System.Windows.Forms.Label labelDownloading;
        private System.Windows.Forms.Label labelCurComplete;
        private System.Windows.Forms.Label labelCurWorkspace;
        private System.Windows.Forms.PictureBox picWorkspace;
        private ILListView listDetails;
        private System.Windows.Forms.ColumnHeader colItem;
        private System.Windows.Forms.ColumnHeader colLocked;
        private System.Windows.Forms.ColumnHeader colItemImg;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colFile;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colStatus2;

        private System.Windows.Forms.Panel panelLegend;
        private System.Windows.Forms.Label labelLegend;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label labelPending;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelInProg;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelComplete;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button btnViewDownload;
        private System.Windows.Forms.Label labelViewDownload;
        private System.Windows.Forms.Label lblRetrievingFile;
        private System.Windows.Forms.ProgressBar progressRetrievingFile;
        private System.Windows.Forms.Button btnRetryFailedDownloads;
        private System.Windows.Forms.ToolTip downloadTabToolTip;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox textSaveDownload;
        private System.Windows.Forms.Label labelSaveDownload;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
