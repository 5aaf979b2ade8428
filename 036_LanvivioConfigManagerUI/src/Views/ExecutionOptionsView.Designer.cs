namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ExecutionOptionsView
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
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.AttemptsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AttemptsLabel = new System.Windows.Forms.Label();
            this.WaitingPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WaitingPeriodLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.updateFreqLabel = new System.Windows.Forms.Label();
            this.UpdateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LoginGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.InputFileProcessingGroup = new System.Windows.Forms.GroupBox();
            this.MaxConcurrentProcessesUpDown = new System.Windows.Forms.NumericUpDown();
            this.MaxConcurrentFileProcessingLabel = new System.Windows.Forms.Label();
            this.grpConcurrentDocUploadsDownlaods = new System.Windows.Forms.GroupBox();
            this.chkConcurrentDocDownloads = new System.Windows.Forms.CheckBox();
            this.chkConcurrentDocUploads = new System.Windows.Forms.CheckBox();
            this.chkUtilizeNWBandwidth = new System.Windows.Forms.CheckBox();
            this.chkEnableSessionSharing = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.AttemptsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitingPeriodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNumericUpDown)).BeginInit();
            this.LoginGroupBox.SuspendLayout();
            this.UpdateGroupBox.SuspendLayout();
            this.InputFileProcessingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxConcurrentProcessesUpDown)).BeginInit();
            this.grpConcurrentDocUploadsDownlaods.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(616, 37);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AttemptsNumericUpDown
            // 
            this.AttemptsNumericUpDown.ForeColor = System.Drawing.Color.Black;
            this.AttemptsNumericUpDown.Location = new System.Drawing.Point(278, 26);
            this.AttemptsNumericUpDown.Name = "AttemptsNumericUpDown";
            this.AttemptsNumericUpDown.ReadOnly = true;
            this.AttemptsNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.AttemptsNumericUpDown.TabIndex = 2;
            this.AttemptsNumericUpDown.ValueChanged += new System.EventHandler(this.AttemptsNumericUpDown_ValueChanged);
            // 
            // AttemptsLabel
            // 
            this.AttemptsLabel.AutoSize = true;
            this.AttemptsLabel.ForeColor = System.Drawing.Color.Black;
            this.AttemptsLabel.Location = new System.Drawing.Point(17, 28);
            this.AttemptsLabel.Name = "AttemptsLabel";
            this.AttemptsLabel.Size = new System.Drawing.Size(138, 16);
            this.AttemptsLabel.TabIndex = 1;
            this.AttemptsLabel.Text = "Number of login attempts";
            // 
            // WaitingPeriodNumericUpDown
            // 
            this.WaitingPeriodNumericUpDown.ForeColor = System.Drawing.Color.Black;
            this.WaitingPeriodNumericUpDown.Location = new System.Drawing.Point(278, 55);
            this.WaitingPeriodNumericUpDown.Name = "WaitingPeriodNumericUpDown";
            this.WaitingPeriodNumericUpDown.ReadOnly = true;
            this.WaitingPeriodNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.WaitingPeriodNumericUpDown.TabIndex = 4;
            this.WaitingPeriodNumericUpDown.ValueChanged += new System.EventHandler(this.WaitingPeriodNumericUpDown_ValueChanged);
            // 
            // WaitingPeriodLabel
            // 
            this.WaitingPeriodLabel.AutoSize = true;
            this.WaitingPeriodLabel.ForeColor = System.Drawing.Color.Black;
            this.WaitingPeriodLabel.Location = new System.Drawing.Point(17, 57);
            this.WaitingPeriodLabel.Name = "WaitingPeriodLabel";
            this.WaitingPeriodLabel.Size = new System.Drawing.Size(205, 16);
            this.WaitingPeriodLabel.TabIndex = 3;
            this.WaitingPeriodLabel.Text = "Delay between login attempts (in mins.)";
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // updateFreqLabel
            // 
            this.updateFreqLabel.Enabled = false;
            this.updateFreqLabel.ForeColor = System.Drawing.Color.Black;
            this.updateFreqLabel.Location = new System.Drawing.Point(38, 47);
            this.updateFreqLabel.Name = "updateFreqLabel";
            this.updateFreqLabel.Size = new System.Drawing.Size(344, 37);
            this.updateFreqLabel.TabIndex = 5;
            this.updateFreqLabel.Text = "Send notification when new updates are available every (days):";
            // 
            // UpdateNumericUpDown
            // 
            this.UpdateNumericUpDown.BackColor = System.Drawing.SystemColors.Control;
            this.UpdateNumericUpDown.Enabled = false;
            this.UpdateNumericUpDown.ForeColor = System.Drawing.Color.Black;
            this.UpdateNumericUpDown.Location = new System.Drawing.Point(388, 45);
            this.UpdateNumericUpDown.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.UpdateNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpdateNumericUpDown.Name = "UpdateNumericUpDown";
            this.UpdateNumericUpDown.ReadOnly = true;
            this.UpdateNumericUpDown.Size = new System.Drawing.Size(78, 22);
            this.UpdateNumericUpDown.TabIndex = 6;
            this.UpdateNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpdateNumericUpDown.ValueChanged += new System.EventHandler(this.UpdateNumericUpDown_ValueChanged);
            // 
            // LoginGroupBox
            // 
            this.LoginGroupBox.Controls.Add(this.WaitingPeriodNumericUpDown);
            this.LoginGroupBox.Controls.Add(this.WaitingPeriodLabel);
            this.LoginGroupBox.Controls.Add(this.AttemptsNumericUpDown);
            this.LoginGroupBox.Controls.Add(this.AttemptsLabel);
            this.LoginGroupBox.Location = new System.Drawing.Point(41, 58);
            this.LoginGroupBox.Name = "LoginGroupBox";
            this.LoginGroupBox.Size = new System.Drawing.Size(542, 87);
            this.LoginGroupBox.TabIndex = 7;
            this.LoginGroupBox.TabStop = false;
            this.LoginGroupBox.Text = "Login";
            // 
            // UpdateGroupBox
            // 
            this.UpdateGroupBox.Controls.Add(this.UpdateCheckBox);
            this.UpdateGroupBox.Controls.Add(this.updateFreqLabel);
            this.UpdateGroupBox.Controls.Add(this.UpdateNumericUpDown);
            this.UpdateGroupBox.Location = new System.Drawing.Point(41, 153);
            this.UpdateGroupBox.Name = "UpdateGroupBox";
            this.UpdateGroupBox.Size = new System.Drawing.Size(542, 93);
            this.UpdateGroupBox.TabIndex = 8;
            this.UpdateGroupBox.TabStop = false;
            this.UpdateGroupBox.Text = "Updates";
            // 
            // UpdateCheckBox
            // 
            this.UpdateCheckBox.AutoSize = true;
            this.UpdateCheckBox.ForeColor = System.Drawing.Color.Black;
            this.UpdateCheckBox.Location = new System.Drawing.Point(21, 23);
            this.UpdateCheckBox.Name = "UpdateCheckBox";
            this.UpdateCheckBox.Size = new System.Drawing.Size(141, 20);
            this.UpdateCheckBox.TabIndex = 7;
            this.UpdateCheckBox.Text = "Check for new updates";
            this.UpdateCheckBox.UseVisualStyleBackColor = true;
            this.UpdateCheckBox.CheckedChanged += new System.EventHandler(this.UpdateCheckBox_CheckedChanged);
            // 
            // InputFileProcessingGroup
            // 
            this.InputFileProcessingGroup.Controls.Add(this.MaxConcurrentProcessesUpDown);
            this.InputFileProcessingGroup.Controls.Add(this.MaxConcurrentFileProcessingLabel);
            this.InputFileProcessingGroup.ForeColor = System.Drawing.Color.Black;
            this.InputFileProcessingGroup.Location = new System.Drawing.Point(41, 256);
            this.InputFileProcessingGroup.Margin = new System.Windows.Forms.Padding(2);
            this.InputFileProcessingGroup.Name = "InputFileProcessingGroup";
            this.InputFileProcessingGroup.Padding = new System.Windows.Forms.Padding(2);
            this.InputFileProcessingGroup.Size = new System.Drawing.Size(542, 64);
            this.InputFileProcessingGroup.TabIndex = 9;
            this.InputFileProcessingGroup.TabStop = false;
            this.InputFileProcessingGroup.Text = "Input File Processing";
            // 
            // MaxConcurrentProcessesUpDown
            // 
            this.MaxConcurrentProcessesUpDown.BackColor = System.Drawing.SystemColors.Control;
            this.MaxConcurrentProcessesUpDown.ForeColor = System.Drawing.Color.Black;
            this.MaxConcurrentProcessesUpDown.Location = new System.Drawing.Point(200, 21);
            this.MaxConcurrentProcessesUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.MaxConcurrentProcessesUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MaxConcurrentProcessesUpDown.Name = "MaxConcurrentProcessesUpDown";
            this.MaxConcurrentProcessesUpDown.ReadOnly = true;
            this.MaxConcurrentProcessesUpDown.Size = new System.Drawing.Size(78, 22);
            this.MaxConcurrentProcessesUpDown.TabIndex = 7;
            this.MaxConcurrentProcessesUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MaxConcurrentProcessesUpDown.ValueChanged += new System.EventHandler(this.MaxConcurrentProcessesUpDown_ValueChanged);
            // 
            // MaxConcurrentFileProcessingLabel
            // 
            this.MaxConcurrentFileProcessingLabel.ForeColor = System.Drawing.Color.Black;
            this.MaxConcurrentFileProcessingLabel.Location = new System.Drawing.Point(17, 23);
            this.MaxConcurrentFileProcessingLabel.Name = "MaxConcurrentFileProcessingLabel";
            this.MaxConcurrentFileProcessingLabel.Size = new System.Drawing.Size(177, 32);
            this.MaxConcurrentFileProcessingLabel.TabIndex = 6;
            this.MaxConcurrentFileProcessingLabel.Text = "Max concurrent processes";
            // 
            // grpConcurrentDocUploadsDownlaods
            // 
            this.grpConcurrentDocUploadsDownlaods.Controls.Add(this.chkConcurrentDocDownloads);
            this.grpConcurrentDocUploadsDownlaods.Controls.Add(this.chkConcurrentDocUploads);
            this.grpConcurrentDocUploadsDownlaods.ForeColor = System.Drawing.Color.Black;
            this.grpConcurrentDocUploadsDownlaods.Location = new System.Drawing.Point(41, 329);
            this.grpConcurrentDocUploadsDownlaods.Name = "grpConcurrentDocUploadsDownlaods";
            this.grpConcurrentDocUploadsDownlaods.Size = new System.Drawing.Size(542, 85);
            this.grpConcurrentDocUploadsDownlaods.TabIndex = 10;
            this.grpConcurrentDocUploadsDownlaods.TabStop = false;
            this.grpConcurrentDocUploadsDownlaods.Text = "Concurrent Document Uploads and Downlaods";
            // 
            // chkConcurrentDocDownloads
            // 
            this.chkConcurrentDocDownloads.AutoSize = true;
            this.chkConcurrentDocDownloads.ForeColor = System.Drawing.Color.Black;
            this.chkConcurrentDocDownloads.Location = new System.Drawing.Point(21, 57);
            this.chkConcurrentDocDownloads.Name = "chkConcurrentDocDownloads";
            this.chkConcurrentDocDownloads.Size = new System.Drawing.Size(234, 20);
            this.chkConcurrentDocDownloads.TabIndex = 1;
            this.chkConcurrentDocDownloads.Text = "Enable Concurrent Document Downloads";
            this.chkConcurrentDocDownloads.UseVisualStyleBackColor = true;
            this.chkConcurrentDocDownloads.CheckedChanged += new System.EventHandler(this.chkConcurrentDocDownloads_CheckedChanged);
            // 
            // chkConcurrentDocUploads
            // 
            this.chkConcurrentDocUploads.AutoSize = true;
            this.chkConcurrentDocUploads.ForeColor = System.Drawing.Color.Black;
            this.chkConcurrentDocUploads.Location = new System.Drawing.Point(21, 24);
            this.chkConcurrentDocUploads.Name = "chkConcurrentDocUploads";
            this.chkConcurrentDocUploads.Size = new System.Drawing.Size(220, 20);
            this.chkConcurrentDocUploads.TabIndex = 0;
            this.chkConcurrentDocUploads.Text = "Enable Concurrent Document Uploads";
            this.chkConcurrentDocUploads.UseVisualStyleBackColor = true;
            this.chkConcurrentDocUploads.CheckedChanged += new System.EventHandler(this.chkConcurrentDocUploads_CheckedChanged);
            // 
            // chkUtilizeNWBandwidth
            // 
            this.chkUtilizeNWBandwidth.AutoSize = true;
            this.chkUtilizeNWBandwidth.ForeColor = System.Drawing.Color.Black;
            this.chkUtilizeNWBandwidth.Location = new System.Drawing.Point(61, 456);
            this.chkUtilizeNWBandwidth.Name = "chkUtilizeNWBandwidth";
            this.chkUtilizeNWBandwidth.Size = new System.Drawing.Size(391, 20);
            this.chkUtilizeNWBandwidth.TabIndex = 12;
            this.chkUtilizeNWBandwidth.Text = "Utilitze network bandwidth to optimize document upload and download";
            this.chkUtilizeNWBandwidth.UseVisualStyleBackColor = true;
            this.chkUtilizeNWBandwidth.CheckedChanged += new System.EventHandler(this.chkUtilizeNWBandwidth_CheckedChanged);
            // 
            // chkEnableSessionSharing
            // 
            this.chkEnableSessionSharing.AutoSize = true;
            this.chkEnableSessionSharing.ForeColor = System.Drawing.Color.Black;
            this.chkEnableSessionSharing.Location = new System.Drawing.Point(62, 430);
            this.chkEnableSessionSharing.Name = "chkEnableSessionSharing";
            this.chkEnableSessionSharing.Size = new System.Drawing.Size(145, 20);
            this.chkEnableSessionSharing.TabIndex = 13;
            this.chkEnableSessionSharing.Text = "Enable Session Sharing";
            this.chkEnableSessionSharing.UseVisualStyleBackColor = true;
            this.chkEnableSessionSharing.CheckedChanged += new System.EventHandler(this.chkEnableSessionSharing_CheckedChanged);
            // 
            // ExecutionOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkEnableSessionSharing);
            this.Controls.Add(this.chkUtilizeNWBandwidth);
            this.Controls.Add(this.grpConcurrentDocUploadsDownlaods);
            this.Controls.Add(this.InputFileProcessingGroup);
            this.Controls.Add(this.UpdateGroupBox);
            this.Controls.Add(this.LoginGroupBox);
            this.Controls.Add(this.TitleLabel);
            this.Font = new System.Drawing.Font("Barlow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExecutionOptionsView";
            this.Size = new System.Drawing.Size(616, 503);
            this.Load += new System.EventHandler(this.ExecutionOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AttemptsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitingPeriodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNumericUpDown)).EndInit();
            this.LoginGroupBox.ResumeLayout(false);
            this.LoginGroupBox.PerformLayout();
            this.UpdateGroupBox.ResumeLayout(false);
            this.UpdateGroupBox.PerformLayout();
            this.InputFileProcessingGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxConcurrentProcessesUpDown)).EndInit();
            this.grpConcurrentDocUploadsDownlaods.ResumeLayout(false);
            this.grpConcurrentDocUploadsDownlaods.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.NumericUpDown AttemptsNumericUpDown;
        private System.Windows.Forms.Label AttemptsLabel;
        private System.Windows.Forms.NumericUpDown WaitingPeriodNumericUpDown;
        private System.Windows.Forms.Label WaitingPeriodLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Label updateFreqLabel;
        private System.Windows.Forms.NumericUpDown UpdateNumericUpDown;
        private System.Windows.Forms.GroupBox LoginGroupBox;
        private System.Windows.Forms.GroupBox UpdateGroupBox;
        private System.Windows.Forms.CheckBox UpdateCheckBox;
        private System.Windows.Forms.GroupBox InputFileProcessingGroup;
        private System.Windows.Forms.NumericUpDown MaxConcurrentProcessesUpDown;
        private System.Windows.Forms.Label MaxConcurrentFileProcessingLabel;
        private System.Windows.Forms.GroupBox grpConcurrentDocUploadsDownlaods;
        private System.Windows.Forms.CheckBox chkConcurrentDocUploads;
        private System.Windows.Forms.CheckBox chkConcurrentDocDownloads;
        private System.Windows.Forms.CheckBox chkUtilizeNWBandwidth;
        private System.Windows.Forms.CheckBox chkEnableSessionSharing;
    }
}
