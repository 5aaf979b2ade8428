/*
 * Shows a settings page with two check boxes, one for creating folders on demand and one for
 * deleting uploaded local files, and exposes each as a boolean property that a presenter can read
 * and write. Both constructors replace the designer captions with resource strings. The presenter
 * is built only when the control's Load event fires, receiving this view and the main presenter,
 * so Presenter stays null until the control has loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class FileProcOptionsView : UserControl, IFileProcOptionsView
    {
        FileProcOptionsPresenter m_presenter;
        MainOptionsPresenter m_mainPresenter;

        private IContainer components = null;
        private CheckBox CreateFolderCheckBox;
        private CheckBox checkDeleteLocalFiles;
        private Label TitleLabel;

        public FileProcOptionsView(MainOptionsPresenter mainPresenter, bool packageModeSupported)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.FOV_TitleLabel;

            CreateFolderCheckBox.Text = Resources.POV_CreateFolder;
            // When package mode is supported the create-folders box is hidden; the single-argument
            // constructor leaves it visible, and CreateFoldersVisible can change it later.
            CreateFolderCheckBox.Visible = !packageModeSupported;
            checkDeleteLocalFiles.Text = Resources.POV_DeleteLocalFile;
        }

        public FileProcOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.FOV_TitleLabel;

            CreateFolderCheckBox.Text = Resources.POV_CreateFolder;
            checkDeleteLocalFiles.Text = Resources.POV_DeleteLocalFile;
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

        public bool CreateFoldersVisible
        {
            // There is no getter, so the current visibility can only be set, not read back,
            // through the view interface.
            set { CreateFolderCheckBox.Visible = value; }
        }

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.FileandFolderProcessingOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            // Returns an empty string every time, so this page never reports a validation error.
            get { return string.Empty; }
        }

        private void FileProcOptionsView_Load(object sender, EventArgs e)
        {
            // Creating the presenter here rather than in a constructor means it exists only once
            // the control is loaded.
            m_presenter = new FileProcOptionsPresenter(this, m_mainPresenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CreateFolderCheckBox = new CheckBox();
            this.checkDeleteLocalFiles = new CheckBox();
            this.TitleLabel = new Label();
            this.SuspendLayout();
            // 
            // CreateFolderCheckBox
            // 
            this.CreateFolderCheckBox.AutoSize = true;
            this.CreateFolderCheckBox.Location = new Point(95, 117);
            this.CreateFolderCheckBox.Name = "CreateFolderCheckBox";
            this.CreateFolderCheckBox.Size = new Size(147, 17);
            this.CreateFolderCheckBox.TabIndex = 12;
            this.CreateFolderCheckBox.Text = "Create folders on demand";
            this.CreateFolderCheckBox.UseVisualStyleBackColor = true;
            // 
            // checkDeleteLocalFiles
            // 
            this.checkDeleteLocalFiles.AutoSize = true;
            this.checkDeleteLocalFiles.Location = new Point(95, 140);
            this.checkDeleteLocalFiles.Name = "checkDeleteLocalFiles";
            this.checkDeleteLocalFiles.Size = new Size(210, 17);
            this.checkDeleteLocalFiles.TabIndex = 13;
            this.checkDeleteLocalFiles.Text = "Delete successfully uploaded local files";
            this.checkDeleteLocalFiles.UseVisualStyleBackColor = true;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = DockStyle.Top;
            this.TitleLabel.Location = new Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(400, 20);
            this.TitleLabel.TabIndex = 14;
            this.TitleLabel.Text = "File and folder processing settings";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FileProcOptionsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.CreateFolderCheckBox);
            this.Controls.Add(this.checkDeleteLocalFiles);
            this.Name = "FileProcOptionsView";
            this.Size = new Size(400, 275);
            this.Load += new EventHandler(this.FileProcOptionsView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public event EventHandler InvalidSettings;
    }
}
