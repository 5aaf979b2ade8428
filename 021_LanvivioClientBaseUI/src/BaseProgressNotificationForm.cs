/*
 * Implements IProgressNotificationView by showing a BaseWaitWindow over this form while work runs.
 * Setting ShowWaitWindow to true creates the dialog on first use, centres it on this form and
 * shows it owned by this form. Setting it to false closes the dialog and drops it. The title,
 * message and progress setters forward values to the dialog only while it exists, so values set
 * before showing or after closing are lost. ViewInvokeRequired and ViewInvoke let background code
 * marshal calls onto this form's UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.BaseUI
{
    public partial class BaseProgressNotificationForm : XtraForm, IProgressNotificationView
    {
        #region Private Fields
        private BaseWaitWindow waitDialog;
        #endregion

        #region Public Constructor
        public BaseProgressNotificationForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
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
                    ShowWaitDialog();
                else
                    CloseWaitDialog();
            }
        }

        private bool waitWindowShowing;
        #endregion

        #region Private Methods

        private void ShowWaitDialog()
        {
            if (waitDialog == null)
            {
                waitDialog = new BaseWaitWindow();
            }
            // Centres the dialog on this form. Example: a form at X 100 that is 400 wide, with a
            // 252-wide dialog, gives X = 100 + (200 - 126) = 174.
            waitDialog.Location = new Point(Location.X + (Width / 2 - waitDialog.Width / 2), Location.Y + (Height / 2 - waitDialog.Height / 2));
            // Showing with this form as owner lets BaseWaitWindow disable this form while it is
            // up. When the dialog is already visible, a repeated true only re-centres it.
            if (!waitDialog .Visible)
                waitDialog.Show(this);
        }

        private void CloseWaitDialog()
        {
            if (waitDialog != null)
            {
                waitDialog.Close();
                // Dropping the reference makes the next ShowWaitDialog build a fresh window,
                // because a closed form is disposed.
                waitDialog = null;
            }
        }
        #endregion

        #region Public properties
        public bool ViewInvokeRequired
        {
            get
            {
                return InvokeRequired!=false;
            }
        }
        public object ViewInvoke(Delegate method, params object[] args)
        {
            return Invoke(method, args);
        }

        public string StatusMessageTitle
        {
            set 
            {
                if (waitDialog != null)
                    waitDialog.WaitMessageTitle = value;
            }
        }
        public string StatusMessage
        {
            set
            {
                if (waitDialog != null)
                    waitDialog.WaitStatusMessage = value; 
            }
        }

        public int ProgressCompleted
        {
            set 
            {
                if (waitDialog != null)
                    waitDialog.ProgressCompleted = value;
            }
        }
        #endregion
    }
}
