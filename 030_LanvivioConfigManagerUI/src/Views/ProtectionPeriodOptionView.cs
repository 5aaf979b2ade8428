using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;


namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// Config manager protection period options view
    /// </summary>
    public partial class ProtectionPeriodOptionView : UserControl, IProtectionPeriodOptionView
    {
        #region Private Members
 
        /// <summary>
        /// Stays null until the Load event creates the presenter, so Presenter returns null before
        /// the control is first shown.
        /// </summary>
        ProtectionPeriodOptionPresenter m_presenter = null;

        /// <summary>
        /// main options presenter to allow access to main widnows
        /// </summary>
        MainOptionsPresenter m_mainPresenter;

        #endregion
  
       
        #region Public Constructor

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="mainPresenter">main window presenter</param>
        public ProtectionPeriodOptionView(MainOptionsPresenter mainPresenter)
        {

            // Kept so the Load handler can build the presenter with it.
            m_mainPresenter = mainPresenter;

            InitializeComponent();

            // Must follow InitializeComponent, which creates the labels; these resource strings
            // replace the designer's placeholder text.
            TitleLabel.Text = Resources.PPV_Title;

            labelProtectDaysAdd.Text = Resources.PPV_AddProtectDays;
            labelProtectDaysRemove.Text = Resources.PPV_RemProtectDays;
            labelRemoveNote.Text = Resources.PPV_RemoveNote;

        }

        #endregion

        #region IProtectionPeriodOptionsView Implementation

        /// <summary>
        /// view name to display in the colum selection form
        /// </summary>
        public string ViewName
        {
            get { return Resources.ProtectionPeriodOptions; }
        }

        /// <summary>
        /// protection period presenter
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// string of validations errors
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                string addError = OptionsErrorProvider.GetError(updnProtectDaysAdd);
                string removeError = OptionsErrorProvider.GetError(updnProtectDaysRemove);
                if (addError.Length > 0 && removeError.Length > 0)
                {
                    return addError + Environment.NewLine + removeError;
                }
                return addError + removeError;
            }
        }


        /// <summary>
        /// number of days to protect newly added users from being removed
        /// </summary>
        public int AddProtectionDays
        {
            // The controls show no decimal places, so the cast keeps the whole number of days
            // shown.
            get { return (int)updnProtectDaysAdd.Value; }
            // Both controls accept 0 to 1000. A value outside that range throws
            // ArgumentOutOfRangeException. Assigning a different value raises ValueChanged, so the
            // presenter is notified of its own writes.
            set { updnProtectDaysAdd.Value = value; }
        }

        /// <summary>
        /// number of days to protect a user from being re-added to the exchange
        /// </summary>
        public int RemoveProtectionDays
        {
            get { return (int)updnProtectDaysRemove.Value; }
            set { updnProtectDaysRemove.Value = value; }
        }

        /// <summary>
        /// sets validation error on the add protection days 
        /// </summary>
        public string AddProtectionDaysError
        {
            // An empty string clears the error icon on the add control.
            set { OptionsErrorProvider.SetError(updnProtectDaysAdd, value); }
        }

        /// <summary>
        /// sets validation error on the remove protection days 
        /// </summary>
        public string RemoveProtectionDaysError
        {
            // An empty string clears the error icon on the remove control.
            set { OptionsErrorProvider.SetError(updnProtectDaysRemove, value); }
        }

        #endregion

        #region IProtectionPeriodOptionsView Event Implementation

        /// <summary>
        /// event for when add protect days changes
        /// </summary>
        public event EventHandler<EventArgs> AddProtectDaysChanged;

        /// <summary>
        /// evnet for when remove protection days changes
        /// </summary>
        public event EventHandler<EventArgs> RemoveProtectDaysChanged;

        #endregion

        #region Private Event Handling
       
        /// <summary>
        /// add protect days around up dow value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updnProtectDays_ValueChanged(object sender, EventArgs e)
        {
            // Nothing subscribes until the presenter is created on Load, so changes before then
            // are not forwarded.
            if (AddProtectDaysChanged != null)
            {
                // The sender passed on is the up-down control, not this view.
                AddProtectDaysChanged(sender, e);
            }
        }
       
        /// <summary>
        /// event handle for remove protect up down value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updnProtectDaysRemove_ValueChanged(object sender, EventArgs e)
        {
            if (RemoveProtectDaysChanged != null)
            {
                RemoveProtectDaysChanged(sender, e);
            }
        }

        /// <summary>
        /// load event handle to initalize presenter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProtectionPeriodOptionView_Load(object sender, EventArgs e)
        {
            // initialize presenter
            m_presenter = new ProtectionPeriodOptionPresenter(this, m_mainPresenter);
        }

        /// <summary>
        /// invalid settings attached to here
        /// </summary>
        public event EventHandler InvalidSettings;

        #endregion
        
    }
}
