/*
 * Presents four email-notification checkboxes as boolean properties for the presenter and keeps
 * "always" mutually exclusive with the three specific triggers. The constructor only wires the
 * main presenter and localizes captions. The view's own presenter is created later, in the Load
 * handler, with this view and the main presenter. The two CheckedChanged handlers enforce the
 * exclusivity whether a box is clicked or set through a property.
 */
using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class EmailNotificationOptionsView : UserControl, Interfaces.IEmailNotificationOptionsView
    {
        #region Class Variables

        /// <summary>
        /// Assigned only in the Load handler, so Presenter returns null until the control has
        /// loaded.
        /// </summary>
        private EmailNotificationOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;

        #endregion /* class variables */

        #region Events

        public event EventHandler InvalidSettings;

        #endregion /* events */

        #region Construction

        public EmailNotificationOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            
            //initialize the view controls...
            InitializeComponent();

            // Resource captions overwrite the placeholder text set by InitializeComponent, so they
            // must come after that call.
            TitleLabel.Text = Properties.Resources.ENV_Title;
            NotificationLabel.Text = Properties.Resources.ENV_Notification;
            JobInitCheckBox.Text = Properties.Resources.ENV_JobInit;
            ErrorCheckBox.Text = Properties.Resources.ENV_Error;
            SuccessCheckBox.Text = Properties.Resources.ENV_Success;
            AlwaysCheckBox.Text = Properties.Resources.ENV_Always;
        }

        private void EmailNotificationOptionsView_Load(object sender, EventArgs e)
        {
            // Created here rather than in the constructor, so the presenter receives a view whose
            // controls already exist.
            m_presenter = new EmailNotificationOptionsPresenter(this, m_mainPresenter);
        }

        #endregion /* construction */

        #region Properties

        public string ViewName
        {
            get { return Properties.Resources.EMailNotificationOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Setters go through the checkboxes and fire the same CheckedChanged handlers as clicks,
        /// so assignment order decides the result: OnAll = true followed by OnStart = true leaves
        /// only OnStart checked.
        /// </summary>
        public bool OnStart
        {
            get { return JobInitCheckBox.Checked; }
            set { JobInitCheckBox.Checked = value; }
        }
        public bool OnError
        {
            get { return ErrorCheckBox.Checked; }
            set { ErrorCheckBox.Checked = value; }
        }
        public bool OnComplete
        {
            get { return SuccessCheckBox.Checked; }
            set { SuccessCheckBox.Checked = value; }
        }
        public bool OnAll
        {
            get { return AlwaysCheckBox.Checked; }
            set { AlwaysCheckBox.Checked = value; }
        }

        #endregion /* properties */

        #region Event Processing

        private void AlwaysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (AlwaysCheckBox.Checked)
            {
                // Each uncheck raises CheckBox_CheckedChanged with Checked false, which does
                // nothing, so the handlers never bounce back into each other.
                JobInitCheckBox.Checked = false;
                ErrorCheckBox.Checked = false;
                SuccessCheckBox.Checked = false;
            }
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // Only checking a box clears "always"; unchecking one leaves the others as they are,
            // so all four may end up unchecked.
            if (cb != null && cb.Checked)
                AlwaysCheckBox.Checked = false;
        }

        #endregion /* event processing */
    }
}
