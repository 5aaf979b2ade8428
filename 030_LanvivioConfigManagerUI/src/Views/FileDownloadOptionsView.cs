/*
 * A user control for choosing the folder that downloads are saved to, either typed into a text box
 * or picked with a folder browser. On Load it creates a FileDownloadOptionsPresenter with this
 * view and the main options presenter. When the path box loses focus after an edit, its text is
 * passed through Win32NativeMethods.GetNetworkSharename. If the result differs other than in
 * letter case, the user sees a mapped-drive warning and the box takes the returned path. NewPath
 * is then raised, and the Message its handlers leave becomes the error beside the box, which
 * ValidationErrors reports.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// class FileDownloadOptionsView
    /// </summary>
    public class FileDownloadOptionsView : UserControl, IFileDownloadOptionsView
    {
        #region Private members
        /// <summary>
        /// Null until Load fires, so Presenter returns null before the control is first shown.
        /// </summary>
        private FileDownloadOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;
        /// <summary>
        /// Caption for the mapped-drive warning box; it stays null unless ViewTitle is set.
        /// </summary>
        private string m_viewTitle;
        /// <summary>
        /// Set by TextChanged and cleared at the end of each Leave pass that raises NewPath.
        /// </summary>
        private bool downPathChanged = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Label DownlaodPath;
        private System.Windows.Forms.TextBox DownloadPathTextBox;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.FolderBrowserDialog DownloadPathBrowser;
        #endregion
        #region events raised
        public event EventHandler InvalidSettings;
        /// <summary>
        /// Raised after the share-name check; the view reads the args' Message back as the path
        /// error.
        /// </summary>
        public event EventHandler<StatusEventArgs> NewPath;
        #endregion

        #region Constructor(s)
        public FileDownloadOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            // Runs after InitializeComponent so resource text replaces the designer placeholders
            // such as "button1".
            TitleLabel.Text = Resources.FDV_Title;
            DownlaodPath.Text = Resources.FDV_DownloadPath;
            BrowseButton.Text = Resources.FDV_Browse;

        }
        #endregion

        #region delegate event handlers
        /// <summary>
        /// set the title for the view; used for messageboxes
        /// </summary>
        public string ViewTitle
        {
            set { m_viewTitle = value; }
        }

        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            // The dialog is configured on every click, rooted at the desktop with a new-folder
            // button.
            DownloadPathBrowser.Description = Resources.FDV_SelectFolder;
            DownloadPathBrowser.ShowNewFolderButton = true;
            DownloadPathBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;
            // Cancelling leaves both the text box and the edited flag untouched.
            if (DownloadPathBrowser.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            // NOTE: MSDN documentation states that DownloadPathBrowser.SelectedPath does not always return a path with Extended prefix.
            string _path = CommonUtilities.GetFullPathIO(DownloadPathBrowser.SelectedPath);
            // Focusing the box, setting its text, then focusing the button makes the box lose
            // focus. That fires DownloadPathTextBox_Leave, so a browsed path gets the same
            // share-name check and NewPath event as a typed one.
            DownloadPathTextBox.Focus();
            // Raises TextChanged, which sets downPathChanged so the coming Leave acts on it.
            DownloadPathTextBox.Text = _path;
            BrowseButton.Focus();
        }


        private void DownloadPathTextBox_TextChanged(object sender, EventArgs e)
        {
            this.downPathChanged = true;
        }

        private void DownloadPathTextBox_Leave(object sender, EventArgs e)
        {
            // Without an edit since the last pass, or without a subscriber, leaving the box does
            // nothing.
            if (this.downPathChanged && this.NewPath != null)
            {
                string path = Win32NativeMethods.GetNetworkSharename(this.DownloadPathTextBox.Text);
                // The compare ignores case under the current culture, so "C:\Data" against
                // "c:\data" counts as equal and gives no warning.
                if (string.Compare(path, DownloadPathTextBox.Text, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        this, Resources.GARRORIX_MappedDriveWarning, m_viewTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning
                    );
                    // Replacing the text raises TextChanged and sets the flag again; the reset at
                    // the end of this block clears it.
                    DownloadPathTextBox.Text = path;
                }
                StatusEventArgs _args = new StatusEventArgs();
                // Here the view itself is the sender, and the args start fresh on each pass.
                NewPath.Invoke(this, _args);
                // An empty Message clears the icon, and a non-empty one is what ValidationErrors
                // returns afterwards.
                OptionsErrorProvider.SetError(DownloadPathTextBox, _args.Message);
                // Cleared last, after any text replacement, so a later Leave without new edits
                // does nothing.
                this.downPathChanged = false;
            }
        }
        #endregion

        #region members of IFileDownloadOptionsView
        /// <summary>
        /// property DownloadPath
        /// </summary>
        public string DownloadPath
        {
            get { return this.DownloadPathTextBox.Text; }
            // Assigning raises TextChanged and marks the path as edited, so the next Leave checks
            // it and raises NewPath.
            set { this.DownloadPathTextBox.Text = value; }
        }

        /// <summary>
        /// property ViewName
        /// </summary>
        public string ViewName { get { return Resources.FileDownloadOptions; } }

        /// <summary>
        /// property Presenter
        /// </summary>
        public Lanvivio.ConfigManagerUI.Presenters.BaseConfigPresenter Presenter { get { return this.m_presenter; } }

        /// <summary>
        /// property DownloadPathError
        /// </summary>
        public string DownloadPathError { set { OptionsErrorProvider.SetError(DownloadPathTextBox, value); } }

        /// <summary>
        /// check if any validation errors are present
        /// </summary>
        public string ValidationErrors { get { return OptionsErrorProvider.GetError(DownloadPathTextBox); } }
        #endregion

        #region delegate event handlers

        private void FileDownloadOptionsView_Load(object sender, System.EventArgs e)
        {
            // Load fires when the control is first shown, so the presenter is built then with this
            // view and the stored main presenter.
            m_presenter = new FileDownloadOptionsPresenter(this, m_mainPresenter);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // The ErrorProvider was created inside components, so it is disposed with it.
                components.Dispose();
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
            this.BrowseButton = new System.Windows.Forms.Button();
            this.DownlaodPath = new System.Windows.Forms.Label();
            this.DownloadPathTextBox = new System.Windows.Forms.TextBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.DownloadPathBrowser = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseButton.Location = new System.Drawing.Point(312, 62);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(64, 23);
            this.BrowseButton.TabIndex = 8;
            this.BrowseButton.Text = "button1";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // DownlaodPath
            // 
            this.DownlaodPath.AutoSize = true;
            this.DownlaodPath.Location = new System.Drawing.Point(29, 48);
            this.DownlaodPath.Name = "DownlaodPath";
            this.DownlaodPath.Size = new System.Drawing.Size(155, 13);
            this.DownlaodPath.TabIndex = 6;
            this.DownlaodPath.Text = "Download destination directory:";
            // 
            // DownloadPathTextBox
            // 
            this.DownloadPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.DownloadPathTextBox.Location = new System.Drawing.Point(32, 64);
            this.DownloadPathTextBox.Name = "DownloadPathTextBox";
            this.DownloadPathTextBox.Size = new System.Drawing.Size(254, 20);
            this.DownloadPathTextBox.TabIndex = 7;
            this.DownloadPathTextBox.TextChanged += new System.EventHandler(this.DownloadPathTextBox_TextChanged);
            this.DownloadPathTextBox.Leave += new System.EventHandler(this.DownloadPathTextBox_Leave);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(33, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(334, 13);
            this.TitleLabel.TabIndex = 9;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // FileDownloadOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.DownlaodPath);
            this.Controls.Add(this.DownloadPathTextBox);
            this.Name = "FileDownloadOptionsView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.FileDownloadOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
