/*
 * A Windows Forms shell that hosts the steps of a download and print wizard and passes user
 * actions to a presenter through events. The presenter, created in the constructor with this form,
 * drives it through the public setters (step name, description, tab control, button state) and
 * closes it through ExitWizard. Clicks, loading, closing and an external show-window message
 * become the InitWizard, LaunchPrint, PrevTab, Cancel, DoCleanup and NewDownload events. While the
 * form is open it listens to the shared controller's progress events, which disable the form and
 * show a marquee bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.DownloadTab;
using Lanvivio.FileDownloadWizard.Properties;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using System.Globalization;
using System.Reflection;
using Lanvivio.Client.ClientCommon.Authentication;

namespace Lanvivio.FileDownloadWizard.PrintWizard
{
    public class PrintWizard : Form, IPrintWizard, IWizView
    {
        private BaseWizPresenter m_presenter;
        /// <summary>
        /// Step titles for the strip drawn in panelCurStep_Paint, which reads them without a null
        /// check, so SetStepNames must run before that handler paints.
        /// </summary>
        private List<string> m_stepNames;
        /// <summary>
        /// Set only by ExitWizard; it tells FormClosing that the close came from the presenter, so
        /// Cancel is not raised for it.
        /// </summary>
        private bool m_wizComplete;

        private IContainer components;
        private Panel panelStep;
        private Panel panelNavigation;
        private Panel panelTab;
        private Label labelStep;
        private Button btnLaunchPrint;
        private Button btnCancel;
        private Label labelStepInfo;
        private PictureBox picStepIcon;
        private ProgressBar progressBar;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem emailLogFilesToolStripMenuItem;
        private Label labelLoadingFiles;

        /// <summary>
        /// Raised only when a handler is attached. Each raise site checks for null first, so the
        /// form works with no subscribers.
        /// </summary>
        public event EventHandler<EventArgs> InitWizard;
        public event EventHandler<FormClosingEventArgs> Cancel;
        public event EventHandler<EventArgs> LaunchPrint;
        public event EventHandler<EventArgs> PrevTab;
        public event EventHandler<EventArgs> DoCleanup;
        public event EventHandler<EventArgs> NewDownload;

        public PrintWizard()
        {
            // Set before InitializeComponent and before any resource text is read, so every string
            // below uses the thread's current culture.
            Resources.Culture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string strVersion = string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            this.Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", Resources.DW_ILBulkPrintWizard, strVersion);
            btnCancel.Text = Resources.MWP_CancelBtn;
            btnLaunchPrint.Text = Resources.MWP_LaunchPrintBtn;
            emailLogFilesToolStripMenuItem.Text = Resources.SendErrorLog;
            helpToolStripMenuItem.Text = Resources.MV_Help;
            // Created after the controls exist and their texts are set, because the presenter
            // receives this fully built view.
            m_presenter = new PrintWizardPresenter(this);
            labelLoadingFiles.Visible = false;
            // For this client id, compared without case, the form hides the step header, the
            // launch button and the icon, and shows a loading message until a courier tab arrives
            // in SetStepTab.
            if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                this.Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", Resources.DL_ILCDownloadWizardTitle, strVersion);
                panelStep.Visible = false;
                btnLaunchPrint.Visible = false;
                ShowIcon = false;
                labelLoadingFiles.Visible = true;
                labelLoadingFiles.Text = Resources.MWP_LoadingFiles;
            }
        }

        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }

        public void InitTabSize(int width, int height)
        {
            // Grows or shrinks the form by the gap between the requested and current tab panel
            // size. With panelTab at 867x388 and a request of 900x400, the form gains 33 in width
            // and 12 in height, so the panel ends up at the requested size.
            this.Width += width - panelTab.Width;
            this.Height += height - panelTab.Height;
        }

        public void EnableLaunchPrint(bool flag)
        {
            btnLaunchPrint.Enabled = flag;
        }

        public void AutoProcessNextStep()
        {
            // Runs the same path as a click on the launch button, raising LaunchPrint under the
            // wait cursor.
            btnNext_Click(this, EventArgs.Empty);
        }

        public void EnableCancel(bool flag)
        {
            btnCancel.Enabled = flag;
        }

        public void SetNextBtn(string text)
        {
            btnLaunchPrint.Text = text;
        }

        public void SetStepName(string name)
        {
            labelStep.Text = name;
        }

        public void SetStepDesc(string desc)
        {
            labelStepInfo.Text = desc;
        }

        public void SetStepTab(Control tab)
        {
            // Only one tab is hosted at a time. The old one is removed before the new one is added
            // and docked to fill.
            panelTab.Controls.Clear();
            panelTab.Controls.Add(tab);
            tab.Dock = DockStyle.Fill;
            if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                // For the special client, a non-courier tab stays hidden behind the loading label.
                // A courier tab brings back the launch button that the constructor hid.
                if (!(tab is CourierDownloadTab))
                {
                    tab.Visible = false;
                    labelLoadingFiles.Visible = true;
                }
                else
                {
                    btnLaunchPrint.Visible = true;
                    labelLoadingFiles.Visible = false;
                }
            }
        }

        public void SetStepNames(List<string> names)
        {
            m_stepNames = names;
        }

        public void ExitWizard()
        {
            // Must be set before Close so PrintWizard_FormClosing does not treat this close as a
            // user cancel.
            m_wizComplete = true;
            ConnectionParameters.Action = "";
            Close();
        }

        public bool ShowLoginScreen(bool reLogin, string userName)
        {
            LoginPopUp loginPopUp = null;
            // The nullable flag is checked once and cached. It is filled only if still unknown and
            // the controller exists; if it stays null, the older two-argument login form is used.
            if(CommonUtilities.IsNewIAMAuthServiceAvailable == null && AbstractController.m_instance != null)
                CommonUtilities.IsNewIAMAuthServiceAvailable = ((Client.ClientManager)AbstractController.m_instance).IsNewIAMAuthServiceAvailable();
            if(CommonUtilities.IsNewIAMAuthServiceAvailable == true)
            {
                loginPopUp = new LoginPopUp(userName);
            }
            else
            {
                loginPopUp = new LoginPopUp(reLogin, userName);
            }
            // Only Cancel counts as failure. Any other dialog result returns true.
            if (DialogResult.Cancel == loginPopUp.ShowDialog())
            {
                return false;//user cancelled login
            }
            else
            {
                return true;//login was successful
            }
        }

        public void ShowErrorMessage(string message)
        {
            Client.BaseUI.Messaging.ILWinMessageBox.Show(this, message, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowMultiFactorAuthenticationView()
        {
            AuthenticationView authenticationView = new AuthenticationView();
            // Any result other than Cancel is treated as successful authentication.
            if (authenticationView.ShowDialog() != DialogResult.Cancel)
            {
                return true;
            }
            return false;
        }

        protected override void WndProc(ref Message m)
        {
            // A custom window message brings the existing wizard to the front and raises
            // NewDownload with null arguments. The message still goes to base.WndProc afterwards.
            if (m.Msg == Win32NativeMethods.WM_SHOWDW)
            {
                Win32NativeMethods.ShowWindow(this.Handle, Win32NativeMethods.WindowShowStyle.Show);
                Win32NativeMethods.SetForegroundWindow(this.Handle);
                if (NewDownload != null)
                {
                    NewDownload(this, null);
                }
            }
            base.WndProc(ref m);
        }

        private void PrintWizard_Load(object sender, EventArgs e)
        {
            if (AbstractController.getInstance() != null)
            {
                // Subscribed on load and removed in PrintWizard_FormClosed, so the form reacts to
                // shared progress only while it is open.
                AbstractController.m_instance.StartProgress += OnStartProgress;
                AbstractController.m_instance.FinishProgress += OnFinishProgress;
            }
            if (InitWizard != null)
            {
                InitWizard(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Close raises FormClosing with UserClosing and m_wizComplete false, so Cancel fires
            // and its handler may veto the close.
            Close();
            Cursor = Cursors.Default;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (PrevTab != null)
            {
                PrevTab(sender, e);
            }
            Cursor = Cursors.Default;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (LaunchPrint != null)
            {
                LaunchPrint(sender, e);
            }
            Cursor = Cursors.Default;
        }

        private void PrintWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form.Close from code also reports UserClosing, so m_wizComplete is what separates a
            // presenter exit from a user cancel.
            if (e.CloseReason == CloseReason.UserClosing && !m_wizComplete)
            {
                if (Cancel != null)
                {
                    Cancel(sender, e);
                }
            }
        }

        private void panelCurStep_Paint(object sender, PaintEventArgs e)
        {
            int xStart = 0;

            // Draws one tab per step, left to right. Each tab is the text width plus 30 wide, with
            // the text inset 15. A step whose text measures 100 wide fills 0 to 130, and the next
            // step starts at 130.
            for (int step = 0; step < m_stepNames.Count; step++)
            {
                string text = string.Format(Resources.MWV_StepLabel, step + 1, m_stepNames[step]);
                System.Drawing.Size textSize = e.Graphics.MeasureString(text, Font).ToSize();
                Point[] points = new Point[6];
                int i = 0;

                points[i++] = new Point(xStart, 0);
                points[i++] = new Point(xStart + textSize.Width + 30, 0);
                // Only the first step adds a third point, back at its own start.
                if (step == 0)
                {

                    points[i++] = new Point(xStart, 0);
                }

                Brush brush = new SolidBrush(SystemColors.Window);
                // The current step is found by checking whether labelStep's text ends with the
                // step name. It is filled with the control color; all other steps use the window
                // color.
                if (labelStep.Text.EndsWith(m_stepNames[step], false, CultureInfo.CurrentCulture))
                    brush = new SolidBrush(SystemColors.Control);

                e.Graphics.FillPolygon(brush, points);

                brush = new SolidBrush(Color.Black);
                PointF ptStep = new PointF(xStart + 15, 2);
                e.Graphics.DrawString(text, Font, brush, ptStep);
                xStart += textSize.Width + 30;
            }
        }

        private delegate void UpdateProgress(object sender, EventArgs e);

        private void OnStartProgress(object sender, EventArgs e)
        {
            //Ensuring its called from wizard
            //When user is moving to another tab, intrapages are adding items to list.
            if (this.InvokeRequired)
            {
                // Progress events may come from worker threads, so the call is re-sent to the UI
                // thread with the same arguments and handled there.
                Invoke(new UpdateProgress(OnStartProgress), new object[] { sender, e });
                return;
            }

            // A null sender or this form is accepted. Progress started by any other sender is
            // ignored.
            if (sender != null && sender != this)
                return;

            // Disabling the whole form blocks input until the matching OnFinishProgress re-enables
            // it.
            this.Enabled = false;
            progressBar.Value = 0;
            progressBar.Visible = true;
            
        }
        private void OnFinishProgress(object sender, EventArgs e)
        {
            //Ensuring its called from wizard
            //When user is moving to another tab, intrapages are adding items to list. 
            if (this.InvokeRequired)
            {
                Invoke(new UpdateProgress(OnFinishProgress), new object[] { sender, e });
                return;
            }

            // Uses the same sender filter as OnStartProgress, so only the start and finish calls
            // from the same source pair up.
            if (sender != null && sender != this)
                return;

            progressBar.Visible = false;
            this.Enabled = true;
        }

        private void PrintWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DoCleanup != null)
            {
                // Cleanup runs on every close reason, unlike Cancel, which fires only for a user
                // close.
                DoCleanup(sender, e);
            }
            // The wizard runs inside the client, whose controller outlives it.
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress -= OnStartProgress;
                AbstractController.m_instance.FinishProgress -= OnFinishProgress;
            }
        }

        /// <summary>
        /// Verify if log files folder exist before package and send email.
        /// </summary>
        private void emailLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string LogFilesFolderPath = CommonUtilities.GetPlatformLogFilesFolder();
            if (!string.IsNullOrEmpty(LogFilesFolderPath) && Lanvivio.Common.Utilities.LongPaths.Directory.Exists(LogFilesFolderPath))
            {
                // The support text combines the OS version, the installed framework versions, and
                // the wizard name with its assembly version.
                string strExtraInfo = string.Format(Resources.MV_SupportInfo, Environment.OSVersion,
                  CommonUtilities.GetAllFrameWorkVersions(), Resources.DW_ILDownloadWizard
                  + " " + CommonUtilities.GetexecutedAssemblyVersion());

                CommonUtilities.ShowSendLogFilesPopup(LogFilesFolderPath, Resources.DW_ILDownloadWizard, strExtraInfo);
            }
            else
            {
                Client.BaseUI.Messaging.ILWinMessageBox.Show(Resources.MV_LogFileSendError);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless designer components were added, so it is disposed only
            // when present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panelTab (Fill) is added before the bottom navigation panel and the top
        /// step panel. Docking is processed in reverse of that order, so the tab panel takes
        /// whatever space the other two leave. btnCancel is also the form's CancelButton, so Escape
        /// follows the same close path.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelStep = new System.Windows.Forms.Panel();
            this.picStepIcon = new System.Windows.Forms.PictureBox();
            this.labelStepInfo = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.labelLoadingFiles = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnLaunchPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelTab = new System.Windows.Forms.Panel();
            this.panelStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStepIcon)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStep
            // 
            this.panelStep.Controls.Add(this.picStepIcon);
            this.panelStep.Controls.Add(this.labelStepInfo);
            this.panelStep.Controls.Add(this.labelStep);
            this.panelStep.Controls.Add(this.menuStripMain);
            this.panelStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStep.Location = new System.Drawing.Point(0, 0);
            this.panelStep.Name = "panelStep";
            this.panelStep.Size = new System.Drawing.Size(867, 107);
            this.panelStep.TabIndex = 0;
            // 
            // picStepIcon
            // 
            this.picStepIcon.Image = Resources.information2;
            this.picStepIcon.InitialImage = Resources.information2;
            this.picStepIcon.Location = new System.Drawing.Point(40, 61);
            this.picStepIcon.Name = "picStepIcon";
            this.picStepIcon.Size = new System.Drawing.Size(24, 24);
            this.picStepIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStepIcon.TabIndex = 4;
            this.picStepIcon.TabStop = false;
            // 
            // labelStepInfo
            // 
            this.labelStepInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStepInfo.Location = new System.Drawing.Point(99, 61);
            this.labelStepInfo.Name = "labelStepInfo";
            this.labelStepInfo.Size = new System.Drawing.Size(756, 32);
            this.labelStepInfo.TabIndex = 3;
            this.labelStepInfo.Text = "label1";
            this.labelStepInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStep
            // 
            this.labelStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep.Location = new System.Drawing.Point(0, 24);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(867, 23);
            this.labelStep.TabIndex = 0;
            this.labelStep.Text = "Select Items";
            this.labelStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(867, 24);
            this.menuStripMain.TabIndex = 6;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emailLogFilesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // emailLogFilesToolStripMenuItem
            // 
            this.emailLogFilesToolStripMenuItem.Name = "emailLogFilesToolStripMenuItem";
            this.emailLogFilesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.emailLogFilesToolStripMenuItem.Text = "&Email Log Files";
            this.emailLogFilesToolStripMenuItem.Click += new System.EventHandler(this.emailLogFilesToolStripMenuItem_Click);
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.labelLoadingFiles);
            this.panelNavigation.Controls.Add(this.progressBar);
            this.panelNavigation.Controls.Add(this.btnLaunchPrint);
            this.panelNavigation.Controls.Add(this.btnCancel);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigation.Location = new System.Drawing.Point(0, 495);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(867, 36);
            this.panelNavigation.TabIndex = 2;
            // 
            // labelLoadingFiles
            // 
            this.labelLoadingFiles.AutoSize = true;
            this.labelLoadingFiles.Location = new System.Drawing.Point(308, 10);
            this.labelLoadingFiles.Name = "labelLoadingFiles";
            this.labelLoadingFiles.Size = new System.Drawing.Size(0, 13);
            this.labelLoadingFiles.TabIndex = 4;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.ForeColor = System.Drawing.Color.Green;
            this.progressBar.Location = new System.Drawing.Point(102, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(185, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // btnLaunchPrint
            // 
            this.btnLaunchPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunchPrint.Location = new System.Drawing.Point(780, 6);
            this.btnLaunchPrint.Name = "btnLaunchPrint";
            this.btnLaunchPrint.Size = new System.Drawing.Size(75, 23);
            this.btnLaunchPrint.TabIndex = 2;
            this.btnLaunchPrint.Text = "&Launch Print";
            this.btnLaunchPrint.UseVisualStyleBackColor = true;
            this.btnLaunchPrint.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelTab
            // 
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTab.Location = new System.Drawing.Point(0, 107);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(867, 388);
            this.panelTab.TabIndex = 3;
            // 
            // PrintWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(867, 531);
            this.Controls.Add(this.panelTab);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.panelStep);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = Resources.IL;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "PrintWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrintWizard";
            this.Load += new System.EventHandler(this.PrintWizard_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintWizard_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintWizard_FormClosing);
            this.panelStep.ResumeLayout(false);
            this.panelStep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStepIcon)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.panelNavigation.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
