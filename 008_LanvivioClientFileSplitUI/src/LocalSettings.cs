/*
 * A dialog that pairs a value-set list docked on the left with one of two editing panels, chosen
 * by the constructor's option. The presenter is built with the form itself as its view. The
 * designer hooks EnabledChanged, which keeps the control box in step with the form's enabled
 * state, and FormClosing, which detaches handlers from the settings view and the list and drops
 * the presenter reference.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Client.FileSplit.UI.Views;
namespace Lanvivio.Client.FileSplit.UI
{
    public partial class LocalSettings : BaseProgressNotificationForm, ILocalSettingsView
    {
        #region Private Members

        private LocalSettingsPresenter presenter;
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public LocalSettings()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the child controls already exist when the
            // presenter receives this view.
            this.presenter = new LocalSettingsPresenter(this);
        }

        /// <summary>
        /// Only SettingOption.Distribution shows the distribution settings panel; every other value
        /// falls to the else branch, which opens the value-set editor and makes the list default to
        /// Import.
        /// </summary>
        public LocalSettings(SettingOption option)
        {
            InitializeComponent();
            this.presenter = new LocalSettingsPresenter(this);

            if (option.Equals(SettingOption.Distribution))
            {
                this.valueSetListView1.LoadDefault = SettingOption.Distribution;
                this.editValueSet1.Visible = false;
                this.localSettingsView.Visible = true;
                this.Text = Resources.LSV_SettingsOne;
            }
            else
            {
                this.valueSetListView1.LoadDefault = SettingOption.Import;
                this.editValueSet1.Visible = true;
                this.editValueSet1.InWizard = false;
                this.localSettingsView.Visible = false;
                this.Text = Resources.LSV_SettingsTwo;
            }
        }

        #endregion Constructor


        #region Event Handlers

        /// <summary>
        /// Handler for the form enabled changed event
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event args</param>
        private void LocalSettings_EnabledChanged(object sender, EventArgs e)
        {
            // set visibility of the control menu
            this.ControlBox = this.Enabled;
        }

        /// <summary>
        /// Runs for every close request, whichever constructor built the form, because the designer
        /// subscribes it in InitializeComponent.
        /// </summary>
        private void LocalSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.localSettingsView.DetachHandlers();
            this.presenter = null;
            this.valueSetListView1.RemoveHandlers();
        }

        #endregion Event Handlers
    }
}
