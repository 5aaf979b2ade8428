/*
 * Options page for the archive folder and the removal of old files. Edits to the text box set a
 * dirty flag. When the box loses focus, a mapped-drive path is replaced by its network share name,
 * with a warning. NewArchivePath is then raised, and the message its handler sets becomes the text
 * box's error. The presenter is created on Load from this view and the main presenter, so
 * Presenter returns null until then.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class ArchiveOptionsView : UserControl, IArchiveOptionsView
    {
        ArchiveOptionsPresenter m_presenter;
        MainOptionsPresenter m_mainPresenter;
        string m_viewTitle;
        /// <summary>
        /// Set by every TextChanged, including programmatic changes, so Leave only re-validates
        /// text that changed since the last validation.
        /// </summary>
        bool archiveFolderChanged = false;

        public event System.EventHandler<StatusEventArgs> NewArchivePath;
        public event System.EventHandler InvalidSettings;

        public ArchiveOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            TitleLabel.Text = Resources.AOV_Title;
            this.checkRemoveOldFiles.Text = Resources.AOV_RemoveOld;
            this.labelRemoveOldFiles.Text = Resources.AOV_RemoveOldDays;
            this.BrowseButton.Text = Resources.IOV_Browse;
        }

        #region IArchiveOptionsView Members

        public string ViewTitle
        {
            set
            {
                m_viewTitle = value;
            }
        }
        #endregion

        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            ArchiveFolderBrowser.Description = Resources.IOV_BrowseFolder;
            ArchiveFolderBrowser.ShowNewFolderButton = true;
            ArchiveFolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;

            // Cancelling the dialog leaves the current path unchanged.
            if (ArchiveFolderBrowser.ShowDialog(this) != DialogResult.OK)
                return;

            string fullPath = CommonUtilities.GetFullPathIO(ArchiveFolderBrowser.SelectedPath);

            // Focusing the text box, setting the text, then moving focus to the button makes the
            // box raise Leave. A browsed path therefore gets the same share-name check and
            // validation as a typed one.
            ArchiveFolderTextBox.Focus();
            ArchiveFolderTextBox.Text = fullPath;
            BrowseButton.Focus();
        }

        private void ArchiveFolderTextBox_TextChanged(object sender, System.EventArgs e)
        {
            archiveFolderChanged = true;
        }

        private void ArchiveFolderTextBox_Leave(object sender, System.EventArgs e)
        {
            // With no subscriber the flag stays set, so validation runs on a later Leave once a
            // handler is attached.
            if (archiveFolderChanged && NewArchivePath != null)
            {
                string networkSharename = Win32NativeMethods.GetNetworkSharename(this.ArchiveFolderTextBox.Text);
                // The comparison ignores case, so it differs only when the share lookup returns a
                // different path, such as a path resolved from a mapped drive. Writing the share
                // name back raises TextChanged, and the flag is cleared again below.
                if (string.Compare(networkSharename, ArchiveFolderTextBox.Text, true, CultureInfo.CurrentCulture) != 0)
                {
                    MessageBox.Show(this, Resources.GARRORIX_MappedDriveWarning, this.m_viewTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ArchiveFolderTextBox.Text = networkSharename;
                }

                StatusEventArgs args = new StatusEventArgs();
                NewArchivePath(this, args);
                // An empty message from the handler clears the error icon.
                OptionsErrorProvider.SetError(ArchiveFolderTextBox, args.Message);
                archiveFolderChanged = false;
            }
        }

        #region IBaseOptionsView Members

        public string ViewName
        {
            get { return Properties.Resources.ArchiveFileOptions; }
        }

        public Lanvivio.ConfigManagerUI.Presenters.BaseConfigPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        #endregion

        #region IIOOptionsView Members

        /// <summary>
        /// Reports only the archive-folder error, not the error set through OldFileDaysError.
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return OptionsErrorProvider.GetError(ArchiveFolderTextBox);
            }
        }

        public string ArchiveFilePath
        {
            get
            {
                return ArchiveFolderTextBox.Text;
            }
            set
            {
                ArchiveFolderTextBox.Text = value;
            }
        }

        public bool RemoveOldFiles
        {
            get
            {
                return this.checkRemoveOldFiles.Checked;
            }
            set
            {
                this.checkRemoveOldFiles.Checked = value;
            }
        }

        public int RemoveOldFilesDays
        {
            get
            {
                // The designer limits the spinner to 1 to 365. NumericUpDown throws
                // ArgumentOutOfRangeException when the setter assigns a value outside that range.
                return (int)this.numspinRemoveDays.Value;
            }
            set
            {
                this.numspinRemoveDays.Value = value;
            }
        }

        public string ArchivePathError
        {
            set
            {
                OptionsErrorProvider.SetError(ArchiveFolderTextBox, value);
            }
        }

        public string OldFileDaysError
        {
            set
            {
                OptionsErrorProvider.SetError(numspinRemoveDays, value);
            }
        }

        #endregion

        /// <summary>
        /// The days label and spinner start disabled and are enabled only while the box is checked.
        /// Setting RemoveOldFiles to true through its property also enables them through this
        /// handler.
        /// </summary>
        private void checkRemoveOldFiles_CheckedChanged(object sender, EventArgs e)
        {
            this.labelRemoveOldFiles.Enabled = this.checkRemoveOldFiles.Checked;
            this.numspinRemoveDays.Enabled = this.checkRemoveOldFiles.Checked;
        }

        /// <summary>
        /// The presenter is built here, after the designer controls exist, and it receives both
        /// this view and the main presenter passed to the constructor.
        /// </summary>
        private void ArchiveOptionsView_Load(object sender, EventArgs e)
        {
            m_presenter = new ArchiveOptionsPresenter(this, m_mainPresenter);
        }
    }
}
