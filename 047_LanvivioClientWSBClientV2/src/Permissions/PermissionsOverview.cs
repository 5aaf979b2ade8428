/*
 * Runs a modal dialog for editing group permissions on a set of selected items. A tree on the left
 * lists the items with type and status icons, and a banded grid on the right has one row per group
 * with Override, See, Control, Create and Protection cells, plus a header editor in each band that
 * holds one value for all groups. The form builds a PermissionsOverviewPresenter with itself and
 * takes its data through public setters. IsDocumentPermissions must be set before
 * CurrentPermissionOptions, because that setter reads it once to lay out the columns. Row edits
 * are posted straight into the bound GroupPermissionUIObject rows, while header edits only rewrite
 * the shared aggregatedPermissionSet. Each user action is reported by setting CurrentAction, which
 * raises ProcessAction so a subscriber can cancel it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using ILMessageBox = Lanvivio.Client.BaseUI.Messaging.ILMessageBox;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.Permissions
{
    public partial class PermissionsOverview : DevExpress.XtraEditors.XtraForm, IPermissionsOverview, IView
    {
        /// <summary>
        /// Owner window passed to ShowDialog, so the dialog is centred on it and stays modal to it.
        /// </summary>
        private Control parentForm = null;
        /// <summary>
        /// Created in the constructor with this form as its view. Nothing else in this class calls
        /// it.
        /// </summary>
        readonly PermissionsOverviewPresenter presenter;
        /// <summary>
        /// Last action requested through CurrentAction. Every assignment goes through the setter,
        /// so each one also raises ProcessAction.
        /// </summary>
        private PermissionAction currentAction = PermissionAction.None;
        /// <summary>
        /// Options most recently passed to CurrentPermissionOptions. They decide which bands are
        /// visible and in which order the columns appear.
        /// </summary>
        private ICollection<PermissionOptions> currentPermissionOptions;
        /// <summary>
        /// Holds the Cancel flag returned by the last ProcessAction round. ApplyButton_Click reads
        /// it to decide whether to close the dialog.
        /// </summary>
        private bool actionCancelled;
        /// <summary>
        /// Chooses the document layout over the folder layout in ProcessPermissionOptions. Its
        /// setter does not re-run that method, so a later change has no effect until the options
        /// are set again.
        /// </summary>
        private bool isDocumentPermissions;
        /// <summary>
        /// Combined permission state for all groups. The band header editors show it, and the *All*
        /// handlers write the user's header choices back into it.
        /// </summary>
        private UIPermissionContentItem aggregatedPermissionSet;
        /// <summary>
        /// Each helper pairs a band with the repository item shown in its header. The code uses its
        /// EditValue, ShowActiveEditor, ActiveEditor and CloseEditor.
        /// </summary>
        private BandInplaceEditorHelper OverrideBandInPlaceEditor;
        private BandInplaceEditorHelper SeeBandInPlaceEditor;
        private BandInplaceEditorHelper ControlBandInPlaceEditor;
        private BandInplaceEditorHelper CreateBandInPlaceEditor;
        private BandInplaceEditorHelper ProtectionBandInPlaceEditor;
        /// <summary>
        /// Placeholder entry whose value is string.Empty. It is inserted at the top of the
        /// protection header list only while the combined protection is mixed.
        /// </summary>
        private DevExpress.XtraEditors.Controls.ImageComboBoxItem selectImageComboBoxItem;
        /// <summary>
        /// Read-only editor with no buttons. CustomRowCellEdit puts it in cells that should show
        /// neither a check box nor a value.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit emptyEditor;
        /// <summary>
        /// Chooses which resource strings label the protection choices. The setter rebuilds both
        /// protection lists whenever it is assigned.
        /// </summary>
        private bool isArcExchange = false;
        /// <summary>
        /// Raised synchronously each time CurrentAction is set. A handler sets Cancel to veto the
        /// action, for example to keep the dialog open on Apply.
        /// </summary>
        public event EventHandler<CancelEventArgs> ProcessAction;

        public PermissionsOverview(Control parentForm)
        {
            // Designer controls must exist before InitializeView adds images, captions and band
            // editors to them.
            this.InitializeComponent();
            this.parentForm = parentForm;
            this.presenter = new PermissionsOverviewPresenter(this);
            this.InitializeView();
        }

        /// <summary>
        /// Finishes setup that the designer cannot express. It appends the item-type images,
        /// replaces the captions with localized resources, locks the layout menus, creates the band
        /// header editors, maps the row check boxes to true, false and null, and registers the
        /// empty editor.
        /// </summary>
        private void InitializeView()
        {
            // Images are appended after those loaded from the designer's image stream.
            // GetStateImage uses the resulting positions directly as image indices, so inserting
            // or reordering an Add call shifts the icon shown for every later type.
            this.ItemTypeImageList.Images.Add(Resources.Workspace5x);
            this.ItemTypeImageList.Images.Add(Resources.WorkspaceArc);
            this.ItemTypeImageList.Images.Add(Resources.securedarcworkspace);
            this.ItemTypeImageList.Images.Add(Resources.Publication);
            this.ItemTypeImageList.Images.Add(Resources.PublicationDelete);
            this.ItemTypeImageList.Images.Add(Resources.NewPlaceholder);
            this.ItemTypeImageList.Images.Add(Resources.FolderClosed);
            this.ItemTypeImageList.Images.Add(Resources.FolderOpen);
            this.ItemTypeImageList.Images.Add(Resources.FolderClosedDelete);
            this.ItemTypeImageList.Images.Add(Resources.FolderOpenDelete);
            this.ItemTypeImageList.Images.Add(Resources.sharepoint_icon);

            this.ItemTypeImageList.Images.Add(Resources.AudioDoc);
            this.ItemTypeImageList.Images.Add(Resources.ImageDoc);
            this.ItemTypeImageList.Images.Add(Resources.TextDoc);
            this.ItemTypeImageList.Images.Add(Resources.VideoDoc);
            this.ItemTypeImageList.Images.Add(Resources.ZipDoc);
            this.ItemTypeImageList.Images.Add(Resources.ExcelDoc);
            this.ItemTypeImageList.Images.Add(Resources.FlashDoc);
            this.ItemTypeImageList.Images.Add(Resources.PdfDoc);
            this.ItemTypeImageList.Images.Add(Resources.PowerPtDoc);
            this.ItemTypeImageList.Images.Add(Resources.ProjectDoc);
            this.ItemTypeImageList.Images.Add(Resources.VisioDoc);
            this.ItemTypeImageList.Images.Add(Resources.WordDoc);
            this.ItemTypeImageList.Images.Add(Resources.XmlDoc);
            this.ItemTypeImageList.Images.Add(Resources.Document);
            this.ItemTypeImageList.Images.Add(Resources.HtmlEnabledWorkspace);
            this.ItemTypeImageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            // Hides the tree column headers so only the item titles show.
            ContentsTree.OptionsView.ShowColumns = false;

            // Resource text replaces the placeholder captions from the designer.
            // ProcessPermissionOptions may change the title and labels again, depending on the
            // options.
            this.Text = Resources.PV_Title;
            this.colControlAllowed.Caption = Resources.PV_Protection;
            this.colGroupPermission.Caption = Resources.PV_Permission;
            this.titleColumn.Caption = Resources.PV_ItemTitle;
            this.colStatus.Caption = Resources.PV_ChangeStatus;
            this.colGroupName.Caption = Resources.PV_Group;
            this.colGroupType.Caption = Resources.PV_GroupType;
            this.colAllowCreate.Caption = Resources.PV_AllowCreate;
            this.colAllowSee.Caption = Resources.PV_See;
            this.colAllowOverride.Caption = Resources.PV_AllowOverride;
            this.ClarifyingTitleLabel.Text = Resources.PV_ClarifyTitle;
            this.SelectedItemsLabel.Text = Resources.PV_SelectedItems;
            this.InformationLabel.Text = Resources.PV_PermissionedGroups;

            this.ApplyButton.Text = Resources.PV_Apply;
            this.Cancel_Button.Text = Resources.PV_Cancel;

            
            // Stops users from rearranging the three layout controls at run time.
            PermissionsOverviewLayout.AllowCustomizationMenu = false;
            EditPermissionLayout.AllowCustomizationMenu = false;
            ContentsLayout.AllowCustomizationMenu = false;


            // The -1 image index gives the placeholder no icon, and the empty-string value lets
            // ProtectionAllImageComboEdit_EditValueChanged ignore it.
            this.selectImageComboBoxItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                    Resources.PV_SelectProtection, string.Empty, -1);
            // One helper per band. Each binds the band header to its *AllCheckEdit or to the
            // protection list, and those controls' change events feed aggregatedPermissionSet.
            this.OverrideBandInPlaceEditor = new BandInplaceEditorHelper(this.OverrideBand, this.OverrideAllCheckEdit);
            this.SeeBandInPlaceEditor = new BandInplaceEditorHelper(this.SeeBand, this.SeeAllCheckEdit);
            this.ControlBandInPlaceEditor = new BandInplaceEditorHelper(this.ControlBand, this.ControlAllCheckEdit);
            this.CreateBandInPlaceEditor = new BandInplaceEditorHelper(this.CreateBand, this.CreateAllCheckEdit);
            this.ProtectionBandInPlaceEditor = new BandInplaceEditorHelper(this.ProtectionBand, this.ProtectionAllImageComboEdit);

            // With ValueGrayed set to null, a row whose bound value is null shows a grayed check
            // box. A checked box writes true and an unchecked box writes false back to the row.
            this.PermissionCheckEdit_Override.ValueChecked = true;
            this.PermissionCheckEdit_Override.ValueUnchecked = false;
            this.PermissionCheckEdit_Override.ValueGrayed = null;
            this.PermissionCheckEdit_See.ValueChecked = true;
            this.PermissionCheckEdit_See.ValueUnchecked = false;
            this.PermissionCheckEdit_See.ValueGrayed = null;
            this.PermissionCheckEdit_Control.ValueChecked = true;
            this.PermissionCheckEdit_Control.ValueUnchecked = false;
            this.PermissionCheckEdit_Control.ValueGrayed = null;
            this.PermissionCheckEdit_AllowCreate.ValueChecked = true;
            this.PermissionCheckEdit_AllowCreate.ValueUnchecked = false;
            this.PermissionCheckEdit_AllowCreate.ValueGrayed = null;

            // Has no buttons and no text entry, so a cell that uses it shows nothing the user can
            // change.
            this.emptyEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.emptyEditor.Buttons.Clear();
            this.emptyEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Registering it with the grid lets the grid manage it like the designer's repository
            // items, before CustomRowCellEdit hands it out.
            this.PermissionsGridControl.RepositoryItems.Add(this.emptyEditor);
        }


        /// <summary>
        /// Tints the new-item row azure so it stands apart from real group rows.
        /// </summary>
        private void PermissionsGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (e.RowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle)
            {
                e.Appearance.BackColor = Color.Azure;
            }
        }

        /// <summary>
        /// Decides per cell whether editing may start, checking in a fixed order. The Override
        /// column depends only on AllowOverrideAvailable. For any other column, a row whose
        /// override is available but not Full is locked. After that, Control needs
        /// AllowControlAvailable, Protection needs See to be Full, and Create needs
        /// AllowCreateAvailable. The See column has no rule of its own. Example: a row with
        /// AllowOverrideAvailable true and AllowOverride None cannot be edited in See or Control
        /// until Override is checked.
        /// </summary>
        private void PermissionsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }

            GroupPermissionUIObject groupUIObject = gridView.GetRow(gridView.FocusedRowHandle) as GroupPermissionUIObject;
            if (groupUIObject == null)
            {
                return;
            }

            // Handled first and on its own, so the override gate below never locks the Override
            // cell itself.
            if (gridView.FocusedColumn == colAllowOverride)
            {
                e.Cancel = !groupUIObject.AllowOverrideAvailable;
                return;
            }

            // The override gate must come before the column checks so that it applies to every
            // other column. Moving it below them would let Control, Protection and Create be
            // edited while override is off.
            if (groupUIObject.AllowOverrideAvailable && groupUIObject.AllowOverride != PermissionApplied.Full)
            {
                e.Cancel = true;
                return;
            }

            if (gridView.FocusedColumn == colGroupPermission)
            {
                e.Cancel = !groupUIObject.AllowControlAvailable;
                return;
            }

            if (gridView.FocusedColumn == this.colControlAllowed)
            {
                // Protection can only be edited when the group has full See on the row.
                e.Cancel = !(groupUIObject.AllowSee == PermissionApplied.Full);
                return;
            }

            if (gridView.FocusedColumn == colAllowCreate)
            {
                e.Cancel = !groupUIObject.AllowCreateAvailable;
                return;
            }
        }

        void PermissionsGridView_ShownEditor(object sender, EventArgs e) 
        {
        }

        private void PermissionsGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        void PermissionsGridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
        }

        private void PermissionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.PermissionsGridView.PostEditor();
        }

        /// <summary>
        /// Runs when the in-place protection list in a row changes. Only the Protection column of
        /// the focused row is handled, and the selected value is passed to UpdateProtection as
        /// text, which is the ProtectionType name. A null value is ignored.
        /// </summary>
        private void ProtectionsComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.BaseEdit checkEdit = sender as DevExpress.XtraEditors.BaseEdit;
            if (checkEdit == null || PermissionsGridView == null)
            {
                return;
            }

            var groupUIObject = PermissionsGridView.GetRow(PermissionsGridView.FocusedRowHandle) as GroupPermissionUIObject;
            if (groupUIObject == null)
            {
                return;
            }

            if (PermissionsGridView.FocusedColumn == this.colControlAllowed && checkEdit.EditValue != null)
            {
                groupUIObject.UpdateProtection(checkEdit.EditValue.ToString());
            }


        }

        private void PermissionsFilterEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Filters on group names that contain the typed text. Single quotes are doubled so
            // they stay inside the literal: typing O'Neil gives [GroupName] LIKE '%O''Neil%'.
            // Empty text gives '%%'.
            this.PermissionsGridView.ActiveFilter.NonColumnFilter = "[GroupName] LIKE " + string.Format("'{0}{1}{2}'", "%", this.PermissionsFilterEdit.Text.Replace("'", "''"), "%");
        }

        /// <summary>
        /// The search button applies the same filter as typing, which matters if the text was
        /// changed without raising EditValueChanged.
        /// </summary>
        void PermissionsFilterEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.PermissionsGridView.ActiveFilter.NonColumnFilter = "[GroupName] LIKE " + string.Format("'{0}{1}{2}'", "%", this.PermissionsFilterEdit.Text.Replace("'", "''"), "%");
        }

        /// <summary>
        /// Picks each tree node's icon. The base index comes from DisplayTypes.GetDisplayType for
        /// the item's type. Folders and publication documents are then adjusted for deleted status
        /// and expansion, and any index past the end of ItemTypeImageList falls back to the
        /// closed-folder icon.
        /// </summary>
        private void ContentsTree_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        { 
            
            if (e.Node != null)
            {
                // Nodes that carry no UIContentItem keep whatever image the tree chose for them.
                UIContentItem contentUIItem = e.Node.GetValue(colObject) as UIContentItem;
                if (contentUIItem == null)
                {
                    return;
                }

                e.NodeImageIndex = (int)DisplayTypes.GetDisplayType(contentUIItem.Type);

                // If it is a folder display the correct "Opened Closed" folder icon
                if (e.NodeImageIndex == (int)DocImageTypes.CloseFolder)
                {
                    // A deleted folder always shows a deleted icon, open or closed to match its
                    // expanded state. A folder that is not deleted shows as open only when it is
                    // both focused and expanded.
                    if (contentUIItem.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.CloseFolderDel;
                        if (e.Node.Expanded)
                        {
                            e.NodeImageIndex = (int)DocImageTypes.OpenFolderDel;
                        }
                    }
                    else if (e.Node.Focused && e.Node.Expanded)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.OpenFolder;
                    }
                }
                else if (e.NodeImageIndex == (int)DocImageTypes.PublicationDoc &&
                        contentUIItem.DisplayStatus == ChangeStatus.Deleted)
                {
                    // If it is a document that is flagged for delete display the correct icon
                    e.NodeImageIndex = (int)DocImageTypes.PublicationDocDelete;
                }
                // Guards against types whose index has no image in the list. Example: if the list
                // holds 27 images, an index of 27 or more shows the closed folder.
                if (e.NodeImageIndex >= this.ItemTypeImageList.Images.Count)
                {
                    // If the image chosen in not available default to folder
                    e.NodeImageIndex = (int)DocImageTypes.CloseFolder;
                }
                
            }
        }

        private void ContentsTree_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            // Tree nodes can never be dragged. The tree only displays the selected items.
            e.CanDrag = false;
        }

        private void ContentsTree_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node != null)
            {
                UIContentItem contentUIItem = e.Node.GetValue(colObject) as UIContentItem;
                if (contentUIItem == null)
                {
                    return;
                }


                if (contentUIItem.DisplayStatus == ChangeStatus.Created)
                {
                    e.Graphics.DrawImage(Resources.NewContent, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Write-only. Storing the options immediately rebuilds the visible bands and column order.
        /// </summary>
        public ICollection<PermissionOptions> CurrentPermissionOptions
        {
            set 
            {
                this.currentPermissionOptions = value;
                this.ProcessPermissionOptions();
            }
        }

        /// <summary>
        /// Shows one band per permission option and then orders the columns using one of three
        /// layouts: create only, document permissions, or folder permissions. A null or empty
        /// collection returns early and leaves the previous layout in place.
        /// </summary>
        private void ProcessPermissionOptions()
        {
            if (currentPermissionOptions == null || currentPermissionOptions.Count < 1)
            {
                return;
            }
            
            
            // Column and band are switched together so that a hidden option leaves no empty band
            // header behind.
            this.colAllowOverride.Visible = currentPermissionOptions.Contains(PermissionOptions.Override);
            this.OverrideBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Override);
            if (!this.OverrideBand.Visible)
            {
                // Closes the header editor of a hidden band so it does not stay open over a band
                // the user cannot see. The See and Control bands are not closed here.
                this.OverrideBandInPlaceEditor.CloseEditor();
            }

            this.colAllowSee.Visible = currentPermissionOptions.Contains(PermissionOptions.See);
            this.SeeBand.Visible = currentPermissionOptions.Contains(PermissionOptions.See);


            this.colGroupPermission.Visible = currentPermissionOptions.Contains(PermissionOptions.Control);
            this.ControlBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Control);
           
            this.colAllowCreate.Visible = currentPermissionOptions.Contains(PermissionOptions.Add);
            this.CreateBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Add);
            if (!this.CreateBand.Visible)
            {
                this.CreateBandInPlaceEditor.CloseEditor();
            }
            
            this.colControlAllowed.Visible = currentPermissionOptions.Contains(PermissionOptions.Protected);
            this.ProtectionBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Protected);
            if (!this.ProtectionBand.Visible)
            {
                this.ProtectionBandInPlaceEditor.CloseEditor();
            }

            // A collection holding only Add gets the create-only layout. It has its own title and
            // info text and shows just the name, type and Create columns.
            if (currentPermissionOptions.Count == 1 && currentPermissionOptions.Contains(PermissionOptions.Add))
            {
                this.Text = Resources.LP_Title;
                this.InformationLabel.Text = Resources.LP_Info;
                this.ClarifyingTitleLabel.Text = string.Empty;
                this.ItemForInfoLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.SelectedItemsLabel.Text = Resources.FP_folder;
                colGroupName.VisibleIndex = 0;
                colGroupType.VisibleIndex = 1;
                colAllowCreate.VisibleIndex = 2;
            }
            else if (isDocumentPermissions)
            {
                this.Text = Resources.PV_Title;
                this.ClarifyingTitleLabel.Text = Resources.PV_ClarifyTitle;
                this.ItemForInfoLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.SelectedItemsLabel.Text = Resources.PV_Documents;
                colGroupName.VisibleIndex = 0;
                colGroupType.VisibleIndex = 1;

                // The document layout checks the columns' own Visible flags, which were set from
                // the options above. So colAllowOverride.Visible here has the same meaning as the
                // Contains test in the folder branch.
                if (colAllowOverride.Visible)
                {
                    colAllowOverride.VisibleIndex = 2;
                    colAllowSee.VisibleIndex = 3;
                    if (colGroupPermission.Visible)
                    {
                        colGroupPermission.VisibleIndex = 4;
                    }
                    if (colControlAllowed.Visible)
                    {
                        colControlAllowed.VisibleIndex = 5;
                    }
                }
                else
                {
                    colAllowSee.VisibleIndex = 2;
                    if (colGroupPermission.Visible)
                    {
                        colGroupPermission.VisibleIndex = 3;
                    }
                    if (colControlAllowed.Visible)
                    {
                        colControlAllowed.VisibleIndex = 4;
                    }
                    
                }
            }
            else
            {
                this.Text = Resources.PV_Title;
                this.InformationLabel.Text = Resources.FP_Info;
                this.ItemForInfoLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ClarifyingTitleLabel.Text = string.Empty;
                this.SelectedItemsLabel.Text = Resources.FP_folder;
                colGroupName.VisibleIndex = 0;
                colGroupType.VisibleIndex = 1;

                if (currentPermissionOptions.Contains(PermissionOptions.Override))
                {
                    colAllowOverride.VisibleIndex = 2;
                    colAllowSee.VisibleIndex = 3;
                    if (currentPermissionOptions.Contains(PermissionOptions.Control))
                    {
                        colGroupPermission.VisibleIndex = 4;
                    }
                    if (currentPermissionOptions.Contains(PermissionOptions.Protected))
                    {
                        colControlAllowed.VisibleIndex = 5;
                    }
                    if (currentPermissionOptions.Contains(PermissionOptions.Add))
                    {
                        colAllowCreate.VisibleIndex = 6;
                    }
                }
                else 
                {
                    colAllowSee.VisibleIndex = 2;
                    if (currentPermissionOptions.Contains(PermissionOptions.Control))
                    {
                        colGroupPermission.VisibleIndex = 3;
                    }
                    if (currentPermissionOptions.Contains(PermissionOptions.Protected))
                    {
                        colControlAllowed.VisibleIndex = 4;
                    }
                    if (currentPermissionOptions.Contains(PermissionOptions.Add))
                    {
                        colAllowCreate.VisibleIndex = 5;
                    }
                }
            }
            
        }

        /// <summary>
        /// Write-only. Set it before CurrentPermissionOptions, because only
        /// ProcessPermissionOptions reads it.
        /// </summary>
        public bool IsDocumentPermissions
        {
            set { isDocumentPermissions = value; }
        }

        public bool IsArcExchange
        {
            get { return this.isArcExchange; }
            // Clears both protection lists and refills them with the same three values,
            // Do_Not_Protect, Prevent_Print and Protect, at image indices 0, 1 and 2. The clear
            // also removes any placeholder inserted by SetPermissionAppliedToImageComboEdit.
            set 
            {
                this.isArcExchange = value;
                this.ProtectionsComboEdit.Properties.Items.Clear();
                this.ProtectionAllImageComboEdit.Properties.Items.Clear();
                // When false, the last two entries use the ProtectionType_5x resource strings.
                // When true, all three texts come from the enum's own resource strings.
                if (!this.isArcExchange)
                {
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Do_Not_Protect), ProtectionType.Do_Not_Protect, 0));
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetString("ProtectionType_5x_BlockPrint"), ProtectionType.Prevent_Print, 1));
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetString("ProtectionType_5x_PasswordProtect"), ProtectionType.Protect, 2));

                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Do_Not_Protect), ProtectionType.Do_Not_Protect, 0));
                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetString("ProtectionType_5x_BlockPrint"), ProtectionType.Prevent_Print, 1));
                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetString("ProtectionType_5x_PasswordProtect"), ProtectionType.Protect, 2));
                }
                else
                {
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Do_Not_Protect), ProtectionType.Do_Not_Protect, 0));
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Prevent_Print), ProtectionType.Prevent_Print, 1));
                    this.ProtectionsComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Protect), ProtectionType.Protect, 2));

                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Do_Not_Protect), ProtectionType.Do_Not_Protect, 0));
                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Prevent_Print), ProtectionType.Prevent_Print, 1));
                    this.ProtectionAllImageComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(ProtectionType.Protect), ProtectionType.Protect, 2));
                }
            }
        }

        /// <summary>
        /// Restores the window to normal size, then shows the dialog modally. Returns true only
        /// when the dialog closed with OK, which ApplyButton_Click sets after ProcessAction did not
        /// cancel.
        /// </summary>
        public bool ShowPermissionOverview()
        {
            this.WindowState = FormWindowState.Normal;
            return (this.ShowDialog(this.parentForm) == DialogResult.OK);
        }


        /// <summary>
        /// Write-only. Binds the item list to the tree and then expands every top-level node
        /// together with all its descendants, so every selected item is visible.
        /// </summary>
        public UIContentList FlatContentUIList
        {
            set 
            { 
                // The data source is swapped inside BeginUnboundLoad and EndUnboundLoad, and
                // RefreshDataSource then rebuilds the nodes. Only after that does Nodes hold
                // anything to expand.
                ContentsTree.BeginUnboundLoad();
                ContentsTree.DataSource = value;
                ContentsTree.EndUnboundLoad();
                ContentsTree.RefreshDataSource();

                if (ContentsTree.Nodes != null && ContentsTree.Nodes.Count > 0)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in ContentsTree.Nodes)
                    {
                        if (node != null)
                        {
                            node.ExpandAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigning here replaces the designer's binding source as the grid's data source.
        /// </summary>
        public ICollection<GroupPermissionUIObject> GroupPermissionsList
        {
            set
            {
                this.PermissionsGridControl.DataSource = value;
            }
        }

        public ICollection<GroupPermissionUIObject> FilteredGroupPermissionsList
        {
            get
            {
                return GetFilteredGrouPermissionList();
            }
        }

        /// <summary>
        /// Collects the rows that pass the current name filter, in display order. Rows 0 to
        /// RowCount-1 are the visible data rows because grouping is turned off. Any row that is not
        /// a GroupPermissionUIObject is skipped, and a new list is built on every call.
        /// </summary>
        private List<GroupPermissionUIObject> GetFilteredGrouPermissionList()
        {
            var retUIGroups = new List<GroupPermissionUIObject>();
            for (var i = 0; i < this.PermissionsGridView.RowCount; i++)
            {
                GroupPermissionUIObject groupUIObject = this.PermissionsGridView.GetRow(i) as GroupPermissionUIObject;
                if (groupUIObject != null)
                {
                    retUIGroups.Add(groupUIObject);
                }
            }
            return retUIGroups;
        }

        public UIPermissionContentItem AggregatedPermissionSet
        {
            get { return aggregatedPermissionSet; }
            // Storing a set refreshes the grid rows and every band header. A null value is stored,
            // but the display is left as it was.
            set 
            {
                aggregatedPermissionSet = value;
                UpdatedAggregatedPermissions();
            }
        }

        private void UpdatedAggregatedPermissions()
        {
            if (aggregatedPermissionSet == null)
            {
                return;
            }

            // Reloads the rows from their objects before the headers are updated, so row and
            // header values are shown together.
            this.PermissionsGridView.RefreshData();
            
            SetPermissionAppliedToCheckEdit(SeeBandInPlaceEditor, aggregatedPermissionSet.See);
            SetPermissionAppliedToCheckEdit(ControlBandInPlaceEditor, aggregatedPermissionSet.Control);
            SetPermissionAppliedToImageComboEdit(ProtectionBandInPlaceEditor, aggregatedPermissionSet.Protect, aggregatedPermissionSet.PreventPrint);
            SetPermissionAppliedToCheckEdit(CreateBandInPlaceEditor, aggregatedPermissionSet.AllowCreate);
            SetPermissionAppliedToCheckEdit(OverrideBandInPlaceEditor, aggregatedPermissionSet.AllowOverride);
        }
        /// <summary>
        /// Turns the combined Protect and PreventPrint states into the protection header value.
        /// Protect None gives Do_Not_Protect. Protect Full gives Protect when PreventPrint is None
        /// or NotAvailable, Prevent_Print when PreventPrint is Full, and the blank placeholder when
        /// PreventPrint is Partial. Protect Partial gives the placeholder, and NotAvailable hides
        /// and closes the editor.
        /// </summary>
        private void SetPermissionAppliedToImageComboEdit(BandInplaceEditorHelper imageComboEdit,
                                                        PermissionApplied protectionPermission,
                                                        PermissionApplied preventPrintPermission )
        {
            if (imageComboEdit == null)
            {
                return;
            }

            // Shown by default. Only the NotAvailable case below turns it off again.
            imageComboEdit.ShowActiveEditor = true;


            // The placeholder is removed first so the list never holds two copies of it, and so it
            // disappears once the state is no longer mixed.
            if (this.ProtectionAllImageComboEdit.Properties.Items.Contains(this.selectImageComboBoxItem))
            {
                this.ProtectionAllImageComboEdit.Properties.Items.Remove(this.selectImageComboBoxItem);
            }

            
            switch (protectionPermission)
            {
                case PermissionApplied.None:
                    imageComboEdit.EditValue = ProtectionType.Do_Not_Protect;
                    break;
                case PermissionApplied.Full:
                    if (preventPrintPermission == PermissionApplied.None)
                    {
                        imageComboEdit.EditValue = ProtectionType.Protect;
                    }
                    else if (preventPrintPermission == PermissionApplied.NotAvailable)
                    {
                        imageComboEdit.EditValue = ProtectionType.Protect;
                    }
                    else if (preventPrintPermission == PermissionApplied.Partial)
                    {
                        //When preventPrintPermission is Indeterminate and
                        //protectionPermission is allow. It can be either AES or PP.
                        //In both cases we should show the value blank.
                        //Because we don't want to select any thing for the user.
                        this.ProtectionAllImageComboEdit.Properties.Items.Insert(0, this.selectImageComboBoxItem);
                        // The empty value selects the placeholder.
                        // ProtectionAllImageComboEdit_EditValueChanged ignores an empty value, so
                        // showing it changes nothing in the set.
                        imageComboEdit.EditValue = string.Empty;
                    }
                    else if (preventPrintPermission == PermissionApplied.Full)
                    {
                        imageComboEdit.EditValue = ProtectionType.Prevent_Print;
                    }
                    break;
                case PermissionApplied.Partial:
                    this.ProtectionAllImageComboEdit.Properties.Items.Insert(0, this.selectImageComboBoxItem);
                    imageComboEdit.EditValue = string.Empty;
                    break;
                case PermissionApplied.NotAvailable:
                    imageComboEdit.ShowActiveEditor = false;
                    imageComboEdit.CloseEditor();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets a band's header check box from a combined state: None gives false, Full gives true,
        /// Partial gives string.Empty, and NotAvailable hides the editor. The editor is closed
        /// first so the new value is applied to a fresh editor.
        /// </summary>
        private void SetPermissionAppliedToCheckEdit(BandInplaceEditorHelper checkEdit,
                                                        PermissionApplied permissionApplied )
        {
            if (checkEdit == null)
            {
                return;
            }

            checkEdit.CloseEditor();
            checkEdit.ShowActiveEditor = true;

            switch (permissionApplied)
            {
                case PermissionApplied.None:
                    checkEdit.EditValue = false;
                    break;
                case PermissionApplied.Full:
                    checkEdit.EditValue = true;
                    break;
                case PermissionApplied.Partial:
                    checkEdit.EditValue = string.Empty;
                    break;
                case PermissionApplied.NotAvailable:
                    checkEdit.ShowActiveEditor = false;
                    break;
                default:
                    break;
            }
        }
         
        /// <summary>
        /// Setting the value always raises ProcessAction, even when the same action is set twice.
        /// This is how button clicks and filter changes reach any subscriber.
        /// </summary>
        public PermissionAction CurrentAction
        {
            get { return this.currentAction; }
            set 
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        private void RequestProcessAction()
        {
            // A new CancelEventArgs each time means a veto from an earlier action never carries
            // over. With no subscriber, actionCancelled becomes false.
            var cancelEventArgs = new CancelEventArgs();
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, cancelEventArgs);
            }
            actionCancelled = cancelEventArgs.Cancel;
        }

        /// <summary>
        /// Shows a message owned by this dialog and returns true only when OK is pressed. Confirm
        /// mode uses OK and Cancel buttons and accepts custom button texts only when at least two
        /// are given. Plain mode uses a single OK button and accepts at least one text. isError
        /// chooses the error icon over the warning icon.
        /// </summary>
        public bool ShowPermissionsMessage(string message, bool confirm, bool isError, string[] buttonText)
        {
            if (confirm)
            {
                if (buttonText == null || buttonText.Length < 2)
                {
                    return (DialogResult.OK == ILMessageBox.Show(this, message,
                            Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder,
                            MessageBoxButtons.OKCancel, isError ? MessageBoxIcon.Error : MessageBoxIcon.Warning));    
                }

                return (DialogResult.OK == ILMessageBox.Show(this, message,
                        Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder,
                        MessageBoxButtons.OKCancel, isError ? MessageBoxIcon.Error : MessageBoxIcon.Warning, buttonText));

            }

            if (buttonText == null || buttonText.Length < 1)
            {
                return (DialogResult.OK == ILMessageBox.Show(this, message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder,
                         MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Warning));

            }

            return (DialogResult.OK == ILMessageBox.Show(this, message,
                        Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder,
                        MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Warning, buttonText));

            
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Raises ProcessAction with Apply first, so a subscriber can reject the change. When
            // it does, the dialog stays open and nothing is logged.
            this.CurrentAction = PermissionAction.Apply;
            if (this.actionCancelled)
            {
                return;
            }
            // Setting DialogResult on the modal dialog closes it once this handler returns, so the
            // analytics call below still runs first.
            this.DialogResult = DialogResult.OK;
            
            var parameters = new Dictionary<string, object>
                {
                    { "Feature", "Folder Permission" },
                    { "Action", "Folder Permission Submit" },
                    { "Folder Permission Set", true },
                    { "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID }
                };
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.ButtonClicked,
                                                                          parameters);
        }

        /// <summary>
        /// Raises Cancel before closing. FormClosing then raises Cancel again while the dialog
        /// closes.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.CurrentAction = PermissionAction.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs on every close of the dialog, so subscribers receive Cancel after the Cancel
        /// button, after the title-bar close, and also after a successful Apply.
        /// </summary>
        private void PermissionsOverview_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.CurrentAction = PermissionAction.Cancel;
        }

        /// <summary>
        /// Draws the new-content marker 3 pixels below the top of the indicator cell for items with
        /// Created status. Handled is set for every node that has an item, so those nodes skip the
        /// tree's default indicator drawing. Nodes without an item keep the default drawing.
        /// </summary>
        private void ContentsTree_CustomDrawNodeIndicator_1(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node != null)
            {
                UIContentItem contentUIItem = e.Node.GetValue(colObject) as UIContentItem;
                if (contentUIItem == null)
                {
                    return;
                }

                if (contentUIItem.DisplayStatus == ChangeStatus.Created)
                {
                    e.Graphics.DrawImage(Resources.NewContent, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rejects a column drop whose target index is negative, so dragging a header cannot place
        /// a column outside the visible columns.
        /// </summary>
        private void PermissionsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            if (e.DragObject is DevExpress.XtraGrid.Columns.GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        private void PermissionsGridView_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
        {
        }

        /// <summary>
        /// Copies the See header choice into the combined set. When the set was Partial, the first
        /// click always gives None, whatever the box now shows. After that, checked means Full and
        /// unchecked means None. Nothing is done while the editor is absent or holds null.
        /// </summary>
        private void SeeAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SeeBandInPlaceEditor.ActiveEditor == null ||
                this.SeeBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }

            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.See == PermissionApplied.Partial)
                {
                    aggregatedPermissionSet.See = PermissionApplied.None;
                }
                else
                {
                    aggregatedPermissionSet.See = (Convert.ToBoolean(this.SeeBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Full : PermissionApplied.None);
                }
            }
        
        }

        /// <summary>
        /// Same rule as for See, applied to Control: Partial becomes None on the first change, and
        /// afterwards checked means Full and unchecked means None.
        /// </summary>
        private void ControlAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ControlBandInPlaceEditor.ActiveEditor == null ||
               this.ControlBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
               
                if (aggregatedPermissionSet.Control == PermissionApplied.Partial)
                {
                    aggregatedPermissionSet.Control = PermissionApplied.None;
                }
                else
                {
                    aggregatedPermissionSet.Control = (Convert.ToBoolean(this.ControlBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Full : PermissionApplied.None);
                }
            }
        }

        /// <summary>
        /// Copies the protection header choice into the combined set. A null or empty value,
        /// including the placeholder, is ignored. Prevent_Print sets only PreventPrint to Full and
        /// leaves Protect unchanged. The other two choices set Protect and leave PreventPrint
        /// unchanged.
        /// </summary>
        private void ProtectionAllImageComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.ProtectionBandInPlaceEditor.ActiveEditor == null ||
               this.ProtectionBandInPlaceEditor.ActiveEditor.EditValue == null ||
               string.IsNullOrEmpty(this.ProtectionBandInPlaceEditor.ActiveEditor.EditValue.ToString()))
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                switch ((ProtectionType)this.ProtectionBandInPlaceEditor.ActiveEditor.EditValue)
                {
                    case ProtectionType.Do_Not_Protect:
                        aggregatedPermissionSet.Protect = PermissionApplied.None;
                        break;
                    case ProtectionType.Protect:
                        aggregatedPermissionSet.Protect = PermissionApplied.Full;
                        break;
                    case ProtectionType.Prevent_Print:
                        aggregatedPermissionSet.PreventPrint = PermissionApplied.Full;
                        break;
                }
            }
        }

        /// <summary>
        /// Same rule for Create: a Partial value is cleared to None first, and later changes follow
        /// the check box.
        /// </summary>
        private void CreateAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CreateBandInPlaceEditor.ActiveEditor == null ||
               this.CreateBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.AllowCreate == PermissionApplied.Partial)
                {
                    aggregatedPermissionSet.AllowCreate = PermissionApplied.None;
                }
                else
                {
                    aggregatedPermissionSet.AllowCreate = (Convert.ToBoolean(this.CreateBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Full : PermissionApplied.None);
                }
            }
        }

        /// <summary>
        /// Same rule for Override: Partial becomes None, and afterwards checked means Full and
        /// unchecked means None.
        /// </summary>
        private void OverrideAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OverrideBandInPlaceEditor.ActiveEditor == null ||
              this.OverrideBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.AllowOverride == PermissionApplied.Partial)
                {
                    aggregatedPermissionSet.AllowOverride = PermissionApplied.None;
                }
                else
                {
                    aggregatedPermissionSet.AllowOverride = (Convert.ToBoolean(this.OverrideBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Full : PermissionApplied.None);
                }
            }
        }

        /// <summary>
        /// Reports a filter change through ProcessAction, because the set of rows returned by
        /// FilteredGroupPermissionsList has changed.
        /// </summary>
        private void PermissionsGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            this.CurrentAction = PermissionAction.FilterChanged;
        }

        /// <summary>
        /// PostEditor writes the check box value into the bound row at once, rather than waiting
        /// for the cell to lose focus. ShowingEditor reads these row values to decide what the row
        /// may edit next.
        /// </summary>
        private void PermissionCheckEdit_AllowCreate_CheckedChanged(object sender, EventArgs e)
        {
            this.PermissionsGridView.PostEditor();
        }

        private void PermissionCheckEdit_Control_CheckedChanged(object sender, EventArgs e)
        {
            this.PermissionsGridView.PostEditor();
        }

        private void PermissionCheckEdit_Override_CheckedChanged(object sender, EventArgs e)
        {
            this.PermissionsGridView.PostEditor();
        }

        private void PermissionCheckEdit_See_CheckedChanged(object sender, EventArgs e)
        {
            this.PermissionsGridView.PostEditor();
        }

        /// <summary>
        /// Chooses the editor for each cell. The Control column gets the empty editor for PUBLIC
        /// and OWNER groups, and the Override column gets it for rows where override is not
        /// available. Those cells show no check box. Field names are compared without regard to
        /// case.
        /// </summary>
        private void PermissionsGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != null && e != null && e.Column != null &&
                string.Compare(e.Column.FieldName, "GroupPermission_New", true) == 0)
            {
                GroupPermissionUIObject groupUIObject = gridView.GetRow(e.RowHandle) as GroupPermissionUIObject;
                if (groupUIObject != null &&
                    (groupUIObject.GroupType == WorkspaceUserGroupType.PUBLIC ||
                    groupUIObject.GroupType == WorkspaceUserGroupType.OWNER))
                {
                    e.RepositoryItem = emptyEditor;
                }
            }
            else if (gridView != null && e != null && e.Column != null &&
                string.Compare(e.Column.FieldName, "AllowOverride_New", true) == 0)
            {
                GroupPermissionUIObject groupUIObject = gridView.GetRow(e.RowHandle) as GroupPermissionUIObject;
                if (groupUIObject != null && !groupUIObject.AllowOverrideAvailable)
                {
                    e.RepositoryItem = emptyEditor;
                }
            }

            
        }
    }
}
