/*
 * Hosts a wizard-like Windows Forms dialog for a cleanup process: each stage is a page of one tab
 * control whose tab headers are shrunk away, so code alone picks the visible page and the form
 * size. The form builds a CleanupUtilityViewPresenter around itself and talks back through three
 * events (MoveNextStage, RestartDALVIRIA, SaveErrors). Whoever handles them can push data in
 * through the setters CurrentCleanupStage, UserProfiles, CleanupProgress and ErrorDetails. Button
 * and link handlers only raise those events or close the form. The cleanupOnly flag decides
 * whether the warning page's continue button advances the wizard or asks for a restart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security;
using System.Diagnostics;
using Lanvivio.Client.DALVIRIADataUtility.Properties;

namespace Lanvivio.Client.DALVIRIADataUtility
{
    public class CleanupUtilityView : Form, ICleanupUtilityView
    {
        /// <summary>
        /// Created in the parameterless constructor with this form, before InitResources runs and
        /// before the cleanupOnly constructor sets its flag or stage.
        /// </summary>
        private CleanupUtilityViewPresenter presenter;
        /// <summary>
        /// Backing field for CurrentCleanupStage; set only through that property so the tab and
        /// size stay in step with it.
        /// </summary>
        private CleanupStage currentCleanupStage;
        /// <summary>
        /// When true, EndProcessButton_Click raises MoveNextStage; when false it raises
        /// RestartDALVIRIA and closes the form. It is set by the cleanupOnly constructor and by
        /// either cleanup link.
        /// </summary>
        private bool cleanupOnly;
        /// <summary>
        /// Path from the last save dialog accepted with OK; stays null until then and is exposed
        /// through FileLocation.
        /// </summary>
        private string destinationFilePath;

        public CleanupUtilityView()
        {
            // InitializeComponent must come first: InitResources and the presenter touch controls
            // it creates.
            InitializeComponent();
            presenter = new CleanupUtilityViewPresenter(this);
            // Replaces the designer's placeholder texts and images with resource values, so text
            // set in InitializeComponent is never what the user finally sees.
            InitResources();
        }

        /// <summary>
        /// The chained this() runs first, so all controls and the presenter exist before the flag
        /// is stored and the Warning page is shown; with false the stage is left where the designer
        /// put it (the first tab page).
        /// </summary>
        public CleanupUtilityView(bool cleanupOnly)
            : this()
        {
            this.cleanupOnly = cleanupOnly;

            if (this.cleanupOnly)
            {
                this.CurrentCleanupStage = CleanupStage.Warning;
            }
        }

        private void InitResources()
        {
            this.Text = Resources.ILDesigner;

            //icons
            this.ErrorWarningPictureEdit.Image = Resources.warning;
            this.CleanupErrorpictureBox.Image = Resources.warning;

            //labels
            this.CrashErrorLabel.Text = Resources.UnrecoverableErrorMessage;
            this.RepeatCrashLabel.Text = Resources.RepeatCrashMessage;
            this.LaunchCleanupLinkLabel.Text = Resources.ILDesigner;
            this.CleanupLinkLabel.Text = Resources.LaunchCleanupLabel;
            this.RestartDALVIRIAButton.Text = Resources.RestartDALVIRIA;
            this.OpenDALVIRIAButton.Text = Resources.OpenDALVIRIA;

            this.EndProcessWarningLabel.Text = Resources.EndProcessWarning;
            this.EndProcessButton.Text = Resources.Continue;
            this.CancelEndProcessButton.Text = Resources.Cancel;

            this.LoadingLabel.Text = Resources.LoadingMessage;
            this.CleanupLabel.Text = Resources.CleanupItemsHeader;
            this.ProfileLabel.Text = Resources.ProfilesMessage;
            this.ContinueLabel.Text = Resources.ContinueQuestion;
            this.ContinueCleanupButtom.Text = Resources.Continue;
            this.CancelCleanupButton.Text = Resources.Cancel;

            this.progressLabel.Text = Resources.CleanupInProgress;

            this.CleanupCompleteLabel.Text = Resources.CleanUpComplete;
            this.CloseCleanupButton.Text = Resources.Close;

            this.UnableCleanupLabel.Text = Resources.UnableCleanup;
            this.ContactHelpLabel.Text = Resources.ContactHelp;
            this.AssistanceLabel.Text = Resources.Assistance;
            this.CloseButton.Text = Resources.Close;
            this.RemovalItemTypesLabel.Text = Resources.CleanupItemsLabel;
            this.ViewDetailsButton.Text = Resources.ViewDetails;
            this.SaveLogLinkLabel.Text = Resources.SaveErrorsToFile;
        }

        public CleanupStage CurrentCleanupStage
        {
            get { return currentCleanupStage; }
            // Each stage pairs a tab page with a fixed form size, e.g. CleanupInfo selects
            // CleanupItemsTabPage at 375 by 300. A value outside the listed cases is still stored
            // but leaves page and size unchanged.
            set
            {
                currentCleanupStage = value;
                switch (currentCleanupStage)
                {
                    case CleanupStage.UnrecovarbleError:
                        this.CleanupTabControl.SelectedTab = this.UnRecoverableErrorTabPage;
                        this.Width = 375;
                        this.Height = 200;
                        break;
                    case CleanupStage.Warning:
                        this.CleanupTabControl.SelectedTab = this.warningPage;
                        this.Width = 375;
                        this.Height = 170;
                        break;
                    case CleanupStage.Loading:
                        this.Width = 405;
                        this.Height = 110;
                        this.CleanupTabControl.SelectedTab = this.LoadingTabPage;
                        break;
                    case CleanupStage.CleanupInfo:
                        this.CleanupTabControl.SelectedTab = this.CleanupItemsTabPage;
                        this.Width = 375;
                        this.Height = 300;
                        break;
                    case CleanupStage.CleanupInProgress:
                        this.CleanupTabControl.SelectedTab = this.InProgressTabPage;
                        this.Width = 375;
                        this.Height = 150;
                        break;
                    case CleanupStage.CleanupComplete:
                        this.CleanupTabControl.SelectedTab = this.FinishTabPage;
                        this.Width = 375;
                        this.Height = 160;
                        break;
                    case CleanupStage.CleanupError:
                        this.CleanupTabControl.SelectedTab = this.CleanupErrorTabPage;
                        this.Width = 400;
                        this.Height = 200;
                        break;
                    default:
                        break;
                }
            }
        }

        public event EventHandler<EventArgs> MoveNextStage;
        public event EventHandler<EventArgs> RestartDALVIRIA;

        /// <summary>
        /// Write-only; the sample addresses the designer put in the list box are cleared before the
        /// new names are added, in the given order and with duplicates kept.
        /// </summary>
        public String[] UserProfiles
        {
            set
            {
                this.UserProfilesListBox.Items.Clear();
                this.UserProfilesListBox.Items.AddRange(value);
            }
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, which the
        /// designer leaves at the default 0..100.
        /// </summary>
        public int CleanupProgress
        {
            set
            {
                this.CleanupProgressBar.Value = value;
                // Pumps pending window messages so the bar repaints while the caller keeps the UI
                // thread busy; this also lets clicks and other events run inside this setter.
                Application.DoEvents();
            }
        }

        public void ShowErrorMessage(String errorMessage)
        {
            MessageBox.Show(errorMessage, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Binding a DataTable makes the grid create one column per table column; the loop then
        /// matches those columns by their table column name.
        /// </summary>
        public DataTable ErrorDetails
        {
            set
            {
                this.ErrorDetailsGridView.DataSource = value;
                if (this.ErrorDetailsGridView.Columns != null)
                {
                    foreach (DataGridViewColumn column in this.ErrorDetailsGridView.Columns)
                    {
                        switch (column.DataPropertyName)
                        {
                            case "ErrorNo":
                                column.HeaderText = Resources.ErrorIndex;
                                column.Width = 20;
                                column.ReadOnly = true;
                                break;
                            case "File":
                                column.HeaderText = Resources.FileName;
                                column.ReadOnly = true;
                                break;
                            case "Folder Name":
                                column.HeaderText = Resources.FolderPath;
                                column.ReadOnly = true;
                                break;
                            case "Failure Reason":
                                column.HeaderText = Resources.ErrorDetail;
                                // This column takes whatever width the other columns leave.
                                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                column.ReadOnly = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read by SaveErrors handlers to learn where to write; it is set just before that event is
        /// raised.
        /// </summary>
        public string FileLocation
        {
            get { return destinationFilePath; }
        }

        private void RequestMoveNextStage()
        {
            // With no subscriber the request is silently dropped and the stage does not change.
            if (MoveNextStage != null)
            {
                MoveNextStage(this, EventArgs.Empty);
            }
        }

        private void RestartDALVIRIAButton_Click(object sender, EventArgs e)
        {
            RequestMoveNextStage();
        }

        private void EndProcessButton_Click(object sender, EventArgs e)
        {
            if (cleanupOnly == true)
            {
                RequestMoveNextStage();
            }
            else
            {
                // Restart DALVIRIA
                if (RestartDALVIRIA != null)
                {
                    RestartDALVIRIA(this, EventArgs.Empty);
                }
                // Close comes after the event, so RestartDALVIRIA handlers run while the form is still
                // open.
                this.Close();
            }
        }

        private void LoadingTabPage_Click(object sender, EventArgs e)
        {
            RequestMoveNextStage();
        }

        private void ContinueCleanupButtom_Click(object sender, EventArgs e)
        {
            RequestMoveNextStage();
        }

        private void InProgressTabPage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by both link labels on the crash page. The event is raised before the flag is
        /// set, so MoveNextStage handlers still see cleanupOnly as it was; afterwards the warning
        /// page's continue button advances instead of restarting.
        /// </summary>
        private void LaunchCleanupLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RequestMoveNextStage();
            cleanupOnly = true;
        }

        /// <summary>
        /// Also wired to CancelCleanupButton, CloseCleanupButton and CloseButton, so every cancel
        /// and close button just closes the form without raising any event.
        /// </summary>
        private void CancelEndProcessButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SupportLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the resource string to the shell, which opens it with its
            // associated handler.
            Process.Start(Resources.SupportLink);
        }

        private void OpenDALVIRIAButton_Click(object sender, EventArgs e)
        {
            // Restart DALVIRIA
            if (RestartDALVIRIA != null)
            {
                // Handlers run before Close, while the form is still open.
                RestartDALVIRIA(this, EventArgs.Empty);
            }
            this.Close();
        }

        protected override void WndProc(ref Message m)
        {
            // On this custom window message the form is restored and brought to the foreground.
            // The message still falls through to base.WndProc, like every other message.
            if (m.Msg == Win32NativeMethods.WM_SHOWCLU)
            {
                Win32NativeMethods.ShowWindow(Handle, Win32NativeMethods.WindowShowStyle.ShowNormal);
                Win32NativeMethods.SetForegroundWindow(Handle);
            }

            base.WndProc(ref m);
        }

        private void ViewDetailsButton_Click(object sender, EventArgs e)
        {
            // The button's own text is the toggle state; InitResources sets it to
            // Resources.ViewDetails, so the first click expands.
            if (this.ViewDetailsButton.Text == Resources.ViewDetails)
            {
                this.ViewDetailsButton.Text = Resources.HideDetails;
                // Grows the form and uncollapses the split container's lower panel, which holds
                // the error grid and the export button.
                this.Height = 480;
                this.ErrorDetailsGridView.Visible = true;
                this.SaveLogLinkLabel.Visible = true;
                this.CleanUpSplitContainer.Panel2Collapsed = false;
                this.CleanUpSplitContainer.SplitterDistance = 140;
                this.panel2.Visible = true;
            }
            else
            {
                this.ViewDetailsButton.Text = Resources.ViewDetails;
                this.ErrorDetailsGridView.Visible = false;
                this.SaveLogLinkLabel.Visible = false;
                this.CleanUpSplitContainer.Panel2Collapsed = true;
                this.panel2.Visible = false;
                // Returns to 200, the same height the CleanupError stage sets.
                this.Height = 200;
            }
        }

        private void SaveLogLinkLabel_Click(object sender, EventArgs e)
        {
            // The dialog is reconfigured on every click, so settings from an earlier use do not
            // carry over; it opens on the desktop each time.
            this.DestinationFileDialog.DefaultExt = "xlsx";
            this.DestinationFileDialog.Filter = Resources.Excel_FileCustom;
            this.DestinationFileDialog.AddExtension = true;
            this.DestinationFileDialog.RestoreDirectory = true;
            this.DestinationFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (this.DestinationFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Stored before the event so handlers can read it through FileLocation. If
                // SaveErrors has no subscriber the path is kept but nothing is written and no
                // message appears.
                this.destinationFilePath = this.DestinationFileDialog.FileName;
                if (SaveErrors != null)
                {
                    try
                    {
                        // The wait cursor covers the whole synchronous SaveErrors call; the
                        // finally block restores it even when an exception propagates.
                        this.Cursor = Cursors.WaitCursor;
                        SaveErrors(this, EventArgs.Empty);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentNullException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (PathTooLongException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (DirectoryNotFoundException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (FileNotFoundException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (NotSupportedException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Raised only from SaveLogLinkLabel_Click, after the user confirms a file in the save
        /// dialog.
        /// </summary>
        public event System.EventHandler<System.EventArgs> SaveErrors;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The tab control uses flat buttons, a fixed tab size and an item size of 0 by 1, which
        /// hides the tab strip so pages change only through CurrentCleanupStage. Texts and sample
        /// list items set here are replaced at runtime by InitResources and UserProfiles.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanupUtilityView));
            this.CleanupTabControl = new System.Windows.Forms.TabControl();
            this.UnRecoverableErrorTabPage = new System.Windows.Forms.TabPage();
            this.RestartDALVIRIAButton = new System.Windows.Forms.Button();
            this.CleanupLinkLabel = new System.Windows.Forms.LinkLabel();
            this.LaunchCleanupLinkLabel = new System.Windows.Forms.LinkLabel();
            this.RepeatCrashLabel = new System.Windows.Forms.Label();
            this.ErrorWarningPictureEdit = new System.Windows.Forms.PictureBox();
            this.CrashErrorLabel = new System.Windows.Forms.Label();
            this.warningPage = new System.Windows.Forms.TabPage();
            this.CancelEndProcessButton = new System.Windows.Forms.Button();
            this.EndProcessButton = new System.Windows.Forms.Button();
            this.EndProcessWarningLabel = new System.Windows.Forms.Label();
            this.LoadingTabPage = new System.Windows.Forms.TabPage();
            this.LoadingLabel = new System.Windows.Forms.Label();
            this.CleanupItemsTabPage = new System.Windows.Forms.TabPage();
            this.RemovalItemTypesLabel = new System.Windows.Forms.Label();
            this.ProfileLabel = new System.Windows.Forms.Label();
            this.UserProfilesListBox = new System.Windows.Forms.ListBox();
            this.CleanupLabel = new System.Windows.Forms.Label();
            this.ContinueLabel = new System.Windows.Forms.Label();
            this.CancelCleanupButton = new System.Windows.Forms.Button();
            this.ContinueCleanupButtom = new System.Windows.Forms.Button();
            this.InProgressTabPage = new System.Windows.Forms.TabPage();
            this.progressLabel = new System.Windows.Forms.Label();
            this.CleanupProgressBar = new System.Windows.Forms.ProgressBar();
            this.FinishTabPage = new System.Windows.Forms.TabPage();
            this.CleanupCompleteLabel = new System.Windows.Forms.Label();
            this.CloseCleanupButton = new System.Windows.Forms.Button();
            this.OpenDALVIRIAButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.CleanupErrorTabPage = new System.Windows.Forms.TabPage();
            this.SupportLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AssistanceLabel = new System.Windows.Forms.Label();
            this.ContactHelpLabel = new System.Windows.Forms.Label();
            this.UnableCleanupLabel = new System.Windows.Forms.Label();
            this.ViewDetailsButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CleanupErrorpictureBox = new System.Windows.Forms.PictureBox();
            this.ErrorDetailsGridView = new System.Windows.Forms.DataGridView();
            this.ILBannerPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CleanUpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SaveLogLinkLabel = new System.Windows.Forms.Button();
            this.DestinationFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.CleanupTabControl.SuspendLayout();
            this.UnRecoverableErrorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorWarningPictureEdit)).BeginInit();
            this.warningPage.SuspendLayout();
            this.LoadingTabPage.SuspendLayout();
            this.CleanupItemsTabPage.SuspendLayout();
            this.InProgressTabPage.SuspendLayout();
            this.FinishTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.CleanupErrorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CleanupErrorpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILBannerPictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.CleanUpSplitContainer.Panel1.SuspendLayout();
            this.CleanUpSplitContainer.Panel2.SuspendLayout();
            this.CleanUpSplitContainer.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CleanupTabControl
            // 
            this.CleanupTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.CleanupTabControl.Controls.Add(this.UnRecoverableErrorTabPage);
            this.CleanupTabControl.Controls.Add(this.warningPage);
            this.CleanupTabControl.Controls.Add(this.LoadingTabPage);
            this.CleanupTabControl.Controls.Add(this.CleanupItemsTabPage);
            this.CleanupTabControl.Controls.Add(this.InProgressTabPage);
            this.CleanupTabControl.Controls.Add(this.FinishTabPage);
            this.CleanupTabControl.Controls.Add(this.CleanupErrorTabPage);
            this.CleanupTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CleanupTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupTabControl.ItemSize = new System.Drawing.Size(0, 1);
            this.CleanupTabControl.Location = new System.Drawing.Point(0, 0);
            this.CleanupTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.CleanupTabControl.Name = "CleanupTabControl";
            this.CleanupTabControl.Padding = new System.Drawing.Point(0, 0);
            this.CleanupTabControl.SelectedIndex = 0;
            this.CleanupTabControl.Size = new System.Drawing.Size(550, 486);
            this.CleanupTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.CleanupTabControl.TabIndex = 0;
            // 
            // UnRecoverableErrorTabPage
            // 
            this.UnRecoverableErrorTabPage.Controls.Add(this.RestartDALVIRIAButton);
            this.UnRecoverableErrorTabPage.Controls.Add(this.CleanupLinkLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.LaunchCleanupLinkLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.RepeatCrashLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.ErrorWarningPictureEdit);
            this.UnRecoverableErrorTabPage.Controls.Add(this.CrashErrorLabel);
            this.UnRecoverableErrorTabPage.Location = new System.Drawing.Point(4, 5);
            this.UnRecoverableErrorTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.UnRecoverableErrorTabPage.Name = "UnRecoverableErrorTabPage";
            this.UnRecoverableErrorTabPage.Size = new System.Drawing.Size(542, 477);
            this.UnRecoverableErrorTabPage.TabIndex = 0;
            this.UnRecoverableErrorTabPage.Text = "CrashError";
            this.UnRecoverableErrorTabPage.UseVisualStyleBackColor = true;
            // 
            // RestartDALVIRIAButton
            // 
            this.RestartDALVIRIAButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RestartDALVIRIAButton.Location = new System.Drawing.Point(268, 125);
            this.RestartDALVIRIAButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.RestartDALVIRIAButton.Name = "RestartDALVIRIAButton";
            this.RestartDALVIRIAButton.Size = new System.Drawing.Size(219, 38);
            this.RestartDALVIRIAButton.TabIndex = 8;
            this.RestartDALVIRIAButton.Text = "restart Lanvivio Designer";
            this.RestartDALVIRIAButton.UseVisualStyleBackColor = true;
            this.RestartDALVIRIAButton.Click += new System.EventHandler(this.RestartDALVIRIAButton_Click);
            // 
            // CleanupLinkLabel
            // 
            this.CleanupLinkLabel.AutoSize = true;
            this.CleanupLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupLinkLabel.Location = new System.Drawing.Point(56, 97);
            this.CleanupLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CleanupLinkLabel.Name = "CleanupLinkLabel";
            this.CleanupLinkLabel.Size = new System.Drawing.Size(120, 21);
            this.CleanupLinkLabel.TabIndex = 7;
            this.CleanupLinkLabel.TabStop = true;
            this.CleanupLinkLabel.Text = "cleanup Utility.";
            this.CleanupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchCleanupLinkLabel_LinkClicked);
            // 
            // LaunchCleanupLinkLabel
            // 
            this.LaunchCleanupLinkLabel.AutoSize = true;
            this.LaunchCleanupLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LaunchCleanupLinkLabel.Location = new System.Drawing.Point(346, 72);
            this.LaunchCleanupLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LaunchCleanupLinkLabel.Name = "LaunchCleanupLinkLabel";
            this.LaunchCleanupLinkLabel.Size = new System.Drawing.Size(148, 21);
            this.LaunchCleanupLinkLabel.TabIndex = 7;
            this.LaunchCleanupLinkLabel.TabStop = true;
            this.LaunchCleanupLinkLabel.Text = "lanvivio Designer";
            this.LaunchCleanupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchCleanupLinkLabel_LinkClicked);
            // 
            // RepeatCrashLabel
            // 
            this.RepeatCrashLabel.AutoSize = true;
            this.RepeatCrashLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RepeatCrashLabel.Location = new System.Drawing.Point(56, 72);
            this.RepeatCrashLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RepeatCrashLabel.Name = "RepeatCrashLabel";
            this.RepeatCrashLabel.Size = new System.Drawing.Size(296, 21);
            this.RepeatCrashLabel.TabIndex = 6;
            this.RepeatCrashLabel.Text = "if this message appears again, use the";
            this.RepeatCrashLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ErrorWarningPictureEdit
            // 
            this.ErrorWarningPictureEdit.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.warning;
            this.ErrorWarningPictureEdit.Location = new System.Drawing.Point(12, 11);
            this.ErrorWarningPictureEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ErrorWarningPictureEdit.Name = "ErrorWarningPictureEdit";
            this.ErrorWarningPictureEdit.Size = new System.Drawing.Size(38, 46);
            this.ErrorWarningPictureEdit.TabIndex = 5;
            this.ErrorWarningPictureEdit.TabStop = false;
            // 
            // CrashErrorLabel
            // 
            this.CrashErrorLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CrashErrorLabel.Location = new System.Drawing.Point(58, 11);
            this.CrashErrorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CrashErrorLabel.Name = "CrashErrorLabel";
            this.CrashErrorLabel.Size = new System.Drawing.Size(453, 62);
            this.CrashErrorLabel.TabIndex = 0;
            this.CrashErrorLabel.Text = "lanvivio Designer has encountered a serious problem. Please restart Lanvivio " +
                "Designer";
            // 
            // warningPage
            // 
            this.warningPage.Controls.Add(this.CancelEndProcessButton);
            this.warningPage.Controls.Add(this.EndProcessButton);
            this.warningPage.Controls.Add(this.EndProcessWarningLabel);
            this.warningPage.Location = new System.Drawing.Point(4, 5);
            this.warningPage.Margin = new System.Windows.Forms.Padding(0);
            this.warningPage.Name = "warningPage";
            this.warningPage.Size = new System.Drawing.Size(542, 477);
            this.warningPage.TabIndex = 1;
            this.warningPage.Text = "Warning";
            this.warningPage.UseVisualStyleBackColor = true;
            // 
            // CancelEndProcessButton
            // 
            this.CancelEndProcessButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelEndProcessButton.Location = new System.Drawing.Point(398, 94);
            this.CancelEndProcessButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CancelEndProcessButton.Name = "CancelEndProcessButton";
            this.CancelEndProcessButton.Size = new System.Drawing.Size(112, 38);
            this.CancelEndProcessButton.TabIndex = 9;
            this.CancelEndProcessButton.Text = "cancel";
            this.CancelEndProcessButton.UseVisualStyleBackColor = true;
            this.CancelEndProcessButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // EndProcessButton
            // 
            this.EndProcessButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndProcessButton.Location = new System.Drawing.Point(276, 94);
            this.EndProcessButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.EndProcessButton.Name = "EndProcessButton";
            this.EndProcessButton.Size = new System.Drawing.Size(112, 38);
            this.EndProcessButton.TabIndex = 9;
            this.EndProcessButton.Text = "continue";
            this.EndProcessButton.UseVisualStyleBackColor = true;
            this.EndProcessButton.Click += new System.EventHandler(this.EndProcessButton_Click);
            // 
            // EndProcessWarningLabel
            // 
            this.EndProcessWarningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndProcessWarningLabel.Location = new System.Drawing.Point(6, 5);
            this.EndProcessWarningLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.EndProcessWarningLabel.Name = "EndProcessWarningLabel";
            this.EndProcessWarningLabel.Size = new System.Drawing.Size(518, 83);
            this.EndProcessWarningLabel.TabIndex = 0;
            this.EndProcessWarningLabel.Text = "Please close any Lanvivio applications that you are using before continuing.";
            // 
            // LoadingTabPage
            // 
            this.LoadingTabPage.Controls.Add(this.LoadingLabel);
            this.LoadingTabPage.Location = new System.Drawing.Point(4, 5);
            this.LoadingTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingTabPage.Name = "LoadingTabPage";
            this.LoadingTabPage.Size = new System.Drawing.Size(542, 477);
            this.LoadingTabPage.TabIndex = 2;
            this.LoadingTabPage.Text = "Loading";
            this.LoadingTabPage.UseVisualStyleBackColor = true;
            this.LoadingTabPage.Click += new System.EventHandler(this.LoadingTabPage_Click);
            // 
            // LoadingLabel
            // 
            this.LoadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LoadingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoadingLabel.Location = new System.Drawing.Point(0, 0);
            this.LoadingLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingLabel.Name = "LoadingLabel";
            this.LoadingLabel.Size = new System.Drawing.Size(538, 465);
            this.LoadingLabel.TabIndex = 0;
            this.LoadingLabel.Text = "please wait while the Lanvivio Designer Cleanup Utility is loaded…";
            // 
            // CleanupItemsTabPage
            // 
            this.CleanupItemsTabPage.Controls.Add(this.RemovalItemTypesLabel);
            this.CleanupItemsTabPage.Controls.Add(this.ProfileLabel);
            this.CleanupItemsTabPage.Controls.Add(this.UserProfilesListBox);
            this.CleanupItemsTabPage.Controls.Add(this.CleanupLabel);
            this.CleanupItemsTabPage.Controls.Add(this.ContinueLabel);
            this.CleanupItemsTabPage.Controls.Add(this.CancelCleanupButton);
            this.CleanupItemsTabPage.Controls.Add(this.ContinueCleanupButtom);
            this.CleanupItemsTabPage.Location = new System.Drawing.Point(4, 5);
            this.CleanupItemsTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupItemsTabPage.Name = "CleanupItemsTabPage";
            this.CleanupItemsTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupItemsTabPage.Size = new System.Drawing.Size(542, 477);
            this.CleanupItemsTabPage.TabIndex = 3;
            this.CleanupItemsTabPage.Text = "ItemsPage";
            this.CleanupItemsTabPage.UseVisualStyleBackColor = true;
            // 
            // RemovalItemTypesLabel
            // 
            this.RemovalItemTypesLabel.Location = new System.Drawing.Point(14, 49);
            this.RemovalItemTypesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RemovalItemTypesLabel.Name = "RemovalItemTypesLabel";
            this.RemovalItemTypesLabel.Size = new System.Drawing.Size(506, 83);
            this.RemovalItemTypesLabel.TabIndex = 17;
            this.RemovalItemTypesLabel.Text = "- Lanvivio Designer temporary data";
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.AutoSize = true;
            this.ProfileLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProfileLabel.Location = new System.Drawing.Point(9, 132);
            this.ProfileLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ProfileLabel.Name = "ProfileLabel";
            this.ProfileLabel.Size = new System.Drawing.Size(442, 21);
            this.ProfileLabel.TabIndex = 16;
            this.ProfileLabel.Text = "The cleanup will apply to, and also remove, these profiles:";
            // 
            // UserProfilesListBox
            // 
            this.UserProfilesListBox.FormattingEnabled = true;
            this.UserProfilesListBox.ItemHeight = 21;
            this.UserProfilesListBox.Items.AddRange(new object[] {
            "user1@company1.example",
            "user2@company2.example",
            "user3@company3.example",
            "user4@company4.example",
            "user1@company1.example",
            "user2@company2.example",
            "user3@company3.example",
            "user4@company4.example"});
            this.UserProfilesListBox.Location = new System.Drawing.Point(18, 157);
            this.UserProfilesListBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.UserProfilesListBox.Name = "UserProfilesListBox";
            this.UserProfilesListBox.Size = new System.Drawing.Size(440, 67);
            this.UserProfilesListBox.TabIndex = 15;
            // 
            // CleanupLabel
            // 
            this.CleanupLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupLabel.Location = new System.Drawing.Point(4, 5);
            this.CleanupLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CleanupLabel.Name = "CleanupLabel";
            this.CleanupLabel.Size = new System.Drawing.Size(510, 45);
            this.CleanupLabel.TabIndex = 13;
            this.CleanupLabel.Text = "this cleanup utility will remove the following information from your computer:";
            // 
            // ContinueLabel
            // 
            this.ContinueLabel.AutoSize = true;
            this.ContinueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueLabel.Location = new System.Drawing.Point(14, 252);
            this.ContinueLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ContinueLabel.Name = "ContinueLabel";
            this.ContinueLabel.Size = new System.Drawing.Size(197, 21);
            this.ContinueLabel.TabIndex = 12;
            this.ContinueLabel.Text = "Do you wish to continue?";
            // 
            // CancelCleanupButton
            // 
            this.CancelCleanupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelCleanupButton.Location = new System.Drawing.Point(390, 274);
            this.CancelCleanupButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CancelCleanupButton.Name = "CancelCleanupButton";
            this.CancelCleanupButton.Size = new System.Drawing.Size(112, 38);
            this.CancelCleanupButton.TabIndex = 11;
            this.CancelCleanupButton.Text = "cancel";
            this.CancelCleanupButton.UseVisualStyleBackColor = true;
            this.CancelCleanupButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // ContinueCleanupButtom
            // 
            this.ContinueCleanupButtom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueCleanupButtom.Location = new System.Drawing.Point(268, 274);
            this.ContinueCleanupButtom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ContinueCleanupButtom.Name = "ContinueCleanupButtom";
            this.ContinueCleanupButtom.Size = new System.Drawing.Size(112, 38);
            this.ContinueCleanupButtom.TabIndex = 10;
            this.ContinueCleanupButtom.Text = "continue";
            this.ContinueCleanupButtom.UseVisualStyleBackColor = true;
            this.ContinueCleanupButtom.Click += new System.EventHandler(this.ContinueCleanupButtom_Click);
            // 
            // InProgressTabPage
            // 
            this.InProgressTabPage.Controls.Add(this.progressLabel);
            this.InProgressTabPage.Controls.Add(this.CleanupProgressBar);
            this.InProgressTabPage.Location = new System.Drawing.Point(4, 5);
            this.InProgressTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.InProgressTabPage.Name = "InProgressTabPage";
            this.InProgressTabPage.Size = new System.Drawing.Size(542, 477);
            this.InProgressTabPage.TabIndex = 4;
            this.InProgressTabPage.Text = "InProgress";
            this.InProgressTabPage.UseVisualStyleBackColor = true;
            this.InProgressTabPage.Click += new System.EventHandler(this.InProgressTabPage_Click);
            // 
            // progressLabel
            // 
            this.progressLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(0, 0);
            this.progressLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(532, 54);
            this.progressLabel.TabIndex = 1;
            this.progressLabel.Text = "lanviVio Desinger is being cleaned up. This may take several minutes...";
            // 
            // CleanupProgressBar
            // 
            this.CleanupProgressBar.Location = new System.Drawing.Point(6, 63);
            this.CleanupProgressBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupProgressBar.Name = "CleanupProgressBar";
            this.CleanupProgressBar.Size = new System.Drawing.Size(494, 29);
            this.CleanupProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.CleanupProgressBar.TabIndex = 0;
            this.CleanupProgressBar.Value = 100;
            // 
            // FinishTabPage
            // 
            this.FinishTabPage.Controls.Add(this.CleanupCompleteLabel);
            this.FinishTabPage.Controls.Add(this.CloseCleanupButton);
            this.FinishTabPage.Controls.Add(this.OpenDALVIRIAButton);
            this.FinishTabPage.Controls.Add(this.pictureBox1);
            this.FinishTabPage.Location = new System.Drawing.Point(4, 5);
            this.FinishTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.FinishTabPage.Name = "FinishTabPage";
            this.FinishTabPage.Size = new System.Drawing.Size(542, 477);
            this.FinishTabPage.TabIndex = 5;
            this.FinishTabPage.Text = "finish";
            this.FinishTabPage.UseVisualStyleBackColor = true;
            // 
            // CleanupCompleteLabel
            // 
            this.CleanupCompleteLabel.AutoSize = true;
            this.CleanupCompleteLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupCompleteLabel.Location = new System.Drawing.Point(54, 14);
            this.CleanupCompleteLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CleanupCompleteLabel.Name = "CleanupCompleteLabel";
            this.CleanupCompleteLabel.Size = new System.Drawing.Size(185, 21);
            this.CleanupCompleteLabel.TabIndex = 12;
            this.CleanupCompleteLabel.Text = "cleanup is complete.";
            // 
            // CloseCleanupButton
            // 
            this.CloseCleanupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseCleanupButton.Location = new System.Drawing.Point(170, 54);
            this.CloseCleanupButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CloseCleanupButton.Name = "CloseCleanupButton";
            this.CloseCleanupButton.Size = new System.Drawing.Size(98, 38);
            this.CloseCleanupButton.TabIndex = 11;
            this.CloseCleanupButton.Text = "close";
            this.CloseCleanupButton.UseVisualStyleBackColor = true;
            this.CloseCleanupButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // OpenDALVIRIAButton
            // 
            this.OpenDALVIRIAButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpenDALVIRIAButton.Location = new System.Drawing.Point(280, 54);
            this.OpenDALVIRIAButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.OpenDALVIRIAButton.Name = "OpenDALVIRIAButton";
            this.OpenDALVIRIAButton.Size = new System.Drawing.Size(225, 38);
            this.OpenDALVIRIAButton.TabIndex = 10;
            this.OpenDALVIRIAButton.Text = "open Lanvivio Designer";
            this.OpenDALVIRIAButton.UseVisualStyleBackColor = true;
            this.OpenDALVIRIAButton.Click += new System.EventHandler(this.OpenDALVIRIAButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.complete_16;
            this.pictureBox1.Location = new System.Drawing.Point(16, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // CleanupErrorTabPage
            // 
            this.CleanupErrorTabPage.Controls.Add(this.SupportLinkLabel);
            this.CleanupErrorTabPage.Controls.Add(this.AssistanceLabel);
            this.CleanupErrorTabPage.Controls.Add(this.ContactHelpLabel);
            this.CleanupErrorTabPage.Controls.Add(this.UnableCleanupLabel);
            this.CleanupErrorTabPage.Controls.Add(this.ViewDetailsButton);
            this.CleanupErrorTabPage.Controls.Add(this.CloseButton);
            this.CleanupErrorTabPage.Controls.Add(this.CleanupErrorpictureBox);
            this.CleanupErrorTabPage.Location = new System.Drawing.Point(4, 5);
            this.CleanupErrorTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupErrorTabPage.Name = "CleanupErrorTabPage";
            this.CleanupErrorTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupErrorTabPage.Size = new System.Drawing.Size(542, 477);
            this.CleanupErrorTabPage.TabIndex = 6;
            this.CleanupErrorTabPage.Text = "cleanupError";
            this.CleanupErrorTabPage.UseVisualStyleBackColor = true;
            // 
            // SupportLinkLabel
            // 
            this.SupportLinkLabel.AutoSize = true;
            this.SupportLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupportLinkLabel.Location = new System.Drawing.Point(63, 112);
            this.SupportLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SupportLinkLabel.Name = "SupportLinkLabel";
            this.SupportLinkLabel.Size = new System.Drawing.Size(118, 21);
            this.SupportLinkLabel.TabIndex = 17;
            this.SupportLinkLabel.TabStop = true;
            this.SupportLinkLabel.Text = "support center";
            this.SupportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SupportLinkLabel_LinkClicked);
            // 
            // AssistanceLabel
            // 
            this.AssistanceLabel.AutoSize = true;
            this.AssistanceLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AssistanceLabel.Location = new System.Drawing.Point(178, 112);
            this.AssistanceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AssistanceLabel.Name = "AssistanceLabel";
            this.AssistanceLabel.Size = new System.Drawing.Size(118, 21);
            this.AssistanceLabel.TabIndex = 16;
            this.AssistanceLabel.Text = "for assistance.";
            // 
            // ContactHelpLabel
            // 
            this.ContactHelpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactHelpLabel.Location = new System.Drawing.Point(63, 69);
            this.ContactHelpLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ContactHelpLabel.Name = "ContactHelpLabel";
            this.ContactHelpLabel.Size = new System.Drawing.Size(466, 43);
            this.ContactHelpLabel.TabIndex = 16;
            this.ContactHelpLabel.Text = "Please review the errors that occurred and run the Cleanup Utility again. If you" +
                " are unable to fix the errors, please contact our";
            // 
            // UnableCleanupLabel
            // 
            this.UnableCleanupLabel.AutoSize = true;
            this.UnableCleanupLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnableCleanupLabel.Location = new System.Drawing.Point(58, 22);
            this.UnableCleanupLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.UnableCleanupLabel.Name = "UnableCleanupLabel";
            this.UnableCleanupLabel.Size = new System.Drawing.Size(367, 21);
            this.UnableCleanupLabel.TabIndex = 15;
            this.UnableCleanupLabel.Text = "we were unable to complete the  cleanup.";
            // 
            // ViewDetailsButton
            // 
            this.ViewDetailsButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewDetailsButton.Location = new System.Drawing.Point(261, 148);
            this.ViewDetailsButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ViewDetailsButton.Name = "ViewDetailsButton";
            this.ViewDetailsButton.Size = new System.Drawing.Size(142, 38);
            this.ViewDetailsButton.TabIndex = 14;
            this.ViewDetailsButton.Text = "view details >>";
            this.ViewDetailsButton.UseVisualStyleBackColor = true;
            this.ViewDetailsButton.Click += new System.EventHandler(this.ViewDetailsButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(414, 148);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(98, 38);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // CleanupErrorpictureBox
            // 
            this.CleanupErrorpictureBox.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.warning;
            this.CleanupErrorpictureBox.Location = new System.Drawing.Point(18, 14);
            this.CleanupErrorpictureBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CleanupErrorpictureBox.Name = "CleanupErrorpictureBox";
            this.CleanupErrorpictureBox.Size = new System.Drawing.Size(24, 24);
            this.CleanupErrorpictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.CleanupErrorpictureBox.TabIndex = 13;
            this.CleanupErrorpictureBox.TabStop = false;
            // 
            // ErrorDetailsGridView
            // 
            this.ErrorDetailsGridView.AllowUserToAddRows = false;
            this.ErrorDetailsGridView.AllowUserToDeleteRows = false;
            this.ErrorDetailsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ErrorDetailsGridView.ColumnHeadersHeight = 34;
            this.ErrorDetailsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorDetailsGridView.Location = new System.Drawing.Point(0, 0);
            this.ErrorDetailsGridView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ErrorDetailsGridView.Name = "ErrorDetailsGridView";
            this.ErrorDetailsGridView.ReadOnly = true;
            this.ErrorDetailsGridView.RowHeadersVisible = false;
            this.ErrorDetailsGridView.RowHeadersWidth = 62;
            this.ErrorDetailsGridView.Size = new System.Drawing.Size(225, 0);
            this.ErrorDetailsGridView.TabIndex = 18;
            this.ErrorDetailsGridView.Visible = false;
            // 
            // ILBannerPictureBox
            // 
            this.ILBannerPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ILBannerPictureBox.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.ILBanner;
            this.ILBannerPictureBox.Location = new System.Drawing.Point(0, 0);
            this.ILBannerPictureBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ILBannerPictureBox.Name = "ILBannerPictureBox";
            this.ILBannerPictureBox.Size = new System.Drawing.Size(550, 46);
            this.ILBannerPictureBox.TabIndex = 9;
            this.ILBannerPictureBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.CleanUpSplitContainer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 46);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 486);
            this.panel1.TabIndex = 10;
            // 
            // CleanUpSplitContainer
            // 
            this.CleanUpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CleanUpSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.CleanUpSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.CleanUpSplitContainer.Name = "CleanUpSplitContainer";
            this.CleanUpSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CleanUpSplitContainer.Panel1
            // 
            this.CleanUpSplitContainer.Panel1.Controls.Add(this.CleanupTabControl);
            this.CleanUpSplitContainer.Panel1MinSize = 150;
            // 
            // CleanUpSplitContainer.Panel2
            // 
            this.CleanUpSplitContainer.Panel2.Controls.Add(this.panel3);
            this.CleanUpSplitContainer.Panel2.Controls.Add(this.panel2);
            this.CleanUpSplitContainer.Panel2Collapsed = true;
            this.CleanUpSplitContainer.Panel2MinSize = 0;
            this.CleanUpSplitContainer.Size = new System.Drawing.Size(550, 486);
            this.CleanUpSplitContainer.SplitterDistance = 150;
            this.CleanUpSplitContainer.SplitterWidth = 6;
            this.CleanUpSplitContainer.TabIndex = 19;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ErrorDetailsGridView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(225, 0);
            this.panel3.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SaveLogLinkLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, -28);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(225, 66);
            this.panel2.TabIndex = 19;
            this.panel2.Visible = false;
            // 
            // SaveLogLinkLabel
            // 
            this.SaveLogLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveLogLinkLabel.Location = new System.Drawing.Point(74, 14);
            this.SaveLogLinkLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SaveLogLinkLabel.Name = "SaveLogLinkLabel";
            this.SaveLogLinkLabel.Size = new System.Drawing.Size(134, 38);
            this.SaveLogLinkLabel.TabIndex = 0;
            this.SaveLogLinkLabel.Text = "export to Excel";
            this.SaveLogLinkLabel.UseVisualStyleBackColor = true;
            this.SaveLogLinkLabel.Click += new System.EventHandler(this.SaveLogLinkLabel_Click);
            // 
            // CleanupUtilityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 532);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ILBannerPictureBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CleanupUtilityView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio ";
            this.CleanupTabControl.ResumeLayout(false);
            this.UnRecoverableErrorTabPage.ResumeLayout(false);
            this.UnRecoverableErrorTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorWarningPictureEdit)).EndInit();
            this.warningPage.ResumeLayout(false);
            this.LoadingTabPage.ResumeLayout(false);
            this.CleanupItemsTabPage.ResumeLayout(false);
            this.CleanupItemsTabPage.PerformLayout();
            this.InProgressTabPage.ResumeLayout(false);
            this.FinishTabPage.ResumeLayout(false);
            this.FinishTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.CleanupErrorTabPage.ResumeLayout(false);
            this.CleanupErrorTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CleanupErrorpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILBannerPictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.CleanUpSplitContainer.Panel1.ResumeLayout(false);
            this.CleanUpSplitContainer.Panel2.ResumeLayout(false);
            this.CleanUpSplitContainer.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl CleanupTabControl;
        private System.Windows.Forms.TabPage UnRecoverableErrorTabPage;
        private System.Windows.Forms.TabPage warningPage;
        private System.Windows.Forms.PictureBox ILBannerPictureBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage LoadingTabPage;
        private System.Windows.Forms.TabPage CleanupItemsTabPage;
        private System.Windows.Forms.Label CrashErrorLabel;
        private System.Windows.Forms.PictureBox ErrorWarningPictureEdit;
        private System.Windows.Forms.Button RestartDALVIRIAButton;
        private System.Windows.Forms.LinkLabel LaunchCleanupLinkLabel;
        private System.Windows.Forms.Label RepeatCrashLabel;
        private System.Windows.Forms.Label EndProcessWarningLabel;
        private System.Windows.Forms.Button CancelEndProcessButton;
        private System.Windows.Forms.Button EndProcessButton;
        private System.Windows.Forms.Label LoadingLabel;
        private System.Windows.Forms.Button CancelCleanupButton;
        private System.Windows.Forms.Button ContinueCleanupButtom;
        private System.Windows.Forms.Label ProfileLabel;
        private System.Windows.Forms.ListBox UserProfilesListBox;
        private System.Windows.Forms.Label CleanupLabel;
        private System.Windows.Forms.Label ContinueLabel;
        private System.Windows.Forms.TabPage InProgressTabPage;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.ProgressBar CleanupProgressBar;
        private System.Windows.Forms.TabPage FinishTabPage;
        private System.Windows.Forms.Label CleanupCompleteLabel;
        private System.Windows.Forms.Button CloseCleanupButton;
        private System.Windows.Forms.Button OpenDALVIRIAButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage CleanupErrorTabPage;
        private System.Windows.Forms.Label UnableCleanupLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.PictureBox CleanupErrorpictureBox;
        private System.Windows.Forms.LinkLabel SupportLinkLabel;
        private System.Windows.Forms.Label AssistanceLabel;
        private System.Windows.Forms.Label ContactHelpLabel;
        private System.Windows.Forms.Label RemovalItemTypesLabel;
        private System.Windows.Forms.LinkLabel CleanupLinkLabel;
        private System.Windows.Forms.DataGridView ErrorDetailsGridView;
        private System.Windows.Forms.Button ViewDetailsButton;
        private System.Windows.Forms.SaveFileDialog DestinationFileDialog;
        /// <summary>
        /// Panel1 holds the tab control and Panel2 the error grid and export button; Panel2 starts
        /// collapsed and is toggled by ViewDetailsButton_Click.
        /// </summary>
        private SplitContainer CleanUpSplitContainer;
        private Panel panel2;
        /// <summary>
        /// Despite its name this is a Button; its Click event starts the export.
        /// </summary>
        private Button SaveLogLinkLabel;
        private Panel panel3;
    }
}
