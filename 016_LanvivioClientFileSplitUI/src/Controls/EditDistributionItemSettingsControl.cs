/*
 * Edits the settings of one DistributionItemUIObject in a DevExpress data layout whose editors are
 * bound, in InitializeComponent, to properties of the bound item. A caller assigns WorkspaceList
 * and GroupList to fill the pick lists, then assigns CurrentData; the setter rebinds the layout,
 * shows or hides sections from the item's Show and Enabled flags, and copies the item's per-column
 * errors onto the editors. Workspace selection changes re-run much of that visibility logic and
 * also toggle the publication title and alert customizing rows. The no-saving and no-printing
 * checkboxes are kept consistent: printing can be blocked only when saving is blocked and the item
 * reports DRM as enabled. Tooltips on the text editors show the editor's current error text.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.FileSplit.UI.Properties;
using System.ComponentModel;
using System.Text;
using Lanvivio.Common;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Client.FileSplit.UI.Controls
{
    public partial class EditDistributionItemSettingsControl : XtraUserControl
    {
        /// <summary>
        /// The single item being edited; every handler reads its flags, so all of them treat null
        /// as "nothing to edit".
        /// </summary>
        private DistributionItemUIObject currentData;
        /// <summary>
        /// Kept so the workspace combo can be rebuilt whenever a new list is assigned.
        /// </summary>
        private ICollection<WorkspaceUIObject> workspaceList;
        /// <summary>
        /// True only while the CurrentData setter swaps the layout's data source, so
        /// NoSavingCheckEdit_CheckedChanged ignores the check changes that rebinding raises.
        /// </summary>
        bool isLayoutControlBinding = false;

        #region Public Properties

        /// <summary>
        /// Raised by BrowseButton_Click with the current item as sender and empty event args;
        /// subscribers run synchronously while the button is disabled.
        /// </summary>
        public event EventHandler<EventArgs> BrowseFolder;

        /// <summary>
        /// Hidden from designer serialization so the form designer never writes a list into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<WorkspaceUIObject> WorkspaceList
        {
            get
            {
                return workspaceList;
            }
            // Assigning rebuilds the combo at once, so setting the list after CurrentData still
            // fills the choices for the bound WorkspaceID.
            set
            {
                workspaceList = value;
                LoadWorkspacesComboBoxValues();
            }
        }

        /// <summary>
        /// Write-only: the groups are not stored, only their names are copied into the group combo;
        /// a null or empty collection leaves the combo empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<GroupUIObject> GroupList
        {
            set
            {
                LoadGroupComboBoxValues(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionItemUIObject CurrentData
        {
            get
            {
                return currentData;
            }
            // Rebinds the layout to a one-element BindingList, or an empty one when the value is
            // null, then sets row visibility and error marks from the new item. With null,
            // visibility and enabled states from the previous item stay as they were.
            set
            {
                // The data source is cleared first so the layout drops its bindings to the
                // previous item before the new list arrives.
                settingsDataLayoutControl.DataSource = null;
                this.currentData = value;
                BindingList<DistributionItemUIObject> collection= new BindingList<DistributionItemUIObject>();
                if (this.currentData != null)
                {
                    collection.Add(this.currentData);
                }
                // Check-change events fired during the rebind are suppressed by this flag; without
                // it NoSavingCheckEdit_CheckedChanged could uncheck NoPrinting before the new
                // item's values are shown.
                isLayoutControlBinding = true;
                this.settingsDataLayoutControl.DataSource = collection;
                isLayoutControlBinding = false;

                if (currentData != null)
                {
                    // The folder-permission checkbox and its left spacer are shown or hidden
                    // together so the checkbox keeps its indent.
                    ItemForFolderPermissionCheckEdit.Visibility = (currentData.ShowApplyFolderPermissionsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    emptySpaceItemFP.Visibility = (currentData.ShowApplyFolderPermissionsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // The alert customizing rows follow ShowCustomizingAlertsOption here, but
                    // WorkspaceNameComboBoxEdit_EditValueChanged later shows or hides most of them
                    // by workspace type regardless of this flag.
                    ItemForAlertNoteCheckEdit.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForAlertNoteMemo.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForAlertSubjectCheckEdit.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForCustomAlertSubjectTextEdit.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForOverrideAlertPreferenceCheckEdit.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    layoutSendMeCopy.Visibility = (currentData.ShowCustomizingAlertsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForAssignPermissionOnExecution.Visibility = (currentData.ShowDelayPermissionsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForPermissioOnExecHint.Visibility = (currentData.ShowDelayPermissionsOption) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.EffectiveDateDateEdit.Enabled = currentData.EffectiveDateEnabled;
                    this.NoSavingCheckEdit.Enabled = currentData.DrmEnabled;
                    bool currentLoad = currentData.IsFlupEnabled;
                    // When IsFlupEnabled is true the permission, protection, browse and group rows
                    // are all hidden; when false they are all shown.
                    DevExpress.XtraLayout.Utils.LayoutVisibility controlVisibility = currentLoad ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    PermissionControlsGroup.Visibility = controlVisibility;
                    ProtectionControlsGroup.Visibility = controlVisibility;
                    ItemForBrowseButton.Visibility = controlVisibility;
                    ItemForGroupName.Visibility = controlVisibility;
                    AlertsGroup.Visibility = currentData.ShowAlertSection ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // The same refresh block appears in LoadComboBoxValues and
                    // WorkspaceNameComboBoxEdit_SelectedIndexChanged, so a change to one needs
                    // matching in the others.
                    this.WorkspaceNameComboBoxEdit.Enabled = currentData.AllowWorkspaceSelection;
                }
                
                // Called last so error marks reflect the item now bound, and are cleared when the
                // value is null.
                this.SetErrorMessages();
            }
        }

        #endregion Public Properties

        #region Initialization

        /// <summary>
        /// Sets visible text from resource strings, replacing the captions written in
        /// InitializeComponent, and takes length limits from AlertDetailsValidation rather than the
        /// designer's 255 and 2500.
        /// </summary>
        public EditDistributionItemSettingsControl()
        {
            InitializeComponent();
            // Stops users from opening the layout customization menu and rearranging the rows at
            // run time.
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
            this.chkSendMeCopy.Text = Resources.EDISC_SendMeACopy;

            CustomAlertSubjectTextEdit.Properties.MaxLength = AlertDetailsValidation.AlertSubjectMaxLength;
            CustomAlertMessageMemoEdit.Properties.MaxLength = AlertDetailsValidation.AlertMessageMaxLength;
            // Adds a UTF-8 byte limit on top of the character limit set just above.
            this.CustomAlertMessageMemoEdit.EditValueChanging += CustomAlertMessageMemoEdit_EditValueChanging;
            // These images are appended to the collection; LoadWorkspacesComboBoxValues picks an
            // image by casting WorkspaceType to an index into it.
            this.workspaceImageCollection.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledWorkspace);
            this.workspaceImageCollection.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledSecuredArcWorkspace);
        }
        /// <summary>
        /// Binds the layout directly to currentData and fills the fixed combo lists once the
        /// control is loaded.
        /// </summary>
        private void EditDistributionItemSettingsControl_Load(object sender, EventArgs e)
        {
            this.settingsDataLayoutControl.DataSource = currentData;
            LoadComboBoxValues();
        }

        /// <summary>
        /// Rebuilds the permission and alert option lists; each item's value is the enum member
        /// itself, so the bound Permission and SendAlert values must be those enum types to match
        /// an item. The third argument is an image index.
        /// </summary>
        private void LoadComboBoxValues()
        { 
            this.PermissionComboBoxEdit.Properties.Items.Clear();
            this.PermissionComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FileSplitPermissions.View), FileSplitPermissions.View, 0));
            this.PermissionComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FileSplitPermissions.Print), FileSplitPermissions.Print, 1));

            this.SendAlertComboBoxEdit.Properties.Items.Clear();
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.None), SendAlertType.None, 0));
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.AlertAllRecipients), SendAlertType.AlertAllRecipients, 1));
            this.SendAlertComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SendAlertType.DoNotAlertRecipientsWithAlertingOff), SendAlertType.DoNotAlertRecipientsWithAlertingOff, 2));
            
            // Same enabled and visibility refresh as the CurrentData setter, repeated here because
            // Load may run after CurrentData was assigned.
            if (currentData != null)
            {
                this.EffectiveDateDateEdit.Enabled = currentData.EffectiveDateEnabled;
                this.NoSavingCheckEdit.Enabled = currentData.DrmEnabled;
                bool currentLoad = currentData.IsFlupEnabled;
                DevExpress.XtraLayout.Utils.LayoutVisibility controlVisibility = currentLoad ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                PermissionControlsGroup.Visibility = controlVisibility;
                ProtectionControlsGroup.Visibility = controlVisibility;
                ItemForBrowseButton.Visibility = controlVisibility;
                ItemForGroupName.Visibility = controlVisibility;
                AlertsGroup.Visibility = currentData.ShowAlertSection ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.WorkspaceNameComboBoxEdit.Enabled = currentData.AllowWorkspaceSelection;
            }
        }

        /// <summary>
        /// Each item shows WorkspaceName, carries WorkspaceId as the value matched against the
        /// bound WorkspaceID, and uses the workspace type as its image index; a null or empty list
        /// just leaves the combo cleared.
        /// </summary>
        private void LoadWorkspacesComboBoxValues()
        {
            this.WorkspaceNameComboBoxEdit.Properties.Items.Clear();
            if (this.workspaceList == null || this.workspaceList.Count < 1)
            {
                return;
            }

            foreach (WorkspaceUIObject workspace in this.workspaceList)
            {
                this.WorkspaceNameComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(workspace.WorkspaceName, workspace.WorkspaceId, (int)workspace.WorkspaceType));
            }
        }

        /// <summary>
        /// Items carry only the group name, which is what the bound GroupName property receives.
        /// </summary>
        private void LoadGroupComboBoxValues(ICollection<GroupUIObject> groupList)
        {
            this.GroupNameLookUpEdit.Properties.Items.Clear();
            if (groupList == null || groupList.Count < 1)
            {
                return;
            }

            foreach (GroupUIObject group in groupList)
            {
                this.GroupNameLookUpEdit.Properties.Items.Add(new ComboBoxItem(group.GroupName));
            }
        }

        /// <summary>
        /// Clears every mark first so a now-valid item shows none; only an invalid item gets
        /// per-editor messages. The strings passed to GetColumnError must match the property names
        /// used in the designer bindings.
        /// </summary>
        private void SetErrorMessages()
        {
            this.settingsErrorProvider.ClearErrors();

            if (currentData != null && !currentData.IsValid)
            {
                this.settingsErrorProvider.SetError(FileNameTextEdit, currentData.GetColumnError("FileName"));
                this.settingsErrorProvider.SetError(FolderNameTextEdit, currentData.GetColumnError("FolderName"));
                this.settingsErrorProvider.SetError(PublicationTitleLookUpEdit, currentData.GetColumnError("PublicationTitle"));
                this.settingsErrorProvider.SetError(WorkspaceNameComboBoxEdit, currentData.GetColumnError("WorkspaceID"));
                this.settingsErrorProvider.SetError(GroupNameLookUpEdit, currentData.GetColumnError("GroupName"));
                this.settingsErrorProvider.SetError(PermissionComboBoxEdit, currentData.GetColumnError("Permission"));
                this.settingsErrorProvider.SetError(EffectiveDateDateEdit, currentData.GetColumnError("EffectiveDate"));
                this.settingsErrorProvider.SetError(SendAlertComboBoxEdit, currentData.GetColumnError("SendAlert"));
                
                // Subject and note errors go on the custom text editors, which are the ones bound
                // to AlertSubject and AlertNote.
                this.settingsErrorProvider.SetError(CustomAlertSubjectTextEdit, currentData.GetColumnError("AlertSubject"));
                this.settingsErrorProvider.SetError(CustomAlertMessageMemoEdit, currentData.GetColumnError("AlertNote"));
            }
        }

        #endregion Initialization

        #region Event Handling
        
        /// <summary>
        /// Shows a wait cursor and disables the button for the length of the synchronous
        /// BrowseFolder call, so a second click cannot start another browse meanwhile.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.BrowseButton.Enabled = false;

            if (this.BrowseFolder != null)
                this.BrowseFolder(currentData,  new EventArgs());

            this.Cursor = Cursors.Default;
            this.BrowseButton.Enabled = true;
        }

        /// <summary>
        /// Runs when the user picks a workspace: toggles the publication title row, refreshes
        /// visibility from the item, and brings the protection checkboxes back into a consistent
        /// state.
        /// </summary>
        private void WorkspaceNameComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageComboBoxItem selectedItem = this.WorkspaceNameComboBoxEdit.SelectedItem as ImageComboBoxItem;
            // ImageIndex comes from the cast WorkspaceType in LoadWorkspacesComboBoxValues, so
            // only the workspace type whose value is 1 shows the publication title.
            if(selectedItem!=null && selectedItem.ImageIndex == 1)
            {
                ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            if (currentData != null)
            {
                this.EffectiveDateDateEdit.Enabled = currentData.EffectiveDateEnabled;
                this.NoSavingCheckEdit.Enabled = currentData.DrmEnabled;
                bool currentLoad = currentData.IsFlupEnabled;
                DevExpress.XtraLayout.Utils.LayoutVisibility controlVisibility = currentLoad ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                PermissionControlsGroup.Visibility = controlVisibility;
                ProtectionControlsGroup.Visibility = controlVisibility;
                ItemForBrowseButton.Visibility = controlVisibility;
                ItemForGroupName.Visibility = controlVisibility;
                AlertsGroup.Visibility = currentData.ShowAlertSection ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.WorkspaceNameComboBoxEdit.Enabled = currentData.AllowWorkspaceSelection;
            }
            else
            {
                // With no item, both date and no-saving editors are disabled, which in turn forces
                // the checkbox resets below.
                this.EffectiveDateDateEdit.Enabled = false;
                this.NoSavingCheckEdit.Enabled = false;
            }
            // No-printing is offered only when saving is already blocked and DRM is enabled.
            // Example: NoSaving true and DrmEnabled false gives disabled, and the next line
            // unchecks it.
            this.NoPrintingCheckEdit.Enabled = (currentData != null ? (currentData.NoSaving && currentData.DrmEnabled) : false);
            // Setting Checked writes through the OnPropertyChanged binding, so the item's
            // NoPrinting and NoSaving values are cleared too, not just the boxes.
            if (!this.NoPrintingCheckEdit.Enabled) this.NoPrintingCheckEdit.Checked = false;
            if (!this.NoSavingCheckEdit.Enabled) this.NoSavingCheckEdit.Checked = false;
            // Moves focus to the file name editor, the row after the workspace.
            this.FileNameTextEdit.Focus();
        }

        /// <summary>
        /// Fires on every value change, including binding loads, and so also applies when an item
        /// is first shown. For workspace type 1 it hides the alert subject, note and send-copy
        /// rows, shows the publication title, and disables no-saving; for any other type or no
        /// selection it shows those alert rows and re-enables no-saving from DrmEnabled.
        /// </summary>
        private void WorkspaceNameComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxItem selectedItem = this.WorkspaceNameComboBoxEdit.SelectedItem as ImageComboBoxItem;
            if (selectedItem != null && selectedItem.ImageIndex == 1)
            {
                ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForAlertNoteCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ItemForAlertNoteMemo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ItemForAlertSubjectCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ItemForCustomAlertSubjectTextEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutSendMeCopy.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.NoSavingCheckEdit.Enabled = false;
            }
            else
            {
                ItemForAlertNoteCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForAlertNoteMemo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForAlertSubjectCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForCustomAlertSubjectTextEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutSendMeCopy.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.NoSavingCheckEdit.Enabled = (currentData != null ? currentData.DrmEnabled : false);
            }
            // Recomputed after the no-saving change above, using the same rule as in
            // SelectedIndexChanged, but the box is not unchecked here.
            this.NoPrintingCheckEdit.Enabled = (currentData != null ? (currentData.NoSaving && currentData.DrmEnabled) : false);
        }

        /// <summary>
        /// Sets Enabled on up to four enclosing containers, stopping at the first missing parent.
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
        
        #endregion Event Handling

        /// <summary>
        /// Attached to both NoSavingCheckEdit and OverrideAlertPreferenceCheckEdit in
        /// InitializeComponent. It reads currentData.NoSaving, which the OnPropertyChanged binding
        /// has normally updated by the time this runs.
        /// </summary>
        private void NoSavingCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (isLayoutControlBinding)
                return;
            this.NoPrintingCheckEdit.Enabled = (currentData != null ? (currentData.NoSaving && currentData.DrmEnabled) : false);
            if (!this.NoPrintingCheckEdit.Enabled) this.NoPrintingCheckEdit.Checked = false;
        }
        private void GroupMembersCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void UseFolderPermissionsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the layout's vertical scroll position through the ILayoutControl interface, which
        /// exposes the scroller.
        /// </summary>
        public void ScrollToTop()
        {
            ((DevExpress.XtraLayout.ILayoutControl)this.settingsDataLayoutControl).Scroller.VScrollPos = 0;
        }

        /// <summary>
        /// Cancels an edit whose UTF-8 encoding would exceed AlertMessageMaxBytesLength, so the
        /// memo keeps its previous text. Multi-byte characters count more than once: a note of 1000
        /// copies of "é" encodes to 2000 bytes.
        /// </summary>
        void CustomAlertMessageMemoEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                var byteArray = new UTF8Encoding().GetBytes(e.NewValue as string);
                if (byteArray != null && byteArray.Length > AlertDetailsValidation.AlertMessageMaxBytesLength)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Keeps a tooltip that is already set; otherwise builds one from the hovered editor's
        /// error text.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            if (e.SuperTip != null)
            {
                return;
            }

            e.SuperTip = CreateToolTip(e.SelectedControl);
        }

        /// <summary>
        /// Returns a SuperToolTip holding the editor's ErrorText when it is non-empty; for
        /// non-editors or editors without an error it returns an empty tooltip. MaxWidth of 1000
        /// lets long messages stay on few lines.
        /// </summary>
        private DevExpress.Utils.SuperToolTip CreateToolTip(System.Windows.Forms.Control selectedControl)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();
            toolTip.MaxWidth = 1000;

            if (selectedControl != null && selectedControl is DevExpress.XtraEditors.BaseEdit)
            {
                string errorText = ((DevExpress.XtraEditors.BaseEdit)selectedControl).ErrorText;
                if (!string.IsNullOrEmpty(errorText))
                {
                    toolTip.Items.Add(errorText);
                }
            }

            return toolTip;
        }
    }
}
