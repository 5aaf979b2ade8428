using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// <see cref="UserControl">user control</see> that belongs to
    /// <see cref="ConfigManagerForm">configuration form</see>, implements
    /// <see cref="IBaseOptionsView">IBaseOptionsView</see>,
    /// <see cref="IExecutionOptionsView">IExecutionOptionsView</see> properties
    /// </summary>
    public partial class ExecutionOptionsView : UserControl, IExecutionOptionsView
    {
        #region Members

        /// <summary>
        /// Presenter. For crossing helpers classes
        /// </summary>
        private ExecutionOptionsPresenter m_presenter;

        /// <summary>
        /// Parent Main Presenter
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;

        #endregion

        /// <summary>
        /// Assigns the parent's presenter
        /// </summary>
        /// <param name="mainPresenter"></param>
        public ExecutionOptionsView(MainOptionsPresenter mainPresenter)
        {
            // The parent presenter is stored before anything else because the Load handler passes
            // it to the page's own presenter.
            this.m_mainPresenter = mainPresenter;
            InitializeComponent();

            // init localization 
            this.TitleLabel.Text = Properties.Resources.EOV_Title;
            this.AttemptsLabel.Text = Properties.Resources.EOV_Attempts;
            this.WaitingPeriodLabel.Text = Properties.Resources.EOV_WaitingPeriod;
            this.UpdateCheckBox.Text = Properties.Resources.EOV_UpdateCheck;
            this.updateFreqLabel.Text = Properties.Resources.EOV_UpdateFreq;
            this.InputFileProcessingGroup.Text = Properties.Resources.EOV_MaxConcurrentGroup;
            this.MaxConcurrentFileProcessingLabel.Text = Properties.Resources.EOV_MaxConcurrentProcessLabel;
            this.chkConcurrentDocDownloads.Text = Properties.Resources.EOV_ConcurrentDocDownloads;
            this.chkConcurrentDocUploads.Text = Properties.Resources.EOV_ConcurrentDocUploads;
            this.chkUtilizeNWBandwidth.Text = Properties.Resources.EOV_UtilizeNetworkBW;
            this.chkEnableSessionSharing.Text = Properties.Resources.EOV_EnableSessionSharing;

            // Set the max concurrent processes according to the application setting
            int concurrentProcesses = 0;
            // The setting is looked up by this exact key spelling, so a config file must use the
            // same key for the cap to take effect.
            string setMaxConcurrentProcesses = System.Configuration.ConfigurationManager.AppSettings["MaxConcurrentProcces"];
            if (!string.IsNullOrEmpty(setMaxConcurrentProcesses))
            {
                // A failed parse leaves concurrentProcesses at 0, so text such as "abc" falls
                // through to the default below, just as a missing key does.
                int.TryParse(setMaxConcurrentProcesses, out concurrentProcesses);
            }

            // Zero, negative, missing or unparsable values all give 10, the same cap the designer
            // sets. For example, "4" gives a cap of 4 and "-2" gives 10.
            if (concurrentProcesses <= 0)
            {
                concurrentProcesses = 10;
            }

            // This runs after InitializeComponent so it replaces the designer's Maximum of 10. The
            // Minimum stays at 1, and the cap is always at least 1, so the range is never empty.
            this.MaxConcurrentProcessesUpDown.Maximum = concurrentProcesses;

        }
        #region Properties

        /// <summary>
        /// Utilize Network Bandwidth for performance
        /// optimization for document upload and download operations
        /// </summary>
        public bool UtilizeNetworkBandwidth
        {
            get
            {
                return this.chkUtilizeNWBandwidth.Checked;
            }
            set
            {
                this.chkUtilizeNWBandwidth.Checked = value;
            }
        }

        /// <summary>
        /// Allw concurrent document uploads
        /// </summary>
        public bool AllowConcurrentUploads
        {
            get
            {
                return this.chkConcurrentDocUploads.Checked;
            }
            set
            {
                this.chkConcurrentDocUploads.Checked = value;
            }
        }
        /// <summary>
        /// Allow concurrent documet downloads
        /// </summary>
        public bool AllowConcurrentDownloads
        {
            get
            {
                return this.chkConcurrentDocDownloads.Checked;
            }
            set
            {
                this.chkConcurrentDocDownloads.Checked = value;
            }
        }

        /// <summary>
        /// Number of login attempts
        /// </summary>
        public int LoginAttempts
        {
            get
            {
                // The control shows no decimal places, so the cast only drops the decimal type and
                // does not round a visible fraction.
                return (int)AttemptsNumericUpDown.Value;
            }
            set
            {
                // The designer leaves this control at the NumericUpDown defaults of 0 to 100, so a
                // value outside that range throws ArgumentOutOfRangeException.
                AttemptsNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Delay between login attempts
        /// </summary>
        public int WaitPeriod
        {
            get
            {
                return (int)WaitingPeriodNumericUpDown.Value;
            }
            set
            {
                // The range here is also the default 0 to 100, and a value outside it throws.
                WaitingPeriodNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Check for new update    
        /// </summary>
        public bool CheckUpdate
        {
            get
            {
                return UpdateCheckBox.Checked;
            }
            set
            {
                UpdateCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Scecify updates check frequency
        /// </summary>
        public int UpdateFrequency
        {
            get
            {
                return (int)UpdateNumericUpDown.Value;
            }
            set
            {
                // if value from the saved config file
                if (value < 1)
                {
                    // Values below the designer Minimum of 1 are raised to 1 instead of throwing.
                    // Values above 365 are not clamped and still throw.
                    value = 1;
                }
                // Setting a value different from the current one raises ValueChanged, so the
                // presenter also hears about values loaded from code.
                UpdateNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Max number of concurrent processes to read input file from
        /// instances, process and create result file.
        /// </summary>
        public int MaxConcurrentProcesses
        {
            get
            {
                return (int)MaxConcurrentProcessesUpDown.Value;
            }
            set
            {
                // if value is 0 from the saved config file
                if (value <= 0)
                {
                    // A stored 0 or less becomes 3. Any value above the Maximum read from the
                    // config throws. If that Maximum is set to 1 or 2, this default of 3 throws as
                    // well.
                    value = 3;
                }
                MaxConcurrentProcessesUpDown.Value = value;
            }
        }

        /// <summary>
        /// Utilize Network Bandwidth checkbox enabling
        /// </summary>
        public bool UtilizeNetworkBandwidthEnabled
        {
            get
            {
                // Enabled also reads false while a parent control is disabled, so this getter can
                // differ from the last value set.
                return chkUtilizeNWBandwidth.Enabled;                
            }
            set
            {
                chkUtilizeNWBandwidth.Enabled = value;
            }
        }

        public bool EnableSessionSharing {
            get
            {
                return chkEnableSessionSharing.Checked;
            }
            set
            {
                chkEnableSessionSharing.Checked = value;
            }
        }

        #endregion Properties

        #region IExecutionOptionsView Members

        /// <summary>
        /// Return view name for title in the main control ("Execution Options")
        /// </summary>
        public string ViewName
        {
            get { return Properties.Resources.ExecutionOptions; }
        }

        /// <summary>
        /// IExecutionOptionsView presenter, helper class for crossing properties between interfaces/implemetations
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            // This is null until the Load event has run, because the presenter is only created in
            // ExecutionOptionsView_Load.
            get { return this.m_presenter; }
        }

        /// <summary>
        /// Will be using for controls which will have custom validations.
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region Handlers
        /// <summary>
        /// Init presenter on the load
        /// </summary>
        private void ExecutionOptionsView_Load(object sender, EventArgs e)
        {
            // create presenter and assign it to the view
            this.m_presenter = new ExecutionOptionsPresenter(this, this.m_mainPresenter);
        }
        /// <summary>
        /// Login attempts change, rises to config presenter
        /// </summary>
        private void AttemptsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Programmatic assignments raise this event as well as user edits. When nothing is
            // subscribed, the change is simply not reported.
            if (LoginAttemptsChanged != null)
                this.LoginAttemptsChanged(sender, e);
        }
        /// <summary>
        /// Wait period change, rises to config presenter
        /// </summary>
        private void WaitingPeriodNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (WaitPeriodChanged != null)
                this.WaitPeriodChanged(sender, e);
        }
        /// <summary>
        /// Check update Checkbox change, rises to config presenter
        /// </summary>
        private void UpdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The frequency controls start disabled in the designer and only become usable while
            // updates are checked. CheckedChanged fires only on a real change, so assigning the
            // current state leaves them as they are.
            UpdateNumericUpDown.Enabled = UpdateCheckBox.Checked;
            updateFreqLabel.Enabled = UpdateCheckBox.Checked;
            if (UpdateChanged != null)
                this.UpdateChanged(sender, e);
        }
        /// <summary>
        /// Update Frequency Change rval, rises to config presenter
        /// </summary>
        private void UpdateNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (UpdateFrequencyChanged != null)
                this.UpdateFrequencyChanged(sender, e);
        }
        /// <summary>
        /// Max Concurrent File Processing Numeric Up Down
        /// </summary>
        private void MaxConcurrentProcessesUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (MaxConcurrentProcessesChanged != null)
                this.MaxConcurrentProcessesChanged(sender, e);
        }

        private void chkConcurrentDocUploads_CheckedChanged(object sender, EventArgs e)
        {
            if (AllowConcurrentUploadsChanged != null)
                this.AllowConcurrentUploadsChanged(sender, e);
        }

        private void chkConcurrentDocDownloads_CheckedChanged(object sender, EventArgs e)
        {
            if (AllowConcurrentDownloadsChanged != null)
                this.AllowConcurrentDownloadsChanged(sender, e);
        }

        private void chkUtilizeNWBandwidth_CheckedChanged(object sender, EventArgs e)
        {
            // The event name is kept exactly as declared below, because handlers attached
            // elsewhere must use the same name.
            if (UtilizeNetowkBandwidthChanged != null)
                this.UtilizeNetowkBandwidthChanged(sender, e);
        }

        private void chkEnableSessionSharing_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableSessionSharingChanged != null)
                this.EnableSessionSharingChanged(sender, e);
        }

        #endregion

        #region Events

        #region View events (for presenter to implement)
        /// <summary>
        /// Not implemented here
        /// </summary>
        public event EventHandler<EventArgs> LoginAttemptsChanged;
        /// <summary>
        /// Not implemented here
        /// </summary>
        public event EventHandler<EventArgs> WaitPeriodChanged;
        /// <summary>
        /// Not implemented here
        /// </summary>
        public event EventHandler<EventArgs> UpdateChanged;
        /// <summary>
        /// Not implemented here
        /// </summary>
        public event EventHandler<EventArgs> UpdateFrequencyChanged;
        /// <summary>
        /// Not implemented here
        /// </summary>
        public event EventHandler<EventArgs> MaxConcurrentProcessesChanged;

        /// <summary>
        /// Not Implemented here
        /// </summary>
        public event EventHandler<EventArgs> AllowConcurrentUploadsChanged;
        /// <summary>
        /// Not Implemented here
        /// </summary>
        public event EventHandler<EventArgs> AllowConcurrentDownloadsChanged;
        /// <summary>
        /// Not Implemented here
        /// </summary>
        public event EventHandler<EventArgs> UtilizeNetowkBandwidthChanged;

        /// <summary>
        /// Not Implemented here
        /// </summary>
        public event EventHandler<EventArgs> EnableSessionSharingChanged;
        #endregion
        /// <summary>
        /// Not Implemented here
        /// </summary>
        public event EventHandler InvalidSettings;
        #endregion
    }
}
