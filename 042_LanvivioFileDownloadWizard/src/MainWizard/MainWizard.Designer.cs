namespace Lanvivio.FileDownloadWizard.MainWizard
{
    partial class MainWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWizard));
            this.panelStep = new System.Windows.Forms.Panel();
            this.panelCurStep = new System.Windows.Forms.Panel();
            this.picStepIcon = new System.Windows.Forms.PictureBox();
            this.labelStepInfo = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelTab = new System.Windows.Forms.Panel();
            this.labelLoadingFiles = new System.Windows.Forms.Label();
            this.panelStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStepIcon)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStep
            // 
            this.panelStep.Controls.Add(this.panelCurStep);
            this.panelStep.Controls.Add(this.picStepIcon);
            this.panelStep.Controls.Add(this.labelStepInfo);
            this.panelStep.Controls.Add(this.labelStep);
            this.panelStep.Controls.Add(this.menuStripMain);
            this.panelStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStep.Location = new System.Drawing.Point(0, 0);
            this.panelStep.Name = "panelStep";
            this.panelStep.Size = new System.Drawing.Size(867, 107);
            this.panelStep.TabIndex = 0;
            // 
            // panelCurStep
            // 
            this.panelCurStep.BackColor = System.Drawing.SystemColors.Window;
            this.panelCurStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCurStep.Location = new System.Drawing.Point(0, 47);
            this.panelCurStep.Name = "panelCurStep";
            this.panelCurStep.Size = new System.Drawing.Size(867, 18);
            this.panelCurStep.TabIndex = 5;
            this.panelCurStep.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCurStep_Paint);
            // 
            // picStepIcon
            // 
            this.picStepIcon.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.information2;
            this.picStepIcon.InitialImage = global::Lanvivio.FileDownloadWizard.Properties.Resources.information2;
            this.picStepIcon.Location = new System.Drawing.Point(40, 68);
            this.picStepIcon.Name = "picStepIcon";
            this.picStepIcon.Size = new System.Drawing.Size(24, 24);
            this.picStepIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStepIcon.TabIndex = 4;
            this.picStepIcon.TabStop = false;
            // 
            // labelStepInfo
            // 
            this.labelStepInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStepInfo.Location = new System.Drawing.Point(99, 68);
            this.labelStepInfo.Name = "labelStepInfo";
            this.labelStepInfo.Size = new System.Drawing.Size(756, 32);
            this.labelStepInfo.TabIndex = 3;
            this.labelStepInfo.Text = "label1";
            this.labelStepInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStep
            // 
            this.labelStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep.Location = new System.Drawing.Point(0, 24);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(867, 23);
            this.labelStep.TabIndex = 0;
            this.labelStep.Text = "Step 1 of 3: Select Items";
            this.labelStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(867, 24);
            this.menuStripMain.TabIndex = 6;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emailLogFilesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // emailLogFilesToolStripMenuItem
            // 
            this.emailLogFilesToolStripMenuItem.Name = "emailLogFilesToolStripMenuItem";
            this.emailLogFilesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.emailLogFilesToolStripMenuItem.Text = "&Email Log Files";
            this.emailLogFilesToolStripMenuItem.Click += new System.EventHandler(this.emailLogFilesToolStripMenuItem_Click);
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.labelLoadingFiles);
            this.panelNavigation.Controls.Add(this.progressBar);
            this.panelNavigation.Controls.Add(this.btnNext);
            this.panelNavigation.Controls.Add(this.btnBack);
            this.panelNavigation.Controls.Add(this.btnCancel);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigation.Location = new System.Drawing.Point(0, 495);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(867, 36);
            this.panelNavigation.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.ForeColor = System.Drawing.Color.Green;
            this.progressBar.Location = new System.Drawing.Point(102, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(185, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(780, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(699, 6);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelTab
            // 
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTab.Location = new System.Drawing.Point(0, 107);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(867, 388);
            this.panelTab.TabIndex = 3;
            // 
            // labelLoadingFiles
            // 
            this.labelLoadingFiles.AutoSize = true;
            this.labelLoadingFiles.Location = new System.Drawing.Point(308, 10);
            this.labelLoadingFiles.Name = "labelLoadingFiles";
            this.labelLoadingFiles.Size = new System.Drawing.Size(0, 13);
            this.labelLoadingFiles.TabIndex = 4;
            // 
            // MainWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(867, 531);
            this.Controls.Add(this.panelTab);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.panelStep);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::Lanvivio.FileDownloadWizard.Properties.Resources.IL;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainWizard";
            this.Load += new System.EventHandler(this.MainWizard_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWizard_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWizard_FormClosing);
            this.panelStep.ResumeLayout(false);
            this.panelStep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStepIcon)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelStep;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.Panel panelTab;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelStepInfo;
        private System.Windows.Forms.PictureBox picStepIcon;
        private System.Windows.Forms.Panel panelCurStep;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailLogFilesToolStripMenuItem;
        private System.Windows.Forms.Label labelLoadingFiles;
    }
}
