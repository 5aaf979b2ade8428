/*
 * Drives a Windows Forms wizard that walks through a cleanup as a series of pages: an
 * unrecoverable-error page, a warning, loading, the list of profiles to clean, progress,
 * completion and a cleanup-error page. Setting CurrentCleanupStage is what switches the page and
 * resizes the window. The wizard's steps themselves are not decided here: button and link handlers
 * raise MoveNextStage, RestartDALVIRIA or SaveErrors, and the presenter built in the constructor
 * receives this view so it can respond. The presenter can also push data back through the
 * write-only UserProfiles, CleanupProgress and ErrorDetails properties. The cleanupOnly flag
 * decides whether Continue on the warning page advances the wizard or asks for a restart and
 * closes the form.
 */
namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// This class is used to create the view of Cleanup Utility.
    /// </summary>
    public partial class CleanupUtilityView : Form, ICleanupUtilityView
    {
        #region Member Variables

        /// <summary>
        /// Built in the parameterless constructor with this view passed in, and held for the form's
        /// whole lifetime.
        /// </summary>
        private CleanupUtilityViewPresenter presenter;
        /// <summary>
        /// Backing field for CurrentCleanupStage. It is assigned only through the property setter,
        /// so the stored stage and the visible page change together.
        /// </summary>
        private CleanupStage currentCleanupStage;
        /// <summary>
        /// Set by the constructor or by clicking one of the crash page's links. When true,
        /// EndProcessButton_Click advances the wizard instead of raising RestartDALVIRIA and
        /// closing.
        /// </summary>
        private bool cleanupOnly;
        /// <summary>
        /// Null until the user confirms the save dialog. After that it holds the last chosen path,
        /// and FileLocation exposes it.
        /// </summary>
        private string destinationFilePath;

        /// <summary>
        /// Initializes a new instance of the CleanupUtilityView class.
        /// </summary>
        public CleanupUtilityView()
        {
            // Controls must exist before InitResources overwrites their texts and before the
            // chained constructor's stage setter selects a tab.
            this.InitializeComponent();
            this.presenter = new CleanupUtilityViewPresenter(this);
            this.InitResources();
        }

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CleanupUtilityView class.
        /// </summary>
        /// <param name="cleanupOnly">whether to clean up only.</param>
        public CleanupUtilityView(bool cleanupOnly) : this()
        {
            // Without this flag the stage is never set here. The form then opens on tab index 0,
            // the unrecoverable-error page, at the designer's 367x441 client size.
            this.cleanupOnly = cleanupOnly;
            if (this.cleanupOnly)
            {
                // Going through the property rather than the field also selects the warning tab
                // and resizes the window to 375x210.
                this.CurrentCleanupStage = CleanupStage.Warning;
            }
        }
        #endregion Constructor

        #region Initialize

        /// <summary>
        /// Initializes the resource.
        /// </summary>
        private void InitResources()
        {
            // The window title and the crash page's first link both take the ILDesigner string.
            this.Text = Properties.Resources.ILDesigner;
            this.ErrorWarningPictureEdit.Image = (Image)Properties.Resources.warning;
            this.CleanupErrorpictureBox.Image = (Image)Properties.Resources.warning;

            // Each label and button gets its resource string here, replacing the text set in the
            // designer. ViewDetailsButton_Click depends on ViewDetailsButton starting with the
            // ViewDetails string.
            this.CrashErrorLabel.Text = Properties.Resources.UnrecoverableErrorMessage;
            this.RepeatCrashLabel.Text = Properties.Resources.RepeatCrashMessage;
            this.LaunchCleanupLinkLabel.Text = Properties.Resources.ILDesigner;
            this.CleanupLinkLabel.Text = Properties.Resources.LaunchCleanupLabel;
            this.RestartDALVIRIAButton.Text = Properties.Resources.RestartDALVIRIA;

            this.OpenDALVIRIAButton.Text = Properties.Resources.OpenDALVIRIA;

            this.EndProcessWarningLabel.Text = Properties.Resources.EndProcessWarning;
            this.EndProcessButton.Text = Properties.Resources.Continue;
            this.CancelEndProcessButton.Text = Properties.Resources.Cancel;

            this.LoadingLabel.Text = Properties.Resources.LoadingMessage;

            this.CleanupLabel.Text = Properties.Resources.CleanupItemsHeader;
            this.ProfileLabel.Text = Properties.Resources.ProfilesMessage;
            this.ContinueLabel.Text = Properties.Resources.ContinueQuestion;
            this.ContinueCleanupButtom.Text = Properties.Resources.Continue;
            this.CancelCleanupButton.Text = Properties.Resources.Cancel;

            this.progressLabel.Text = Properties.Resources.CleanupInProgress;

            this.CleanupCompleteLabel.Text = Properties.Resources.CleanUpComplete;
            this.CloseCleanupButton.Text = Properties.Resources.Close;

            this.UnableCleanupLabel.Text = Properties.Resources.UnableCleanup;
            this.ContactHelpLabel.Text = Properties.Resources.ContactHelp;
            this.AssistanceLabel.Text = Properties.Resources.Assistance;
            this.CloseButton.Text = Properties.Resources.Close;
            this.RemovalItemTypesLabel.Text = Properties.Resources.CleanupItemsLabel;

            this.ViewDetailsButton.Text = Properties.Resources.ViewDetails;
            this.SaveLogLinkLabel.Text = Properties.Resources.SaveErrorsToFile;
        }
        #endregion Initialize

        #region Properties

        /// <summary>
        /// Gets or sets the current cleanup stage.
        /// </summary>
        public CleanupStage CurrentCleanupStage
        {
            get
            {
                return this.currentCleanupStage;
            }

            set
            {
                // The new stage is stored before the switch. A value that matches no case is still
                // stored, but the page and window size stay as they were.
                this.currentCleanupStage = value;

                // The tab strip is shrunk to ItemSize (0, 1), so users cannot pick pages
                // themselves. In this file, this switch is the only code that changes the selected
                // page. Width and Height are the outer window size, and they are set per page to
                // fit its controls.
                switch (this.currentCleanupStage)
                {
                    case CleanupStage.UnrecovarbleError:
                        this.CleanupTabControl.SelectedTab = this.UnRecoverableErrorTabPage;
                        this.Width = 375;
                        this.Height = 240;
                        break;
                    case CleanupStage.Warning:
                        this.CleanupTabControl.SelectedTab = this.warningPage;
                        this.Width = 375;
                        this.Height = 210;
                        break;
                    // Loading uses 405x150, the one page wider than 375 apart from the 400-wide
                    // cleanup-error page.
                    case CleanupStage.Loading:
                        this.Width = 405;
                        this.Height = 150;
                        this.CleanupTabControl.SelectedTab = this.LoadingTabPage;
                        break;
                    case CleanupStage.CleanupInfo:
                        this.CleanupTabControl.SelectedTab = this.CleanupItemsTabPage;
                        this.Width = 375;
                        this.Height = 340;
                        break;
                    case CleanupStage.CleanupInProgress:
                        this.CleanupTabControl.SelectedTab = this.InProgressTabPage;
                        this.Width = 375;
                        this.Height = 190;
                        break;

                    case CleanupStage.CleanupComplete:
                        this.CleanupTabControl.SelectedTab = this.FinishTabPage;
                        this.Width = 375;
                        this.Height = 200;
                        break;
                    // The 240 height here is the same value ViewDetailsButton_Click restores when
                    // details are hidden again.
                    case CleanupStage.CleanupError:
                        this.CleanupTabControl.SelectedTab = this.CleanupErrorTabPage;
                        this.Width = 400;
                        this.Height = 240;
                        break;
                }
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Move next stage event.
        /// </summary>
        public event EventHandler<EventArgs> MoveNextStage;

        /// <summary>
        /// Restart event.
        /// </summary>
        public event EventHandler<EventArgs> RestartDALVIRIA;

        /// <summary>
        /// Exposes an event to save the cleanup error logs
        /// </summary>
        public event EventHandler<EventArgs> SaveErrors;
        
        /// <summary>
        /// Gets or sets the user profiles.
        /// </summary>
        public string[] UserProfiles
        {
            set
            {
                // Clearing first replaces the designer's placeholder addresses instead of
                // appending to them. Duplicates in the array are listed as given, and a null array
                // makes AddRange throw ArgumentNullException.
                this.UserProfilesListBox.Items.Clear();
                this.UserProfilesListBox.Items.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets CleanupProgress.
        /// </summary>
        public int CleanupProgress
        {
            set
            {
                // The value must lie within the bar's Minimum..Maximum, 0..100 by default, or
                // ProgressBar throws ArgumentOutOfRangeException.
                this.CleanupProgressBar.Value = value;
                // Pumps the message queue so the new value is painted before the setter returns.
                // Because input is processed too, other handlers on this form can run during this
                // call.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Displays an error message if any error occurs while saving the logs
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void ShowErrorMessage(string errorMessage)
        {
            // Uses the Hand (error) icon, while the exceptions caught in SaveLogLinkLabel_Click
            // are shown with the Warning icon; both use the SaveFail caption.
            MessageBox.Show(errorMessage, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Gets or sets the error details.
        /// </summary>
        /// <value>
        /// The error details.
        /// </value>
        public DataTable ErrorDetails
        {
            set
            {
                // Binding generates one column per DataTable column, each with DataPropertyName
                // set to the table's column name. The loop below matches on those names.
                this.ErrorDetailsGridView.DataSource = value;
                if (this.ErrorDetailsGridView.Columns != null)
                {
                    foreach (DataGridViewColumn column in this.ErrorDetailsGridView.Columns)
                    {
                        // Only the four column names below get localized headers; any other column
                        // keeps its generated header. For example, a "Folder Name" column gets the
                        // FolderPath header and stays read-only.
                        switch (column.DataPropertyName)
                        {
                            case "ErrorNo":
                                column.HeaderText = Properties.Resources.ErrorIndex;
                                column.Width = 20;
                                column.ReadOnly = true;
                                break;
                            case "File":
                                column.HeaderText = Properties.Resources.FileName;
                                column.ReadOnly = true;
                                break;
                            case "Folder Name":
                                column.HeaderText = Properties.Resources.FolderPath;
                                column.ReadOnly = true;
                                break;
                            case "Failure Reason":
                                column.HeaderText = Properties.Resources.ErrorDetail;
                                // Failure Reason is set to fill, so it takes up the width the
                                // other columns leave.
                                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                column.ReadOnly = true;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the save error log file destination
        /// </summary>
        /// <value>
        /// The destination log file path.
        /// </value>
        public string FileLocation
        {
            get
            {
                // Assigned in SaveLogLinkLabel_Click before SaveErrors is raised, so handlers of
                // that event can read the chosen path here.
                return this.destinationFilePath;
            }
        }

        #endregion Events

        #region Event Functions

        /// <summary>
        /// RequestMoveNextStage.
        /// </summary>
        private void RequestMoveNextStage()
        {
            // With no subscriber, clicks routed here do nothing. A subscriber runs synchronously,
            // before the calling click handler continues.
            if (this.MoveNextStage != null)
            {
                this.MoveNextStage(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// RestartDALVIRIAButton_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void RestartDALVIRIAButton_Click(object sender, EventArgs e)
        {
            // The restart button raises the same MoveNextStage event as the other forward actions
            // rather than RestartDALVIRIA.
            this.RequestMoveNextStage();
        }

        /// <summary>
        /// EndProcessButton_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void EndProcessButton_Click(object sender, EventArgs e)
        {
            // In cleanup-only mode, Continue on the warning page advances the wizard. Otherwise it
            // raises RestartDALVIRIA and closes the form.
            if (this.cleanupOnly)
            {
                this.RequestMoveNextStage();
                return;
            }
            else
            {
                if (this.RestartDALVIRIA != null)
                {
                    this.RestartDALVIRIA(this, EventArgs.Empty);
                }

                // Closing comes after the event, so RestartDALVIRIA handlers run while the form is
                // still open.
                this.Close();
            }
        }

        /// <summary>
        /// LoadingTabPage_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void LoadingTabPage_Click(object sender, EventArgs e)
        {
            // A click anywhere on the blank loading page moves the wizard on.
            this.RequestMoveNextStage();
        }

        /// <summary>
        /// ContinueCleanupButtom_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void ContinueCleanupButtom_Click(object sender, EventArgs e)
        {
            this.RequestMoveNextStage();
        }

        /// <summary>
        /// InProgressTabPage_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void InProgressTabPage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// LaunchCleanupLinkLabel_LinkClicked.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void LaunchCleanupLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The designer wires both crash-page links here. The event is raised while cleanupOnly
            // is still false, and the flag is set only after every handler returns; from then on
            // the warning page's Continue advances the wizard.
            this.RequestMoveNextStage();
            this.cleanupOnly = true;
        }

        /// <summary>
        /// CancelEndProcessButton_Click.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void CancelEndProcessButton_Click(object sender, EventArgs e)
        {
            // The designer also wires CancelCleanupButton, CloseCleanupButton and CloseButton to
            // this handler, so every cancel or close button just closes the form.
            this.Close();
        }

        /// <summary>
        /// SupportLinkLabel_LinkClicked.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void SupportLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The resource string goes to Process.Start, which hands it to the shell to open with
            // its associated program.
            Process.Start(Properties.Resources.SupportLink);
        }

        /// <summary>
        /// OpenDALVIRIAButton_Click.
        /// </summary>
        /// <param name="sender">sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void OpenDALVIRIAButton_Click(object sender, EventArgs e)
        {
            // Does the same as EndProcessButton_Click outside cleanup-only mode: raises the
            // restart request, then closes.
            if (this.RestartDALVIRIA != null)
            {
                this.RestartDALVIRIA(this, EventArgs.Empty);
            }

            this.Close();
        }

        /// <summary>
        /// WndProc.
        /// </summary>
        /// <param name="m">Message m.</param>
        protected override void WndProc(ref Message m)
        {
            // On this message the window is restored to its normal state and brought to the
            // foreground.
            if (m.Msg == Win32NativeMethods.WM_SHOWCLU)
            {
                Win32NativeMethods.ShowWindow(this.Handle, Win32NativeMethods.WindowShowStyle.ShowNormal);
                Win32NativeMethods.SetForegroundWindow(this.Handle);
            }

            // Every message, including the one handled above, still goes through the default
            // processing.
            base.WndProc(ref m);
        }

        /// <summary>
        /// ViewDetailsButton_Click.
        /// </summary>
        /// <param name="sender">sender of event.</param>
        /// <param name="e">The event arguments.</param>
        private void ViewDetailsButton_Click(object sender, EventArgs e)
        {
            // The button's text is the only record of whether details are shown, so it must
            // exactly match either the ViewDetails or the HideDetails resource string.
            if (this.ViewDetailsButton.Text == Properties.Resources.ViewDetails)
            {
                this.ViewDetailsButton.Text = Properties.Resources.HideDetails;
                // The window grows to 520 so the grid and export button in the split container's
                // lower panel have room under the error page.
                this.Height = 520;
                this.ErrorDetailsGridView.Visible = true;
                this.SaveLogLinkLabel.Visible = true;
                // The lower panel is collapsed in the designer. Un-collapsing it and moving the
                // splitter to 140 gives the tab page the top part and the grid the rest.
                this.CleanUpSplitContainer.Panel2Collapsed = false;
                this.CleanUpSplitContainer.SplitterDistance = 140;
                this.panel2.Visible = true;
            }
            else
            {
                this.ViewDetailsButton.Text = Properties.Resources.ViewDetails;
                this.ErrorDetailsGridView.Visible = false;
                this.SaveLogLinkLabel.Visible = false;
                this.CleanUpSplitContainer.Panel2Collapsed = true;
                this.panel2.Visible = false;
                // 240 matches the CleanupError stage height, so hiding details puts the window
                // back to that stage's size.
                this.Height = 240;
            }
        }

        /// <summary>
        /// Handles the Click event of the SaveLogLinkLabel control.
        /// Triggered the SaveErrors event to save the cleanup error logs as an excel file
        /// Displays an error message if any error occurs while saving the logs
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SaveLogLinkLabel_Click(object sender, EventArgs e)
        {
            // The dialog is reconfigured on every click. With AddExtension and DefaultExt set, a
            // typed name of "errors" becomes "errors.xlsx".
            this.DestinationFileDialog.DefaultExt = "xlsx";
            this.DestinationFileDialog.Filter = Properties.Resources.Excel_FileCustom;
            this.DestinationFileDialog.AddExtension = true;
            this.DestinationFileDialog.RestoreDirectory = true;
            this.DestinationFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Cancelling the dialog leaves destinationFilePath unchanged and raises nothing.
            if (this.DestinationFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Stored before the event is raised so FileLocation already returns the new path
                // while handlers run.
                this.destinationFilePath = this.DestinationFileDialog.FileName;
                // With no SaveErrors subscriber, the chosen path is stored but nothing is written
                // and the cursor is not changed.
                if (this.SaveErrors != null)
                {
                    try
                    {
                        // The wait cursor stays until the finally block, which runs whether the
                        // save handler finishes or throws.
                        this.Cursor = Cursors.WaitCursor;
                        this.SaveErrors(this, EventArgs.Empty);
                    }
                    catch (UnauthorizedAccessException unAutherisedAccessException)
                    {
                        MessageBox.Show(unAutherisedAccessException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentNullException impropetParameterException)
                    {
                        MessageBox.Show(impropetParameterException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentException impropetArgumentException)
                    {
                        MessageBox.Show(impropetArgumentException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (PathTooLongException pathExceedsMaxLengthException)
                    {
                        MessageBox.Show(pathExceedsMaxLengthException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (DirectoryNotFoundException directoryPathNotFoundException)
                    {
                        MessageBox.Show(directoryPathNotFoundException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (FileNotFoundException fileNotFoundException)
                    {
                        MessageBox.Show(fileNotFoundException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException iOException)
                    {
                        MessageBox.Show(iOException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (NotSupportedException argumentNotSupportedException)
                    {
                        MessageBox.Show(argumentNotSupportedException.Message, Properties.Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        // Runs on success, on a caught failure and on an uncaught one, so the
                        // cursor is always reset.
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        #endregion Event Functions
    }
}
