/*
 * Runs a settings window with a value-set list docked on the left, and either a distribution
 * settings view or a value-set editor beside it. The parameterless constructor builds the controls
 * and then creates the presenter, passing the form as its view. The option constructor runs that
 * first, then picks which panel is visible and sets the title. On closing, the child views'
 * handlers are detached and the presenter is dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;


namespace Lanvivio.Client.FileSplit.UI
{
    public class LocalSettings : BaseProgressNotificationForm, ILocalSettingsView
    {
        #region Private Fields
        private LocalSettingsPresenter presenter;
        private IContainer components;
        private ValueSetListView valueSetListView1;
        private DistributionSettingsView localSettingsView;
        private EditValueSet editValueSet1;
        #endregion
        #region Constructor
        public LocalSettings()
        {
            InitializeComponent();
            presenter = new LocalSettingsPresenter(this);
        }
        public LocalSettings(SettingOption option)
            : this()
        {
            // Any value other than One takes the editor branch.
            if (option.Equals(SettingOption.One))
            {
                this.valueSetListView1.LoadDefault = SettingOption.One;
                this.editValueSet1.Visible = false;
                this.localSettingsView.Visible = true;
                this.Text = Properties.Resources.LSV_SettingsOne;
            }
            else
            {
                this.valueSetListView1.LoadDefault = SettingOption.Two;
                this.editValueSet1.Visible = true;
                this.editValueSet1.InWizard = false;
                this.localSettingsView.Visible = false;
                this.Text = Properties.Resources.LSV_SettingsTwo;
            }
        }
        #endregion

        #region Private Methods
        private void LocalSettings_EnabledChanged(object sender, EventArgs e)
        {
            // The close box follows the enabled state, so a disabled form can't be closed from its
            // title bar.
            this.ControlBox = this.Enabled;
        }

        private void LocalSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.localSettingsView.DetachHandlers();
            this.presenter = null;
            this.valueSetListView1.RemoveHandlers();
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor and the settings view both start at x = 208, the list's width, so they share
        /// one area and the option constructor shows only one.
        /// </summary>
        private void InitializeComponent()
        {
            this.valueSetListView1 = new ValueSetListView();
            this.localSettingsView = new DistributionSettingsView();
            this.editValueSet1 = new EditValueSet();
            this.SuspendLayout();
            // 
            // valueSetListView1
            // 
            this.valueSetListView1.Dock = DockStyle.Left;
            this.valueSetListView1.Location = new Point(0, 0);
            this.valueSetListView1.Name = "valueSetListView1";
            this.valueSetListView1.Size = new Size(208, 785);
            this.valueSetListView1.TabIndex = 0;
            // 
            // localSettingsView
            // 
            this.localSettingsView.DataSourceColumns = new string[0];
            this.localSettingsView.DistributionSettingsUI = null;
            this.localSettingsView.Dock = DockStyle.Fill;
            this.localSettingsView.HasError = false;
            this.localSettingsView.Location = new Point(208, 0);
            this.localSettingsView.Name = "localSettingsView";
            this.localSettingsView.Size = new Size(778, 785);
            this.localSettingsView.TabIndex = 1;
            this.localSettingsView.WorkspaceList = null;
            // 
            // editValueSet1
            // 
            this.editValueSet1.CurrentAction = default(DistributionSettingsAction);
            this.editValueSet1.Location = new Point(208, 0);
            this.editValueSet1.Name = "editValueSet1";
            this.editValueSet1.Size = new Size(400, 327);
            this.editValueSet1.TabIndex = 2;
            // 
            // LocalSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(986, 785);
            this.Controls.Add(this.editValueSet1);
            this.Controls.Add(this.localSettingsView);
            this.Controls.Add(this.valueSetListView1);
            this.IconOptions.Icon = Properties.Resources.wsb32;
            this.Name = "LocalSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lanvivio FileSplit";
            this.FormClosing += new FormClosingEventHandler(this.LocalSettings_FormClosing);
            this.EnabledChanged += new EventHandler(this.LocalSettings_EnabledChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
