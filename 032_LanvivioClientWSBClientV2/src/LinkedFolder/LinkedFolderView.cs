/*
 * Implements a modal dialog where the user picks a folder, starts creating a linked folder,
 * watches stage progress, may cancel, and finally opens the link report or upload log. Every
 * assignment to CurrentAction raises ProcessAction, which is how the view hands work to its
 * listener. The progress, status, report-path and completion members marshal onto the UI thread
 * with BeginInvoke when called from another thread. Initialize puts the layout back into its
 * Create state and runs both at construction and at each ShowLinkedFolderView call. isErrorShown
 * links ShowErrorMessage to the Cancel button's behaviour.
 */
#pragma warning disable 0618

using System;
using System.Diagnostics;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    /// <summary>
    /// The View class for the new linked folder.
    /// </summary>
    public partial class LinkedFolderView : DevExpress.XtraEditors.XtraForm, ILinkedFolderView, IView
    {
        /// <summary>
        /// Owner passed to ShowDialog; the designer's CenterParent start position centres the
        /// dialog over it.
        /// </summary>
        private Control parentForm;
        private readonly LinkedFolderViewPresenter presenter;
        /// <summary>
        /// Backing field written only through the CurrentAction setter, so each write also raises
        /// ProcessAction.
        /// </summary>
        private LinkedFolderAction currentAction;
        /// <summary>
        /// Null or empty keeps the Link Report button disabled, and the click handler checks again
        /// before opening.
        /// </summary>
        private string linkReportPath;
        private string uploadReportPath;
        /// <summary>
        /// Set by ShowErrorMessage and cleared by Initialize; while true, Cancel closes the dialog
        /// without asking for confirmation.
        /// </summary>
        private bool isErrorShown;

        #region Constructor

        /// <summary>
        /// Constructor to show the linked folder view.
        /// </summary>
        /// <param name="parentForm">The parent view.</param>
        public LinkedFolderView(Control parentForm)
        {
            // Must run first, because every control used below is created inside it.
            InitializeComponent();

            this.parentForm = parentForm;
            // Turns off the layout control's runtime customization menu, so users cannot rearrange
            // the items.
            LinkedFolderLayoutControl.AllowCustomizationMenu = false;
            this.presenter = new LinkedFolderViewPresenter(this);

            // Overrides the designer defaults: shows the Create/Cancel row, hides the stage row
            // and completed row, and disables Cancel.
            Initialize();
        }

        #endregion

        #region Properties (implementation of ILinkedFolderView)

        public string LinkedFolderPath
        {
            get
            {
                // Empty until SelectLinkedFolderPath fills it; the designer hides the text editor,
                // so the user cannot type a path.
                return this.LinkedFolderButtonEdit.Text;
            }
        }

        public int StageProgress
        {
            set
            {
                // BeginInvoke only queues the update, so the setter returns before the bar moves.
                // Queued values are applied in the order they were posted.
                if (InvokeRequired)
                {
                    StageStatusProgressBar.BeginInvoke(new MethodInvoker(() =>
                    {
                        StageStatusProgressBar.Position = value;
                    }));
                }
                else
                {
                    StageStatusProgressBar.Position = value;
                }
            }
        }

        public string StageStatus
        {
            set
            {
                if (InvokeRequired)
                {
                    // Writes the same text to the row caption and to the bar's title, which the
                    // designer turns on with ShowTitle.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.ItemForStage.Text = value;
                        this.StageStatusProgressBar.Text = value;
                    }));
                }
                else
                {
                    this.ItemForStage.Text = value;
                    this.StageStatusProgressBar.Text = value;
                }
            }
        }

        // This event is using for controlling the progress status.
        public event EventHandler<EventArgs> ProcessAction;

        // Get or set the current action. If the action is chanaged then it will request to process the action.
        public LinkedFolderAction CurrentAction
        {
            get
            {
                return currentAction;
            }
            set
            {
                // Nothing checks for equality, so assigning the same action again still raises
                // ProcessAction.
                currentAction = value;
                RequestProcessAction();
            }
        }

        // Display the error message.
        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Runs after the modal message box closes, so only a Cancel click made after that
            // skips the confirmation.
            isErrorShown = true;
        }

        // Show this linked folder view as modal.
        public bool ShowLinkedFolderView()
        {
            // Resets the controls so a reused instance starts clean. Returns true only when Close
            // set DialogResult.OK; the Cancel path returns false.
            Initialize();
            return this.ShowDialog(parentForm) == DialogResult.OK;
        }

        // Display the progress status.
        public bool ShowProgress()
        {
            // This method does not marshal, unlike the setters, so callers must already be on the
            // UI thread. It always returns true.
            this.ItemForStage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.CreateButton.Enabled = false;
            this.LinkedFolderButtonEdit.Enabled = false;
            return true;
        }

        // Complete the progress status.
        public bool ShowProgressCompleted()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Swaps the Create/Cancel row for the Link Report/Upload Log/Close row and
                    // restores the Cancel button and control box, which a confirmed cancel
                    // disabled.
                    CreateActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    CompletedActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.CancelButton.Enabled = true;
                    this.ControlBox = true;
                }));
            }
            else
            {
                CreateActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                CompletedActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.CancelButton.Enabled = true;
                this.ControlBox = true;
            }
            return true;
        }

        // Set the link report path. (for displaying the "Link Report" button)
        public string LinkReportPath
        {
            set
            {
                // The field is stored before marshalling and the lambda reads the field when it
                // runs. If two values arrive quickly, both queued updates use the later one.
                linkReportPath = value;
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        LinkReportButton.Enabled = !string.IsNullOrEmpty(linkReportPath);
                    }));
                }
                else
                {
                    LinkReportButton.Enabled = !string.IsNullOrEmpty(linkReportPath);
                }
            }
        }

        // Set the uploading report path. (for displaying the "Uploading Log" button)
        public string UploadReportPath
        {
            set
            {
                uploadReportPath = value;
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        UploadLogButton.Enabled = !string.IsNullOrEmpty(uploadReportPath);
                    }));
                }
                else
                {
                    UploadLogButton.Enabled = !string.IsNullOrEmpty(uploadReportPath);
                }
            }
        }
        #endregion

        #region Events

        // Request for processing the action.
        private void RequestProcessAction()
        {
            // Without a subscriber, setting CurrentAction only stores the value.
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        // Call the request of creating a new linked folder (upload the files).
        private void CreateButton_Click(object sender, EventArgs e)
        {
            // Create is disabled before the event is raised so a second click cannot start again.
            // The event is raised synchronously, so Cancel is enabled only after the handlers
            // return.
            this.CreateButton.Enabled = false;
            this.CurrentAction = LinkedFolderAction.Create;
            this.CancelButton.Enabled = true;
        }

        // Call the selecting the folder.
        private void LinkedFolderButtonEdit_Click(object sender, EventArgs e)
        {
            SelectLinkedFolderPath();
        }

        // Select the linked folder and enable the Create button.
        private void SelectLinkedFolderPath()
        {
            System.Windows.Forms.FolderBrowserDialog selectLinkedFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            selectLinkedFolderDialog.Description = Properties.Resources.LFV_SelectDialogMessage;
            selectLinkedFolderDialog.ShowNewFolderButton = true;

            // The Desktop root is used only before any folder has been chosen.
            if (string.IsNullOrEmpty(this.LinkedFolderButtonEdit.Text))
            {
                selectLinkedFolderDialog.RootFolder = Environment.SpecialFolder.Desktop;
            }

            DialogResult selectResult = selectLinkedFolderDialog.ShowDialog(this);
            string linkFolderFullPath = CommonUtilities.GetFullPathIO(selectLinkedFolderDialog.SelectedPath);

            // If the dialog is dismissed or returns an empty path, the previous text and the
            // Create button state stay as they were. For example, cancelling the picker on a fresh
            // dialog leaves Create disabled.
            if (selectResult == DialogResult.OK && !string.IsNullOrEmpty(linkFolderFullPath))
            {
                this.LinkedFolderButtonEdit.Text = linkFolderFullPath;
                this.CreateButton.Enabled = true;
            }
        }

        // Handle the Cancel button on both states (before creating and after created and processing the upload).
        // if it is before creating, then just close this form.
        // if it is after creating, then give the user chance to cancel the upload process.
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // not showing message box if no linked folder is selected or there is any error.
            if (string.IsNullOrEmpty(this.LinkedFolderButtonEdit.Text) || isErrorShown == true)
            {
                // Setting DialogResult on a modal form closes it, so ShowLinkedFolderView returns
                // false.
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // The Yes and No buttons are relabelled as cancel-upload and continue-upload.
                // Answering No changes nothing.
                if (ILMessageBox.Show(
                    Properties.Resources.LFV_CancelLinkedFolder + Environment.NewLine + Environment.NewLine + Properties.Resources.LFV_CancelLinkedFolderMessage,
                    ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo, MessageBoxIcon.Warning
                    , new string[] { Properties.Resources.LFV_CancelUpload, Properties.Resources.LFV_ContinueUpload })
                    == DialogResult.Yes)
                {
                    // Hiding the control box and disabling Cancel keep the user from closing or
                    // cancelling again while the cancel is processed. ShowProgressCompleted
                    // restores both.
                    this.CancelButton.Enabled = false;
                    ControlBox = false;
                    this.CurrentAction = LinkedFolderAction.Cancel;
                }
            }
        }

        // Load event handler for displaying the string resource
        private void LinkedFolderView_Load(object sender, EventArgs e)
        {
            // Replaces the designer's literal texts with resource strings. The stage caption is
            // not set here; StageStatus supplies it.
            this.Text = Properties.Resources.LFV_Title;
            this.ItemForLinkedFolderButtonEdit.Text = Properties.Resources.LFV_Select;
            this.LinkReportButton.Text = Properties.Resources.LFV_LinkReport;
            this.UploadLogButton.Text = Properties.Resources.LFV_UploadLog;
            this.CloseButton.Text = Properties.Resources.LFV_Close;
            this.CreateButton.Text = Properties.Resources.LFV_Create;
            this.CancelButton.Text = Properties.Resources.LFV_Cancel;
        }

        // Open the linked folder report.
        private void LinkReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path does nothing. Any exception from starting the file, such as a
                // missing file, shows the generic report error.
                if (!string.IsNullOrEmpty(linkReportPath))
                {
                    Process.Start(linkReportPath);
                }
            }
            catch
            {
                ILMessageBox.Show(Properties.Resources.LFV_OpenReportError, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Open the uploading report (file).
        private void UploadLogButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(uploadReportPath))
                {
                    // Process.Start hands the path to the shell, which opens the log with its
                    // associated application.
                    Process.Start(uploadReportPath);
                }
            }
            catch
            {
                ILMessageBox.Show(Properties.Resources.LFV_OpenReportError, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Close this linked folder.
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // DialogResult.OK closes the dialog and makes ShowLinkedFolderView return true.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Methods

        // Reset the view of the linked folder.
        private void Initialize()
        {
            this.CreateActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.CompletedActionGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.ItemForStage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.CreateButton.Enabled = true;
            this.LinkedFolderButtonEdit.Text = string.Empty;
            this.LinkedFolderButtonEdit.Enabled = true;
            // Cancel stays disabled until Create is clicked.
            this.CancelButton.Enabled = false;
            ControlBox = true;
            // This final assignment wins, so Create stays disabled until SelectLinkedFolderPath
            // accepts a folder.
            this.CreateButton.Enabled = false;
            // Clears any earlier error so Cancel asks for confirmation again.
            this.isErrorShown = false;
        }

        #endregion
    }
}
#pragma warning restore 0618
