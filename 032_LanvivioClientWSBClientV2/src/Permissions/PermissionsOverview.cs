/*
 * Shows a modal dialog for reviewing and editing group permissions on a set of content items. A
 * tree on the left lists the selected items, and a banded grid on the right lists one
 * GroupPermissionUIObject row per group, with Override, See, Control, Create and Protection
 * columns. Data arrives through mostly write-only properties: FlatContentUIList,
 * GroupPermissionsList, CurrentPermissionOptions and AggregatedPermissionSet. User steps are
 * reported by setting CurrentAction, which raises ProcessAction synchronously and records whether
 * a subscriber cancelled. Cell edits go straight into the row objects, while the editors attached
 * to each band write into the shared aggregatedPermissionSet. IsDocumentPermissions and
 * IsArcExchange have to be set before CurrentPermissionOptions and AggregatedPermissionSet,
 * because layout and combo items are built only in those setters; ShowPermissionOverview then
 * returns true only when Apply closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientController;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.WSBClientV2.Templates;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.LibraryBOs;
using Lanvivio.Common.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.Permissions
{
    /// <summary>
    /// Implements IPermissionsOverview and IView; the form owns every control and its visible
    /// state, and the presenter created in the constructor receives this instance.
    /// </summary>
    public class PermissionsOverview : XtraForm, IPermissionsOverview, Lanvivio.Client.BaseUI.IView
    {
        #region Private Members

        /// <summary>
        /// Owner window passed to ShowDialog by ShowPermissionOverview; with StartPosition set to
        /// CenterParent the dialog opens centred on it.
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Built once in the constructor from this form and readonly afterwards, so the view keeps
        /// the same presenter for its whole life.
        /// </summary>
        private readonly PermissionsOverviewPresenter presenter;
        /// <summary>
        /// Backing field for CurrentAction; only assignments through the property raise
        /// ProcessAction, and writing this field directly would skip that.
        /// </summary>
        private PermissionAction currentAction;
        /// <summary>
        /// Permission kinds the dialog offers; ProcessPermissionOptions uses it to show or hide
        /// each column and band and to choose the column order.
        /// </summary>
        private ICollection<PermissionOptions> currentPermissionOptions;
        /// <summary>
        /// Copy of CancelEventArgs.Cancel from the most recent ProcessAction raise;
        /// ApplyButton_Click reads it right after setting CurrentAction to decide whether to close.
        /// </summary>
        private bool actionCancelled;
        /// <summary>
        /// Read only by ProcessPermissionOptions, so it affects the layout only if it is set before
        /// CurrentPermissionOptions is assigned.
        /// </summary>
        private bool isDocumentPermissions;
        /// <summary>
        /// Combined permission state for the whole selection; UpdatedAggregatedPermissions shows it
        /// in the band editors, and the *AllCheckEdit and ProtectionAllImageComboEdit handlers
        /// write the user's choices back into it.
        /// </summary>
        private UIPermissionContentItem aggregatedPermissionSet;

        /// <summary>
        /// Pairs OverrideBand with OverrideAllCheckEdit; the next four helpers pair the See,
        /// Control, Create and Protection bands with their editors the same way, and
        /// UpdatedAggregatedPermissions drives all five.
        /// </summary>
        private BandInplaceEditorHelper OverrideBandInPlaceEditor;
        private BandInplaceEditorHelper SeeBandInPlaceEditor;
        private BandInplaceEditorHelper ControlBandInPlaceEditor;
        private BandInplaceEditorHelper CreateBandInPlaceEditor;
        private BandInplaceEditorHelper ProtectionBandInPlaceEditor;
        /// <summary>
        /// Extra entry with an empty-string value and image index -1; it sits at position 0 of
        /// ProtectionAllImageComboEdit only while the aggregated protection is shown as mixed.
        /// </summary>
        private ImageComboBoxItem selectImageComboBoxItem;
        /// <summary>
        /// Backing flag for IsArcExchange; PermissionsGridView_CustomColumnDisplayText also reads
        /// it through the property to pick the captions for Protection cells.
        /// </summary>
        private bool isArcExchange;
        /// <summary>
        /// Gets or sets the is arc exchange.
        /// </summary>
        /// <value>
        /// The is arc exchange.
        /// </value>
        public bool IsArcExchange
        {
            get { return isArcExchange; }
            // Rebuilds both protection lists from scratch on every set: the per-row
            // ProtectionsComboEdit and the band-wide ProtectionAllImageComboEdit. Both always
            // receive None, PreventPrint and Protect with image indices 0, 1 and 2; only the
            // captions differ between the two modes.
            set
            {
                isArcExchange = value;
                // Clearing also drops selectImageComboBoxItem if it had been inserted, so setting
                // this after AggregatedPermissionSet leaves no mixed entry until the aggregated
                // set is assigned again.
                ProtectionsComboEdit.Properties.Items.Clear();
                ProtectionAllImageComboEdit.Properties.Items.Clear();
                if (!isArcExchange)
                {
                    // Non-Arc mode: None keeps its enum caption, while PreventPrint and Protect
                    // use the ProtectionType_5x_* resource strings, the same captions
                    // CustomColumnDisplayText gives to grid cells.
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.None), 
                        ProtectionType.None, 0));
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetString("ProtectionType_5x_BlockPrint"), ProtectionType.PreventPrint, 1));
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetString("ProtectionType_5x_PasswordProtect"), 
                        ProtectionType.Protect, 2));
                    
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.None),
                        ProtectionType.None, 0));
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetString("ProtectionType_5x_BlockPrint"), 
                        ProtectionType.PreventPrint, 1));
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetString("ProtectionType_5x_PasswordProtect"), 
                        ProtectionType.Protect, 2));

                }
                else
                {
                    // Arc mode: every caption comes from ILResources.GetEnumString, which matches
                    // the cell text CustomColumnDisplayText produces when IsArcExchange is true.
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.None), ProtectionType.None, 0));
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.PreventPrint), ProtectionType.PreventPrint, 1));
                    ProtectionsComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.Protect), ProtectionType.Protect, 2));
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.None), ProtectionType.None, 0));
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.PreventPrint), ProtectionType.PreventPrint, 1));
                    ProtectionAllImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(ProtectionType.Protect), ProtectionType.Protect, 2));
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsOverview"/> class.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        public PermissionsOverview(Control parentForm)
        {
            // InitializeView works on controls that InitializeComponent creates, so the designer
            // setup has to run first.
            InitializeComponent();
            this.parentForm = parentForm;
            presenter = new PermissionsOverviewPresenter(this);
            InitializeView();
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        private void InitializeView()
        {
            // These images are appended after whatever the designer loaded from
            // ItemTypeImageList.ImageStream. ContentsTree_GetStateImage uses Display values cast
            // to int as positions in this collection, so inserting or reordering entries changes
            // which icon each item type gets.
            ItemTypeImageList.Images.Add(Properties.Resources.Workspace5x);
            ItemTypeImageList.Images.Add(Properties.Resources.WorkspaceArc);
            ItemTypeImageList.Images.Add(Properties.Resources.securedarcworkspace);
            ItemTypeImageList.Images.Add(Properties.Resources.Publication);
            ItemTypeImageList.Images.Add(Properties.Resources.PublicationDelete);
            ItemTypeImageList.Images.Add(Properties.Resources.NewPlaceholder);
            ItemTypeImageList.Images.Add(Properties.Resources.FolderClosed);
            ItemTypeImageList.Images.Add(Properties.Resources.FolderOpen);
            ItemTypeImageList.Images.Add(Properties.Resources.FolderClosedDelete);
            ItemTypeImageList.Images.Add(Properties.Resources.FolderOpenDelete);
            ItemTypeImageList.Images.Add(Properties.Resources.sharepoint_icon);
            ItemTypeImageList.Images.Add(Properties.Resources.AudioDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.ImageDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.TextDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.VideoDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.ZipDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.ExcelDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.FlashDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.PdfDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.PowerPtDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.ProjectDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.VisioDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.WordDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.XmlDoc);
            ItemTypeImageList.Images.Add(Properties.Resources.Document);
            ItemTypeImageList.Images.Add(Properties.Resources.HtmlEnabledWorkspace);
            ItemTypeImageList.Images.Add(Properties.Resources.HtmlEnabledSecuredArcWorkspace);

            // Resource strings replace the designer captions here; ProcessPermissionOptions later
            // sets Text, InformationLabel, ClarifyingTitleLabel and SelectedItemsLabel again for
            // the chosen mode.
            ContentsTree.OptionsView.ShowColumns = false;
            Text = Resources.PV_Title;
            PermissionCheckEdit.Caption = Resources.PV_Control;
            colControlAllowed.Caption = Resources.PV_Protection;
            colGroupPermission.Caption = Resources.PV_Permission;
            titleColumn.Caption = Resources.PV_ItemTitle;
            colStatus.Caption = Resources.PV_ChangeStatus;
            colGroupName.Caption = Resources.PV_Group;
            colGroupType.Caption = Resources.PV_GroupType;
            colAllowCreate.Caption = Resources.PV_AllowCreate;
            colAllowSee.Caption = Resources.PV_See;
            colAllowOverride.Caption = Resources.PV_AllowOverride;
            ClarifyingTitleLabel.Text = Resources.PV_ClarifyTitle;
            SelectedItemsLabel.Text = Resources.PV_SelectedItems;
            InformationLabel.Text = Resources.PV_PermissionedGroups;
            ApplyButton.Text = Resources.PV_Apply;
            Cancel_Button.Text = Resources.PV_Cancel;
            // Turning off the customization menu on all three layout controls stops users from
            // rearranging the dialog at run time.
            PermissionsOverviewLayout.AllowCustomizationMenu = false;
            EditPermissionLayout.AllowCustomizationMenu = false;
            ContentsLayout.AllowCustomizationMenu = false;
            selectImageComboBoxItem = new ImageComboBoxItem(Resources.PV_SelectProtection, string.Empty, -1);

            // Each helper is built from a band and the repository editor meant for that band;
            // UpdatedAggregatedPermissions sets their values and visibility, and the
            // *_CheckedChanged and EditValueChanged handlers below read their ActiveEditor.
            OverrideBandInPlaceEditor = new BandInplaceEditorHelper(OverrideBand, OverrideAllCheckEdit);
            SeeBandInPlaceEditor = new BandInplaceEditorHelper(SeeBand, SeeAllCheckEdit);
            ControlBandInPlaceEditor = new BandInplaceEditorHelper(ControlBand, ControlAllCheckEdit);
            CreateBandInPlaceEditor = new BandInplaceEditorHelper(CreateBand, CreateAllCheckEdit);
            ProtectionBandInPlaceEditor = new BandInplaceEditorHelper(ProtectionBand, ProtectionAllImageComboEdit);
            // PermissionCheckEdit is the cell editor for the Override, See, Control and Create
            // columns, whose fields hold PermissionApplied values; mapping checked, unchecked and
            // grayed to Added, Removed and Mixed lets a click write the enum straight into the
            // row.
            PermissionCheckEdit.ValueChecked = PermissionApplied.Added;
            PermissionCheckEdit.ValueUnchecked = PermissionApplied.Removed;
            PermissionCheckEdit.ValueGrayed = PermissionApplied.Mixed;
        }

        #endregion

        #region Permissions Grid events
        /// <summary>
        /// Rows whose handle equals GridControl.InvalidRowHandle get an Azure background; every
        /// other row keeps the view's normal appearance.
        /// </summary>
        void PermissionsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle == GridControl.InvalidRowHandle)
            {
                e.Appearance.BackColor = Color.Azure;
            }
        }

        /// <summary>
        /// Decides for the focused cell whether its editor may open. The checks run in order, and
        /// the first that applies sets e.Cancel and returns.
        /// </summary>
        private void PermissionsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;

            if (gridView == null)
            {
                return;
            }

            // Rows that are not GroupPermissionUIObject pass through with e.Cancel left as it is.
            GroupPermissionUIObject uiObject = gridView.GetRow(gridView.FocusedRowHandle) as GroupPermissionUIObject;
            if (uiObject != null)
            {
                // The Override column is checked before the override lock below, so it stays
                // editable even when Override is not Added and the user can turn it back on.
                if (gridView.FocusedColumn == colAllowOverride)
                {
                    //The administrator can override at any time
                    e.Cancel = !uiObject.AllowOverrideAvailable;
                    return;
                }

                // Example: with AllowOverrideAvailable true and AllowOverride Mixed or Removed,
                // See, Control, Create and Protection are all locked in that row; only Added
                // unlocks them.
                if (uiObject.AllowOverrideAvailable)
                {
                    //if administrator is overriden at this level then don't allow 
                    //user to change the values
                    if (uiObject.AllowOverride != PermissionApplied.Added)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                
                // Control needs AllowControlAvailable; CustomDrawCell greys out and blanks the
                // same cells.
                if (gridView.FocusedColumn == colGroupPermission)
                {
                    e.Cancel = !uiObject.AllowControlAvailable;
                    return;
                }

                // Protection can be edited only while See is Added; with See Removed or Mixed the
                // combo never opens.
                if (gridView.FocusedColumn == colControlAllowed)
                {
                    e.Cancel = uiObject.AllowSee != PermissionApplied.Added ? true : false;
                    return;
                }

                // Create needs AllowCreateAvailable. See has no rule of its own, so it is editable
                // whenever the override lock does not apply.
                if (gridView.FocusedColumn == colAllowCreate)
                {
                    e.Cancel = !uiObject.AllowCreateAvailable;
                }

            }
        }

        private void PermissionsGridView_ShownEditor(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Paints each grid cell from its GroupPermissionUIObject. The blocks below are separate
        /// ifs, not else-ifs, so several can touch the same cell; blocks that set e.Handled
        /// suppress the grid's default painting for that cell.
        /// </summary>
        private void PermissionsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView g = sender as GridView;

            if (g == null || e.Column == null)
            {
                return;
            }

            // Rows without a GroupPermissionUIObject are left to the grid's default drawing.
            GroupPermissionUIObject uiObject = g.GetRow(e.RowHandle) as GroupPermissionUIObject;
            
            if (uiObject == null)
            {
                return;
            }

            // Group type is shown as its localized enum string, and AllowEdit is switched off on
            // the column each time one of its cells is drawn.
            if (e.Column == colGroupType)
            {
                e.DisplayText = ILResources.GetEnumString(uiObject.GroupType);
                e.Column.OptionsColumn.AllowEdit = false;
            }

            // When override is not available, the Override cell is greyed, its button area is
            // emptied, its text is cleared and default painting is skipped, so no check box
            // appears there.
            if (!uiObject.AllowOverrideAvailable && e.Column == colAllowOverride)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;

                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {
                    cellInfo.CellButtonRect = Rectangle.Empty;
                }

                e.DisplayText = string.Empty;
                e.Handled = true;
            }

            // Sets the painted check state from AllowOverride: Mixed shows as Indeterminate, Added
            // as Checked, and any other value as Unchecked.
            if (uiObject.AllowOverrideAvailable && e.Column == colAllowOverride)
            {
                //set the tri state value of the check box
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {
                    
                    CheckEditViewInfo checkEditorInfo = cellInfo.ViewInfo as CheckEditViewInfo;
                    if (checkEditorInfo != null)
                    {
                        if (uiObject.AllowOverride == PermissionApplied.Mixed)
                        {
                            checkEditorInfo.CheckInfo.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            checkEditorInfo.CheckInfo.CheckState = uiObject.AllowOverride == PermissionApplied.Added
                                ? CheckState.Checked
                                : CheckState.Unchecked;
                        }
                    }

                }
            }


            // Override available but not Added: every other column in the row is greyed and loses
            // its button area, matching the lock in PermissionsGridView_ShowingEditor. Handled is
            // not set here, so the values are still drawn.
            if (uiObject.AllowOverrideAvailable && 
                uiObject.AllowOverride != PermissionApplied.Added &&
                e.Column != colAllowOverride)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
            
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {
                    cellInfo.CellButtonRect = Rectangle.Empty;
                }

            }

            // Create not available: greyed, blank and without default painting, like the
            // unavailable Override case above.
            if (!uiObject.AllowCreateAvailable && e.Column == colAllowCreate)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;

                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {
                    cellInfo.CellButtonRect = Rectangle.Empty;
                }

                e.DisplayText = string.Empty;
                e.Handled = true;
            }

            // Same tri-state mapping as for Override, taken from AllowCreate.
            if (uiObject.AllowCreateAvailable && e.Column == colAllowCreate)
            {
                //set the tri state value of the check box
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {

                    CheckEditViewInfo checkEditorInfo = cellInfo.ViewInfo as CheckEditViewInfo;
                    if (checkEditorInfo != null)
                    {
                        if (uiObject.AllowCreate == PermissionApplied.Mixed)
                        {
                            checkEditorInfo.CheckInfo.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            checkEditorInfo.CheckInfo.CheckState = uiObject.AllowCreate == PermissionApplied.Added
                                ? CheckState.Checked
                                : CheckState.Unchecked;
                        }
                    }

                }
            }

            // Same tri-state mapping, taken from GroupPermission, used only when control is
            // available; the unavailable case is handled at the end of the method.
            if (uiObject.AllowControlAvailable && e.Column == colGroupPermission)
            {
                //set the tri state value of the check box
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {

                    CheckEditViewInfo checkEditorInfo = cellInfo.ViewInfo as CheckEditViewInfo;
                    if (checkEditorInfo != null)
                    {
                        if (uiObject.GroupPermission == PermissionApplied.Mixed)
                        {
                            checkEditorInfo.CheckInfo.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            checkEditorInfo.CheckInfo.CheckState = uiObject.GroupPermission == PermissionApplied.Added
                                ? CheckState.Checked
                                : CheckState.Unchecked;
                        }
                    }

                }
            }

            // See has no availability flag, so it is always painted as a tri-state check box from
            // AllowSee.
            if (e.Column == colAllowSee)
            {
                //set the tri state value of the check box
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {

                    CheckEditViewInfo checkEditorInfo = cellInfo.ViewInfo as CheckEditViewInfo;
                    if (checkEditorInfo != null)
                    {
                        if (uiObject.AllowSee == PermissionApplied.Mixed)
                        {
                            checkEditorInfo.CheckInfo.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            checkEditorInfo.CheckInfo.CheckState = uiObject.AllowSee == PermissionApplied.Added
                                ? CheckState.Checked
                                : CheckState.Unchecked;

                        }
                    }

                }
            }

            // Blanks Redact in the Protection column in both modes; CustomColumnDisplayText blanks
            // it only when IsArcExchange is false.
            if (e.Column == colControlAllowed && uiObject.Protection == ProtectionType.Redact)
            {
                e.DisplayText = string.Empty;
            }

            // Only the Control column continues past this point.
            if (e.Column != colGroupPermission)
            {
                return;
            }
            // Control not available: greyed, blank and without default painting, matching the
            // cancel in PermissionsGridView_ShowingEditor.
            if (!uiObject.AllowControlAvailable)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
                
                GridCellInfo cellInfo = e.Cell as GridCellInfo;
                if (cellInfo != null)
                {
                    cellInfo.CellButtonRect = Rectangle.Empty;
                }

                e.DisplayText = string.Empty;
                e.Handled = true;
                return;
            }


        }

        /// <summary>
        /// Supplies the text of Protection cells; every other column keeps the text the grid
        /// produces itself.
        /// </summary>
        private void PermissionsGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colControlAllowed && e.Value != null)
            {
                // Non-Arc example: PreventPrint shows the ProtectionType_5x_BlockPrint string and
                // Protect shows ProtectionType_5x_PasswordProtect, the same captions IsArcExchange
                // loads into the combos.
                if (!IsArcExchange)
                {
                    // The as-cast gives null when the value is not a ProtectionType, and that case
                    // falls through to the generic enum-string branch.
                    var value = e.Value as ProtectionType?;
                    if (value != null)
                    {
                        if ((ProtectionType) value == ProtectionType.None)
                        {
                            e.DisplayText = ILResources.GetEnumString(e.Value);
                        }
                        else if ((ProtectionType)value == ProtectionType.PreventPrint)
                        {
                            e.DisplayText = ILResources.GetString("ProtectionType_5x_BlockPrint");
                        }
                        else if ((ProtectionType)value == ProtectionType.Protect)
                        {
                            e.DisplayText = ILResources.GetString("ProtectionType_5x_PasswordProtect");
                        }
                        else if ((ProtectionType)value == ProtectionType.Redact)
                        {
                            e.DisplayText = string.Empty;
                        }
                    }
                    else
                    {
                        e.DisplayText = ILResources.GetEnumString(e.Value);
                    }
                }
                else
                {
                    // Arc mode uses the enum string for every value, including Redact;
                    // CustomDrawCell still blanks Redact cells when it paints them.
                    e.DisplayText = ILResources.GetEnumString(e.Value);
                }
            }

        }
        /// <summary>
        /// Any column filter change is reported as PermissionAction.FilterChanged through
        /// CurrentAction, so ProcessAction subscribers can reread FilteredGroupPermissionsList.
        /// </summary>
        private void PermissionsGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            CurrentAction = PermissionAction.FilterChanged;
        }

        /// <summary>
        /// PostEditor writes the check box value into the row on every click instead of when the
        /// cell loses focus, so painting and ShowingEditor see the new PermissionApplied at once;
        /// for example, ticking See unlocks that row's Protection cell straight away.
        /// </summary>
        private void PermissionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PermissionsGridView.PostEditor();
        }

        /// <summary>
        /// Pushes a new protection choice into the focused row as soon as the combo value changes,
        /// but only while the Protection column is focused and a value is set.
        /// </summary>
        private void ProtectionsComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            var editor = sender as BaseEdit;
            if (editor == null || PermissionsGridView == null)
            {
                return;
            }

            GroupPermissionUIObject uiObject =
                PermissionsGridView.GetRow(PermissionsGridView.FocusedRowHandle) as GroupPermissionUIObject;

            if (uiObject == null)
            {
                return;
            }
            if (PermissionsGridView.FocusedColumn == colControlAllowed && editor.EditValue != null)
            {
                // The value is passed as the enum's name; for example, ProtectionType.PreventPrint
                // arrives at UpdateProtection as the string PreventPrint.
                uiObject.UpdateProtection(editor.EditValue.ToString());
            }
        }

        #endregion

        #region Permission Edit Apply/Cancel Methods

        /// <summary>
        /// Raises ProcessAction with Apply first; the dialog closes with OK and the analytics event
        /// is sent only if no subscriber set Cancel.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            CurrentAction = PermissionAction.Apply;
            // actionCancelled was set by RequestProcessAction during this same raise, so a
            // subscriber that rejects the changes keeps the dialog open with nothing sent.
            if (actionCancelled)
            {
                return;
            }

            // Setting DialogResult on the modal form closes it, which makes ShowPermissionOverview
            // return true.
            DialogResult = DialogResult.OK;
            // The event carries the WorkSpaceID of CommonData's current workspace at the moment
            // Apply is accepted.
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FolderPermission, new Dictionary<string, object>
            {
                {"Feature", "Folder Permission"},
                {"Action", "Folder Permission Submit"},
                {"Folder Permission Set", true},
                {"Exchange ID", Lanvivio.Client.ClientCommon.CommonData.Instance().CurrentWorkspace.WorkSpaceID}
            });
        }

        /// <summary>
        /// Reports Cancel and then closes with DialogResult.Cancel, so ShowPermissionOverview
        /// returns false; the subscriber's Cancel flag is not consulted on this path.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            CurrentAction = PermissionAction.Cancel;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs on every close, including the closes triggered by Apply or Cancel setting
        /// DialogResult, so subscribers also receive a Cancel action at that point. e.Cancel is
        /// never set here, so this handler never blocks closing.
        /// </summary>
        private void PermissionsOverview_FormClosing(object sender, FormClosingEventArgs e)
        {
            CurrentAction = PermissionAction.Cancel;
        }

        #endregion

        #region Tree List function

        private void ContentsTree_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            var contentItem = e.Node.GetValue(colObject) as UIContentItem;
            if (contentItem == null)
            {
                return;
            }
            // Items with ChangeStatus.New get the NewContent image at the left edge of the
            // indicator, 3 pixels below its top.
            if (contentItem.DisplayStatus == ChangeStatus.New)
            {
                e.Graphics.DrawImage(Properties.Resources.NewContent,
                    new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
            }
            e.Handled = true;
        }

        private void ContentsTree_CustomDrawNodeIndicator_1(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node != null)
            {
                var uiObject = e.Node.GetValue(colObject) as UIContentItem;
                if (uiObject == null)
                {
                    return;
                }
                // Items with ChangeStatus.New get the NewContent image at the left edge of the
                // indicator, 3 pixels below its top.
                if (uiObject.DisplayStatus == ChangeStatus.New)
                {
                    e.Graphics.DrawImage(Properties.Resources.NewContent,
                        new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                }
                
                // Handled is set for every node that carries a UIContentItem, new or not, so the
                // tree's default indicator is not drawn for those nodes.
                e.Handled = true;
            }
        }

        #endregion


        #region Drag/Drop events

        /// <summary>
        /// Marks a dragged column's drop as invalid when its target index is negative, so columns
        /// can be dropped only at a non-negative position.
        /// </summary>
        private void PermissionsGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }


        private void PermissionsGridView_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
        }
        #endregion

        #region Public

        /// <summary>
        /// Occurs when the current action has to be processed.
        /// </summary>
        public event EventHandler<CancelEventArgs> ProcessAction;

        /// <summary>
        /// Sets the current permission options.
        /// </summary>
        /// <value>
        /// The current permission options.
        /// </value>
        public ICollection<PermissionOptions> CurrentPermissionOptions
        {
            // The setter stores the options and lays out the grid immediately, so
            // IsDocumentPermissions has to be set beforehand for the document layout to be used.
            set
            {
                currentPermissionOptions = value;
                ProcessPermissionOptions();
            }
        }
        /// <summary>
        /// Processes the permission options.
        /// </summary>
        private void ProcessPermissionOptions()
        {
            // Null or empty options return before any column changes, leaving the previous layout
            // in place.
            if (currentPermissionOptions == null || currentPermissionOptions.Count < 1)
            {
                return;
            }
            // Each option toggles both a column and its band: Override for colAllowOverride and
            // OverrideBand, See for colAllowSee and SeeBand, Control for colGroupPermission and
            // ControlBand, Add for colAllowCreate and CreateBand, Protected for colControlAllowed
            // and ProtectionBand.
            colAllowOverride.Visible = currentPermissionOptions.Contains(PermissionOptions.Override);
            OverrideBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Override);
            if (!OverrideBand.Visible)
            {
                // A hidden band's editor is closed so it is not left open for a band that is no
                // longer shown.
                OverrideBandInPlaceEditor.CloseEditor();
            }
            colAllowSee.Visible = currentPermissionOptions.Contains(PermissionOptions.See);
            SeeBand.Visible = currentPermissionOptions.Contains(PermissionOptions.See);
            colGroupPermission.Visible = currentPermissionOptions.Contains(PermissionOptions.Control);
            ControlBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Control);
            colAllowCreate.Visible = currentPermissionOptions.Contains(PermissionOptions.Add);
            if (!CreateBand.Visible)
            {
                CreateBandInPlaceEditor.CloseEditor();
            }
            CreateBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Add);
            colControlAllowed.Visible = currentPermissionOptions.Contains(PermissionOptions.Protected);
            ProtectionBand.Visible = currentPermissionOptions.Contains(PermissionOptions.Protected);
            if (!ProtectionBand.Visible)
            {
                ProtectionBandInPlaceEditor.CloseEditor();
            }
            
            // Create-only mode applies when there is exactly one option and it is Add: the dialog
            // switches to the LP_* captions, shows only group name, type and Create, and returns
            // before the document and folder layouts.
            if (currentPermissionOptions.Count == 1 && currentPermissionOptions.Contains(PermissionOptions.Add))
            {
                Text = Resources.LP_Title;
                InformationLabel.Text = Resources.LP_Info;
                ClarifyingTitleLabel.Text = string.Empty;
                ItemForInfoLabel.Visibility = LayoutVisibility.Always;
                SelectedItemsLabel.Text = Resources.FP_folder;
                colGroupName.VisibleIndex = 0;
                colGroupType.VisibleIndex = 1;
                colAllowCreate.VisibleIndex = 2;
                return;
            }
            
            // Document layout: the info label is hidden and Create gets no position. With Override
            // visible the order is name 0, type 1, Override 2, See 3, Control 4, Protection 5;
            // without it, each later column moves one place left.
            if (isDocumentPermissions)
            {
                Text = Resources.PV_Title;
                ClarifyingTitleLabel.Text = Resources.PV_ClarifyTitle;
                ItemForInfoLabel.Visibility = LayoutVisibility.Never;
                SelectedItemsLabel.Text = Resources.PV_Documents;
                colGroupName.VisibleIndex = 0;
                colGroupType.VisibleIndex = 1;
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
                // Folder layout: the info label shows FP_Info and Create goes last. Example with
                // all five options: name 0, type 1, Override 2, See 3, Control 4, Protection 5,
                // Create 6; without Override, See starts at 2 and Create ends at 5.
                Text = Resources.PV_Title;
                InformationLabel.Text = Resources.FP_Info;
                ItemForInfoLabel.Visibility = LayoutVisibility.Always;
                ClarifyingTitleLabel.Text =  string.Empty;
                SelectedItemsLabel.Text = Resources.FP_folder;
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
        /// Sets the is document permissions.
        /// </summary>
        /// <value>
        /// The is document permissions.
        /// </value>
        public bool IsDocumentPermissions
        {
            // Only stores the flag; nothing is laid out again until CurrentPermissionOptions is
            // assigned.
            set
            {
                isDocumentPermissions = value;
            }

        }

        /// <summary>
        /// Shows the permission overview.
        /// </summary>
        /// <returns></returns>
        public bool ShowPermissionOverview()
        {
            // Restores a normal window state, then shows the dialog modally with parentForm as
            // owner. The result is true only for DialogResult.OK, which this form sets only in
            // ApplyButton_Click.
            WindowState = FormWindowState.Normal;
            return (ShowDialog(parentForm) == DialogResult.OK);
        }

        /// <summary>
        /// Sets the flat content list.
        /// </summary>
        /// <value>
        /// The flat content list.
        /// </value>
        public UIContentList FlatContentUIList
        {
            // Binds the list to the tree between BeginUnboundLoad and EndUnboundLoad and refreshes
            // it, then expands every root node and all its descendants so the whole hierarchy is
            // open when the dialog appears.
            set
            {
                ContentsTree.BeginUnboundLoad();
                ContentsTree.DataSource = value;
                ContentsTree.EndUnboundLoad();
                ContentsTree.RefreshDataSource();
                if (ContentsTree.Nodes != null && ContentsTree.Nodes.Count > 0 )
                {
                    foreach (TreeListNode parentNode in ContentsTree.Nodes)
                    {
                        if (parentNode == null)
                        {
                            continue;
                        }
                        parentNode.ExpandAll();

                    }
                }

            }
            
        }

        /// <summary>
        /// Sets the group permissions list.
        /// </summary>
        /// <value>
        /// The group permissions list.
        /// </value>
        public ICollection<GroupPermissionUIObject> GroupPermissionsList
        {
            // Replaces the designer binding source with the given collection; the grid shows its
            // items as rows, and cell edits are written into those item objects.
            set
            {
                PermissionsGridControl.DataSource = value;
            }
        }

        /// <summary>
        /// Gets the filtered group permissions list.
        /// </summary>
        /// <value>
        /// The filtered group permissions list.
        /// </value>
        public ICollection<GroupPermissionUIObject> FilteredGroupPermissionsList
        {
            // Rebuilt on every read from what the grid is currently showing.
            get { return GetFilteredGrouPermissionList(); }
        }

        /// <summary>
        /// Collects rows in the order the view displays them, after the group-name filter and any
        /// column filter. With grouping turned off, handles 0 to RowCount-1 are the visible data
        /// rows. Returns an empty list when no row passes the filter.
        /// </summary>
        private List<GroupPermissionUIObject> GetFilteredGrouPermissionList()
        {
            List<GroupPermissionUIObject> result = new List<GroupPermissionUIObject>();

            for (int i = 0; i < PermissionsGridView.RowCount; i++)
            {
                var uiObject = PermissionsGridView.GetRow(i) as GroupPermissionUIObject;
                if (uiObject != null)
                {
                    result.Add(uiObject);
                }

            }

            return result;
        }

        /// <summary>
        /// Gets or sets the aggregated permission set.
        /// </summary>
        /// <value>
        /// The aggregated permission set.
        /// </value>
        public UIPermissionContentItem AggregatedPermissionSet
        {
            get { return aggregatedPermissionSet; }
            // Setting the aggregated set refreshes the grid and pushes each aggregated value into
            // its band editor; null is stored but leaves the editors as they were.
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

            // The row objects are re-read before the band editors are updated.
            PermissionsGridView.RefreshData();
            SetPermissionAppliedToCheckEdit(SeeBandInPlaceEditor, aggregatedPermissionSet.See );
            SetPermissionAppliedToCheckEdit(ControlBandInPlaceEditor, aggregatedPermissionSet.Control);
            // Protection is shown from two flags together, Protect and PreventPrint;
            // SetPermissionAppliedToImageComboEdit decides how they combine.
            SetPermissionAppliedToImageComboEdit(ProtectionBandInPlaceEditor, aggregatedPermissionSet.Protect, 
                aggregatedPermissionSet.PreventPrint);
            SetPermissionAppliedToCheckEdit(CreateBandInPlaceEditor, aggregatedPermissionSet.AllowCreate);
            SetPermissionAppliedToCheckEdit(OverrideBandInPlaceEditor, aggregatedPermissionSet.AllowOverride);
        
        }

        /// <summary>
        /// Maps Protect and PreventPrint to one combo value. Protect Removed shows None whatever
        /// PreventPrint is. Protect Added with PreventPrint Removed or InSufficient shows Protect,
        /// and with PreventPrint Added shows PreventPrint. Protect Added with PreventPrint Mixed,
        /// or Protect Mixed, shows the placeholder with an empty value. Protect InSufficient hides
        /// and closes the editor.
        /// </summary>
        private void SetPermissionAppliedToImageComboEdit(BandInplaceEditorHelper imageComboEdit, 
            PermissionApplied protectionPermission, PermissionApplied preventPrintPermission)
        {
            if (imageComboEdit == null)
            {
                return;
            }
            // The editor is shown again on each call and hidden only in the InSufficient case
            // below.
            imageComboEdit.ShowActiveEditor = true;
            // Removing the placeholder first keeps it in the list at most once, and only while a
            // mixed state is displayed.
            if (ProtectionAllImageComboEdit.Properties.Items.Contains(selectImageComboBoxItem))
            {
                ProtectionAllImageComboEdit.Properties.Items.Remove(selectImageComboBoxItem);
            }
            
            switch (protectionPermission)
            {
                case  PermissionApplied.Removed:
                    imageComboEdit.EditValue = ProtectionType.None;
                    break;
                case  PermissionApplied.Added:
                    if (preventPrintPermission == PermissionApplied.Removed)
                    {
                        imageComboEdit.EditValue = ProtectionType.Protect;
                        break;
                    }
                    
                    if (preventPrintPermission == PermissionApplied.InSufficient)
                    {
                        imageComboEdit.EditValue = ProtectionType.Protect;
                        break;
                    }
                    if (preventPrintPermission == PermissionApplied.Mixed)
                    {
                        ProtectionAllImageComboEdit.Properties.Items.Insert(0, selectImageComboBoxItem);
                        imageComboEdit.EditValue = string.Empty;
                        break;
                    }
                    if (preventPrintPermission == PermissionApplied.Added)
                    {
                        imageComboEdit.EditValue = ProtectionType.PreventPrint;
                        break;
                    }
                    break;
                case PermissionApplied.Mixed:
                    ProtectionAllImageComboEdit.Properties.Items.Insert(0, selectImageComboBoxItem);
                    imageComboEdit.EditValue = string.Empty;
                    break;
                case PermissionApplied.InSufficient:
                    imageComboEdit.ShowActiveEditor = false;
                    imageComboEdit.CloseEditor();
                    break;
            }
        }

        /// <summary>
        /// Maps one PermissionApplied to a band check box: Removed gives false, Added gives true,
        /// Mixed gives an empty string, and InSufficient hides the editor. The editor is closed
        /// before its value is replaced.
        /// </summary>
        private void SetPermissionAppliedToCheckEdit(BandInplaceEditorHelper checkEdit,  PermissionApplied permissionApplied)
        {
            if (checkEdit == null)
            {
                return;
            }
            checkEdit.CloseEditor();
            checkEdit.ShowActiveEditor = true;
            switch (permissionApplied)
            {
                case PermissionApplied.Removed:
                    checkEdit.EditValue = false;
                    break;
                case PermissionApplied.Added:
                    checkEdit.EditValue = true;
                    break;
                case PermissionApplied.Mixed:
                    checkEdit.EditValue = string.Empty;
                    break;
                case PermissionApplied.InSufficient:
                    checkEdit.ShowActiveEditor = false;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the current action.
        /// </summary>
        /// <value>
        /// The current action.
        /// </value>
        public PermissionAction CurrentAction
        {
            // Every assignment, even of the same value, raises ProcessAction synchronously and
            // overwrites actionCancelled.
            get { return currentAction; }
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// Each raise uses a fresh CancelEventArgs; with no subscribers Cancel stays false, so
        /// Apply then always closes the dialog.
        /// </summary>
        private void RequestProcessAction()
        {
            var cancel = new CancelEventArgs();
            if (this.ProcessAction != null)
            {
                ProcessAction(this, cancel);
            }
            actionCancelled = cancel.Cancel;
        }

        /// <summary>
        /// Shows the permissions message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="confirm">if set to <c>true</c> [confirm].</param>
        /// <param name="isError">if set to <c>true</c> [is error].</param>
        /// <param name="buttonText">The button text.</param>
        /// <returns></returns>
        public bool ShowPermissionsMessage(string message, bool confirm, bool isError, string[] buttonText)
        {
            // Confirm mode shows OK and Cancel, otherwise only OK. Custom button captions are
            // passed only when buttonText has at least two entries in confirm mode or at least one
            // otherwise. isError picks the error icon, otherwise the exclamation icon, and the
            // method returns true only when the box returns OK.
            if (confirm)
            {
                if (buttonText == null || buttonText.Length < 2)
                {
                    return ILMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel,
                               isError ? MessageBoxIcon.Error : MessageBoxIcon.Exclamation) 
                                == DialogResult.OK;
                }
                return ILMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel,
                    isError ? MessageBoxIcon.Error : MessageBoxIcon.Exclamation, buttonText)
                    == DialogResult.OK;
            }
            if (buttonText == null || buttonText.Length < 1)
            {
                return ILMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK,
                               isError ? MessageBoxIcon.Error : MessageBoxIcon.Exclamation) 
                    == DialogResult.OK;
            }
            return ILMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK,
                isError ? MessageBoxIcon.Error : MessageBoxIcon.Exclamation, buttonText)
                == DialogResult.OK;
        }

        #region Actions
        /// <summary>
        /// Writes the See band editor's choice into the aggregated set. A Mixed state always
        /// becomes Removed on the first change, whatever the editor now holds; otherwise true gives
        /// Added and false gives Removed. A null editor or value, or no aggregated set, changes
        /// nothing.
        /// </summary>
        private void SeeAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (SeeBandInPlaceEditor.ActiveEditor == null ||
                SeeBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.See == PermissionApplied.Mixed)
                {
                    aggregatedPermissionSet.See = PermissionApplied.Removed;
                }
                else
                {
                    aggregatedPermissionSet.See = Convert.ToBoolean(SeeBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Added : PermissionApplied.Removed;
                }
            }
        }

        /// <summary>
        /// Same rule as SeeAllCheckEdit_CheckedChanged, applied to the aggregated Control flag:
        /// Mixed becomes Removed, otherwise the editor's boolean picks Added or Removed.
        /// </summary>
        private void ControlAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (ControlBandInPlaceEditor.ActiveEditor == null ||
                ControlBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.Control == PermissionApplied.Mixed)
                {
                    aggregatedPermissionSet.Control = PermissionApplied.Removed;
                }
                else
                {
                    aggregatedPermissionSet.Control = Convert.ToBoolean(ControlBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Added : PermissionApplied.Removed;
                }
             }
        }

        /// <summary>
        /// Example: choosing PreventPrint while the set holds Protect Added leaves Protect Added
        /// and sets PreventPrint to Added, which SetPermissionAppliedToImageComboEdit would then
        /// display as PreventPrint.
        /// </summary>
        private void ProtectionAllImageComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (ProtectionBandInPlaceEditor.ActiveEditor == null ||
                ProtectionBandInPlaceEditor.ActiveEditor.EditValue == null ||
                String.IsNullOrEmpty(ProtectionBandInPlaceEditor.ActiveEditor.EditValue.ToString()))
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                // The empty check above matters here: the Mixed placeholder carries an empty
                // string, and casting that to ProtectionType would throw. None clears Protect but
                // leaves PreventPrint as it was, PreventPrint sets PreventPrint without touching
                // Protect, and Protect sets Protect and clears PreventPrint unless it is
                // InSufficient.
                switch ((ProtectionType)ProtectionBandInPlaceEditor.ActiveEditor.EditValue)
                {
                    case ProtectionType.None:
                        aggregatedPermissionSet.Protect = PermissionApplied.Removed;
                        break;
                    case ProtectionType.PreventPrint:
                        aggregatedPermissionSet.PreventPrint = PermissionApplied.Added;
                        break;
                    case ProtectionType.Protect:
                        aggregatedPermissionSet.Protect = PermissionApplied.Added;
                        if (aggregatedPermissionSet.PreventPrint != PermissionApplied.InSufficient)
                        {
                            aggregatedPermissionSet.PreventPrint = PermissionApplied.Removed;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same rule as the See handler, applied to AllowCreate: Mixed becomes Removed, otherwise
        /// the editor's boolean picks Added or Removed.
        /// </summary>
        private void CreateAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (CreateBandInPlaceEditor.ActiveEditor == null ||
                CreateBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }

            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.AllowCreate == PermissionApplied.Mixed)
                {
                    aggregatedPermissionSet.AllowCreate = PermissionApplied.Removed;
                }
                else
                {
                    aggregatedPermissionSet.AllowCreate = Convert.ToBoolean(CreateBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Added : PermissionApplied.Removed;
                }
            }
        }

        /// <summary>
        /// Same rule as the See handler, applied to AllowOverride: Mixed becomes Removed, otherwise
        /// the editor's boolean picks Added or Removed.
        /// </summary>
        private void OverrideAllCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (OverrideBandInPlaceEditor.ActiveEditor == null ||
                OverrideBandInPlaceEditor.ActiveEditor.EditValue == null)
            {
                return;
            }
            if (aggregatedPermissionSet != null)
            {
                if (aggregatedPermissionSet.AllowOverride == PermissionApplied.Mixed)
                {
                    aggregatedPermissionSet.AllowOverride = PermissionApplied.Removed;
                }
                else
                {
                    aggregatedPermissionSet.AllowOverride = Convert.ToBoolean(OverrideBandInPlaceEditor.ActiveEditor.EditValue) ?
                        PermissionApplied.Added : PermissionApplied.Removed;
                }
            }
        }

        /// <summary>
        /// Filters rows whose group name contains the typed text anywhere, as a NonColumnFilter
        /// kept apart from column filters. Single quotes are doubled for the filter syntax: typing
        /// ab'c gives [GroupName] LIKE '%ab''c%', and an empty box gives LIKE '%%'.
        /// </summary>
        private void PermissionsFilterEdit_EditValueChanged(object sender, EventArgs e)
        {
            PermissionsGridView.ActiveFilter.NonColumnFilter = "[" + colGroupName.FieldName + "] LIKE " + 
                string.Format("'{0}{1}{2}'", "%", (PermissionsFilterEdit.Text ?? string.Empty).Replace("'", "''"), "%");
        }

        /// <summary>
        /// Builds the same filter as PermissionsFilterEdit_EditValueChanged when the search button
        /// is pressed.
        /// </summary>
        private void PermissionsFilterEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            PermissionsGridView.ActiveFilter.NonColumnFilter = "[" + colGroupName.FieldName + "] LIKE " +
                string.Format("'{0}{1}{2}'", "%", (PermissionsFilterEdit.Text ?? string.Empty).Replace("'", "''"), "%");
        }
        #endregion

        #region State Images


       
        /// <summary>
        /// Handles the GetStateImage event of the ContentsTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="GetStateImageEventArgs"/> instance containing the event data.</param>
        private void ContentsTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node != null)
            {
                var uiObject = e.Node.GetValue(colObject) as UIContentItem;
                if (uiObject == null)
                {
                    return;
                }
                // Starts from the image index for the item's display type, then adjusts it for
                // deleted items and open folders.
                e.NodeImageIndex = (int)DisplayTypes.GetDisplayType(uiObject.Type);
                // Determine which folder image index is appropriate.
                if (e.NodeImageIndex == (int)Display.FolderClosed)  // Must be a placeholder image
                {
                    // Example: a deleted item that maps to FolderClosed shows FolderClosedDelete,
                    // or FolderOpenDelete when expanded; a folder that is not deleted shows
                    // FolderOpen only when it is both focused and expanded.
                    if (uiObject.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = (int)Display.FolderClosedDelete;
                        if (e.Node.Expanded)
                        {
                            e.NodeImageIndex = (int)Display.FolderOpenDelete; // Deleted open
                        }
                    }
                    else if (e.Node.Focused && e.Node.Expanded)
                    {
                        e.NodeImageIndex = (int)Display.FolderOpen;  // Visible open
                    }
                }
                else if (e.NodeImageIndex == (int)Display.Publication && uiObject.DisplayStatus == ChangeStatus.Deleted)
                {
                    e.NodeImageIndex = (int)Display.PublicationDelete; // Deleted publication
                }

                // Keep resulting index in a valid range.
                if (e.NodeImageIndex >= ItemTypeImageList.Images.Count)
                    e.NodeImageIndex = (int)Display.FolderClosed;
            }

        }

        /// <summary>
        /// Nodes in the contents tree can never be dragged.
        /// </summary>
        private void ContentsTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            e.CanDrag = false;
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as the image collection and the binding source;
        /// Dispose releases it.
        /// </summary>
        private IContainer components;
        private LayoutControl PermissionsOverviewLayout;
        private LayoutControlGroup layoutControlGroup1;
        private SplitContainerControl ItemsSplitContainer;
        private LayoutControl ContentsLayout;
        private LabelControl SelectedItemsLabel;
        private TreeList ContentsTree;
        private TreeListColumn titleColumn;
        private TreeListColumn colObject;
        private TreeListColumn colStatus;
        private RepositoryItemTextEdit titleEditor;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private LayoutControl EditPermissionLayout;
        private LabelControl InformationLabel;
        private ButtonEdit PermissionsFilterEdit;
        private GridControl PermissionsGridControl;
        private RepositoryItemCheckEdit PermissionCheckEdit;
        /// <summary>
        /// ProtectionsComboEdit edits single rows, while ProtectionAllImageComboEdit is the
        /// band-wide editor; IsArcExchange fills both item lists.
        /// </summary>
        private RepositoryItemImageComboBox ProtectionsComboEdit;
        private LayoutControlGroup layoutControlGroup6;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem PermissionsFilterItem;
        private LayoutControlItem ItemForInfoLabel;
        private LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Typed to GroupPermissionUIObject so the designer knows the grid fields;
        /// GroupPermissionsList replaces it as the grid's data source at run time.
        /// </summary>
        private BindingSource groupPermissionUIObjectBindingSource;
        private ImageCollection ItemTypeImageList;
        private SimpleButton ApplyButton;
        private SimpleButton Cancel_Button;
        private LayoutControlItem ItemForCancel;
        private LayoutControlItem ItemForApply;
        private LabelControl ClarifyingTitleLabel;
        private LayoutControlItem ItemForClarifyingLabel;
        /// <summary>
        /// Banded view in which each permission column sits alone in its own band, and that band is
        /// what BandInplaceEditorHelper pairs with a band-wide editor.
        /// </summary>
        private BandedGridView PermissionsGridView;
        private GridBand GroupNameAndTypeBand;
        private BandedGridColumn colGroupName;
        private BandedGridColumn colGroupType;
        private BandedGridColumn colAllowOverride;
        private BandedGridColumn colAllowSee;
        private BandedGridColumn colGroupPermission;
        private BandedGridColumn colAllowCreate;
        private BandedGridColumn colControlAllowed;
        private GridBand OverrideBand;
        private GridBand SeeBand;
        private GridBand ControlBand;
        private GridBand CreateBand;
        private GridBand ProtectionBand;
        private RepositoryItemImageComboBox ProtectionAllImageComboEdit;
        private RepositoryItemCheckEdit SeeAllCheckEdit;
        private RepositoryItemCheckEdit ControlAllCheckEdit;
        private RepositoryItemCheckEdit CreateAllCheckEdit;
        private RepositoryItemCheckEdit OverrideAllCheckEdit;
        private BandedGridColumn colGroupObject;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; base.Dispose runs in
            // either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a split container with the contents tree on the left, the
        /// filter box and banded grid on the right, and Apply and Cancel below. It also wires the
        /// grid, tree, editor and form events to the handlers above. Most captions set here are
        /// replaced by InitializeView with resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PermissionsOverview));
            PermissionsOverviewLayout = new LayoutControl();
            ClarifyingTitleLabel = new LabelControl();
            ApplyButton = new SimpleButton();
            Cancel_Button = new SimpleButton();
            ItemsSplitContainer = new SplitContainerControl();
            ContentsLayout = new LayoutControl();
            SelectedItemsLabel = new LabelControl();
            ContentsTree = new TreeList();
            titleColumn = new TreeListColumn();
            colObject = new TreeListColumn();
            colStatus = new TreeListColumn();
            titleEditor = new RepositoryItemTextEdit();
            ItemTypeImageList = new ImageCollection(components);
            layoutControlGroup5 = new LayoutControlGroup();
            layoutControlItem6 = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            EditPermissionLayout = new LayoutControl();
            InformationLabel = new LabelControl();
            PermissionsFilterEdit = new ButtonEdit();
            PermissionsGridControl = new GridControl();
            groupPermissionUIObjectBindingSource = new BindingSource(components);
            PermissionsGridView = new BandedGridView();
            GroupNameAndTypeBand = new GridBand();
            colGroupName = new BandedGridColumn();
            colGroupType = new BandedGridColumn();
            OverrideBand = new GridBand();
            colAllowOverride = new BandedGridColumn();
            PermissionCheckEdit = new RepositoryItemCheckEdit();
            SeeBand = new GridBand();
            colAllowSee = new BandedGridColumn();
            ControlBand = new GridBand();
            colGroupPermission = new BandedGridColumn();
            CreateBand = new GridBand();
            colAllowCreate = new BandedGridColumn();
            ProtectionBand = new GridBand();
            colControlAllowed = new BandedGridColumn();
            ProtectionsComboEdit = new RepositoryItemImageComboBox();
            colGroupObject = new BandedGridColumn();
            ProtectionAllImageComboEdit = new RepositoryItemImageComboBox();
            SeeAllCheckEdit = new RepositoryItemCheckEdit();
            ControlAllCheckEdit = new RepositoryItemCheckEdit();
            CreateAllCheckEdit = new RepositoryItemCheckEdit();
            OverrideAllCheckEdit = new RepositoryItemCheckEdit();
            layoutControlGroup6 = new LayoutControlGroup();
            layoutControlItem4 = new LayoutControlItem();
            PermissionsFilterItem = new LayoutControlItem();
            ItemForInfoLabel = new LayoutControlItem();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            ItemForApply = new LayoutControlItem();
            ItemForClarifyingLabel = new LayoutControlItem();
            ItemForCancel = new LayoutControlItem();
            ((ISupportInitialize)(PermissionsOverviewLayout)).BeginInit();
            PermissionsOverviewLayout.SuspendLayout();
            ((ISupportInitialize)(ItemsSplitContainer)).BeginInit();
            ItemsSplitContainer.SuspendLayout();
            ((ISupportInitialize)(ContentsLayout)).BeginInit();
            ContentsLayout.SuspendLayout();
            ((ISupportInitialize)(ContentsTree)).BeginInit();
            ((ISupportInitialize)(titleEditor)).BeginInit();
            ((ISupportInitialize)(ItemTypeImageList)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup5)).BeginInit();
            ((ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((ISupportInitialize)(EditPermissionLayout)).BeginInit();
            EditPermissionLayout.SuspendLayout();
            ((ISupportInitialize)(PermissionsFilterEdit.Properties)).BeginInit();
            ((ISupportInitialize)(PermissionsGridControl)).BeginInit();
            ((ISupportInitialize)(groupPermissionUIObjectBindingSource)).BeginInit();
            ((ISupportInitialize)(PermissionsGridView)).BeginInit();
            ((ISupportInitialize)(PermissionCheckEdit)).BeginInit();
            ((ISupportInitialize)(ProtectionsComboEdit)).BeginInit();
            ((ISupportInitialize)(ProtectionAllImageComboEdit)).BeginInit();
            ((ISupportInitialize)(SeeAllCheckEdit)).BeginInit();
            ((ISupportInitialize)(ControlAllCheckEdit)).BeginInit();
            ((ISupportInitialize)(CreateAllCheckEdit)).BeginInit();
            ((ISupportInitialize)(OverrideAllCheckEdit)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup6)).BeginInit();
            ((ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((ISupportInitialize)(PermissionsFilterItem)).BeginInit();
            ((ISupportInitialize)(ItemForInfoLabel)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(ItemForApply)).BeginInit();
            ((ISupportInitialize)(ItemForClarifyingLabel)).BeginInit();
            ((ISupportInitialize)(ItemForCancel)).BeginInit();
            SuspendLayout();
            // 
            // PermissionsOverviewLayout
            // 
            PermissionsOverviewLayout.Controls.Add(ClarifyingTitleLabel);
            PermissionsOverviewLayout.Controls.Add(ApplyButton);
            PermissionsOverviewLayout.Controls.Add(Cancel_Button);
            PermissionsOverviewLayout.Controls.Add(ItemsSplitContainer);
            PermissionsOverviewLayout.Dock = DockStyle.Fill;
            PermissionsOverviewLayout.Location = new Point(0, 0);
            PermissionsOverviewLayout.Name = "PermissionsOverviewLayout";
            PermissionsOverviewLayout.Root = layoutControlGroup1;
            PermissionsOverviewLayout.Size = new Size(842, 501);
            PermissionsOverviewLayout.TabIndex = 0;
            PermissionsOverviewLayout.Text = "layoutControl1";
            // 
            // ClarifyingTitleLabel
            // 
            ClarifyingTitleLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            ClarifyingTitleLabel.Location = new Point(7, 473);
            ClarifyingTitleLabel.Name = "ClarifyingTitleLabel";
            ClarifyingTitleLabel.Size = new Size(643, 22);
            ClarifyingTitleLabel.StyleController = PermissionsOverviewLayout;
            ClarifyingTitleLabel.TabIndex = 4;
            // 
            // ApplyButton
            // 
            ApplyButton.Location = new Point(752, 473);
            ApplyButton.Name = "ApplyButton";
            ApplyButton.Size = new Size(84, 22);
            ApplyButton.StyleController = PermissionsOverviewLayout;
            ApplyButton.TabIndex = 5;
            ApplyButton.Text = "apply";
            ApplyButton.Click += new EventHandler(ApplyButton_Click);
            // 
            // Cancel_Button
            // 
            Cancel_Button.Location = new Point(661, 473);
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.Size = new Size(80, 22);
            Cancel_Button.StyleController = PermissionsOverviewLayout;
            Cancel_Button.TabIndex = 4;
            Cancel_Button.Text = "cancel";
            Cancel_Button.Click += new EventHandler(CancelButton_Click);
            // 
            // ItemsSplitContainer
            // 
            ItemsSplitContainer.Location = new Point(7, 7);
            ItemsSplitContainer.Name = "ItemsSplitContainer";
            ItemsSplitContainer.Panel1.Controls.Add(ContentsLayout);
            ItemsSplitContainer.Panel1.Text = "Panel1";
            ItemsSplitContainer.Panel2.Controls.Add(EditPermissionLayout);
            ItemsSplitContainer.Panel2.Text = "Panel2";
            ItemsSplitContainer.Size = new Size(829, 455);
            ItemsSplitContainer.SplitterPosition = 217;
            ItemsSplitContainer.TabIndex = 1;
            ItemsSplitContainer.Text = "splitContainerControl1";
            // 
            // ContentsLayout
            // 
            ContentsLayout.Controls.Add(SelectedItemsLabel);
            ContentsLayout.Controls.Add(ContentsTree);
            ContentsLayout.Dock = DockStyle.Fill;
            ContentsLayout.Location = new Point(0, 0);
            ContentsLayout.Name = "ContentsLayout";
            ContentsLayout.Root = layoutControlGroup5;
            ContentsLayout.Size = new Size(213, 451);
            ContentsLayout.TabIndex = 6;
            ContentsLayout.Text = "layoutControl3";
            // 
            // SelectedItemsLabel
            // 
            SelectedItemsLabel.Location = new Point(66, 7);
            SelectedItemsLabel.Name = "SelectedItemsLabel";
            SelectedItemsLabel.Size = new Size(82, 13);
            SelectedItemsLabel.StyleController = ContentsLayout;
            SelectedItemsLabel.TabIndex = 6;
            SelectedItemsLabel.Text = "Selected Items";
            // 
            // ContentsTree
            // 
            ContentsTree.Appearance.Empty.BackColor = Color.Transparent;
            ContentsTree.Appearance.Empty.Options.UseBackColor = true;
            ContentsTree.Appearance.FocusedCell.BackColor = SystemColors.Highlight;
            ContentsTree.Appearance.FocusedCell.ForeColor = Color.White;
            ContentsTree.Appearance.FocusedCell.Options.UseBackColor = true;
            ContentsTree.Appearance.FocusedCell.Options.UseForeColor = true;
            ContentsTree.Appearance.HideSelectionRow.BackColor = SystemColors.ControlLight;
            ContentsTree.Appearance.HideSelectionRow.ForeColor = Color.Black;
            ContentsTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            ContentsTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            ContentsTree.Appearance.Row.BackColor = Color.Transparent;
            ContentsTree.Appearance.Row.Options.UseBackColor = true;
            ContentsTree.Appearance.SelectedRow.BackColor = SystemColors.Highlight;
            ContentsTree.Appearance.SelectedRow.ForeColor = Color.White;
            ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            ContentsTree.Columns.AddRange(new TreeListColumn[] { titleColumn, colObject, colStatus });
            ContentsTree.Location = new Point(2, 26);
            ContentsTree.Name = "ContentsTree";
            ContentsTree.OptionsBehavior.Editable = false;
            ContentsTree.OptionsBehavior.KeepSelectedOnClick = false;
            ContentsTree.OptionsMenu.EnableColumnMenu = false;
            ContentsTree.OptionsMenu.EnableFooterMenu = false;
            ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            ContentsTree.OptionsView.ShowColumns = false;
            ContentsTree.OptionsView.ShowFocusedFrame = false;
            ContentsTree.RepositoryItems.AddRange(new RepositoryItem[] { titleEditor });
            ContentsTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedCell;
            ContentsTree.Size = new Size(210, 424);
            ContentsTree.StateImageList = ItemTypeImageList;
            ContentsTree.TabIndex = 5;
            ContentsTree.CustomDrawNodeIndicator += new CustomDrawNodeIndicatorEventHandler(ContentsTree_CustomDrawNodeIndicator_1);
            ContentsTree.BeforeDragNode += new BeforeDragNodeEventHandler(ContentsTree_BeforeDragNode);
            ContentsTree.GetStateImage += new GetStateImageEventHandler(ContentsTree_GetStateImage);
            // 
            // titleColumn
            // 
            titleColumn.FieldName = "Title";
            titleColumn.Name = "titleColumn";
            titleColumn.OptionsColumn.AllowSort = false;
            titleColumn.Visible = true;
            titleColumn.VisibleIndex = 0;
            // 
            // colObject
            // 
            colObject.Name = "colObject";
            // 
            // colStatus
            // 
            colStatus.FieldName = "StatusAction";
            colStatus.Format.FormatType = FormatType.Numeric;
            colStatus.Name = "colStatus";
            // 
            // titleEditor
            // 
            titleEditor.AppearanceFocused.Options.UseBackColor = true;
            titleEditor.AppearanceFocused.Options.UseForeColor = true;
            titleEditor.AutoHeight = false;
            titleEditor.HideSelection = false;
            titleEditor.Name = "titleEditor";
            // 
            // ItemTypeImageList
            // 
            ItemTypeImageList.ImageStream = (ImageCollectionStreamer)(resources.GetObject("ItemTypeImageList.ImageStream"));
            // 
            // layoutControlGroup5
            // 
            layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            layoutControlGroup5.Items.AddRange(new BaseLayoutItem[] { layoutControlItem6, layoutControlItem7 });
            layoutControlGroup5.Location = new Point(0, 0);
            layoutControlGroup5.Name = "layoutControlGroup5";
            layoutControlGroup5.Size = new Size(213, 451);
            layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup5.Text = "layoutControlGroup5";
            layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = ContentsTree;
            layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            layoutControlItem6.Location = new Point(0, 24);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem6.Size = new Size(211, 425);
            layoutControlItem6.Text = "layoutControlItem6";
            layoutControlItem6.TextLocation = Locations.Left;
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextToControlDistance = 0;
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = SelectedItemsLabel;
            layoutControlItem7.ControlAlignment = ContentAlignment.MiddleCenter;
            layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            layoutControlItem7.Location = new Point(0, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(211, 24);
            layoutControlItem7.Text = "layoutControlItem7";
            layoutControlItem7.TextLocation = Locations.Left;
            layoutControlItem7.TextSize = new Size(0, 0);
            layoutControlItem7.TextToControlDistance = 0;
            layoutControlItem7.TextVisible = false;
            // 
            // EditPermissionLayout
            // 
            EditPermissionLayout.Controls.Add(InformationLabel);
            EditPermissionLayout.Controls.Add(PermissionsFilterEdit);
            EditPermissionLayout.Controls.Add(PermissionsGridControl);
            EditPermissionLayout.Dock = DockStyle.Fill;
            EditPermissionLayout.Location = new Point(0, 0);
            EditPermissionLayout.Name = "EditPermissionLayout";
            EditPermissionLayout.Root = layoutControlGroup6;
            EditPermissionLayout.Size = new Size(602, 451);
            EditPermissionLayout.TabIndex = 4;
            EditPermissionLayout.Text = "layoutControl4";
            // 
            // InformationLabel
            // 
            InformationLabel.AutoSizeMode = LabelAutoSizeMode.None;
            InformationLabel.Location = new Point(7, 7);
            InformationLabel.Name = "InformationLabel";
            InformationLabel.Size = new Size(589, 13);
            InformationLabel.StyleController = EditPermissionLayout;
            InformationLabel.TabIndex = 5;
            InformationLabel.Text = "Permissioned Groups";
            // 
            // PermissionsFilterEdit
            // 
            PermissionsFilterEdit.Location = new Point(2, 26);
            PermissionsFilterEdit.Name = "PermissionsFilterEdit";
            PermissionsFilterEdit.Properties.Appearance.BackColor = Color.Transparent;
            PermissionsFilterEdit.Properties.Appearance.Options.UseBackColor = true;
            PermissionsFilterEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, Properties.Resources.Search, (SuperToolTip)null)});
            PermissionsFilterEdit.Size = new Size(599, 22);
            PermissionsFilterEdit.StyleController = EditPermissionLayout;
            PermissionsFilterEdit.TabIndex = 4;
            PermissionsFilterEdit.ButtonClick += new ButtonPressedEventHandler(PermissionsFilterEdit_ButtonClick);
            PermissionsFilterEdit.EditValueChanged += new EventHandler(PermissionsFilterEdit_EditValueChanged);
            // 
            // PermissionsGridControl
            // 
            PermissionsGridControl.AllowDrop = true;
            PermissionsGridControl.DataSource = groupPermissionUIObjectBindingSource;
            PermissionsGridControl.EmbeddedNavigator.Name = "";
            PermissionsGridControl.Location = new Point(2, 49);
            PermissionsGridControl.MainView = PermissionsGridView;
            PermissionsGridControl.Name = "PermissionsGridControl";
            PermissionsGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
                ProtectionsComboEdit,
                PermissionCheckEdit,
                ProtectionAllImageComboEdit,
                SeeAllCheckEdit,
                ControlAllCheckEdit,
                CreateAllCheckEdit,
                OverrideAllCheckEdit});
            PermissionsGridControl.Size = new Size(599, 401);
            PermissionsGridControl.TabIndex = 3;
            PermissionsGridControl.ViewCollection.AddRange(new BaseView[] { PermissionsGridView });
            // 
            // groupPermissionUIObjectBindingSource
            // 
            groupPermissionUIObjectBindingSource.DataSource = typeof(GroupPermissionUIObject);
            // 
            // PermissionsGridView
            // 
            PermissionsGridView.ActiveFilterEnabled = true;
            PermissionsGridView.Appearance.FocusedRow.BackColor = SystemColors.Highlight;
            PermissionsGridView.Appearance.FocusedRow.ForeColor = Color.White;
            PermissionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            PermissionsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            PermissionsGridView.Appearance.HideSelectionRow.BackColor = SystemColors.ControlLight;
            PermissionsGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
            PermissionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            PermissionsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            PermissionsGridView.BandPanelRowHeight = 25;
            PermissionsGridView.Bands.AddRange(new GridBand[] {
                GroupNameAndTypeBand,
                OverrideBand,
                SeeBand,
                ControlBand,
                CreateBand,
                ProtectionBand});
            PermissionsGridView.Columns.AddRange(new BandedGridColumn[] {
                colGroupName,
                colGroupType,
                colAllowOverride,
                colAllowSee,
                colGroupPermission,
                colAllowCreate,
                colControlAllowed,
                colGroupObject});
            PermissionsGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            PermissionsGridView.GridControl = PermissionsGridControl;
            PermissionsGridView.Name = "PermissionsGridView";
            PermissionsGridView.OptionsCustomization.AllowGroup = false;
            PermissionsGridView.OptionsCustomization.AllowRowSizing = true;
            PermissionsGridView.OptionsDetail.SmartDetailExpand = false;
            PermissionsGridView.OptionsFilter.AllowFilterEditor = false;
            PermissionsGridView.OptionsMenu.EnableColumnMenu = false;
            PermissionsGridView.OptionsMenu.EnableFooterMenu = false;
            PermissionsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            PermissionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            PermissionsGridView.OptionsSelection.MultiSelect = true;
            PermissionsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            PermissionsGridView.OptionsView.ShowGroupPanel = false;
            PermissionsGridView.OptionsView.ShowIndicator = false;
            PermissionsGridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(PermissionsGridView_CustomColumnDisplayText);
            PermissionsGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(PermissionsGridView_CustomDrawCell);
            PermissionsGridView.ShownEditor += new EventHandler(PermissionsGridView_ShownEditor);
            PermissionsGridView.DragObjectOver += new DragObjectOverEventHandler(PermissionsGridView_DragObjectOver);
            PermissionsGridView.ShowingEditor += new CancelEventHandler(PermissionsGridView_ShowingEditor);
            PermissionsGridView.ColumnFilterChanged += new EventHandler(PermissionsGridView_ColumnFilterChanged);
            PermissionsGridView.DragObjectDrop += new DragObjectDropEventHandler(PermissionsGridView_DragObjectDrop);
            PermissionsGridView.RowStyle += new RowStyleEventHandler(PermissionsGridView_RowStyle);
            // 
            // GroupNameAndTypeBand
            // 
            GroupNameAndTypeBand.Columns.Add(colGroupName);
            GroupNameAndTypeBand.Columns.Add(colGroupType);
            GroupNameAndTypeBand.Name = "GroupNameAndTypeBand";
            GroupNameAndTypeBand.OptionsBand.AllowHotTrack = false;
            GroupNameAndTypeBand.OptionsBand.AllowPress = false;
            GroupNameAndTypeBand.Width = 303;
            // 
            // colGroupName
            // 
            colGroupName.Caption = "GroupName";
            colGroupName.FieldName = "GroupName";
            colGroupName.Name = "colGroupName";
            colGroupName.OptionsColumn.AllowEdit = false;
            colGroupName.Visible = true;
            colGroupName.Width = 218;
            // 
            // colGroupType
            // 
            colGroupType.Caption = "GroupType";
            colGroupType.FieldName = "GroupType";
            colGroupType.Name = "colGroupType";
            colGroupType.OptionsColumn.ReadOnly = true;
            colGroupType.Visible = true;
            colGroupType.Width = 85;
            // 
            // OverrideBand
            // 
            OverrideBand.Columns.Add(colAllowOverride);
            OverrideBand.Name = "OverrideBand";
            OverrideBand.OptionsBand.AllowHotTrack = false;
            OverrideBand.OptionsBand.AllowPress = false;
            OverrideBand.Width = 74;
            // 
            // colAllowOverride
            // 
            colAllowOverride.Caption = "Override";
            colAllowOverride.ColumnEdit = PermissionCheckEdit;
            colAllowOverride.FieldName = "AllowOverride";
            colAllowOverride.Name = "colAllowOverride";
            colAllowOverride.Visible = true;
            colAllowOverride.Width = 74;
            // 
            // PermissionCheckEdit
            // 
            PermissionCheckEdit.AutoHeight = false;
            PermissionCheckEdit.Name = "PermissionCheckEdit";
            PermissionCheckEdit.CheckedChanged += new EventHandler(PermissionCheckEdit_CheckedChanged);
            // 
            // SeeBand
            // 
            SeeBand.Columns.Add(colAllowSee);
            SeeBand.Name = "SeeBand";
            SeeBand.OptionsBand.AllowHotTrack = false;
            SeeBand.OptionsBand.AllowPress = false;
            SeeBand.Width = 58;
            // 
            // colAllowSee
            // 
            colAllowSee.AppearanceHeader.Options.UseTextOptions = true;
            colAllowSee.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colAllowSee.Caption = "See";
            colAllowSee.ColumnEdit = PermissionCheckEdit;
            colAllowSee.FieldName = "AllowSee";
            colAllowSee.Name = "colAllowSee";
            colAllowSee.Visible = true;
            colAllowSee.Width = 58;
            // 
            // ControlBand
            // 
            ControlBand.Columns.Add(colGroupPermission);
            ControlBand.Name = "ControlBand";
            ControlBand.OptionsBand.AllowHotTrack = false;
            ControlBand.OptionsBand.AllowPress = false;
            ControlBand.Width = 68;
            // 
            // colGroupPermission
            // 
            colGroupPermission.AppearanceHeader.Options.UseTextOptions = true;
            colGroupPermission.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colGroupPermission.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
            colGroupPermission.Caption = "Control";
            colGroupPermission.ColumnEdit = PermissionCheckEdit;
            colGroupPermission.FieldName = "GroupPermission";
            colGroupPermission.Name = "colGroupPermission";
            colGroupPermission.Visible = true;
            colGroupPermission.Width = 68;
            // 
            // CreateBand
            // 
            CreateBand.Columns.Add(colAllowCreate);
            CreateBand.Name = "CreateBand";
            CreateBand.OptionsBand.AllowHotTrack = false;
            CreateBand.OptionsBand.AllowPress = false;
            CreateBand.Width = 75;
            // 
            // colAllowCreate
            // 
            colAllowCreate.AppearanceHeader.Options.UseTextOptions = true;
            colAllowCreate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colAllowCreate.Caption = "Create";
            colAllowCreate.ColumnEdit = PermissionCheckEdit;
            colAllowCreate.FieldName = "AllowCreate";
            colAllowCreate.Name = "colAllowCreate";
            colAllowCreate.Visible = true;
            // 
            // ProtectionBand
            // 
            ProtectionBand.Columns.Add(colControlAllowed);
            ProtectionBand.Name = "ProtectionBand";
            ProtectionBand.OptionsBand.AllowHotTrack = false;
            ProtectionBand.OptionsBand.AllowPress = false;
            ProtectionBand.Width = 106;
            // 
            // colControlAllowed
            // 
            colControlAllowed.Caption = "Protection";
            colControlAllowed.ColumnEdit = ProtectionsComboEdit;
            colControlAllowed.FieldName = "Protection";
            colControlAllowed.Name = "colControlAllowed";
            colControlAllowed.Visible = true;
            colControlAllowed.Width = 106;
            // 
            // ProtectionsComboEdit
            // 
            ProtectionsComboEdit.AutoHeight = false;
            ProtectionsComboEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ProtectionsComboEdit.Name = "ProtectionsComboEdit";
            ProtectionsComboEdit.EditValueChanged += new EventHandler(ProtectionsComboEdit_EditValueChanged);
            // 
            // colGroupObject
            // 
            colGroupObject.Caption = "bandedGridColumn1";
            colGroupObject.Name = "colGroupObject";
            colGroupObject.UnboundType = UnboundColumnType.Object;
            // 
            // ProtectionAllImageComboEdit
            // 
            ProtectionAllImageComboEdit.AutoHeight = false;
            ProtectionAllImageComboEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ProtectionAllImageComboEdit.Name = "ProtectionAllImageComboEdit";
            ProtectionAllImageComboEdit.EditValueChanged += new EventHandler(ProtectionAllImageComboEdit_EditValueChanged);
            // 
            // SeeAllCheckEdit
            // 
            SeeAllCheckEdit.AutoHeight = false;
            SeeAllCheckEdit.Name = "SeeAllCheckEdit";
            SeeAllCheckEdit.CheckedChanged += new EventHandler(SeeAllCheckEdit_CheckedChanged);
            // 
            // ControlAllCheckEdit
            // 
            ControlAllCheckEdit.AutoHeight = false;
            ControlAllCheckEdit.Name = "ControlAllCheckEdit";
            ControlAllCheckEdit.CheckedChanged += new EventHandler(ControlAllCheckEdit_CheckedChanged);
            // 
            // CreateAllCheckEdit
            // 
            CreateAllCheckEdit.AutoHeight = false;
            CreateAllCheckEdit.Name = "CreateAllCheckEdit";
            CreateAllCheckEdit.CheckedChanged += new EventHandler(CreateAllCheckEdit_CheckedChanged);
            // 
            // OverrideAllCheckEdit
            // 
            OverrideAllCheckEdit.AutoHeight = false;
            OverrideAllCheckEdit.Name = "OverrideAllCheckEdit";
            OverrideAllCheckEdit.CheckedChanged += new EventHandler(OverrideAllCheckEdit_CheckedChanged);
            // 
            // layoutControlGroup6
            // 
            layoutControlGroup6.CustomizationFormText = "layoutControlGroup4";
            layoutControlGroup6.Items.AddRange(new BaseLayoutItem[] { layoutControlItem4, PermissionsFilterItem, ItemForInfoLabel });
            layoutControlGroup6.Location = new Point(0, 0);
            layoutControlGroup6.Name = "layoutControlGroup4";
            layoutControlGroup6.Size = new Size(602, 451);
            layoutControlGroup6.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup6.Text = "layoutControlGroup4";
            layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = PermissionsGridControl;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new Point(0, 47);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem4.Size = new Size(600, 402);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextLocation = Locations.Left;
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // PermissionsFilterItem
            // 
            PermissionsFilterItem.Control = PermissionsFilterEdit;
            PermissionsFilterItem.CustomizationFormText = "PermissionsFilterItem";
            PermissionsFilterItem.Location = new Point(0, 24);
            PermissionsFilterItem.Name = "PermissionsFilterItem";
            PermissionsFilterItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            PermissionsFilterItem.Size = new Size(600, 23);
            PermissionsFilterItem.Text = "PermissionsFilterItem";
            PermissionsFilterItem.TextLocation = Locations.Left;
            PermissionsFilterItem.TextSize = new Size(0, 0);
            PermissionsFilterItem.TextToControlDistance = 0;
            PermissionsFilterItem.TextVisible = false;
            // 
            // ItemForInfoLabel
            // 
            ItemForInfoLabel.Control = InformationLabel;
            ItemForInfoLabel.ControlAlignment = ContentAlignment.MiddleCenter;
            ItemForInfoLabel.CustomizationFormText = "layoutControlItem9";
            ItemForInfoLabel.Location = new Point(0, 0);
            ItemForInfoLabel.Name = "ItemForInfoLabel";
            ItemForInfoLabel.Size = new Size(600, 24);
            ItemForInfoLabel.Text = "ItemForInfoLabel";
            ItemForInfoLabel.TextLocation = Locations.Left;
            ItemForInfoLabel.TextSize = new Size(0, 0);
            ItemForInfoLabel.TextToControlDistance = 0;
            ItemForInfoLabel.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, ItemForApply, ItemForClarifyingLabel, ItemForCancel });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(842, 501);
            layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = ItemsSplitContainer;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(840, 466);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = Locations.Left;
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // ItemForApply
            // 
            ItemForApply.Control = ApplyButton;
            ItemForApply.CustomizationFormText = "layoutControlItem3";
            ItemForApply.Location = new Point(745, 466);
            ItemForApply.MaxSize = new Size(95, 33);
            ItemForApply.MinSize = new Size(95, 33);
            ItemForApply.Name = "ItemForApply";
            ItemForApply.Size = new Size(95, 33);
            ItemForApply.SizeConstraintsType = SizeConstraintsType.Custom;
            ItemForApply.Text = "ItemForApply";
            ItemForApply.TextLocation = Locations.Left;
            ItemForApply.TextSize = new Size(0, 0);
            ItemForApply.TextToControlDistance = 0;
            ItemForApply.TextVisible = false;
            // 
            // ItemForClarifyingLabel
            // 
            ItemForClarifyingLabel.Control = ClarifyingTitleLabel;
            ItemForClarifyingLabel.CustomizationFormText = "ItemForClarifyingLabel";
            ItemForClarifyingLabel.Location = new Point(0, 466);
            ItemForClarifyingLabel.MaxSize = new Size(0, 33);
            ItemForClarifyingLabel.MinSize = new Size(21, 33);
            ItemForClarifyingLabel.Name = "ItemForClarifyingLabel";
            ItemForClarifyingLabel.Size = new Size(654, 33);
            ItemForClarifyingLabel.SizeConstraintsType = SizeConstraintsType.Custom;
            ItemForClarifyingLabel.Text = "ItemForClarifyingLabel";
            ItemForClarifyingLabel.TextLocation = Locations.Left;
            ItemForClarifyingLabel.TextSize = new Size(0, 0);
            ItemForClarifyingLabel.TextToControlDistance = 0;
            ItemForClarifyingLabel.TextVisible = false;
            // 
            // ItemForCancel
            // 
            ItemForCancel.Control = Cancel_Button;
            ItemForCancel.CustomizationFormText = "layoutControlItem2";
            ItemForCancel.Location = new Point(654, 466);
            ItemForCancel.MaxSize = new Size(91, 33);
            ItemForCancel.MinSize = new Size(91, 33);
            ItemForCancel.Name = "ItemForCancel";
            ItemForCancel.Size = new Size(91, 33);
            ItemForCancel.SizeConstraintsType = SizeConstraintsType.Custom;
            ItemForCancel.Text = "ItemForCancel";
            ItemForCancel.TextLocation = Locations.Left;
            ItemForCancel.TextSize = new Size(0, 0);
            ItemForCancel.TextToControlDistance = 0;
            ItemForCancel.TextVisible = false;
            // 
            // PermissionsOverview
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(842, 501);
            Controls.Add(PermissionsOverviewLayout);
            Icon = Properties.Resources.IL;
            Name = "PermissionsOverview";
            StartPosition = FormStartPosition.CenterParent;
            Text = "PermissionsOverview";
            FormClosing += new FormClosingEventHandler(PermissionsOverview_FormClosing);
            ((ISupportInitialize)(PermissionsOverviewLayout)).EndInit();
            PermissionsOverviewLayout.ResumeLayout(false);
            ((ISupportInitialize)(ItemsSplitContainer)).EndInit();
            ItemsSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)(ContentsLayout)).EndInit();
            ContentsLayout.ResumeLayout(false);
            ((ISupportInitialize)(ContentsTree)).EndInit();
            ((ISupportInitialize)(titleEditor)).EndInit();
            ((ISupportInitialize)(ItemTypeImageList)).EndInit();
            ((ISupportInitialize)(layoutControlGroup5)).EndInit();
            ((ISupportInitialize)(layoutControlItem6)).EndInit();
            ((ISupportInitialize)(layoutControlItem7)).EndInit();
            ((ISupportInitialize)(EditPermissionLayout)).EndInit();
            EditPermissionLayout.ResumeLayout(false);
            ((ISupportInitialize)(PermissionsFilterEdit.Properties)).EndInit();
            ((ISupportInitialize)(PermissionsGridControl)).EndInit();
            ((ISupportInitialize)(groupPermissionUIObjectBindingSource)).EndInit();
            ((ISupportInitialize)(PermissionsGridView)).EndInit();
            ((ISupportInitialize)(PermissionCheckEdit)).EndInit();
            ((ISupportInitialize)(ProtectionsComboEdit)).EndInit();
            ((ISupportInitialize)(ProtectionAllImageComboEdit)).EndInit();
            ((ISupportInitialize)(SeeAllCheckEdit)).EndInit();
            ((ISupportInitialize)(ControlAllCheckEdit)).EndInit();
            ((ISupportInitialize)(CreateAllCheckEdit)).EndInit();
            ((ISupportInitialize)(OverrideAllCheckEdit)).EndInit();
            ((ISupportInitialize)(layoutControlGroup6)).EndInit();
            ((ISupportInitialize)(layoutControlItem4)).EndInit();
            ((ISupportInitialize)(PermissionsFilterItem)).EndInit();
            ((ISupportInitialize)(ItemForInfoLabel)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(ItemForApply)).EndInit();
            ((ISupportInitialize)(ItemForClarifyingLabel)).EndInit();
            ((ISupportInitialize)(ItemForCancel)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
