using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;


namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// Distribution settings edit view.
    /// </summary>
    public partial class EditValueSet : DevExpress.XtraEditors.XtraUserControl,
        IEditValueSet,
        IValueSetBase,
        IView
    {
        /// <summary>
        /// Selected DistributionSettingsUIObject.
        /// </summary>
        private DistributionSettingsUIObject selectedDistributionSetting;

        /// <summary>
        /// Distribution Settings action.
        /// </summary>
        private DistributionSettingsAction currentAction;

        /// <summary>
        /// Presenter for EditValueSets
        /// </summary>
        private EditValueSetPresenter presenter;

        /// <summary>
        /// list of value sets (ExchangeUIObject).
        /// </summary>
        private List<ExchangeUIObject> valueSetList;

        /// <summary>
        /// Specifies if this user control use in wizard or not.
        /// </summary>
        private bool inWizard;

        /// <summary>
        /// Event for process action.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditValueSet"/> class.
        /// </summary>
        public EditValueSet()
        {
            InitializeComponent();

            presenter = new EditValueSetPresenter(this);

            // Value sets and Go are hidden from the start, and InWizard keeps them hidden.
            layoutControl1.AllowCustomizationMenu = false;
            ItemForValueSets.Visibility = LayoutVisibility.Never;
            ItemForGo.Visibility = LayoutVisibility.Never;

            // Captions are taken from resources and replace the designer text.
            AlertNoteCheckEdit.Text = Resources.DSV_UseDefaultAlertNote;
            AlertSubjectCheckEdit.Text = Resources.DSV_UseDefaultAlertSubject;
            DelayPermissionsLabel.Text = Resources.EDISC_AssignPermissionOnExecHint;
            PermissionCheckEdit.Text = Resources.EDISC_AssignPermissionOnExec;
            AlertsLabel.Text = Resources.DSV_Alerts;
            OverrideAlertPreferenceCheckEdit.Text = Resources.DSV_OverrideAlertPreference;

            // Replaces the designer's fixed MaxLength values so the editors use the same limits as
            // ValidateAlerts.
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = AlertDetailsValidation.AlertSubjectMaxLength;
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = AlertDetailsValidation.AlertMessageMaxLength;
            // Subscribed here, after InitializeComponent, so designer setup does not pass through
            // the byte check.
            this.CustomAlertMessageMemoEdit.EditValueChanging += CustomAlertMessageMemoEdit_EditValueChanging;
        }

        /// <summary>
        /// Check if AlertSubject textbox value and AlertMessage memo box value are valid.
        /// </summary>
        /// <returns>true if valid</returns>
        public bool ValidateAlerts()
        {
            // The custom subject is checked only when the default subject is unchecked and its
            // editor row is shown through ShowAlertSubject. A hidden editor is never validated,
            // whatever it holds.
            if (!this.AlertSubjectCheckEdit.Checked && this.layoutControlItem3.Visibility == LayoutVisibility.Always)
            {
                String AlertSubject = this.CustomAlertSubjectTextEdit.Text;
                // The Trim test also rejects a subject made only of spaces.
                if (String.IsNullOrEmpty(AlertSubject) || String.IsNullOrEmpty(AlertSubject.Trim()))
                {
                    ILMessageBox.Show(ILResources.GetString("FileSplit_AlertSubjectIsEmpty"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (!String.IsNullOrEmpty(AlertSubject) && AlertSubject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
                {
                    ILMessageBox.Show(ILResources.GetString("FileSplit_AlertSubjectExceedsMaxLength"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // The message is checked only for length, so an empty custom message passes.
            if (!this.AlertNoteCheckEdit.Checked && this.layoutControlItem9.Visibility == LayoutVisibility.Always)
            {
                String AlertMessage = this.CustomAlertMessageMemoEdit.Text;
                if (!String.IsNullOrEmpty(AlertMessage) && AlertMessage.Length > AlertDetailsValidation.AlertMessageMaxLength)
                {
                    ILMessageBox.Show(ILResources.GetString("FileSplit_AlertMessageExceedsMaxLength"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Also reached when both alert editors are hidden or both defaults are checked.
            return true;
        }

        /// <summary>
        /// Handle custom handling of EditValueChanging method for CustomAlertMessageMemoEdit control
        /// </summary>
        private void CustomAlertMessageMemoEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Rejects the whole pending change, leaving the previous text in place, when its UTF-8
            // form is longer than AlertMessageMaxBytesLength. MaxLength counts characters, not
            // bytes: "é" is one character but two UTF-8 bytes, so text under the character cap can
            // still exceed the byte cap.
            if (e.NewValue != null)
            {
                System.Text.UTF8Encoding encoding = new UTF8Encoding();
                var bytes = encoding.GetBytes(e.NewValue as string);
                if (bytes != null && bytes.Length > AlertDetailsValidation.AlertMessageMaxBytesLength)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Distribution Settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionSettingsUIObject Data
        {
            set
            {
                this.selectedDistributionSetting = value;
                // The binding source is assigned before StorePdf is read, so the enabled state
                // below follows the newly bound IsSaveLocally value.
                this.distributionSettingsUIObjectBindingSource.DataSource = value;

                // With null data, the folder controls and the error mark keep their previous
                // state.
                if (this.selectedDistributionSetting != null)
                {
                    if (this.StorePdf.Checked)
                    {
                        this.txtFolderPath.Enabled = true;
                        this.btnBrowse.Enabled = true;
                    }
                    else
                    {
                        this.txtFolderPath.Enabled = false;
                        this.btnBrowse.Enabled = false;
                    }
                    // Shows the LocalPath column error of the new data, or clears the mark when
                    // that error is empty.
                    this.settingsErrorProvider.SetError(this.txtFolderPath, this.selectedDistributionSetting.GetColumnError("LocalPath"));
                }
            }

            get
            {
                return this.selectedDistributionSetting;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Value Sets combo box should be visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InWizard
        {
            get
            {
                return this.inWizard;
            }

            set
            {
                // The value set combo, Go and Save as set are hidden whatever the value is. Only
                // Save, Default and the spacer beside them depend on the wizard flag.
                this.inWizard = value;
                this.ItemForValueSets.Visibility = LayoutVisibility.Never;
                this.ItemForGo.Visibility = LayoutVisibility.Never;
                this.ItemForSaveAsSetButton.Visibility = LayoutVisibility.Never;
                this.ItemForSave.Visibility = this.inWizard ? LayoutVisibility.Never : LayoutVisibility.Always;
                this.ItemForDefault.Visibility = this.inWizard ? LayoutVisibility.Never : LayoutVisibility.Always;
                this.emptySpaceItem3.Visibility = LayoutVisibility.Never;
                this.emptySpaceItem2.Visibility = this.inWizard ? LayoutVisibility.Never : LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Browse for a local folder.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            this.OpenDataFileDialog();
        }

        /// <summary>
        /// Open data file dialog.
        /// </summary>
        private void OpenDataFileDialog()
        {
            // The root folder is reset on every open, so browsing always starts from the desktop.
            this.localFolderOpenDialog.RootFolder = System.Environment.SpecialFolder.Desktop;

            DialogResult result = this.localFolderOpenDialog.ShowDialog(this);
            // A cancelled dialog leaves LocalPath unchanged.
            if (result != DialogResult.OK)
            {
                return;
            }

            if (this.selectedDistributionSetting != null)
            {
                // The path text box is read-only, so this is the only way this view sets
                // LocalPath. The new value is written to the settings object, not to the control.
                this.selectedDistributionSetting.LocalPath = CommonUtilities.GetFullPathIO(this.localFolderOpenDialog.SelectedPath);
            }
        }

        /// <summary>
        /// On Load Event.
        /// Disable the local path and save controls.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void EditValueSet_Load(object sender, EventArgs e)
        {
            // Runs when the control first loads. From here the folder controls and save buttons
            // stay disabled until StorePdf changes or data is set.
            this.txtFolderPath.Enabled = false;
            this.btnBrowse.Enabled = false;
            this.btnSave.Enabled = false;
            this.btnSaveAsSet.Enabled = false;
        }

        /// <summary>
        /// Gets or sets the current Action item.
        /// </summary>
        public DistributionSettingsAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }

            set
            {
                this.currentAction = value;
            }
        }

        /// <summary>
        /// Handle Save Selection.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save is disabled before the event is raised, so it cannot be raised twice for one
            // change. Only StorePdf_CheckedChanged enables it again.
            this.btnSave.Enabled = false;
            // Handlers of ProcessAction read CurrentAction to tell Save, SaveAsSet and Go apart,
            // so it must be set before raising.
            this.CurrentAction = DistributionSettingsAction.Save;

            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handle checkbox changed event
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void StorePdf_CheckedChanged(object sender, EventArgs e)
        {
            // Save buttons are enabled only once data is loaded. This handler and Go are the only
            // places in this view that change their state.
            if (this.selectedDistributionSetting != null)
            {
                this.btnSave.Enabled = true;
                this.btnSaveAsSet.Enabled = true;
            }

            if (this.StorePdf.Checked)
            {
                this.txtFolderPath.Enabled = true;
                this.btnBrowse.Enabled = true;
            }
            else
            {
                this.txtFolderPath.Enabled = false;
                this.btnBrowse.Enabled = false;
            }
        }

        /// <summary>
        /// Raise the save as set action.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void btnSaveAsSet_Click(object sender, EventArgs e)
        {
            // Unlike Save, this button stays enabled after the event is raised.
            this.CurrentAction = DistributionSettingsAction.SaveNew;

            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show alert subject].
        /// </summary>
        /// <value><c>true</c> if [show alert subject]; otherwise, <c>false</c>.</value>
        public bool ShowAlertSubject
        {
            set
            {
                // Visibility of this row also decides whether ValidateAlerts checks the custom
                // subject.
                if (value == true)
                {
                    this.layoutControlItem3.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem3.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show alert message].
        /// </summary>
        /// <value><c>true</c> if [show alert message]; otherwise, <c>false</c>.</value>
        public bool ShowAlertMessage
        {
            set
            {
                // Visibility of this row also decides whether ValidateAlerts checks the custom
                // message length.
                if (value == true)
                {
                    this.layoutControlItem9.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem9.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show alert subject label].
        /// </summary>
        /// <value><c>true</c> if [show alert subject label]; otherwise, <c>false</c>.</value>
        public bool ShowAlertSubjectLabel
        {
            set
            {
                if (value == true)
                {
                    this.layoutControlItem2.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem2.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show alert message label].
        /// </summary>
        /// <value><c>true</c> if [show alert message label]; otherwise, <c>false</c>.</value>
        public bool ShowAlertMessageLabel
        {
            set
            {
                if (value == true)
                {
                    this.layoutControlItem6.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem6.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show alert label].
        /// </summary>
        /// <value><c>true</c> if [show alert label]; otherwise, <c>false</c>.</value>
        public bool ShowAlertLabel
        {
            set
            {
                if (value == true)
                {
                    this.layoutControlItem12.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem12.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [show deliver immediately label].
        /// </summary>
        /// <value><c>true</c> if [show deliver immediately label]; otherwise, <c>false</c>.</value>
        public bool ShowDeliverImmediatelyLabel
        {
            set
            {
                if (value == true)
                {
                    this.layoutControlItem13.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem13.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Clear any selections
        /// </summary>
        public void ClearSelections()
        {
            // These check boxes are bound with OnPropertyChanged, so clearing them also writes
            // false into the bound settings object. Unchecking StorePdf raises
            // StorePdf_CheckedChanged, which disables the folder controls.
            this.chkCreateFolder.Checked = false;
            this.chkGroup.Checked = false;
            this.StorePdf.Checked = false;
            this.txtFolderPath.Text = "";
            this.chkDefault.Checked = false;
        }

        /// <summary>
        /// Handle Go Selection.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void btnGo_Click(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionSettingsAction.Go;

            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, new EventArgs());
            }

            // The save buttons are disabled only after the handlers have returned.
            this.btnSave.Enabled = false;
            this.btnSaveAsSet.Enabled = false;
        }
    }
}
