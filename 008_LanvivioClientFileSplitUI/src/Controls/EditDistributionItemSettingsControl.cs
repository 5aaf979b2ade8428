/*
 * Edits the settings of one DistributionItemUIObject in a DevExpress DataLayoutControl whose
 * editors are bound, through distributionItemUIObjectBindingSource, to that object's properties
 * with OnPropertyChanged updates. Callers assign WorkspaceList and GroupList to fill the workspace
 * and group pickers, then CurrentData to rebind the form. That setter shows or hides layout rows
 * from the item's Show* and IsFlupEnabled flags and copies the item's column errors onto the
 * editors. When the workspace changes, the same flag logic runs again, and the selected item's
 * image index toggles the publication-title and custom-alert rows. The No printing box is enabled
 * only while the item has both NoSaving and DrmEnabled true, and browse requests go to subscribers
 * of BrowseFolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface.Interfaces;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Controls
{
    public class EditDistributionItemSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The single item being edited. It may be null, in which case the form is bound to an
        /// empty list.
        /// </summary>
        private DistributionItemUIObject currentData;
        /// <summary>
        /// Kept so the getter returns what was assigned. The combo items are rebuilt from it on
        /// every assignment.
        /// </summary>
        private ICollection<WorkspaceUIObject> workspaceList;
        /// <summary>
        /// True only while the CurrentData setter assigns a new data source.
        /// NoSavingCheckEdit_CheckedChanged returns early in that window, so CheckedChanged events
        /// raised as bound values load do not recompute or uncheck No printing mid-rebind.
        /// </summary>
        private bool isLayoutControlBinding = false;

        /// <summary>
        /// Raised by the Browse button with the current item as sender, which may be null, and
        /// EventArgs.Empty. Subscribers run synchronously while the button is disabled.
        /// </summary>
        public event EventHandler<EventArgs> BrowseFolder;

        [DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public ICollection<WorkspaceUIObject> WorkspaceList
        {
            get { return this.workspaceList; }
            set
            {
                // The field must be stored before loading, because LoadWorkspacesComboBoxValues
                // reads the field, not the value.
                this.workspaceList = value;
                this.LoadWorkspacesComboBoxValues();
            }
        }

        [DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public ICollection<GroupUIObject> GroupList
        {
            // Write-only. The groups are not kept; only their names are copied into the group
            // combo, so the bound GroupName string is all the item stores.
            set
            {
                this.LoadGroupComboBoxValues(value);
            }
        }

        [DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public DistributionItemUIObject CurrentData
        {
            get { return this.currentData; }
            set
            {

                // Detaching first makes the layout control drop its bindings to the previous item
                // before the new list is attached.
                this.settingsDataLayoutControl.DataSource = null;
                this.currentData = value;
                // Wrapping the item in a one-element BindingList gives the layout control a list
                // source. A null item yields an empty list rather than a null source.
                BindingList<DistributionItemUIObject> distItemUIObjectList = new BindingList<DistributionItemUIObject>();

                if (this.currentData != null)
                {
                    distItemUIObjectList.Add(this.currentData);
                }

                isLayoutControlBinding = true;
                this.settingsDataLayoutControl.DataSource = distItemUIObjectList;
                isLayoutControlBinding = false;

                // All visibility and enable changes below are skipped for a null item, so the rows
                // keep whatever state the previous item left.
                if (this.currentData != null)
                {
                    // The spacer and the checkbox sit side by side in
                    // FolderPermissonsControlsGroup. They are toggled together so the checkbox
                    // keeps its 90-pixel indent.
                    if (this.currentData.ShowApplyFolderPermissionsOption)
                    {
                        emptySpaceItemFP.Visibility = LayoutVisibility.Always;
                        ItemForFolderPermissionCheckEdit.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        emptySpaceItemFP.Visibility = LayoutVisibility.Never;
                        ItemForFolderPermissionCheckEdit.Visibility = LayoutVisibility.Never;
                    }


                    // Five alert rows follow ShowCustomizingAlertsOption.
                    // WorkspaceNameComboBoxEdit_EditValueChanged later resets four of them (all
                    // but the override-preference row) by workspace image index.
                    if (this.currentData.ShowCustomizingAlertsOption)
                    {
                        ItemForAlertNoteCheckEdit.Visibility = LayoutVisibility.Always;
                        ItemForAlertNoteMemo.Visibility = LayoutVisibility.Always;
                        ItemForAlertSubjectCheckEdit.Visibility = LayoutVisibility.Always;
                        ItemForCustomAlertSubjectTextEdit.Visibility = LayoutVisibility.Always;
                        ItemForOverrideAlertPreferenceCheckEdit.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        ItemForAlertNoteCheckEdit.Visibility = LayoutVisibility.Never;
                        ItemForAlertNoteMemo.Visibility = LayoutVisibility.Never;
                        ItemForAlertSubjectCheckEdit.Visibility = LayoutVisibility.Never;
                        ItemForCustomAlertSubjectTextEdit.Visibility = LayoutVisibility.Never;
                        ItemForOverrideAlertPreferenceCheckEdit.Visibility = LayoutVisibility.Never;
                    }

                    if (this.currentData.ShowDelayPermissionsOption)
                    {
                        ItemForAssignPermissionOnExecution.Visibility = LayoutVisibility.Always;
                        ItemForPermissioOnExecHint.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        ItemForAssignPermissionOnExecution.Visibility = LayoutVisibility.Never;
                        ItemForPermissioOnExecHint.Visibility = LayoutVisibility.Never;
                    }
                    // These two Enabled values are also data-bound in InitializeComponent to
                    // EffectiveDateEnabled and DrmEnabled. Setting them here applies the current
                    // values right after rebinding.
                    this.EffectiveDateDateEdit.Enabled = this.currentData.EffectiveDateEnabled;
                    this.NoSavingCheckEdit.Enabled = this.currentData.DrmEnabled;

                    // Example: IsFlupEnabled true gives Never, which hides the permission and
                    // protection groups, the Browse button and the group name row. False shows all
                    // four.
                    LayoutVisibility lVis = this.currentData.IsFlupEnabled ? LayoutVisibility.Never : LayoutVisibility.Always;
                    this.PermissionControlsGroup.Visibility = lVis;
                    this.ProtectionControlsGroup.Visibility = lVis;
                    this.ItemForBrowseButton.Visibility = lVis;
                    this.ItemForGroupName.Visibility = lVis;
                    // ShowAlertSection governs the whole Alerts group, including the alert rows
                    // toggled above.
                    this.AlertsGroup.Visibility = this.currentData.ShowAlertSection ? LayoutVisibility.Always : LayoutVisibility.Never;
                    this.WorkspaceNameComboBoxEdit.Enabled = this.currentData.AllowWorkspaceSelection;
                }

                // This also runs for a null item, where it only clears the previous errors.
                this.SetErrorMessages();
            }
        }

        public EditDistributionItemSettingsControl()
        {
            // InitializeComponent must run first, because the lines below overwrite the designer's
            // captions and limits on the editors it creates.
            InitializeComponent();

            this.settingsDataLayoutControl.AllowCustomizationMenu = false;

            this.BrowseButton.Text = Resources.EDISC_Browse;
            this.UploadCheckEdit.Text = Resources.EDISC_Yes;
            this.OverrideAlertPreferenceCheckEdit.Text = Resources.EDISC_OverrideAlertPreference;
            this.GroupPermissionMessageLabel.Text = Resources.EDISC_AssignPermissionHint;
            this.UseFolderPermissionsCheckEdit.Text = Resources.EDISC_AssignFolderPermissions; 
            this.AssignPermissionOnExecutionCheckEdit.Text = Resources.EDISC_AssignPermissionOnExec;
            this.PermissionOnExecHintLabel.Text = Resources.EDISC_AssignPermissionOnExecHint;
            this.GroupPermissionLabel.Text = Resources.EDISC_AssignPermissionsPrefix;
            this.PermissionSuffixLabel.Text = Resources.EDISC_AssignPermissionsSuffix;
            this.EffectiveDateLabel.Text = Resources.EDISC_EffectiveDate;
            this.PermissionLabel.Text = Resources.EDISC_Permission;
            this.protectionLabel.Text = Resources.EDISC_Protection;
            this.AlertSubjectCheckEdit.Text = Resources.DSV_UseDefaultAlertSubject;
            this.AlertNoteCheckEdit.Text = Resources.DSV_UseDefaultAlertNote;
            this.SendAlertLabel.Text = Resources.EDISC_SendAlert;

            // These limits replace the designer's 255 and 2500 characters. The memo also has a
            // byte limit, enforced by the handler attached on the next line.
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = AlertDetailsValidation.AlertSubjectMaxLength;
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = AlertDetailsValidation.AlertMessageMaxLength;
            this.CustomAlertMessageMemoEdit.EditValueChanging += new ChangingEventHandler(this.CustomAlertMessageMemoEdit_EditValueChanging);

            // These images are appended after the ones loaded from the designer's resource stream.
            // Workspace items pick images by (int)WorkspaceType, so the image order is tied to
            // that enum's values.
            this.workspaceImageCollection.AddImage(Resources.HtmlEnabledWorkspace);
            this.workspaceImageCollection.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);
        }

        /// <summary>
        /// Runs when the control loads. It assigns currentData directly, not the one-item list the
        /// CurrentData setter uses, and then builds the fixed combo lists.
        /// </summary>
        private void EditDistributionItemSettingsControl_Load(object sender, EventArgs e)
        {
            this.settingsDataLayoutControl.DataSource = this.currentData;
            this.LoadComboBoxValues();
        }

        /// <summary>
        /// Rebuilds the permission and alert choices from the enums, clearing first so repeated
        /// loads do not duplicate them. Each item's value is the enum member, which the bound
        /// Permission and SendAlert properties receive.
        /// </summary>
        private void LoadComboBoxValues()
        {
            this.PermissionComboBoxEdit.Properties.Items.Clear();
            this.PermissionComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(
                Lanvivio.Common.ILResources.ILResources.GetEnumString(FileSplitPermissions.VIEW),
                FileSplitPermissions.VIEW, 0));
            this.PermissionComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(
                Lanvivio.Common.ILResources.ILResources.GetEnumString(FileSplitPermissions.VIEWANDFORWARD),
                FileSplitPermissions.VIEWANDFORWARD, 1));

            this.SendAlertComboBoxEdit.Properties.Items.Clear();
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(
                Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.DONOTSEND),
                SendAlertType.DONOTSEND, 0));
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(
                Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.POSTED),
                SendAlertType.POSTED, 1));
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(
                Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.POSTEDANDARCHIVED),
                SendAlertType.POSTEDANDARCHIVED, 2));

            // Repeats the flag-driven enable and visibility settings of the CurrentData setter,
            // for the case where CurrentData was assigned before the control loaded.
            if (this.currentData != null)
            {
                this.EffectiveDateDateEdit.Enabled = this.currentData.EffectiveDateEnabled;
                this.NoSavingCheckEdit.Enabled = this.currentData.DrmEnabled;

                LayoutVisibility lVis = this.currentData.IsFlupEnabled ? LayoutVisibility.Never : LayoutVisibility.Always;
                this.PermissionControlsGroup.Visibility = lVis;
                this.ProtectionControlsGroup.Visibility = lVis;
                this.ItemForBrowseButton.Visibility = lVis;
                this.ItemForGroupName.Visibility = lVis;

                this.AlertsGroup.Visibility = this.currentData.ShowAlertSection ? LayoutVisibility.Always : LayoutVisibility.Never;
                this.WorkspaceNameComboBoxEdit.Enabled = this.currentData.AllowWorkspaceSelection;
            }
        }

        private void LoadWorkspacesComboBoxValues()
        {
            // Clearing happens before the null check, so assigning null or an empty collection
            // leaves the combo empty.
            this.WorkspaceNameComboBoxEdit.Properties.Items.Clear();

            if (this.workspaceList == null || this.workspaceList.Count < 1)
            {
                return;
            }

            foreach (WorkspaceUIObject ws in this.workspaceList)
            {
                // The item value is WorkspaceId, which the EditValue binding writes to
                // WorkspaceID. The image index is the numeric WorkspaceType; index 1 is what the
                // workspace handlers test to show the publication-title row.
                this.WorkspaceNameComboBoxEdit.Properties.Items.Add(
                    new ImageComboBoxItem(ws.WorkspaceName, ws.WorkspaceId, (int)ws.WorkspaceType));
            }
        }

        private void LoadGroupComboBoxValues(ICollection<GroupUIObject> groupList)
        {
            // As with workspaces, null or empty input leaves the combo empty. Duplicate names are
            // added as separate entries.
            this.GroupNameLookUpEdit.Properties.Items.Clear();

            if (groupList == null || groupList.Count < 1)
            {
                return;
            }

            foreach (GroupUIObject gr in groupList)
            {
                this.GroupNameLookUpEdit.Properties.Items.Add(
                    new ComboBoxItem(gr.GroupName));
            }
        }

        /// <summary>
        /// Copies per-property validation messages from the item onto their editors. ClearErrors
        /// runs first so that a now-valid item, or a null one, shows no stale markers from the
        /// previous item.
        /// </summary>
        private void SetErrorMessages()
        {
            settingsErrorProvider.ClearErrors();

            if (this.currentData != null && !this.currentData.IsValid)
            {
                // The column name strings must match what the item's GetColumnError recognises.
                // The workspace editor uses "WorkspaceID" and the memo uses "AlertNote".
                settingsErrorProvider.SetError(FileNameTextEdit, this.currentData.GetColumnError("FileName"));
                settingsErrorProvider.SetError(FolderNameTextEdit, this.currentData.GetColumnError("FolderName"));
                settingsErrorProvider.SetError(PublicationTitleLookUpEdit, this.currentData.GetColumnError("PublicationTitle"));
                settingsErrorProvider.SetError(WorkspaceNameComboBoxEdit, this.currentData.GetColumnError("WorkspaceID"));
                settingsErrorProvider.SetError(GroupNameLookUpEdit, this.currentData.GetColumnError("GroupName")); 
                settingsErrorProvider.SetError(PermissionComboBoxEdit, this.currentData.GetColumnError("Permission"));
                settingsErrorProvider.SetError(EffectiveDateDateEdit, this.currentData.GetColumnError("EffectiveDate"));
                settingsErrorProvider.SetError(SendAlertComboBoxEdit, this.currentData.GetColumnError("SendAlert"));
                settingsErrorProvider.SetError(CustomAlertSubjectTextEdit, this.currentData.GetColumnError("AlertSubject"));
                settingsErrorProvider.SetError(CustomAlertMessageMemoEdit, this.currentData.GetColumnError("AlertNote"));
            }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // The wait cursor and the disabled button stay in place while subscribers run
            // synchronously. Both are restored after the call returns.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            BrowseButton.Enabled = false;
            // The null check skips raising the event when nobody has subscribed.
            if (this.BrowseFolder != null)
            {
                this.BrowseFolder(this.currentData, EventArgs.Empty);
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            BrowseButton.Enabled = true;
        }

        /// <summary>
        /// Fires when another workspace is picked. It toggles the publication-title row by the
        /// selected image index and reapplies the item's flag-driven settings.
        /// </summary>
        private void WorkspaceNameComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageComboBoxItem comboBoxItem = this.WorkspaceNameComboBoxEdit.SelectedItem as ImageComboBoxItem;
            if (comboBoxItem != null && comboBoxItem.ImageIndex == 1)
            {
                this.ItemForPublicationTitle.Visibility = LayoutVisibility.Always;
            }
            else
            {
                this.ItemForPublicationTitle.Visibility = LayoutVisibility.Never;
            }
            if (this.currentData != null)
            {
                this.EffectiveDateDateEdit.Enabled = this.currentData.EffectiveDateEnabled;
                this.NoSavingCheckEdit.Enabled = this.currentData.DrmEnabled;

                LayoutVisibility lVis = this.currentData.IsFlupEnabled ? LayoutVisibility.Never : LayoutVisibility.Always;
                this.PermissionControlsGroup.Visibility = lVis;
                this.ProtectionControlsGroup.Visibility = lVis;
                this.ItemForBrowseButton.Visibility = lVis;
                this.ItemForGroupName.Visibility = lVis;

                this.AlertsGroup.Visibility = this.currentData.ShowAlertSection ? LayoutVisibility.Always : LayoutVisibility.Never;
                this.WorkspaceNameComboBoxEdit.Enabled = this.currentData.AllowWorkspaceSelection;
            }
            else
            {
                // With no item, the date and No saving editors are disabled.
                this.EffectiveDateDateEdit.Enabled = false;
                this.NoSavingCheckEdit.Enabled = false;
            }

            // Example: NoSaving true and DrmEnabled true enable No printing. NoSaving false,
            // DrmEnabled false or a null item disable it, and the lines below then uncheck it.
            this.NoPrintingCheckEdit.Enabled = (this.currentData != null) ? this.currentData.NoSaving && this.currentData.DrmEnabled : false;

            if (!this.NoPrintingCheckEdit.Enabled)
            {
                this.NoPrintingCheckEdit.Checked = false;
            }
            // Unchecking No saving raises its CheckedChanged, which recomputes No printing outside
            // the binding window.
            if (!this.NoSavingCheckEdit.Enabled)
            {
                this.NoSavingCheckEdit.Checked = false;
            }

            // Focus moves to the file name after every workspace change.
            this.FileNameTextEdit.Focus();
        }

        /// <summary>
        /// Runs alongside SelectedIndexChanged on workspace changes and sets the publication-title,
        /// alert-text and No saving state by workspace image index.
        /// </summary>
        private void WorkspaceNameComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxItem comboBoxItem = this.WorkspaceNameComboBoxEdit.SelectedItem as ImageComboBoxItem;
            // For image index 1 the custom alert subject and note rows are hidden and No saving is
            // disabled. The else branch enables No saving only when the item has DrmEnabled true.
            if (comboBoxItem != null && comboBoxItem.ImageIndex == 1)
            {
                this.ItemForPublicationTitle.Visibility = LayoutVisibility.Always;
                this.ItemForAlertNoteCheckEdit.Visibility = LayoutVisibility.Never;
                this.ItemForAlertNoteMemo.Visibility = LayoutVisibility.Never;
                this.ItemForAlertSubjectCheckEdit.Visibility = LayoutVisibility.Never;
                this.ItemForCustomAlertSubjectTextEdit.Visibility = LayoutVisibility.Never;

                this.NoSavingCheckEdit.Enabled = false;
            }
            else
            {
                this.ItemForAlertNoteCheckEdit.Visibility = LayoutVisibility.Always;
                this.ItemForAlertNoteMemo.Visibility = LayoutVisibility.Always;
                this.ItemForAlertSubjectCheckEdit.Visibility = LayoutVisibility.Always;
                this.ItemForCustomAlertSubjectTextEdit.Visibility = LayoutVisibility.Always;

                this.ItemForPublicationTitle.Visibility = LayoutVisibility.Never;

                this.NoSavingCheckEdit.Enabled = (this.currentData != null) ? this.currentData.DrmEnabled : false;
            }

            // Unlike SelectedIndexChanged, this handler does not uncheck No printing when it
            // becomes disabled.
            this.NoPrintingCheckEdit.Enabled = (this.currentData != null) ? this.currentData.NoSaving && this.currentData.DrmEnabled : false;
        }

        /// <summary>
        /// Sets Enabled on up to four ancestors, following Parent links and stopping at the first
        /// null. In WinForms, disabling a container also disables the controls inside it.
        /// </summary>
        private void EnableParentControls(bool enable)
        {
            if (this.Parent != null)
            {
                this.Parent.Enabled = enable;
                if (this.Parent.Parent != null)
                {
                    this.Parent.Parent.Enabled = enable;
                    if (this.Parent.Parent.Parent != null)
                    {
                        this.Parent.Parent.Parent.Enabled = enable;
                        if (this.Parent.Parent.Parent.Parent != null)
                        {
                            this.Parent.Parent.Parent.Parent.Enabled = enable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also wired to OverrideAlertPreferenceCheckEdit.CheckedChanged in InitializeComponent, so
        /// toggling either box recomputes No printing from the item's NoSaving and DrmEnabled.
        /// </summary>
        private void NoSavingCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isLayoutControlBinding)
                return;

            this.NoPrintingCheckEdit.Enabled = (this.currentData != null) ? this.currentData.NoSaving && this.currentData.DrmEnabled : false;

            if (!this.NoPrintingCheckEdit.Enabled)
            {
                this.NoPrintingCheckEdit.Checked = false;
            }
        }

        private void GroupMembersCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void UseFolderPermissionsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the layout control's vertical scroll position to the top. The cast to
        /// ILayoutControl exposes its Scroller.
        /// </summary>
        public void ScrollToTop()
        {
            ((DevExpress.XtraLayout.ILayoutControl)this.settingsDataLayoutControl).Scroller.VScrollPos = 0;
        }

        /// <summary>
        /// Cancels any edit whose text, encoded as UTF-8, would exceed AlertMessageMaxBytesLength,
        /// on top of the character MaxLength. For example, é takes two bytes, so 1,000 of them are
        /// 1,000 characters but 2,000 bytes. A null NewValue passes unchecked.
        /// </summary>
        private void CustomAlertMessageMemoEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                var encoding = new System.Text.UTF8Encoding();

                var bytes = encoding.GetBytes(e.NewValue as string);
                if (bytes != null && bytes.Length > AlertDetailsValidation.AlertMessageMaxBytesLength)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Leaves any tooltip already supplied in place; otherwise it builds one from the hovered
        /// control.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (e.SuperTip != null)
            {
                return;
            }
            e.SuperTip = this.CreateToolTip(e.SelectedControl);
        }

        /// <summary>
        /// Returns an empty SuperToolTip for controls that are not BaseEdit or have no ErrorText.
        /// The editors using this controller are FileName, FolderName, GroupName and
        /// PublicationTitle, and MaxWidth 1000 keeps long messages on fewer lines.
        /// </summary>
        private SuperToolTip CreateToolTip(Control selectedControl)
        {
            SuperToolTip toolTip = new SuperToolTip();
            toolTip.MaxWidth = 1000;
            if (selectedControl != null && selectedControl is BaseEdit)
            {
                string errorText = (selectedControl as BaseEdit).ErrorText;
                if (!string.IsNullOrEmpty(errorText))
                {
                    toolTip.Items.Add(errorText);
                }
            }
            return toolTip;
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root of the form. Every editor is its child, and the CurrentData setter replaces its
        /// DataSource.
        /// </summary>
        private DevExpress.XtraDataLayout.DataLayoutControl settingsDataLayoutControl;
        /// <summary>
        /// IsValidCheckEdit, GroupTextEdit and MappingColumnNameTextEdit are bound, but their
        /// layout items sit in HiddenItems, so they are never shown.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit IsValidCheckEdit;
        /// <summary>
        /// Typed to DistributionItemUIObject at design time; every editor binding in
        /// InitializeComponent goes through it.
        /// </summary>
        private System.Windows.Forms.BindingSource distributionItemUIObjectBindingSource;
        private DevExpress.XtraEditors.ImageComboBoxEdit WorkspaceNameComboBoxEdit;
        private DevExpress.XtraEditors.TextEdit GroupTextEdit;
        private DevExpress.XtraEditors.TextEdit MappingColumnNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FileNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FolderNameTextEdit;
        private DevExpress.XtraEditors.ComboBoxEdit GroupNameLookUpEdit;
        private DevExpress.XtraEditors.TextEdit PublicationTitleLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit UploadCheckEdit;
        private DevExpress.XtraEditors.DateEdit EffectiveDateDateEdit;
        private DevExpress.XtraEditors.CheckEdit NoPrintingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit NoSavingCheckEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit SendAlertComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForIsValid;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForMappingColumnName;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ImageComboBoxEdit PermissionComboBoxEdit;
        /// <summary>
        /// Supplies the workspace combo's SmallImages, and ImageComboBoxItem image indexes point
        /// into it.
        /// </summary>
        private DevExpress.Utils.ImageCollection workspaceImageCollection;
        /// <summary>
        /// Its ContainerControl is this control. SetErrorMessages is the only code here that sets
        /// or clears its errors.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider settingsErrorProvider;
        private DevExpress.XtraEditors.SimpleButton BrowseButton;
        private DevExpress.XtraEditors.CheckEdit OverrideAlertPreferenceCheckEdit;
        private DevExpress.XtraEditors.CheckEdit AlertSubjectCheckEdit;
        private DevExpress.XtraEditors.TextEdit CustomAlertSubjectTextEdit;
        private DevExpress.XtraEditors.CheckEdit AlertNoteCheckEdit;
        private DevExpress.XtraEditors.MemoEdit CustomAlertMessageMemoEdit;
        private DevExpress.XtraEditors.CheckEdit GroupMembersCheckEdit;
        private DevExpress.XtraEditors.LabelControl PermissionLabel;
        private DevExpress.XtraEditors.LabelControl protectionLabel;
        private DevExpress.XtraEditors.LabelControl EffectiveDateLabel;
        private DevExpress.XtraEditors.LabelControl PermissionOnExecHintLabel;
        private DevExpress.XtraEditors.LabelControl GroupPermissionMessageLabel;
        private DevExpress.XtraEditors.CheckEdit AssignPermissionOnExecutionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit UseFolderPermissionsCheckEdit;
        private DevExpress.XtraEditors.LabelControl GroupPermissionLabel;
        private DevExpress.XtraEditors.LabelControl PermissionSuffixLabel;
        private DevExpress.XtraEditors.LabelControl SendAlertLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFileName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFolderName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPublicationTitle;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUpload;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrowseButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private DevExpress.XtraLayout.LayoutControlGroup AlertsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSendAlert;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOverrideAlertPreferenceCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertSubjectCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCustomAlertSubjectTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertNoteCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertNoteMemo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEffectiveDate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEffectiveDateLabel;
        private DevExpress.XtraLayout.LayoutControlGroup ProtectionControlsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProtectionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForNoSaving;
        private DevExpress.XtraLayout.LayoutControlItem ItemForNoPrinting;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlGroup PermissionControlsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermissionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupMemberCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupPermissionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermission;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupPermissionMessage;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAssignPermissionOnExecution;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermissioOnExecHint;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlGroup FolderPermissonsControlsGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemFP;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFolderPermissionCheckEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        /// <summary>
        /// A SuperTip controller whose BeforeShow handler builds error tooltips for the editors
        /// wired to it.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTipController1;

        /// <summary>
        /// The components container owns the binding source, image collection, error provider and
        /// tooltip controller created with it in InitializeComponent. Disposing it releases all
        /// four.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the editors and the layout tree. Each editor gets an EditValue binding, and some
        /// also get an Enabled binding, such as NoSaving to DrmEnabled and PermissionComboBoxEdit
        /// to ApplyPermissions, which keep them in step with the item between explicit refreshes.
        /// Three items go into HiddenItems, and the publication-title row, the folder-permission
        /// row and its spacer start hidden. No printing starts disabled, and the Load, Click,
        /// CheckedChanged, workspace and tooltip handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDistributionItemSettingsControl));
            this.settingsDataLayoutControl = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.SendAlertLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionSuffixLabel = new DevExpress.XtraEditors.LabelControl();
            this.GroupPermissionLabel = new DevExpress.XtraEditors.LabelControl();
            this.EffectiveDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionOnExecHintLabel = new DevExpress.XtraEditors.LabelControl();
            this.protectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.AssignPermissionOnExecutionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.distributionItemUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GroupMembersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.UseFolderPermissionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertMessageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.GroupPermissionMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlertNoteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertSubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AlertSubjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.BrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.IsValidCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.WorkspaceNameComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.workspaceImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.GroupTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.MappingColumnNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupNameLookUpEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.PublicationTitleLookUpEdit = new DevExpress.XtraEditors.TextEdit();
            this.UploadCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EffectiveDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.SendAlertComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.NoPrintingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.NoSavingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PermissionComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.OverrideAlertPreferenceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ItemForIsValid = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForMappingColumnName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUpload = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.AlertsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSendAlert = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOverrideAlertPreferenceCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertSubjectCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCustomAlertSubjectTextEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteMemo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForEffectiveDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForEffectiveDateLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ProtectionControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForProtectionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoSaving = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoPrinting = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.PermissionControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForPermissionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupMemberCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupPermissionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForGroupPermissionMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAssignPermissionOnExecution = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermissioOnExecHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.FolderPermissonsControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItemFP = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForFolderPermissionCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataLayoutControl)).BeginInit();
            this.settingsDataLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AssignPermissionOnExecutionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseFolderPermissionsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MappingColumnNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationTitleLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoPrintingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMappingColumnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlertPreferenceCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSaving)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMemberCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAssignPermissionOnExecution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissioOnExecHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderPermissonsControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderPermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).BeginInit();
            this.SuspendLayout();

            this.settingsDataLayoutControl.Controls.Add(this.SendAlertLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionSuffixLabel);
            this.settingsDataLayoutControl.Controls.Add(this.GroupPermissionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.EffectiveDateLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionOnExecHintLabel);
            this.settingsDataLayoutControl.Controls.Add(this.protectionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.AssignPermissionOnExecutionCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupMembersCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.UseFolderPermissionsCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.CustomAlertMessageMemoEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupPermissionMessageLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.AlertNoteCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.CustomAlertSubjectTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.AlertSubjectCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.BrowseButton);
            this.settingsDataLayoutControl.Controls.Add(this.IsValidCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.WorkspaceNameComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.MappingColumnNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.FileNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.FolderNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupNameLookUpEdit);
            this.settingsDataLayoutControl.Controls.Add(this.PublicationTitleLookUpEdit);
            this.settingsDataLayoutControl.Controls.Add(this.UploadCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.EffectiveDateDateEdit);
            this.settingsDataLayoutControl.Controls.Add(this.SendAlertComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.NoPrintingCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.NoSavingCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.OverrideAlertPreferenceCheckEdit);
            this.settingsDataLayoutControl.DataSource = this.distributionItemUIObjectBindingSource;
            this.settingsDataLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsDataLayoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForIsValid,
            this.ItemForGroup,
            this.ItemForMappingColumnName});
            this.settingsDataLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.settingsDataLayoutControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.settingsDataLayoutControl.Name = "settingsDataLayoutControl";
            this.settingsDataLayoutControl.Root = this.layoutControlGroup1;
            this.settingsDataLayoutControl.Size = new System.Drawing.Size(540, 1023);
            this.settingsDataLayoutControl.TabIndex = 0;
            this.settingsDataLayoutControl.Text = "dataLayoutControl1";

            this.SendAlertLabel.Location = new System.Drawing.Point(109, 474);
            this.SendAlertLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SendAlertLabel.Name = "SendAlertLabel";
            this.SendAlertLabel.Size = new System.Drawing.Size(116, 19);
            this.SendAlertLabel.StyleController = this.settingsDataLayoutControl;
            this.SendAlertLabel.TabIndex = 74;

            this.PermissionSuffixLabel.AutoEllipsis = true;
            this.PermissionSuffixLabel.Location = new System.Drawing.Point(381, 250);
            this.PermissionSuffixLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PermissionSuffixLabel.Name = "PermissionSuffixLabel";
            this.PermissionSuffixLabel.Size = new System.Drawing.Size(21, 19);
            this.PermissionSuffixLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionSuffixLabel.TabIndex = 73;
            this.PermissionSuffixLabel.Text = "file";

            this.GroupPermissionLabel.Location = new System.Drawing.Point(117, 250);
            this.GroupPermissionLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupPermissionLabel.Name = "GroupPermissionLabel";
            this.GroupPermissionLabel.Size = new System.Drawing.Size(182, 19);
            this.GroupPermissionLabel.StyleController = this.settingsDataLayoutControl;
            this.GroupPermissionLabel.TabIndex = 72;
            this.GroupPermissionLabel.Text = " Allow Group Members to";

            this.EffectiveDateLabel.Location = new System.Drawing.Point(7, 415);
            this.EffectiveDateLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.EffectiveDateLabel.Name = "EffectiveDateLabel";
            this.EffectiveDateLabel.Size = new System.Drawing.Size(100, 19);
            this.EffectiveDateLabel.StyleController = this.settingsDataLayoutControl;
            this.EffectiveDateLabel.TabIndex = 71;
            this.EffectiveDateLabel.Text = "Effective date:";

            this.PermissionOnExecHintLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.PermissionOnExecHintLabel.Appearance.Options.UseForeColor = true;
            this.PermissionOnExecHintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PermissionOnExecHintLabel.Location = new System.Drawing.Point(112, 341);
            this.PermissionOnExecHintLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PermissionOnExecHintLabel.Name = "PermissionOnExecHintLabel";
            this.PermissionOnExecHintLabel.Size = new System.Drawing.Size(422, 38);
            this.PermissionOnExecHintLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionOnExecHintLabel.TabIndex = 70;
            this.PermissionOnExecHintLabel.Text = "uncheck this option only if you want to manually activate permissions at a later time.";

            this.protectionLabel.Location = new System.Drawing.Point(7, 385);
            this.protectionLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.protectionLabel.Name = "protectionLabel";
            this.protectionLabel.Size = new System.Drawing.Size(54, 13);
            this.protectionLabel.StyleController = this.settingsDataLayoutControl;
            this.protectionLabel.TabIndex = 57;
            this.protectionLabel.Text = "Protection";

            this.AssignPermissionOnExecutionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AssignPermissionOnExecutionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "CanAssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AssignPermissionOnExecutionCheckEdit.Location = new System.Drawing.Point(92, 316);
            this.AssignPermissionOnExecutionCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.AssignPermissionOnExecutionCheckEdit.Name = "AssignPermissionOnExecutionCheckEdit";
            this.AssignPermissionOnExecutionCheckEdit.Properties.Caption = "assign permissions to the file once it is posted.";
            this.AssignPermissionOnExecutionCheckEdit.Size = new System.Drawing.Size(442, 24);
            this.AssignPermissionOnExecutionCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AssignPermissionOnExecutionCheckEdit.TabIndex = 68;

            this.distributionItemUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionItemUIObject);

            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "ApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "CanApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.Location = new System.Drawing.Point(87, 247);
            this.GroupMembersCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupMembersCheckEdit.Name = "GroupMembersCheckEdit";
            this.GroupMembersCheckEdit.Properties.Caption = "";
            this.GroupMembersCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GroupMembersCheckEdit.Size = new System.Drawing.Size(29, 19);
            this.GroupMembersCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupMembersCheckEdit.TabIndex = 55;
            this.GroupMembersCheckEdit.CheckedChanged += new System.EventHandler(this.GroupMembersCheckEdit_CheckedChanged);

            this.UseFolderPermissionsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "ApplyFolderPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.UseFolderPermissionsCheckEdit.Location = new System.Drawing.Point(92, 113);
            this.UseFolderPermissionsCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.UseFolderPermissionsCheckEdit.Name = "UseFolderPermissionsCheckEdit";
            this.UseFolderPermissionsCheckEdit.Properties.Caption = "only assign groups based on folder permission";
            this.UseFolderPermissionsCheckEdit.Size = new System.Drawing.Size(447, 24);
            this.UseFolderPermissionsCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.UseFolderPermissionsCheckEdit.TabIndex = 68;
            this.UseFolderPermissionsCheckEdit.CheckedChanged += new System.EventHandler(this.UseFolderPermissionsCheckEdit_CheckedChanged);

            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.EditValue = "";
            this.CustomAlertMessageMemoEdit.Enabled = false;
            this.CustomAlertMessageMemoEdit.Location = new System.Drawing.Point(10, 637);
            this.CustomAlertMessageMemoEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CustomAlertMessageMemoEdit.MinimumSize = new System.Drawing.Size(300, 292);
            this.CustomAlertMessageMemoEdit.Name = "CustomAlertMessageMemoEdit";
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = 2500;
            this.CustomAlertMessageMemoEdit.Size = new System.Drawing.Size(521, 377);
            this.CustomAlertMessageMemoEdit.StyleController = this.settingsDataLayoutControl;
            this.CustomAlertMessageMemoEdit.TabIndex = 67;

            this.GroupPermissionMessageLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.GroupPermissionMessageLabel.Appearance.Options.UseForeColor = true;
            this.GroupPermissionMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.GroupPermissionMessageLabel.Location = new System.Drawing.Point(112, 272);
            this.GroupPermissionMessageLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupPermissionMessageLabel.Name = "GroupPermissionMessageLabel";
            this.GroupPermissionMessageLabel.Size = new System.Drawing.Size(427, 38);
            this.GroupPermissionMessageLabel.StyleController = this.settingsDataLayoutControl;
            this.GroupPermissionMessageLabel.TabIndex = 69;
            this.GroupPermissionMessageLabel.Text = "this permission will be applied only to the group identified in this posting.";

            this.PermissionLabel.Location = new System.Drawing.Point(7, 247);
            this.PermissionLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PermissionLabel.Name = "PermissionLabel";
            this.PermissionLabel.Size = new System.Drawing.Size(57, 13);
            this.PermissionLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionLabel.TabIndex = 57;
            this.PermissionLabel.Text = "Permission:";

            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "UseDefaultAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.EditValue = true;
            this.AlertNoteCheckEdit.Location = new System.Drawing.Point(10, 607);
            this.AlertNoteCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.AlertNoteCheckEdit.Name = "AlertNoteCheckEdit";
            this.AlertNoteCheckEdit.Properties.Caption = "Use default Message text";
            this.AlertNoteCheckEdit.Size = new System.Drawing.Size(521, 24);
            this.AlertNoteCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AlertNoteCheckEdit.TabIndex = 42;

            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.EditValue = "";
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(10, 570);
            this.CustomAlertSubjectTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(521, 26);
            this.CustomAlertSubjectTextEdit.StyleController = this.settingsDataLayoutControl;
            this.CustomAlertSubjectTextEdit.TabIndex = 41;

            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "UseDefaultAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.EditValue = true;
            this.AlertSubjectCheckEdit.Location = new System.Drawing.Point(10, 540);
            this.AlertSubjectCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.AlertSubjectCheckEdit.Name = "AlertSubjectCheckEdit";
            this.AlertSubjectCheckEdit.Properties.Caption = "Use default Subject text";
            this.AlertSubjectCheckEdit.Size = new System.Drawing.Size(521, 24);
            this.AlertSubjectCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AlertSubjectCheckEdit.TabIndex = 40;

            this.BrowseButton.Location = new System.Drawing.Point(474, 81);
            this.BrowseButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(60, 22);
            this.BrowseButton.StyleController = this.settingsDataLayoutControl;
            this.BrowseButton.TabIndex = 20;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);

            this.IsValidCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "IsValid", true));
            this.IsValidCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.IsValidCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsValidCheckEdit.Name = "IsValidCheckEdit";
            this.IsValidCheckEdit.Properties.Caption = Resources.EDISC_IsValid;
            this.IsValidCheckEdit.Size = new System.Drawing.Size(0, 24);
            this.IsValidCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.IsValidCheckEdit.TabIndex = 4;

            this.WorkspaceNameComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "WorkspaceID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.WorkspaceNameComboBoxEdit.Location = new System.Drawing.Point(95, 7);
            this.WorkspaceNameComboBoxEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WorkspaceNameComboBoxEdit.Name = "WorkspaceNameComboBoxEdit";
            this.WorkspaceNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkspaceNameComboBoxEdit.Properties.SmallImages = this.workspaceImageCollection;
            this.WorkspaceNameComboBoxEdit.Size = new System.Drawing.Size(439, 26);
            this.WorkspaceNameComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.WorkspaceNameComboBoxEdit.TabIndex = 5;
            this.WorkspaceNameComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.WorkspaceNameComboBoxEdit_SelectedIndexChanged);
            this.WorkspaceNameComboBoxEdit.EditValueChanged += new System.EventHandler(this.WorkspaceNameComboBoxEdit_EditValueChanged);

            this.workspaceImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceImageCollection.ImageStream")));

            this.GroupTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Group", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupTextEdit.Location = new System.Drawing.Point(0, 0);
            this.GroupTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupTextEdit.Name = "GroupTextEdit";
            this.GroupTextEdit.Size = new System.Drawing.Size(0, 26);
            this.GroupTextEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupTextEdit.TabIndex = 6;

            this.MappingColumnNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "MappingColumnName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MappingColumnNameTextEdit.Location = new System.Drawing.Point(0, 0);
            this.MappingColumnNameTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MappingColumnNameTextEdit.Name = "MappingColumnNameTextEdit";
            this.MappingColumnNameTextEdit.Size = new System.Drawing.Size(0, 26);
            this.MappingColumnNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.MappingColumnNameTextEdit.TabIndex = 7;

            this.FileNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "FileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FileNameTextEdit.Location = new System.Drawing.Point(95, 44);
            this.FileNameTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.FileNameTextEdit.Name = "FileNameTextEdit";
            this.FileNameTextEdit.Properties.MaxLength = 255;
            this.FileNameTextEdit.Size = new System.Drawing.Size(439, 26);
            this.FileNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.FileNameTextEdit.TabIndex = 8;
            this.FileNameTextEdit.ToolTipController = this.toolTipController1;

            this.FolderNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "FolderName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FolderNameTextEdit.Location = new System.Drawing.Point(95, 81);
            this.FolderNameTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.FolderNameTextEdit.Name = "FolderNameTextEdit";
            this.FolderNameTextEdit.Properties.ReadOnly = true;
            this.FolderNameTextEdit.Size = new System.Drawing.Size(368, 26);
            this.FolderNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.FolderNameTextEdit.TabIndex = 9;
            this.FolderNameTextEdit.ToolTipController = this.toolTipController1;

            this.GroupNameLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "GroupName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupNameLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableGroup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupNameLookUpEdit.Location = new System.Drawing.Point(95, 143);
            this.GroupNameLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupNameLookUpEdit.Name = "GroupNameLookUpEdit";
            this.GroupNameLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupNameLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.GroupNameLookUpEdit.Size = new System.Drawing.Size(439, 26);
            this.GroupNameLookUpEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupNameLookUpEdit.TabIndex = 10;
            this.GroupNameLookUpEdit.ToolTipController = this.toolTipController1;

            this.PublicationTitleLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "PublicationTitle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PublicationTitleLookUpEdit.Location = new System.Drawing.Point(95, 210);
            this.PublicationTitleLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PublicationTitleLookUpEdit.Name = "PublicationTitleLookUpEdit";
            this.PublicationTitleLookUpEdit.Properties.MaxLength = 150;
            this.PublicationTitleLookUpEdit.Size = new System.Drawing.Size(439, 26);
            this.PublicationTitleLookUpEdit.StyleController = this.settingsDataLayoutControl;
            this.PublicationTitleLookUpEdit.TabIndex = 11;
            this.PublicationTitleLookUpEdit.ToolTipController = this.toolTipController1;

            this.UploadCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Upload", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.UploadCheckEdit.Location = new System.Drawing.Point(92, 180);
            this.UploadCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.UploadCheckEdit.Name = "UploadCheckEdit";
            this.UploadCheckEdit.Properties.Caption = Resources.EDISC_Yes;
            this.UploadCheckEdit.Size = new System.Drawing.Size(442, 24);
            this.UploadCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.UploadCheckEdit.TabIndex = 12;

            this.EffectiveDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "EffectiveDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.EffectiveDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EffectiveDateEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.EffectiveDateDateEdit.EditValue = null;
            this.EffectiveDateDateEdit.Location = new System.Drawing.Point(121, 415);
            this.EffectiveDateDateEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.EffectiveDateDateEdit.Name = "EffectiveDateDateEdit";
            this.EffectiveDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EffectiveDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EffectiveDateDateEdit.Size = new System.Drawing.Size(112, 26);
            this.EffectiveDateDateEdit.StyleController = this.settingsDataLayoutControl;
            this.EffectiveDateDateEdit.TabIndex = 15;

            this.SendAlertComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "SendAlert", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SendAlertComboBoxEdit.Location = new System.Drawing.Point(10, 474);
            this.SendAlertComboBoxEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SendAlertComboBoxEdit.Name = "SendAlertComboBoxEdit";
            this.SendAlertComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SendAlertComboBoxEdit.Size = new System.Drawing.Size(88, 26);
            this.SendAlertComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.SendAlertComboBoxEdit.TabIndex = 18;

            this.NoPrintingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "NoPrinting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoPrintingCheckEdit.Enabled = false;
            this.NoPrintingCheckEdit.Location = new System.Drawing.Point(178, 385);
            this.NoPrintingCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.NoPrintingCheckEdit.Name = "NoPrintingCheckEdit";
            this.NoPrintingCheckEdit.Properties.Caption = Resources.EDISC_NoPrinting;
            this.NoPrintingCheckEdit.Size = new System.Drawing.Size(136, 24);
            this.NoPrintingCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.NoPrintingCheckEdit.TabIndex = 16;

            this.NoSavingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "NoSaving", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoSavingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "DrmEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoSavingCheckEdit.Location = new System.Drawing.Point(89, 385);
            this.NoSavingCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.NoSavingCheckEdit.Name = "NoSavingCheckEdit";
            this.NoSavingCheckEdit.Properties.Caption = Resources.EDISC_NoSaving;
            this.NoSavingCheckEdit.Size = new System.Drawing.Size(78, 24);
            this.NoSavingCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.NoSavingCheckEdit.TabIndex = 17;
            this.NoSavingCheckEdit.CheckedChanged += new System.EventHandler(this.NoSavingCheckEdit_CheckedChanged);

            this.PermissionComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Permission", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "ApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionComboBoxEdit.Location = new System.Drawing.Point(305, 247);
            this.PermissionComboBoxEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PermissionComboBoxEdit.Name = "PermissionComboBoxEdit";
            this.PermissionComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PermissionComboBoxEdit.Size = new System.Drawing.Size(75, 26);
            this.PermissionComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.PermissionComboBoxEdit.TabIndex = 19;

            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "OverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.OverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(10, 505);
            this.OverrideAlertPreferenceCheckEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OverrideAlertPreferenceCheckEdit.Name = "OverrideAlertPreferenceCheckEdit";
            this.OverrideAlertPreferenceCheckEdit.Properties.Caption = "Override alert preference";
            this.OverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(526, 24);
            this.OverrideAlertPreferenceCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.OverrideAlertPreferenceCheckEdit.TabIndex = 17;
            this.OverrideAlertPreferenceCheckEdit.CheckedChanged += new System.EventHandler(this.NoSavingCheckEdit_CheckedChanged);

            this.ItemForIsValid.Control = this.IsValidCheckEdit;
            this.ItemForIsValid.CustomizationFormText = "IsValid";
            this.ItemForIsValid.Location = new System.Drawing.Point(0, 0);
            this.ItemForIsValid.Name = "ItemForIsValid";
            this.ItemForIsValid.Size = new System.Drawing.Size(0, 0);
            this.ItemForIsValid.Text = "IsValid";
            this.ItemForIsValid.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsValid.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsValid.TextToControlDistance = 0;
            this.ItemForIsValid.TextVisible = false;

            this.ItemForGroup.Control = this.GroupTextEdit;
            this.ItemForGroup.CustomizationFormText = "Group";
            this.ItemForGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForGroup.Name = "ItemForGroup";
            this.ItemForGroup.Size = new System.Drawing.Size(0, 0);
            this.ItemForGroup.Text = "Group";
            this.ItemForGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroup.TextSize = new System.Drawing.Size(50, 20);

            this.ItemForMappingColumnName.Control = this.MappingColumnNameTextEdit;
            this.ItemForMappingColumnName.CustomizationFormText = "MappingColumnName";
            this.ItemForMappingColumnName.Location = new System.Drawing.Point(0, 0);
            this.ItemForMappingColumnName.Name = "ItemForMappingColumnName";
            this.ItemForMappingColumnName.Size = new System.Drawing.Size(0, 0);
            this.ItemForMappingColumnName.Text = "MappingColumnName";
            this.ItemForMappingColumnName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForMappingColumnName.TextSize = new System.Drawing.Size(50, 20);

            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFileName,
            this.ItemForFolderName,
            this.ItemForGroupName,
            this.ItemForPublicationTitle,
            this.ItemForUpload,
            this.ItemForBrowseButton,
            this.ItemForWorkspaceName,
            this.AlertsGroup,
            this.ItemForEffectiveDate,
            this.emptySpaceItem5,
            this.ItemForEffectiveDateLabel,
            this.ProtectionControlsGroup,
            this.PermissionControlsGroup,
            this.FolderPermissonsControlsGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(540, 1023);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;

            this.ItemForFileName.Control = this.FileNameTextEdit;
            this.ItemForFileName.CustomizationFormText = Resources.EDISC_FileName;
            this.ItemForFileName.Location = new System.Drawing.Point(0, 37);
            this.ItemForFileName.Name = "ItemForFileName";
            this.ItemForFileName.Size = new System.Drawing.Size(538, 37);
            this.ItemForFileName.Text = Resources.EDISC_FileName;
            this.ItemForFileName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForFileName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileName.TextSize = new System.Drawing.Size(83, 20);

            this.ItemForFolderName.Control = this.FolderNameTextEdit;
            this.ItemForFolderName.CustomizationFormText = Resources.EDISC_FolderName;
            this.ItemForFolderName.Location = new System.Drawing.Point(0, 74);
            this.ItemForFolderName.Name = "ItemForFolderName";
            this.ItemForFolderName.Size = new System.Drawing.Size(467, 37);
            this.ItemForFolderName.Text = Resources.EDISC_FolderName;
            this.ItemForFolderName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForFolderName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderName.TextSize = new System.Drawing.Size(83, 20);

            this.ItemForGroupName.Control = this.GroupNameLookUpEdit;
            this.ItemForGroupName.CustomizationFormText = Resources.EDISC_GroupName;
            this.ItemForGroupName.Location = new System.Drawing.Point(0, 136);
            this.ItemForGroupName.Name = "ItemForGroupName";
            this.ItemForGroupName.Size = new System.Drawing.Size(538, 37);
            this.ItemForGroupName.Text = Resources.EDISC_GroupName;
            this.ItemForGroupName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForGroupName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupName.TextSize = new System.Drawing.Size(83, 20);

            this.ItemForPublicationTitle.Control = this.PublicationTitleLookUpEdit;
            this.ItemForPublicationTitle.CustomizationFormText = Resources.EDISC_PublicationTitle;
            this.ItemForPublicationTitle.Location = new System.Drawing.Point(0, 203);
            this.ItemForPublicationTitle.Name = "ItemForPublicationTitle";
            this.ItemForPublicationTitle.Size = new System.Drawing.Size(538, 37);
            this.ItemForPublicationTitle.Text = Resources.EDISC_PublicationTitle;
            this.ItemForPublicationTitle.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForPublicationTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPublicationTitle.TextSize = new System.Drawing.Size(83, 20);
            this.ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.ItemForUpload.Control = this.UploadCheckEdit;
            this.ItemForUpload.CustomizationFormText = Resources.EDISC_Upload;
            this.ItemForUpload.Location = new System.Drawing.Point(0, 173);
            this.ItemForUpload.MaxSize = new System.Drawing.Size(0, 30);
            this.ItemForUpload.MinSize = new System.Drawing.Size(149, 30);
            this.ItemForUpload.Name = "ItemForUpload";
            this.ItemForUpload.Size = new System.Drawing.Size(538, 30);
            this.ItemForUpload.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForUpload.Text = Resources.EDISC_Upload;
            this.ItemForUpload.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForUpload.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForUpload.TextSize = new System.Drawing.Size(80, 20);

            this.ItemForBrowseButton.Control = this.BrowseButton;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem1";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(467, 74);
            this.ItemForBrowseButton.MaxSize = new System.Drawing.Size(71, 33);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(71, 33);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(71, 37);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.Text = "ItemForBrowseButton";
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextToControlDistance = 0;
            this.ItemForBrowseButton.TextVisible = false;

            this.ItemForWorkspaceName.Control = this.WorkspaceNameComboBoxEdit;
            this.ItemForWorkspaceName.CustomizationFormText = Resources.EDISC_WorkspaceName;
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(538, 37);
            this.ItemForWorkspaceName.Text = Resources.EDISC_WorkspaceName;
            this.ItemForWorkspaceName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(83, 20);

            this.AlertsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.AlertsGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AlertsGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.AlertsGroup.AppearanceGroup.Options.UseFont = true;
            this.AlertsGroup.CustomizationFormText = "Alerts";
            this.AlertsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSendAlert,
            this.ItemForOverrideAlertPreferenceCheckEdit,
            this.ItemForAlertSubjectCheckEdit,
            this.ItemForCustomAlertSubjectTextEdit,
            this.ItemForAlertNoteCheckEdit,
            this.ItemForAlertNoteMemo,
            this.layoutControlItem2,
            this.emptySpaceItem3});
            this.AlertsGroup.Location = new System.Drawing.Point(0, 439);
            this.AlertsGroup.Name = "AlertsGroup";
            this.AlertsGroup.Size = new System.Drawing.Size(538, 582);
            this.AlertsGroup.Text = "Alerts";

            this.ItemForSendAlert.Control = this.SendAlertComboBoxEdit;
            this.ItemForSendAlert.CustomizationFormText = Resources.EDISC_SendAlert;
            this.ItemForSendAlert.Location = new System.Drawing.Point(0, 0);
            this.ItemForSendAlert.MaxSize = new System.Drawing.Size(99, 31);
            this.ItemForSendAlert.MinSize = new System.Drawing.Size(99, 31);
            this.ItemForSendAlert.Name = "ItemForSendAlert";
            this.ItemForSendAlert.Size = new System.Drawing.Size(99, 31);
            this.ItemForSendAlert.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSendAlert.Text = Resources.EDISC_SendAlert;
            this.ItemForSendAlert.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForSendAlert.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSendAlert.TextToControlDistance = 0;
            this.ItemForSendAlert.TextVisible = false;

            this.ItemForOverrideAlertPreferenceCheckEdit.Control = this.OverrideAlertPreferenceCheckEdit;
            this.ItemForOverrideAlertPreferenceCheckEdit.CustomizationFormText = "layoutControlItem1";
            this.ItemForOverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(0, 31);
            this.ItemForOverrideAlertPreferenceCheckEdit.Name = "ItemForOverrideAlertPreferenceCheckEdit";
            this.ItemForOverrideAlertPreferenceCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 5, 5);
            this.ItemForOverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(532, 35);
            this.ItemForOverrideAlertPreferenceCheckEdit.Text = "ItemForOverrideAlertPreferenceCheckEdit";
            this.ItemForOverrideAlertPreferenceCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForOverrideAlertPreferenceCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOverrideAlertPreferenceCheckEdit.TextToControlDistance = 0;
            this.ItemForOverrideAlertPreferenceCheckEdit.TextVisible = false;

            this.ItemForAlertSubjectCheckEdit.Control = this.AlertSubjectCheckEdit;
            this.ItemForAlertSubjectCheckEdit.CustomizationFormText = "layoutControlItem2";
            this.ItemForAlertSubjectCheckEdit.Location = new System.Drawing.Point(0, 66);
            this.ItemForAlertSubjectCheckEdit.Name = "ItemForAlertSubjectCheckEdit";
            this.ItemForAlertSubjectCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.ItemForAlertSubjectCheckEdit.Size = new System.Drawing.Size(532, 30);
            this.ItemForAlertSubjectCheckEdit.Text = "ItemForAlertSubjectCheckEdit";
            this.ItemForAlertSubjectCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertSubjectCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertSubjectCheckEdit.TextToControlDistance = 0;
            this.ItemForAlertSubjectCheckEdit.TextVisible = false;

            this.ItemForCustomAlertSubjectTextEdit.Control = this.CustomAlertSubjectTextEdit;
            this.ItemForCustomAlertSubjectTextEdit.CustomizationFormText = "layoutControlItem3";
            this.ItemForCustomAlertSubjectTextEdit.Location = new System.Drawing.Point(0, 96);
            this.ItemForCustomAlertSubjectTextEdit.Name = "ItemForCustomAlertSubjectTextEdit";
            this.ItemForCustomAlertSubjectTextEdit.Size = new System.Drawing.Size(532, 37);
            this.ItemForCustomAlertSubjectTextEdit.Text = "ItemForCustomAlertSubjectTextEdit";
            this.ItemForCustomAlertSubjectTextEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCustomAlertSubjectTextEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCustomAlertSubjectTextEdit.TextToControlDistance = 0;
            this.ItemForCustomAlertSubjectTextEdit.TextVisible = false;

            this.ItemForAlertNoteCheckEdit.Control = this.AlertNoteCheckEdit;
            this.ItemForAlertNoteCheckEdit.CustomizationFormText = "layoutControlItem4";
            this.ItemForAlertNoteCheckEdit.Location = new System.Drawing.Point(0, 133);
            this.ItemForAlertNoteCheckEdit.Name = "ItemForAlertNoteCheckEdit";
            this.ItemForAlertNoteCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.ItemForAlertNoteCheckEdit.Size = new System.Drawing.Size(532, 30);
            this.ItemForAlertNoteCheckEdit.Text = "ItemForAlertNoteCheckEdit";
            this.ItemForAlertNoteCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertNoteCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteCheckEdit.TextToControlDistance = 0;
            this.ItemForAlertNoteCheckEdit.TextVisible = false;

            this.ItemForAlertNoteMemo.Control = this.CustomAlertMessageMemoEdit;
            this.ItemForAlertNoteMemo.CustomizationFormText = "layoutControlItem5";
            this.ItemForAlertNoteMemo.Location = new System.Drawing.Point(0, 163);
            this.ItemForAlertNoteMemo.Name = "ItemForAlertNoteMemo";
            this.ItemForAlertNoteMemo.Size = new System.Drawing.Size(532, 388);
            this.ItemForAlertNoteMemo.Text = "ItemForAlertNoteMemo";
            this.ItemForAlertNoteMemo.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertNoteMemo.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteMemo.TextToControlDistance = 0;
            this.ItemForAlertNoteMemo.TextVisible = false;

            this.layoutControlItem2.Control = this.SendAlertLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(99, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(127, 31);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;

            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(226, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(306, 31);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);

            this.ItemForEffectiveDate.Control = this.EffectiveDateDateEdit;
            this.ItemForEffectiveDate.CustomizationFormText = Resources.EDISC_EffectiveDate;
            this.ItemForEffectiveDate.Location = new System.Drawing.Point(111, 408);
            this.ItemForEffectiveDate.MaxSize = new System.Drawing.Size(126, 31);
            this.ItemForEffectiveDate.MinSize = new System.Drawing.Size(126, 31);
            this.ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            this.ItemForEffectiveDate.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 5, 5, 5);
            this.ItemForEffectiveDate.Size = new System.Drawing.Size(126, 31);
            this.ItemForEffectiveDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEffectiveDate.Text = Resources.EDISC_EffectiveDate;
            this.ItemForEffectiveDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEffectiveDate.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEffectiveDate.TextToControlDistance = 0;
            this.ItemForEffectiveDate.TextVisible = false;

            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(237, 408);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(301, 31);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);

            this.ItemForEffectiveDateLabel.Control = this.EffectiveDateLabel;
            this.ItemForEffectiveDateLabel.CustomizationFormText = "layoutControlItem10";
            this.ItemForEffectiveDateLabel.Location = new System.Drawing.Point(0, 408);
            this.ItemForEffectiveDateLabel.Name = "ItemForEffectiveDateLabel";
            this.ItemForEffectiveDateLabel.Size = new System.Drawing.Size(111, 31);
            this.ItemForEffectiveDateLabel.Text = "ItemForEffectiveDateLabel";
            this.ItemForEffectiveDateLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEffectiveDateLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEffectiveDateLabel.TextToControlDistance = 0;
            this.ItemForEffectiveDateLabel.TextVisible = false;

            this.ProtectionControlsGroup.CustomizationFormText = "ProtectionControlsGroup";
            this.ProtectionControlsGroup.GroupBordersVisible = false;
            this.ProtectionControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForProtectionLabel,
            this.ItemForNoSaving,
            this.ItemForNoPrinting,
            this.emptySpaceItem8,
            this.emptySpaceItem6});
            this.ProtectionControlsGroup.Location = new System.Drawing.Point(0, 378);
            this.ProtectionControlsGroup.Name = "ProtectionControlsGroup";
            this.ProtectionControlsGroup.Size = new System.Drawing.Size(538, 30);
            this.ProtectionControlsGroup.Text = "ProtectionControlsGroup";
            this.ProtectionControlsGroup.TextVisible = false;

            this.ItemForProtectionLabel.Control = this.protectionLabel;
            this.ItemForProtectionLabel.CustomizationFormText = "layoutControlItem8";
            this.ItemForProtectionLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForProtectionLabel.MaxSize = new System.Drawing.Size(65, 24);
            this.ItemForProtectionLabel.MinSize = new System.Drawing.Size(65, 24);
            this.ItemForProtectionLabel.Name = "ItemForProtectionLabel";
            this.ItemForProtectionLabel.Size = new System.Drawing.Size(65, 30);
            this.ItemForProtectionLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForProtectionLabel.Text = "ItemForProtectionLabel";
            this.ItemForProtectionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForProtectionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForProtectionLabel.TextToControlDistance = 0;
            this.ItemForProtectionLabel.TextVisible = false;

            this.ItemForNoSaving.Control = this.NoSavingCheckEdit;
            this.ItemForNoSaving.CustomizationFormText = Resources.EDISC_NoSaving;
            this.ItemForNoSaving.Location = new System.Drawing.Point(82, 0);
            this.ItemForNoSaving.MaxSize = new System.Drawing.Size(89, 30);
            this.ItemForNoSaving.MinSize = new System.Drawing.Size(89, 30);
            this.ItemForNoSaving.Name = "ItemForNoSaving";
            this.ItemForNoSaving.Size = new System.Drawing.Size(89, 30);
            this.ItemForNoSaving.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNoSaving.Text = Resources.EDISC_NoSaving;
            this.ItemForNoSaving.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoSaving.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoSaving.TextToControlDistance = 0;
            this.ItemForNoSaving.TextVisible = false;

            this.ItemForNoPrinting.Control = this.NoPrintingCheckEdit;
            this.ItemForNoPrinting.CustomizationFormText = Resources.EDISC_NoPrinting;
            this.ItemForNoPrinting.Location = new System.Drawing.Point(171, 0);
            this.ItemForNoPrinting.MaxSize = new System.Drawing.Size(147, 30);
            this.ItemForNoPrinting.MinSize = new System.Drawing.Size(147, 30);
            this.ItemForNoPrinting.Name = "ItemForNoPrinting";
            this.ItemForNoPrinting.Size = new System.Drawing.Size(147, 30);
            this.ItemForNoPrinting.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNoPrinting.Text = Resources.EDISC_NoPrinting;
            this.ItemForNoPrinting.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoPrinting.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoPrinting.TextToControlDistance = 0;
            this.ItemForNoPrinting.TextVisible = false;

            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(318, 0);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(220, 30);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);

            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(65, 0);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(17, 0);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(17, 10);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(17, 30);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);

            this.PermissionControlsGroup.CustomizationFormText = "PermissionControlsGroup";
            this.PermissionControlsGroup.GroupBordersVisible = false;
            this.PermissionControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPermissionLabel,
            this.ItemForGroupMemberCheckEdit,
            this.ItemForGroupPermissionLabel,
            this.ItemForPermission,
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.ItemForGroupPermissionMessage,
            this.ItemForAssignPermissionOnExecution,
            this.ItemForPermissioOnExecHint,
            this.emptySpaceItem7});
            this.PermissionControlsGroup.Location = new System.Drawing.Point(0, 240);
            this.PermissionControlsGroup.Name = "PermissionControlsGroup";
            this.PermissionControlsGroup.Size = new System.Drawing.Size(538, 138);
            this.PermissionControlsGroup.Text = "PermissionControlsGroup";
            this.PermissionControlsGroup.TextVisible = false;

            this.ItemForPermissionLabel.Control = this.PermissionLabel;
            this.ItemForPermissionLabel.CustomizationFormText = "layoutControlItem7";
            this.ItemForPermissionLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForPermissionLabel.MaxSize = new System.Drawing.Size(68, 24);
            this.ItemForPermissionLabel.MinSize = new System.Drawing.Size(68, 24);
            this.ItemForPermissionLabel.Name = "ItemForPermissionLabel";
            this.ItemForPermissionLabel.Size = new System.Drawing.Size(68, 138);
            this.ItemForPermissionLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPermissionLabel.Text = "ItemForPermissionLabel";
            this.ItemForPermissionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPermissionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermissionLabel.TextToControlDistance = 0;
            this.ItemForPermissionLabel.TextVisible = false;

            this.ItemForGroupMemberCheckEdit.Control = this.GroupMembersCheckEdit;
            this.ItemForGroupMemberCheckEdit.CustomizationFormText = "layoutControlItem6";
            this.ItemForGroupMemberCheckEdit.Location = new System.Drawing.Point(85, 0);
            this.ItemForGroupMemberCheckEdit.MaxSize = new System.Drawing.Size(30, 25);
            this.ItemForGroupMemberCheckEdit.MinSize = new System.Drawing.Size(30, 25);
            this.ItemForGroupMemberCheckEdit.Name = "ItemForGroupMemberCheckEdit";
            this.ItemForGroupMemberCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            this.ItemForGroupMemberCheckEdit.Size = new System.Drawing.Size(30, 30);
            this.ItemForGroupMemberCheckEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGroupMemberCheckEdit.Text = "ItemForGroupMemberCheckEdit";
            this.ItemForGroupMemberCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupMemberCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupMemberCheckEdit.TextToControlDistance = 0;
            this.ItemForGroupMemberCheckEdit.TextVisible = false;

            this.ItemForGroupPermissionLabel.Control = this.GroupPermissionLabel;
            this.ItemForGroupPermissionLabel.CustomizationFormText = "layoutControlItem1";
            this.ItemForGroupPermissionLabel.Location = new System.Drawing.Point(115, 0);
            this.ItemForGroupPermissionLabel.Name = "ItemForGroupPermissionLabel";
            this.ItemForGroupPermissionLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 3, 8, 2);
            this.ItemForGroupPermissionLabel.Size = new System.Drawing.Size(186, 30);
            this.ItemForGroupPermissionLabel.Text = "ItemForGroupPermissionLabel";
            this.ItemForGroupPermissionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupPermissionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupPermissionLabel.TextToControlDistance = 0;
            this.ItemForGroupPermissionLabel.TextVisible = false;

            this.ItemForPermission.Control = this.PermissionComboBoxEdit;
            this.ItemForPermission.CustomizationFormText = Resources.EDISC_Permission;
            this.ItemForPermission.Location = new System.Drawing.Point(301, 0);
            this.ItemForPermission.MaxSize = new System.Drawing.Size(78, 26);
            this.ItemForPermission.MinSize = new System.Drawing.Size(78, 26);
            this.ItemForPermission.Name = "ItemForPermission";
            this.ItemForPermission.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 5, 0);
            this.ItemForPermission.Size = new System.Drawing.Size(78, 30);
            this.ItemForPermission.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPermission.Text = "file";
            this.ItemForPermission.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForPermission.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPermission.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermission.TextToControlDistance = 0;
            this.ItemForPermission.TextVisible = false;

            this.layoutControlItem1.Control = this.PermissionSuffixLabel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(379, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(22, 30);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;

            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(401, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(137, 30);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);

            this.ItemForGroupPermissionMessage.Control = this.GroupPermissionMessageLabel;
            this.ItemForGroupPermissionMessage.CustomizationFormText = "layoutControlItem12";
            this.ItemForGroupPermissionMessage.Location = new System.Drawing.Point(85, 30);
            this.ItemForGroupPermissionMessage.Name = "ItemForGroupPermissionMessage";
            this.ItemForGroupPermissionMessage.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 0, 0, 0);
            this.ItemForGroupPermissionMessage.Size = new System.Drawing.Size(453, 39);
            this.ItemForGroupPermissionMessage.Text = "ItemForGroupPermissionMessage";
            this.ItemForGroupPermissionMessage.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupPermissionMessage.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupPermissionMessage.TextToControlDistance = 0;
            this.ItemForGroupPermissionMessage.TextVisible = false;

            this.ItemForAssignPermissionOnExecution.Control = this.AssignPermissionOnExecutionCheckEdit;
            this.ItemForAssignPermissionOnExecution.CustomizationFormText = "layoutControlItem9";
            this.ItemForAssignPermissionOnExecution.Location = new System.Drawing.Point(85, 69);
            this.ItemForAssignPermissionOnExecution.Name = "ItemForAssignPermissionOnExecution";
            this.ItemForAssignPermissionOnExecution.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.ItemForAssignPermissionOnExecution.Size = new System.Drawing.Size(453, 30);
            this.ItemForAssignPermissionOnExecution.Text = "ItemForAssignPermissionOnExecution";
            this.ItemForAssignPermissionOnExecution.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAssignPermissionOnExecution.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAssignPermissionOnExecution.TextToControlDistance = 0;
            this.ItemForAssignPermissionOnExecution.TextVisible = false;

            this.ItemForPermissioOnExecHint.Control = this.PermissionOnExecHintLabel;
            this.ItemForPermissioOnExecHint.CustomizationFormText = "layoutControlItem13";
            this.ItemForPermissioOnExecHint.Location = new System.Drawing.Point(85, 99);
            this.ItemForPermissioOnExecHint.Name = "ItemForPermissioOnExecHint";
            this.ItemForPermissioOnExecHint.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 0, 0);
            this.ItemForPermissioOnExecHint.Size = new System.Drawing.Size(453, 39);
            this.ItemForPermissioOnExecHint.Text = "ItemForPermissioOnExecHint";
            this.ItemForPermissioOnExecHint.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPermissioOnExecHint.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermissioOnExecHint.TextToControlDistance = 0;
            this.ItemForPermissioOnExecHint.TextVisible = false;

            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(68, 0);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(17, 0);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(17, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(17, 138);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);

            this.FolderPermissonsControlsGroup.CustomizationFormText = "FolderPermissonsControlsGroup";
            this.FolderPermissonsControlsGroup.GroupBordersVisible = false;
            this.FolderPermissonsControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItemFP,
            this.ItemForFolderPermissionCheckEdit});
            this.FolderPermissonsControlsGroup.Location = new System.Drawing.Point(0, 111);
            this.FolderPermissonsControlsGroup.Name = "FolderPermissonsControlsGroup";
            this.FolderPermissonsControlsGroup.Size = new System.Drawing.Size(538, 25);
            this.FolderPermissonsControlsGroup.Text = "FolderPermissonsControlsGroup";
            this.FolderPermissonsControlsGroup.TextVisible = false;

            this.emptySpaceItemFP.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItemFP.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItemFP.MaxSize = new System.Drawing.Size(90, 0);
            this.emptySpaceItemFP.MinSize = new System.Drawing.Size(90, 10);
            this.emptySpaceItemFP.Name = "emptySpaceItemFP";
            this.emptySpaceItemFP.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.emptySpaceItemFP.Size = new System.Drawing.Size(90, 25);
            this.emptySpaceItemFP.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemFP.Text = "emptySpaceItemFP";
            this.emptySpaceItemFP.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItemFP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.ItemForFolderPermissionCheckEdit.Control = this.UseFolderPermissionsCheckEdit;
            this.ItemForFolderPermissionCheckEdit.CustomizationFormText = "ItemForFolderPermissionCheckEdit";
            this.ItemForFolderPermissionCheckEdit.Location = new System.Drawing.Point(90, 0);
            this.ItemForFolderPermissionCheckEdit.Name = "ItemForFolderPermissionCheckEdit";
            this.ItemForFolderPermissionCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForFolderPermissionCheckEdit.Size = new System.Drawing.Size(448, 25);
            this.ItemForFolderPermissionCheckEdit.Text = "ItemForFolderPermissionCheckEdit";
            this.ItemForFolderPermissionCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderPermissionCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFolderPermissionCheckEdit.TextToControlDistance = 0;
            this.ItemForFolderPermissionCheckEdit.TextVisible = false;
            this.ItemForFolderPermissionCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.settingsErrorProvider.ContainerControl = this;

            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);

            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingsDataLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(525, 507);
            this.Name = "EditDistributionItemSettingsControl";
            this.Size = new System.Drawing.Size(540, 1023);
            this.Load += new System.EventHandler(this.EditDistributionItemSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataLayoutControl)).EndInit();
            this.settingsDataLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AssignPermissionOnExecutionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseFolderPermissionsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MappingColumnNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationTitleLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoPrintingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMappingColumnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlertPreferenceCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSaving)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMemberCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAssignPermissionOnExecution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissioOnExecHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderPermissonsControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderPermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
