namespace Lanvivio.ConfigManagerUI.Views
{
    partial class InputOptionsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.InputFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.InputDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.FileNameTextBox = new System.Windows.Forms.TextBox();
            this.FileNameLabel = new System.Windows.Forms.Label();
            this.InputDirectory = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.HiPriorityFolder = new System.Windows.Forms.Label();
            this.HiPriorityTextBox = new System.Windows.Forms.TextBox();
            this.BrowseHiPriorityBtn = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(33, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(334, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputDirectoryTextBox
            // 
            this.InputDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InputDirectoryTextBox.Location = new System.Drawing.Point(126, 119);
            this.InputDirectoryTextBox.Name = "InputDirectoryTextBox";
            this.InputDirectoryTextBox.Size = new System.Drawing.Size(152, 20);
            this.InputDirectoryTextBox.TabIndex = 4;
            this.InputDirectoryTextBox.TextChanged += new System.EventHandler(this.InputDirectoryTextBox_TextChanged);
            this.InputDirectoryTextBox.Leave += new System.EventHandler(this.InputDirectoryTextBox_Leave);
            // 
            // FileNameTextBox
            // 
            this.FileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FileNameTextBox.Location = new System.Drawing.Point(126, 81);
            this.FileNameTextBox.Name = "FileNameTextBox";
            this.FileNameTextBox.Size = new System.Drawing.Size(152, 20);
            this.FileNameTextBox.TabIndex = 2;
            this.FileNameTextBox.TextChanged += new System.EventHandler(this.FileNameTextBox_TextChanged);
            // 
            // FileNameLabel
            // 
            this.FileNameLabel.AutoSize = true;
            this.FileNameLabel.Location = new System.Drawing.Point(27, 85);
            this.FileNameLabel.Name = "FileNameLabel";
            this.FileNameLabel.Size = new System.Drawing.Size(49, 13);
            this.FileNameLabel.TabIndex = 1;
            this.FileNameLabel.Text = "file name";
            // 
            // InputDirectory
            // 
            this.InputDirectory.AutoSize = true;
            this.InputDirectory.Location = new System.Drawing.Point(27, 123);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(63, 13);
            this.InputDirectory.TabIndex = 3;
            this.InputDirectory.Text = "file directory";
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseButton.Location = new System.Drawing.Point(306, 117);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(67, 23);
            this.BrowseButton.TabIndex = 5;
            this.BrowseButton.Text = "browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // HiPriorityFolder
            // 
            this.HiPriorityFolder.AutoSize = true;
            this.HiPriorityFolder.Location = new System.Drawing.Point(27, 161);
            this.HiPriorityFolder.Name = "HiPriorityFolder";
            this.HiPriorityFolder.Size = new System.Drawing.Size(60, 13);
            this.HiPriorityFolder.TabIndex = 6;
            this.HiPriorityFolder.Text = "high priority";
            // 
            // HiPriorityTextBox
            // 
            this.HiPriorityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HiPriorityTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.HiPriorityTextBox.Location = new System.Drawing.Point(126, 157);
            this.HiPriorityTextBox.Name = "HiPriorityTextBox";
            this.HiPriorityTextBox.Size = new System.Drawing.Size(152, 20);
            this.HiPriorityTextBox.TabIndex = 7;
            this.HiPriorityTextBox.TextChanged += new System.EventHandler(this.HiPriorityTextBox_TextChanged);
            this.HiPriorityTextBox.Leave += new System.EventHandler(this.HiPriorityTextBox_Leave);
            // 
            // BrowseHiPriorityBtn
            // 
            this.BrowseHiPriorityBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseHiPriorityBtn.Location = new System.Drawing.Point(306, 157);
            this.BrowseHiPriorityBtn.Name = "BrowseHiPriorityBtn";
            this.BrowseHiPriorityBtn.Size = new System.Drawing.Size(67, 23);
            this.BrowseHiPriorityBtn.TabIndex = 8;
            this.BrowseHiPriorityBtn.Text = "browse...";
            this.BrowseHiPriorityBtn.UseVisualStyleBackColor = true;
            this.BrowseHiPriorityBtn.Click += new System.EventHandler(this.BrowseHiPriorityBtn_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // InputOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BrowseHiPriorityBtn);
            this.Controls.Add(this.HiPriorityTextBox);
            this.Controls.Add(this.HiPriorityFolder);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.FileNameTextBox);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.FileNameLabel);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.InputDirectoryTextBox);
            this.Name = "InputOptionsView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.InputOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.FolderBrowserDialog InputFolderBrowser;
        private System.Windows.Forms.TextBox InputDirectoryTextBox;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.Label FileNameLabel;
        private System.Windows.Forms.Label InputDirectory;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Button BrowseHiPriorityBtn;
        private System.Windows.Forms.TextBox HiPriorityTextBox;
        private System.Windows.Forms.Label HiPriorityFolder;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
