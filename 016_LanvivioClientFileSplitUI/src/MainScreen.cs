/*
 * A form that shows the distribution list above its details and acts as the view for a
 * MainScreenPresenter, which it creates with itself. Long-running work is reported through a
 * modeless wait window: ShowWaitWindow opens or closes it, and the title, message and progress
 * setters pass values to it only while it exists. Callers on other threads check
 * ViewInvokeRequired and route calls through ViewInvoke. When first shown, the form has the list
 * load and validate its postings.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using System;

namespace Lanvivio.Client.FileSplit.UI
{
    public partial class MainScreen : XtraForm, IMainScreenView, IProgressNotificationView
    {
        private MainScreenPresenter mainScreenPresenter;

        public MainScreen()
        {
            // The controls are built before the form is handed to the presenter.
            InitializeComponent();

            mainScreenPresenter = new MainScreenPresenter(this);
        }

        private void Init()
        {
            
        }

        private BaseWaitWindow waitDialog;
        private bool waitWindowShowing;
        public bool ShowWaitWindow
        {
            get
            {
                return waitWindowShowing;
            }
            set
            {
                waitWindowShowing = value;
                if (waitWindowShowing)
                {
                    ShowWaitDialog();
                }
                else
                {
                    CloseWaitDialog();
                }
            }
        }

        /// <summary>
        /// Reuses an existing wait window; if it is already visible, a repeat call only moves it.
        /// </summary>
        private void ShowWaitDialog()
        {
            if (waitDialog == null)
            {
                waitDialog = new BaseWaitWindow();
            }


            // Centres the window on the form, e.g. a form at (100, 50) sized 800×600 and a 300×100
            // window puts the window at (350, 300).
            waitDialog.Location =
                new System.Drawing.Point(Location.X + ((this.Width / 2) - (waitDialog.Width / 2)),
                                         Location.Y + ((this.Height / 2) - (waitDialog.Height / 2)));

            if (!waitDialog.Visible)
            {
                waitDialog.Show(this);
            }
        }

        private void CloseWaitDialog()
        {
            if (waitDialog != null)
            {
                waitDialog.Close();
                // Closing a window opened with Show disposes it, so the field is cleared and the
                // next ShowWaitDialog creates a new one.
                waitDialog = null;
            }

        }

        public object ViewInvoke(Delegate method, params object[] args)
        {
            // Invoke blocks the calling thread until the delegate has run on the UI thread, then
            // returns its result.
            return Invoke(method, args);
        }

        /// <summary>
        /// Values set while no wait window exists are dropped, not kept for later.
        /// </summary>
        public string StatusMessageTitle
        {
            set
            {
                if (waitDialog != null)
                {
                    waitDialog.WaitMessageTitle = value;
                }
            }
        }

        public string StatusMessage
        {
            set
            {
                if (waitDialog != null)
                {
                    waitDialog.WaitStatusMessage = value;
                }
            }
        }

        public int ProgressCompleted
        {
            set
            {
                if (waitDialog != null)
                {
                    waitDialog.ProgressCompleted = value;
                }
            }
        }

        public bool ViewInvokeRequired
        {
            get { return InvokeRequired; }
        }

        private void OnShowFileSplitWizard(object sender, EventArgs e)
        {
        }

        private void OnClosingSearchPanel(object sender, DockPanelCancelEventArgs e)
        {
            // Cancelling keeps the docked panel from closing.
            e.Cancel = true;
        }

        public void RefreshPostings()
        {
            distributionsView1.CurrentAction = DistributionAction.ShowAll;
        }

        private void CreateNewDistributionView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if(distributionsView1 != null)
            {
                distributionsView1.HideToolTip();
            }
        }

        private void MainView_Shown(object sender, EventArgs e)
        {
            // Shown fires once, so the list loads after the window first appears; the loaded
            // postings are then checked for an exchange a stopped posting left unfrozen.
            distributionsView1.CurrentAction = DistributionAction.LoadDistribution;
            distributionsView1.CurrentAction = DistributionAction.ValidateAndShowUnFreezeMessage;
        }
    }
}
