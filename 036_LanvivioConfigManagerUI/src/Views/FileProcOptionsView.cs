/*
 * A settings page with two checkboxes for creating folders on demand and deleting local files
 * after a successful upload, built for a presenter that is created on Load. Its ValidationErrors
 * is always empty.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class FileProcOptionsView : System.Windows.Forms.UserControl, IFileProcOptionsView
	{
	    public event EventHandler InvalidSettings;
	    private FileProcOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox CreateFolderCheckBox;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.CheckBox checkDeleteLocalFiles;

        /// <summary>
        /// When packageModeSupported is true, the create-folder checkbox is hidden; otherwise it
        /// stays visible.
        /// </summary>
        public FileProcOptionsView(MainOptionsPresenter mainPresenter, bool packageModeSupported)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            TitleLabel.Text = Properties.Resources.FOV_TitleLabel;
            CreateFolderCheckBox.Text = Properties.Resources.POV_CreateFolder;
            CreateFolderCheckBox.Visible = !packageModeSupported;
            checkDeleteLocalFiles.Text = Properties.Resources.POV_DeleteLocalFile;
        }


        /// <summary>
        /// Leaves the create-folder checkbox visible as the designer sets it; CreateFoldersVisible
        /// can hide it later.
        /// </summary>
        public FileProcOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            TitleLabel.Text = Properties.Resources.FOV_TitleLabel;
            CreateFolderCheckBox.Text = Properties.Resources.POV_CreateFolder;
            checkDeleteLocalFiles.Text = Properties.Resources.POV_DeleteLocalFile;
        }

        public bool CreateFolders
        {
            get { return CreateFolderCheckBox.Checked; }
            set { CreateFolderCheckBox.Checked = value; }
        }

        public bool DeleteUploadLocalFiles
        {
            get { return checkDeleteLocalFiles.Checked; }
            set { checkDeleteLocalFiles.Checked = value; }
        }

        /// <summary>
        /// Set-only, so callers cannot read the current visibility through this property.
        /// </summary>
        public bool CreateFoldersVisible
        {
            set { CreateFolderCheckBox.Visible = value; }
        }

		public string ViewName
		{
			get { return Properties.Resources.FileandFolderProcessingOptions; }
		}

		public BaseConfigPresenter Presenter => m_presenter;

		public string ValidationErrors
		{
			get
			{
				// Always return empty
				return string.Empty;
			}
		}

        private void FileProcOptionsView_Load(object sender, System.EventArgs e)
		{
			// Presenter stays null until this runs on the first Load.
			m_presenter = new FileProcOptionsPresenter(this, m_mainPresenter);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CreateFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.checkDeleteLocalFiles = new System.Windows.Forms.CheckBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CreateFolderCheckBox
            // 
            this.CreateFolderCheckBox.AutoSize = true;
            this.CreateFolderCheckBox.ForeColor = System.Drawing.Color.Black;
            this.CreateFolderCheckBox.Location = new System.Drawing.Point(82, 83);
            this.CreateFolderCheckBox.Name = "CreateFolderCheckBox";
            this.CreateFolderCheckBox.Size = new System.Drawing.Size(157, 20);
            this.CreateFolderCheckBox.TabIndex = 12;
            this.CreateFolderCheckBox.Text = "Create folders on demand";
            this.CreateFolderCheckBox.UseVisualStyleBackColor = true;
            // 
            // checkDeleteLocalFiles
            // 
            this.checkDeleteLocalFiles.AutoSize = true;
            this.checkDeleteLocalFiles.ForeColor = System.Drawing.Color.Black;
            this.checkDeleteLocalFiles.Location = new System.Drawing.Point(82, 112);
            this.checkDeleteLocalFiles.Name = "checkDeleteLocalFiles";
            this.checkDeleteLocalFiles.Size = new System.Drawing.Size(227, 20);
            this.checkDeleteLocalFiles.TabIndex = 13;
            this.checkDeleteLocalFiles.Text = "Delete successfully uploaded local files";
            this.checkDeleteLocalFiles.UseVisualStyleBackColor = true;
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(467, 37);
            this.TitleLabel.TabIndex = 14;
            this.TitleLabel.Text = "File and folder processing settings";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FileProcOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.CreateFolderCheckBox);
            this.Controls.Add(this.checkDeleteLocalFiles);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FileProcOptionsView";
            this.Size = new System.Drawing.Size(467, 258);
            this.Load += new System.EventHandler(this.FileProcOptionsView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
