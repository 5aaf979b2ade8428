using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.ClientCommon.Authentication;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.DownloadTab;
using Lanvivio.FileDownloadWizard.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;


namespace Lanvivio.FileDownloadWizard.MainWizard
{
    /// <summary>
    /// The main form of the file download wizard
    /// </summary>
    public partial class MainWizard : Form, IMainWizard
    {
        /// <summary>
        /// Signature matches EventHandler so the progress handlers can re-invoke themselves on the
        /// UI thread through this delegate.
        /// </summary>
        private delegate void UpdateProgress(Object sender, EventArgs e);

        private BaseWizPresenter m_presenter;
        private List<String> m_stepNames;
        /// <summary>
        /// Set only by ExitWizard, so that a programmatic close is not reported to listeners as a
        /// user cancel.
        /// </summary>
        private bool m_wizComplete;
        
        /// <summary>
        /// Initializes a new instance of the MainWizard class.
        /// </summary>
        public MainWizard()
        {
            // Must run before any resource string is read below, so the title and button texts
            // follow the thread's culture.
            Properties.Resources.Culture = Thread.CurrentThread.CurrentCulture;
            
            // Create main form components
            InitializeComponent();

            // Set form title
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            string sVersion = string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", Resources.DW_ILDownloadWizard, sVersion);
            
            // Set the button text
            btnCancel.Text = Resources.MWP_CancelBtn;
            btnBack.Text = Resources.MWP_BackBtn;
            btnNext.Text = Resources.MWP_NextBtn;
            emailLogFilesToolStripMenuItem.Text = Resources.SendErrorLog;
            helpToolStripMenuItem.Text = Resources.MV_Help;
            m_presenter = new MainWizardPresenter(this);

            labelLoadingFiles.Visible = false;
            // Client id "ilc-c", compared case-insensitively, hides the step header and Back/Next
            // and shows only a loading label until SetStepTab receives the courier tab.
            if (string.Compare(Lanvivio.Common.BusinessObject.ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", Resources.DL_ILCDownloadWizardTitle, sVersion); ;
                panelCurStep.Visible = false;
                panelStep.Visible = false;
                btnNext.Visible = false;
                btnBack.Visible = false;
                ShowIcon = false;
                labelLoadingFiles.Visible = true;
                labelLoadingFiles.Text = Resources.MWP_LoadingFiles;
            }
        }

        /// <summary>
        /// Gets the presenter
        /// </summary>
        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }

        #region IMainWindow Members

        /// <summary>
        /// The event that fires when the wizard wants to initialize itself
        /// </summary>
        public event EventHandler<EventArgs> InitWizard;

        /// <summary>
        /// The event that fires when the user wants to cancel out of the wizard
        /// </summary>
        public event EventHandler<FormClosingEventArgs> Cancel;

        /// <summary>
        /// The event that fires when the user wants to go the to next tab in the wizard
        /// </summary>
        public event EventHandler<EventArgs> NextTab;

        /// <summary>
        /// The event that fires when the user wants to go the to previous tab in the wizard
        /// </summary>
        public event EventHandler<EventArgs> PrevTab;

        /// <summary>
        /// The event that fires when the form got closed
        /// </summary>
        public event EventHandler<EventArgs> DoCleanup;

        /// <summary>
        /// Re-initialize the form if new download has started and form still exist
        /// </summary>
        public event EventHandler<EventArgs> NewDownload;

        /// <summary>
        /// Sets the initial tab size
        /// </summary>
        /// <param name="width">width of the tab</param>
        /// <param name="height">height of the tab</param>
        public void InitTabSize(int width, int height)
        {
            // Grows or shrinks the form by the difference, so panelTab ends up at the requested
            // size; for example a 867x388 panel and a 900x400 request add 33 to Width and 12 to
            // Height.
            Width += width - panelTab.Width;
            Height += height - panelTab.Height;
        }

        /// <summary>
        /// Set the enable state of the next button
        /// </summary>
        /// <param name="flag">true if next should be enabled</param>
        public void EnableNext(bool flag)
        {
            btnNext.Enabled = flag;
        }

        /// <summary>
        /// Automatically moves to the next step
        /// </summary>
        public void AutoProcessNextStep()
        {
            // Goes through the Next click handler, so the wait cursor and the NextTab event behave
            // exactly as for a user click.
            btnNext_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Set the enable state of the back button
        /// </summary>
        /// <param name="flag">true if back should be enable</param>
        public void EnableBack(bool flag)
        {
            btnBack.Enabled = flag;
        }

        /// <summary>
        /// Set the enable state of the cancel button
        /// </summary>
        /// <param name="flag">true if cancel should be enable</param>
        public void EnableCancel(bool flag)
        {
            btnCancel.Enabled = flag;
        }

        /// <summary>
        /// Sets the text for the next button
        /// </summary>
        /// <param name="text">the next button text</param>
        public void SetNextBtn(String text)
        {
            btnNext.Text = text;
        }

        /// <summary>
        /// Sets the name for the wizard current step
        /// </summary>
        /// <param name="name">the name of the current step</param>
        public void SetStepName(String name)
        {
            labelStep.Text = name;
        }

        /// <summary>
        /// Sets the description for the wizard current step
        /// </summary>
        /// <param name="desc">the description of the current step</param>
        public void SetStepDesc(String desc)
        {
            labelStepInfo.Text = desc;
        }

        /// <summary>
        /// Sets the tab that should be displayed in the wizard
        /// </summary>
        /// <param name="tab">the tab to display</param>
        public void SetStepTab(Control tab)
        {
            // The previous tab is only removed from the panel, not disposed; its owner keeps it.
            panelTab.Controls.Clear();
            panelTab.Controls.Add(tab);
            tab.Dock = DockStyle.Fill;
            // Repaints the step strip so its shading can follow the current step.
            panelCurStep.Refresh();
            if (string.Compare(Lanvivio.Common.BusinessObject.ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                // In the "ilc-c" mode every tab before the courier tab stays hidden behind the
                // loading label; the courier tab brings back Next, while Back stays hidden.
                if (!(tab is CourierDownloadTab))
                {
                    tab.Visible = false;
                    labelLoadingFiles.Visible = true;
                }
                else
                {
                    btnNext.Visible = true;
                    labelLoadingFiles.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets a list of all the possible steps in the wizard
        /// </summary>
        /// <param name="names">the names of all the tabs in the wizard</param>
        public void SetStepNames(List<String> names)
        {
            // Must be set before panelCurStep first paints, since the paint handler walks this
            // list.
            m_stepNames = names;
        }

        /// <summary>
        /// Exits the wizard
        /// </summary>
        public void ExitWizard()
        {
            // The flag must be set before Close so FormClosing does not raise Cancel.
            m_wizComplete = true;
            Close();
        }

        /// <summary>
        /// Open the login window
        /// </summary>
        /// <param name="reLogin">is this a re login attempt</param>
        /// <param name="userName">current user name</param>
        /// <returns>weither or not the user logged in successfully</returns>
        public bool ShowLoginScreen(bool reLogin, String userName)
        {
            Client.ClientCommon.LoginPopUp dlgLogin = null;
            // The nullable flag is queried from the controller once and then cached; without a
            // controller it stays null.
            if ((CommonUtilities.IsNewIAMAuthServiceAvailable == null) && Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance != null)
            {

                // This is required to show correct dialog for logging - we use ILCversion for communication with Controller at the client so it takes some time.
                CommonUtilities.IsNewIAMAuthServiceAvailable = ((Client.ClientManager)Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance).IsNewIAMAuthServiceAvailable();
            }
            // Null counts as false here, so an unknown service state falls back to the older login
            // dialog.
            if (CommonUtilities.IsNewIAMAuthServiceAvailable == true)
            {
                dlgLogin = new LoginPopUp(userName);
            }
            else
            {
                dlgLogin = new LoginPopUp(reLogin, userName);
            }

            // Any result other than Cancel counts as a successful login.
            if (DialogResult.Cancel == dlgLogin.ShowDialog())
            {
                return false;
            }
            return true;
        }


        
        public void ShowErrorMessage(string message)
        {
            ILWinMessageBox.Show(this, message, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        #region MultiFactor Authentication

        /// <summary>
        /// Displays Multi factor authentication view.
        /// </summary>
        /// <returns>true on success</returns>
        public bool ShowMultiFactorAuthenticationView()
        {
            AuthenticationView authenticationView = new AuthenticationView();

            // Any result other than Cancel, not only OK, is taken as success.
            if (DialogResult.Cancel != authenticationView.ShowDialog())
            { //If Authentication success true is returned and in case of error false if returned.
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Displays Choose Delivery Method view where user inputs mobile nubmer, country to receive the authentication code
        /// </summary>
        /// <returns></returns>
        public bool ShowChooseDeliveryMethodView()
        {
            AdditionalInformationRequiredView dialog = new AdditionalInformationRequiredView();

            if (DialogResult.Cancel != dialog.ShowDialog())
            {//If Authentication success true is returned and else false if returned.
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Displays the OTP view recieved on email
        /// </summary>
        /// <param name="otpMode">otpMode that is sent by the server. It could be sms or email</param>
        /// <returns></returns>
        public bool ShowOTPAuthenticationView(string otpMode)
        {
            OTPAuthenticationView dialog = new OTPAuthenticationView(otpMode);

            if (DialogResult.Cancel != dialog.ShowDialog())
            {//If Authentication success true is returned and else false if returned.
                return true;
            }
            else
            {
                return false;
            }

        }


        #endregion


        #endregion

        protected override void WndProc(ref Message m)
        {
            // Custom message that restores this window, brings it to the front and lets the
            // presenter restart for a new download; the message is still passed on to the base
            // handler.
            if (m.Msg == Win32NativeMethods.WM_SHOWDW)
            {
                Win32NativeMethods.ShowWindow(Handle, Win32NativeMethods.WindowShowStyle.ShowNormal);
                Win32NativeMethods.SetForegroundWindow(Handle);
                if (NewDownload != null)
                {
                    // Raised with null event args, so handlers must not rely on them.
                    NewDownload(this, null);
                }
            }

            base.WndProc(ref m);
        }

        #region EventHandling

        /// <summary>
        /// Handles the event where the wizard wants to initialize itself
        /// </summary>
        /// <param name="sender">event initiator</param>
        /// <param name="e">event parameter</param>
        private void MainWizard_Load(object sender, EventArgs e)
        {
            // Progress events are subscribed only when a controller instance exists at load time.
            if (Lanvivio.Common.Protocol.Remoting.AbstractController.getInstance() != null)
            {
                Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance.StartProgress += new EventHandler<EventArgs>(OnStartProgress);
                Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance.FinishProgress += new EventHandler<EventArgs>(OnFinishProgress);
            }

            //Raise the event
            if (InitWizard != null)
            {
                InitWizard(sender, e);
            }
        }

        /// <summary>
        /// Handles the event where the wizard should cancel out
        /// </summary>
        /// <param name="sender">event initiator</param>
        /// <param name="e">event parameter</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close runs FormClosing synchronously, so the wait cursor stays up while Cancel
            // handlers run.
            Cursor = Cursors.WaitCursor;

            Close();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles the event where the wizard should go back to the previous tab
        /// </summary>
        /// <param name="sender">event initiator</param>
        /// <param name="e">event parameter</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            //Raise the event
            if (PrevTab != null)
            {
                PrevTab(sender, e);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles the event where the wizard should go to the next tab
        /// </summary>
        /// <param name="sender">event initiator</param>
        /// <param name="e">event parameter</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            //Raise the event
            if (NextTab != null)
            {
                NextTab(sender, e);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles the event triggered when the form closing
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void MainWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes (Cancel button, Escape through CancelButton, the title
            // bar close) that did not come from ExitWizard raise Cancel; handlers can veto through
            // e.Cancel.
            if (e.CloseReason == CloseReason.UserClosing && !m_wizComplete && Cancel != null)
            {
                //Raise the event
                Cancel(sender, e);
            }
        }

        /// <summary>
        /// Handles the event triggered when the panel gets repainted
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">paint event param</param>
        private void panelCurStep_Paint(object sender, PaintEventArgs e)
        {
            // Draws one chevron per step, left to right; each segment is the label width plus 30
            // px, with 15 px padding on each side of the text.
            Int32 xpos = 0;
            for (Int32 i = 0; i < m_stepNames.Count; i++)
            {
                String stepLabel = String.Format(Properties.Resources.MWV_StepLabel, (i + 1), m_stepNames[i]);
                Size textSize = e.Graphics.MeasureString(stepLabel, this.Font).ToSize();
                Point[] points = new Point[6];
                Int32 pointIndex = 0;

                // Each polygon always has exactly 6 points: later steps add a notch point, while
                // the first step instead repeats its start point to close a flat left edge.
                points[pointIndex++] = new Point(xpos, 0);
                if (i > 0)
                {
                    // The notch depth is half the strip height (9 px for the 18 px panel),
                    // matching the arrow tip of the previous segment so the chevrons interlock.
                    points[pointIndex++] = new Point(xpos + panelCurStep.Height / 2, panelCurStep.Height / 2);
                }
                points[pointIndex++] = new Point(xpos, panelCurStep.Height);
                // For a 100 px label at xpos 0 the body ends at 130 and the tip reaches 139; the
                // next segment starts at 130.
                points[pointIndex++] = new Point(xpos + textSize.Width + 30, panelCurStep.Height);
                points[pointIndex++] = new Point(xpos + textSize.Width + 30 + (panelCurStep.Height / 2), panelCurStep.Height / 2);
                points[pointIndex++] = new Point(xpos + textSize.Width + 30, 0);
                if (i == 0)
                {
                    points[pointIndex++] = new Point(xpos, 0);
                }


                Brush brush = new SolidBrush(SystemColors.Window);
                // The step whose name ends the step header text gets the Control colour; all other
                // steps use the Window colour.
                if (labelStep.Text.EndsWith(m_stepNames[i], false, CultureInfo.CurrentCulture))
                {
                    brush = new SolidBrush(System.Drawing.SystemColors.Control);
                }
                e.Graphics.FillPolygon(brush, points);

                brush = new SolidBrush(Color.Black);
                PointF textLoc = new PointF(xpos + 15, 2);
                e.Graphics.DrawString(stepLabel, this.Font, brush, textLoc);
                // Advances by the body width only, so the tip overlaps the next segment's notch.
                xpos += textSize.Width + 30;
            }
        }

        void OnStartProgress(object sender, EventArgs e)
        {
            // Controller progress events may come from a worker thread; Invoke blocks that thread
            // until the UI update has run.
            if (InvokeRequired)
            {
                this.Invoke(new UpdateProgress(OnStartProgress), new object[] { sender, e });
            }
            else
            {
                // Events raised for another sender are ignored; a null sender applies to this
                // form.
                if (sender != null && sender != this) return;
                
                // Disables the whole form, including Cancel, until the matching finish event
                // arrives.
                Enabled = false;
                // The bar uses Marquee style, so Value only resets it; the animation shows
                // activity, not a percentage.
                progressBar.Value = 0;
                progressBar.Visible = true;
            }
        }

        void OnFinishProgress(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.Invoke(new UpdateProgress(OnFinishProgress), new object[] { sender, e });
            }
            else
            {
                if (sender != null && sender != this) return;

                progressBar.Visible = false;
                Enabled = true;
            }
        }

        /// <summary>
        /// Trigger when form closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DoCleanup != null)
            {
                DoCleanup(sender, e);
            }
            // The wizard runs inside the client, whose controller outlives it.
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress -= OnStartProgress;
                AbstractController.m_instance.FinishProgress -= OnFinishProgress;
            }
        }

        private void emailLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Analytics are recorded before the folder check, so a click is tracked even when no
            // logs can be sent.
            if (AbstractController.m_instance != null)
            {
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.HelpClickedEvent, new Dictionary<string, object>() { { "Action", "Help" }, { "Feature", "Send Error Log" } });
            }

            string LogFilesFolder = CommonUtilities.GetPlatformLogFilesFolder();

            // A missing or empty log folder shows an error instead of opening the send dialog.
            if (!string.IsNullOrEmpty(LogFilesFolder) && Lanvivio.Common.Utilities.LongPaths.Directory.Exists(LogFilesFolder))
            {
                String supportInfo = string.Format(Resources.MV_SupportInfo,
                   Environment.OSVersion, CommonUtilities.GetAllFrameWorkVersions(), string.Format("{0} {1}", Resources.DW_ILDownloadWizard, CommonUtilities.GetexecutedAssemblyVersion()));
                CommonUtilities.ShowSendLogFilesPopup(LogFilesFolder, Resources.DW_ILDownloadWizard, supportInfo);
            }
            else
            {
                ILWinMessageBox.Show(Resources.MV_LogFileSendError);
            }
        }
        #endregion

    }
}
