using System;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Common.Utilities;
using System.Globalization;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class InputOptionsView : UserControl, IInputOptionsView
    {
        #region Private Members
        private InputOptionsPresenter m_presenter;
        private readonly Presenters.MainOptionsPresenter m_mainPresenter;
        private string m_viewTitle;
        private bool inputFolderChanged = false;
        private bool hpinputFolderChanged = false;
        #endregion

        #region Events
        /// <summary>
        /// Raised when the input path has changed
        /// </summary>
        public event EventHandler<StatusEventArgs> NewInputPath;

        /// <summary>
        /// Raised when the high priority path has changed
        /// </summary>
        public event EventHandler<StatusEventArgs> NewHiPriorityPath;

        /// <summary>
        /// Raised when the input file name has changed
        /// </summary>
        public event EventHandler<StatusEventArgs> NewInputFile;

        /// <summary>
        /// Raised when the settings are invalid
        /// </summary>
        public event EventHandler InvalidSettings;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainPresenter">Presenter for this view</param>
        public InputOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();

            // Pass the option title to the options label
            TitleLabel.Text = Resources.IOV_Title;

            // Set Resource strings
            FileNameLabel.Text = Resources.IOV_Filename;
            InputDirectory.Text = Resources.IOV_InputDirectory;
            BrowseButton.Text = Resources.IOV_Browse;

            //high PRiority
            HiPriorityFolder.Text = Resources.IOV_HiPriorityFolder;
            BrowseHiPriorityBtn.Text = Resources.IOV_Browse;
        }
        #endregion

        #region IInputOptionsView Members

        /// <summary>
        /// Set the option title
        /// </summary>
        public string ViewTitle
        {
            // Used only as the caption of the mapped-drive warning.
            set { m_viewTitle = value; }
        }

        /// <summary>
        /// read only file type
        /// </summary>
        public string ViewName
        {
            get
            {
                return Resources.InputFileOptions;
            }
        }

        /// <summary>
        /// Get the presenter
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// get any validation errors
        /// </summary>
        public string ValidationErrors
        {
            // Gives an empty string when neither field has an error. The two messages are joined
            // with no separator.
            get { return OptionsErrorProvider.GetError(FileNameTextBox) + OptionsErrorProvider.GetError(InputDirectoryTextBox); }
        }

        /// <summary>
        /// Get or Set the Input file name
        /// </summary>
        public string InputFileName
        {
            get { return FileNameTextBox.Text; }
            set
            {
                // Setting the text raises TextChanged, which raises NewInputFile straight away.
                FileNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Get or set the input file path
        /// </summary>
        public string InputFilePath
        {
            get { return InputDirectoryTextBox.Text; }
            set
            {
                // Setting the text raises TextChanged and marks the folder as changed, so it is
                // checked the next time the box loses focus.
                InputDirectoryTextBox.Text = value;
            }
        }

        /// <summary>
        /// Set the input path error message.
        /// </summary>
        public string InputPathError
        {
            set
            {
                // The next Leave of a changed folder replaces this message with the result from
                // the presenter.
                OptionsErrorProvider.SetError(InputDirectoryTextBox, value);
            }
        }

        /// <summary>
        /// Set the input file error message.
        /// </summary>
        public string InputFileError
        {
            set
            {
                OptionsErrorProvider.SetError(FileNameTextBox, value);
            }
        }

        /// <summary>
        /// Get or set the high priorty path
        /// </summary>
        public string HiPriorityPath
        {
            get { return HiPriorityTextBox.Text; }
            set
            {
                // Setting the text marks the field as changed, so it is checked on its next Leave.
                HiPriorityTextBox.Text = value;
            }
        }

        /// <summary>
        /// Set the high priorty path error message.
        /// </summary>
        public string HiPriorityPathError
        {
            set
            {
                OptionsErrorProvider.SetError(HiPriorityTextBox, value);
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Handles Load events
        /// </summary>
        /// <param name="sender">Object sending</param>
        /// <param name="e">Event arguments</param>
        private void InputOptionsView_Load(object sender, EventArgs e)
        {
            // The presenter is created on Load, not in the constructor, so Presenter returns null
            // until the control has loaded.
            m_presenter = new InputOptionsPresenter(this, m_mainPresenter);
        }

        /// <summary>
        /// Handles the FileName changed event, calls the changed file event
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">event arguments</param>
        void FileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (NewInputFile != null)
            {
                // Creates the event argument object to pass to the presenter
                StatusEventArgs changedFileArgs = new StatusEventArgs();
                // Subscribers report a problem by setting Message on the args. The view reads it
                // back after the call, and an empty message clears the error icon. This runs on
                // every keystroke.
                NewInputFile(this, changedFileArgs);
                // get any error result
                OptionsErrorProvider.SetError(FileNameTextBox, changedFileArgs.Message);
            }
        }

        /// <summary>
        /// Browse for the destination folder
        /// </summary>
        /// <returns></returns>
        private string BrowseDestinationFolder()
        {
            InputFolderBrowser.Description = Resources.IOV_BrowseFolder;
            InputFolderBrowser.ShowNewFolderButton = true;
            // Both browse buttons share one dialog. Only these settings are reset on each call, so
            // SelectedPath carries over and the dialog opens at the last folder picked.
            InputFolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;

            if (InputFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                return CommonUtilities.GetFullPathIO(InputFolderBrowser.SelectedPath);
            }

            // An empty string means the dialog was cancelled. Callers then leave the text box as
            // it is.
            return string.Empty;
        }

        /// <summary>
        /// Handle the click event for reference browsing
        /// </summary>
        /// <param name="sender">button that was clicked</param>
        /// <param name="e">event arguments</param>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            string inputFolder = BrowseDestinationFolder();

            if (string.IsNullOrEmpty(inputFolder))
            {
                return;
            }

            // Focusing the text box first and then the button makes the text box raise Leave, so
            // the folder picked in the dialog goes through the same mapped-drive check and
            // validation as typed text.
            InputDirectoryTextBox.Focus();
            InputDirectoryTextBox.Text = inputFolder;
            BrowseButton.Focus();
        }

        /// <summary>
        /// Handle the click event for reference highPriority
        /// </summary>
        /// <param name="sender">button that was clicked</param>
        /// <param name="e">event arguments</param>
        private void BrowseHiPriorityBtn_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns an empty string, so nothing changes and no validation
            // runs.
            string inputFolder = BrowseDestinationFolder();

            if (string.IsNullOrEmpty(inputFolder))
            {
                return;
            }

            HiPriorityTextBox.Focus();
            HiPriorityTextBox.Text = inputFolder;
            BrowseHiPriorityBtn.Focus();
        }

        /// <summary>
        /// Validate text area on leave.
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments</param>
        private void InputDirectoryTextBox_Leave(object sender, EventArgs e)
        {
            if (inputFolderChanged)
            {
                if (NewInputPath != null)
                {
                    // Determine if the user entered a network drive
                    string uncName = Win32NativeMethods.GetNetworkSharename(InputDirectoryTextBox.Text);

                    // If the entered name is not the network share name then a mapped drive was entered
                    if (string.Compare(uncName, InputDirectoryTextBox.Text, true, CultureInfo.CurrentCulture) != 0)
                    {
                        // The warning appears only when the share name differs from the typed text
                        // ignoring case, so a path that differs only in letter case is left as
                        // typed. The title set through ViewTitle is the caption.
                        MessageBox.Show(this, Resources.GARRORIX_MappedDriveWarning, m_viewTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Writing the share name raises TextChanged and sets the flag again; it is
                        // cleared only below, after the presenter has been told.
                        InputDirectoryTextBox.Text = uncName;        // set text box content back to the UNC name
                    }

                    // Creates the event argument object to pass to the presenter
                    StatusEventArgs changedFolderArgs = new StatusEventArgs();
                    NewInputPath(this, changedFolderArgs);
                    // get any error result
                    OptionsErrorProvider.SetError(InputDirectoryTextBox, changedFolderArgs.Message);

                    // The flag is cleared only when a handler is attached. With no subscriber the
                    // field stays marked as changed and is checked again on the next Leave.
                    inputFolderChanged = false;
                }
            }
        }

        /// <summary>
        /// Handle the input path changed event.
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments</param>
        private void InputDirectoryTextBox_TextChanged(object sender, EventArgs e)
        {
            inputFolderChanged = true;
        }

        /// <summary>
        /// Handle the input path high priorty validation.
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments</param>
        private void HiPriorityTextBox_Leave(object sender, EventArgs e)
        {
            if (hpinputFolderChanged)
            {
                if (NewHiPriorityPath != null)
                {
                    // Determine if the user entered a network drive
                    string uncName = Win32NativeMethods.GetNetworkSharename(HiPriorityTextBox.Text);

                    // If the entered name is not the network share name then a mapped drive was entered
                    if (string.Compare(uncName, HiPriorityTextBox.Text, true, CultureInfo.CurrentCulture) != 0)
                    {
                        MessageBox.Show(this, Resources.GARRORIX_MappedDriveWarning, m_viewTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        HiPriorityTextBox.Text = uncName;        // set text box content back to the UNC name
                    }

                    // Creates the event argument object to pass to the presenter
                    StatusEventArgs changedFolderArgs = new StatusEventArgs();
                    NewHiPriorityPath(this, changedFolderArgs);
                    // get any error result
                    OptionsErrorProvider.SetError(HiPriorityTextBox, changedFolderArgs.Message);

                    // Cleared last because writing the share name above raises TextChanged, which
                    // would otherwise leave the field marked as changed.
                    hpinputFolderChanged = false;
                }
            }
        }

        /// <summary>
        /// Handle the high priorty path changed event.
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments</param>
        private void HiPriorityTextBox_TextChanged(object sender, EventArgs e)
        {
            hpinputFolderChanged = true;
        }
        #endregion
    }
}
