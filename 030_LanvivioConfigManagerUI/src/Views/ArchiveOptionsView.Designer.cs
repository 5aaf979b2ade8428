using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ArchiveOptionsView : IArchiveOptionsView
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.ArchiveFolderTextBox = new System.Windows.Forms.TextBox();
            this.ArchiveLabel = new System.Windows.Forms.Label();
            this.ArchiveFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.numspinRemoveDays = new System.Windows.Forms.NumericUpDown();
            this.labelRemoveOldFiles = new System.Windows.Forms.Label();
            this.checkRemoveOldFiles = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(22, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(357, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseButton.Location = new System.Drawing.Point(312, 80);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(67, 23);
            this.BrowseButton.TabIndex = 3;
            this.BrowseButton.Text = "Browse";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // ArchiveFolderTextBox
            // 
            this.ArchiveFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ArchiveFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ArchiveFolderTextBox.Location = new System.Drawing.Point(122, 82);
            this.ArchiveFolderTextBox.Name = "ArchiveFolderTextBox";
            this.ArchiveFolderTextBox.Size = new System.Drawing.Size(162, 20);
            this.ArchiveFolderTextBox.TabIndex = 2;
            this.ArchiveFolderTextBox.TextChanged += new System.EventHandler(this.ArchiveFolderTextBox_TextChanged);
            this.ArchiveFolderTextBox.Leave += new System.EventHandler(this.ArchiveFolderTextBox_Leave);
            // 
            // ArchiveLabel
            // 
            this.ArchiveLabel.AutoSize = true;
            this.ArchiveLabel.Location = new System.Drawing.Point(18, 85);
            this.ArchiveLabel.Name = "ArchiveLabel";
            this.ArchiveLabel.Size = new System.Drawing.Size(88, 13);
            this.ArchiveLabel.TabIndex = 1;
            this.ArchiveLabel.Text = "Archive Directory";
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // numspinRemoveDays
            // 
            this.numspinRemoveDays.Enabled = false;
            this.numspinRemoveDays.Location = new System.Drawing.Point(210, 144);
            this.numspinRemoveDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numspinRemoveDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numspinRemoveDays.Name = "numspinRemoveDays";
            this.numspinRemoveDays.Size = new System.Drawing.Size(49, 20);
            this.numspinRemoveDays.TabIndex = 11;
            this.numspinRemoveDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // labelRemoveOldFiles
            // 
            this.labelRemoveOldFiles.AutoSize = true;
            this.labelRemoveOldFiles.Enabled = false;
            this.labelRemoveOldFiles.Location = new System.Drawing.Point(31, 146);
            this.labelRemoveOldFiles.Name = "labelRemoveOldFiles";
            this.labelRemoveOldFiles.Size = new System.Drawing.Size(152, 13);
            this.labelRemoveOldFiles.TabIndex = 10;
            this.labelRemoveOldFiles.Text = "Remove files older than (days):";
            // 
            // checkRemoveOldFiles
            // 
            this.checkRemoveOldFiles.AutoSize = true;
            this.checkRemoveOldFiles.Location = new System.Drawing.Point(21, 122);
            this.checkRemoveOldFiles.Name = "checkRemoveOldFiles";
            this.checkRemoveOldFiles.Size = new System.Drawing.Size(194, 17);
            this.checkRemoveOldFiles.TabIndex = 9;
            this.checkRemoveOldFiles.Text = "Remove old files from archive folder";
            this.checkRemoveOldFiles.UseVisualStyleBackColor = true;
            this.checkRemoveOldFiles.CheckedChanged += new System.EventHandler(this.checkRemoveOldFiles_CheckedChanged);
            // 
            // ArchiveOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numspinRemoveDays);
            this.Controls.Add(this.labelRemoveOldFiles);
            this.Controls.Add(this.checkRemoveOldFiles);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.ArchiveFolderTextBox);
            this.Controls.Add(this.ArchiveLabel);
            this.Controls.Add(this.BrowseButton);
            this.Name = "ArchiveOptionsView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.ArchiveOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.TextBox ArchiveFolderTextBox;
        private System.Windows.Forms.Label ArchiveLabel;
        private System.Windows.Forms.FolderBrowserDialog ArchiveFolderBrowser;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.NumericUpDown numspinRemoveDays;
        private System.Windows.Forms.Label labelRemoveOldFiles;
        private System.Windows.Forms.CheckBox checkRemoveOldFiles;


    }
}
