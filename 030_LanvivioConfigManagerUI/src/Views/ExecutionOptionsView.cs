/*
 * Wraps the execution option controls behind the IExecutionOptionsView contract, so a presenter
 * reads and writes plain int and bool values and listens to events instead of touching controls.
 * The constructor keeps the main presenter and sets localized texts, and the
 * ExecutionOptionsPresenter is created only when the control's Load event fires. Each control
 * change is forwarded unchanged through a matching public event. Setters write straight into the
 * controls, so they raise those same events when the value changes.
 */
using System;

using System.Windows.Forms;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class ExecutionOptionsView : UserControl, IExecutionOptionsView
    {
        #region Private Data...

        /// <summary>
        /// Null until ExecutionOptionsView_Load runs, so Presenter returns null before the control
        /// is first loaded.
        /// </summary>
        private ExecutionOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;

        #endregion Private Data...


        #region Public Events...
        public event System.EventHandler<System.EventArgs> LoginAttemptsChanged;
        public event System.EventHandler<System.EventArgs> WaitPeriodChanged;
        public event System.EventHandler<System.EventArgs> UpdateChanged;
        public event System.EventHandler<System.EventArgs> UpdateFrequencyChanged;
        public event System.EventHandler InvalidSettings;
        #endregion Public Events...

        #region Constructor...
        public ExecutionOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            // Must run before the label assignments below, because the controls do not exist until
            // InitializeComponent creates them.
            InitializeComponent();
            TitleLabel.Text = Resources.EOV_Title;
            AttemptsLabel.Text = Resources.EOV_Attempts;
            WaitingPeriodLabel.Text = Resources.EOV_WaitingPeriod;
            UpdateCheckBox.Text = Resources.EOV_UpdateCheck;
            updateFreqLabel.Text = Resources.EOV_UpdateFreq;

        }
        #endregion Constructor...

        #region Public Properties...
        public int LoginAttempts
        {
            get
            {
				// NumericUpDown holds a decimal; the cast drops any fraction, though the designer
				// leaves DecimalPlaces at its default of zero.
				return (int)AttemptsNumericUpDown.Value;
            }
            set
            {
                // Uses the default NumericUpDown range of 0 to 100, so a value outside it throws
                // ArgumentOutOfRangeException rather than being clamped.
                AttemptsNumericUpDown.Value = value;
            }
        }


        public int WaitPeriod
        {
            get
            {
				return (int)WaitingPeriodNumericUpDown.Value;
            }
            set
            {
                WaitingPeriodNumericUpDown.Value = value;
            }
        }

        public bool CheckUpdate
        {
            get
            {
                return this.UpdateCheckBox.Checked;
            }
            set
            {
                this.UpdateCheckBox.Checked = value;
            }
        }

        public int UpdateFrequency
        {
            get
            {
				return (int)UpdateNumericUpDown.Value;
            }
            set
            {
                // Values below 1 are raised to 1 to match the designer Minimum, so 0 or -5 stores
                // 1; anything above the designer Maximum of 365 still throws.
                if (value < 1)
                {
                    value = 1;
                }
                this.UpdateNumericUpDown.Value = value;
            }

        }

        #endregion Public Properties...

        #region IView Members

        public string ViewName
        {
            get { return Properties.Resources.ExecutionOptions; }
        }


        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            // Always empty, so this view never reports validation text.
            get { return String.Empty; }
        }


        #endregion IView Members

        #region Event...

        private void ExecutionOptionsView_Load(object sender, EventArgs e)
        {
            // Passing this lets the presenter subscribe to the view's events and push the initial
            // values.
            m_presenter = new ExecutionOptionsPresenter(this, m_mainPresenter);
        }


        private void AttemptsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The sender passed on is the NumericUpDown, not the view.
            if (LoginAttemptsChanged != null)
            {
                LoginAttemptsChanged(sender, e);
            }

        }

        private void WaitingPeriodNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (WaitPeriodChanged != null)
            {
                WaitPeriodChanged(sender, e);
            }

        }

        private void UpdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the frequency spinner and its label usable only while update checks are on;
            // both start disabled in the designer.
            UpdateNumericUpDown.Enabled = UpdateCheckBox.Checked;
            updateFreqLabel.Enabled = UpdateCheckBox.Checked;
            if (UpdateChanged != null)
            {
                UpdateChanged(sender, e);
            }
        }

        private void UpdateNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (UpdateFrequencyChanged != null)
            {
                UpdateFrequencyChanged(sender, e);
            }
        }


        #endregion Event...
    }
}
