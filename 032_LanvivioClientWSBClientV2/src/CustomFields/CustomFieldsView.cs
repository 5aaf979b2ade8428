/*
 * Runs a modal DevExpress dialog for editing custom field items in a master-detail grid, plus a
 * Published/Draft collection status. The caller binds a collection with ShowItemsForCustomFields
 * and opens the dialog with ShowCustomFieldsView. The grid then pulls each master row's child list
 * from MasterRowGetChildList and lays out each detail view in MasterRowExpanded. Both master and
 * child views share the draw, row-style, editor-selection and mouse handlers. Clicks on the
 * permissions link raise EditCustomFieldProperties, and the Save button raises SaveChanges and
 * closes with OK only when the handler reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Form that implements ICustomFieldsView and owns its presenter; all data changes go out
    /// through the events declared below rather than through direct calls.
    /// </summary>
    public class CustomFieldsView : BaseProgressNotificationForm, ICustomFieldsView
    {
        /// <summary>
        /// Created in the constructor with this view, so it lives exactly as long as the form.
        /// </summary>
        private CustomFieldsPresenter presenter;
        /// <summary>
        /// Owner passed to ShowDialog so the dialog is modal over it and centred on it
        /// (StartPosition is CenterParent).
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Check editor for the Active column of every child view; it is built in the constructor
        /// rather than the designer and is assigned per detail view in MasterRowExpanded.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ChildActiveRepositoryCheckEdit;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl CustomFieldsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView CustomFieldsGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox declarationEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit effectiveDateEditor;
        private DevExpress.XtraEditors.GroupControl SaveGroupControl;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.RadioGroup CollectionStatusRadioGroup;
        private System.Windows.Forms.BindingSource uICustomFieldColumnBindingSource;
        /// <summary>
        /// Despite its name this is the editor of the master Active column (colActive.ColumnEdit);
        /// its CheckedChanged handler rebuilds the focused row's detail view.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RequiredRepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit CustomFieldNameEditor;
        private System.Windows.Forms.Label CollectionStatusLabel;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn colDataType;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldType;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionsString;
        private DevExpress.XtraEditors.LabelControl DisplayOrderNoteLabel;
        private DevExpress.XtraLayout.LayoutControl CustomFieldsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup CustomFieldsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCollectionStatus;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCollectionStatusRadio;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDisplayOrderNote;
        private DevExpress.XtraGrid.Columns.GridColumn colDefaultValue;
        private DevExpress.XtraGrid.Columns.GridColumn colEditCustomFieldPermissions;
        /// <summary>
        /// Hyperlink editor that also serves as a marker: MouseDown compares a hit column's
        /// ColumnEdit against this instance to detect a permissions click.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit EditCustomFieldPermissionsButtonEdit;
        private DevExpress.XtraEditors.LabelControl RequiredLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForRequiredFieldLabel;
        private DevExpress.XtraGrid.Columns.GridColumn colRequiredString;

        /// <summary>
        /// Raised from MouseDown with the clicked UICustomFieldItem as sender and
        /// CustomFieldPropertiesMode.Permissions.
        /// </summary>
        public event EventHandler<ChangePropertiesArgs> EditCustomFieldProperties;
        public event EventHandler<EventArgs> NewCustomField;
        /// <summary>
        /// Raised by the Save button; handlers report the outcome through
        /// SaveChangesArgs.IsChangesSaved.
        /// </summary>
        public event EventHandler<SaveChangesArgs> SaveChanges;
        public event EventHandler<EventArgs> CustomFieldViewTypeChanged;
        public event EventHandler<EventArgs> RefreshFocusedItemActions;
        public event EventHandler<EventArgs> CurrentParentCustomFieldChanged;
        public event EventHandler<EventArgs> CurrentParentCustomFieldValueChanged;

        /// <summary>
        /// InitializeComponent must run before InitResources, because InitResources writes text
        /// into controls the designer code creates.
        /// </summary>
        public CustomFieldsView(Control parentForm)
        {
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            this.presenter = new CustomFieldsPresenter(this);

            this.ChildActiveRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ChildActiveRepositoryCheckEdit.CheckedChanged += new EventHandler(ChildActiveRepositoryCheckEdit_CheckedChanged);

        }

        /// <summary>
        /// Replaces the designer placeholder captions with resource strings and rebuilds the status
        /// radio items. The order matters: index 0 must be Publish and index 1 Draft, because
        /// CollectionStatus maps by index.
        /// </summary>
        private void InitResources()
        {
            this.Text = Properties.Resources.CFV_Title;
            this.CancelButton.Text = Properties.Resources.CFV_Cancel;
            this.SaveButton.Text = Properties.Resources.CFV_Save;
            this.RequiredLabel.Text = Properties.Resources.ACV_Required;
            this.colOptionsString.Caption = Properties.Resources.CFV_Options;
            this.colDisplayOrder.Caption = Properties.Resources.CFV_Order;
            this.colFieldName.Caption = Properties.Resources.CFV_FieldName;
            this.colActive.Caption = Properties.Resources.CFV_Active;
            this.colFieldType.Caption = Properties.Resources.CFV_FieldType;
            this.colDataType.Caption = Properties.Resources.CFV_DataType;
            this.colDefaultValue.Caption = Properties.Resources.CFV_DefaultValue;
            this.CollectionStatusLabel.Text = Properties.Resources.CFV_CollectionStatus;
            this.DisplayOrderNoteLabel.Text = Properties.Resources.CFV_DisplayOrderNote;
            // Removes the designer's two items, whose values are null, before adding items
            // carrying the enum values.
            this.CollectionStatusRadioGroup.Properties.Items.Clear();
            this.CollectionStatusRadioGroup.Properties.Items.Add(new RadioGroupItem((int)CustomFieldStatus.Publish, Properties.Resources.CFV_Published));
            this.CollectionStatusRadioGroup.Properties.Items.Add(new RadioGroupItem((int)CustomFieldStatus.Draft, Properties.Resources.CFV_Draft));

            // disable column menu
            this.CustomFieldsGridView.OptionsMenu.EnableColumnMenu = false;
            // Also blocks the layout control's right-click customization so users cannot rearrange
            // the dialog.
            this.CustomFieldsLayout.AllowCustomizationMenu = false;
        }
                
        /// <summary>
        /// Blocks until the dialog closes. It returns true only when DialogResult is OK, which
        /// SaveButton_Click sets after a successful save; the Cancel button's DialogResult.Cancel
        /// yields false.
        /// </summary>
        public bool ShowCustomFieldsView() 
        {
            this.CustomFieldsGridView.OptionsBehavior.Editable = true;
            this.WindowState = FormWindowState.Normal;
            return (this.ShowDialog(this.parentForm) == DialogResult.OK); 
        }

        /// <summary>
        /// Replaces the designer's BindingSource, so the grid reads the caller's collection
        /// directly; detail rows come from each item's Children via MasterRowGetChildList.
        /// </summary>
        public void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList)
        {            
            this.CustomFieldsGrid.DataSource = columnsList;
        }

        public void ShowErrorMessage(string message)
        {
            ILMessageBox.Show(message,
                ILResources.ILWorkspaceBuilder,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reads by index, not by item value. Index 0 returns Publish; any other index, including
        /// -1 when nothing is selected, returns Draft, so the getter never yields null. The setter
        /// maps Publish to 0 and everything else, null included, to 1.
        /// </summary>
        public CustomFieldStatus? CollectionStatus
        {
            get
            {
                return this.CollectionStatusRadioGroup.SelectedIndex == 0 ? CustomFieldStatus.Publish : CustomFieldStatus.Draft;
            }
            set
            {
                if (value == CustomFieldStatus.Publish)
                {
                    this.CollectionStatusRadioGroup.SelectedIndex = 0;
                }
                else
                {
                    this.CollectionStatusRadioGroup.SelectedIndex = 1;
                }
            }
        }
                        
        /// <summary>
        /// Makes the grid re-read its current data source, for use after items were changed in
        /// place.
        /// </summary>
        public void RefreshData()
        {
            this.CustomFieldsGrid.RefreshDataSource();
        }

        /// <summary>
        /// Cancels editor activation for read-only items; the row is taken from the focused row
        /// handle. Only the master view subscribes to this event.
        /// </summary>
        private void CustomFieldsGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            UICustomFieldItem item = view.GetRow(view.FocusedRowHandle) as UICustomFieldItem;
            if (item == null)
                return;

            e.Cancel = item.ReadOnly;
        }

        /// <summary>
        /// Init repository items for edit mode.
        /// </summary>
        private void CustomFieldsGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            GridView grid = sender as GridView;                                    
            if (grid == null)
            {
                return;
            }
            UICustomFieldItem group = grid.GetRow(e.RowHandle) as UICustomFieldItem;
            if (group == null)
            {
                return;
            }

            // Matches the permissions column by reference on the master view, or by the
            // "AllowSetPermissions" field name in child views, whose columns are generated from
            // the item properties.
            if ((e.Column == this.colEditCustomFieldPermissions) || (e.Column.FieldName == "AllowSetPermissions"))
            {
                if (group.AllowSetPermissions)
                {
                    e.RepositoryItem = this.EditCustomFieldPermissionsButtonEdit;
                }
                else
                {
                    // A null editor here leaves the cell with the column's default editor.
                    e.RepositoryItem = null;
                }
            }

            if (e.RepositoryItem != null)
            {
                // The ReadOnly flag is written to the repository item itself, which every cell
                // using that editor shares, so it holds the value of the row most recently
                // prepared.
                e.RepositoryItem.ReadOnly = group.ReadOnly;
            }
        }

        /// <summary>
        /// Marks a column drop with a negative drop index as invalid, such as a header dragged off
        /// the header panel.
        /// </summary>
        private void CustomFieldsGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// Attached to both master and child views; read-only items are drawn grey on a whitesmoke
        /// background.
        /// </summary>
        private void CustomFieldsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView grid = sender as GridView;
            if (grid == null)
            {
                return;
            }
            UICustomFieldItem group = grid.GetRow(e.RowHandle) as UICustomFieldItem;
            if (group == null)
            {
                return;
            }

            if (group.ReadOnly)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
            }
        }
        /// <summary>
        /// Keep grid cell blank if master row is empty.
        /// Show values in view mode.
        /// </summary>
        private void CustomFieldsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Column == null)
                return;

            //If master row is empty
            if (e.Column.VisibleIndex == 0 && view.IsMasterRowEmpty(e.RowHandle))
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cell
                    = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                if (cell != null)
                {
                    cell.CellButtonRect = Rectangle.Empty;
                }
            }

            UICustomFieldItem item = view.GetRow(e.RowHandle) as UICustomFieldItem;
            if (item == null)
                return;

            if ((e.Column == this.colEditCustomFieldPermissions) || (e.Column.FieldName == "AllowSetPermissions"))
            {
                if (item.AllowSetPermissions)
                {
                    // Rows that allow permissions show the resource link text; other rows show
                    // nothing. The early return skips the options formatting below.
                    e.DisplayText = Properties.Resources.CFDV_SetFieldPermissions;
                }
                else
                {
                    e.DisplayText = string.Empty;
                }
                return;
            }
            if (e.Column == this.colOptionsString || e.Column.FieldName == "OptionsString")
            {
                // Passes OptionsString through string.Join with a comma separator only when it is
                // non-null and has length; otherwise the cell is blank.
                e.DisplayText = item.OptionsString != null && item.OptionsString.Length > 0 ? string.Join(",", item.OptionsString) : string.Empty;
                return;
            }
        }

        /// <summary>
        /// Runs each time a master row is expanded. It hides the child view's internal columns by
        /// field name and orders the rest like the master grid (required marker 0 through
        /// permissions 8). It also sets which cells are editable and attaches the shared handlers.
        /// ColumnByFieldName returns null for a missing field, so every name used here must exist
        /// on the child item type.
        /// </summary>
        private void CustomFieldsGridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView child = this.CustomFieldsGridView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (child == null)
            {
                return;
            }

            child.OptionsBehavior.AutoPopulateColumns = false;
            child.Columns.ColumnByFieldName("FieldId").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("ReadOnly").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("Selected").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("FieldValue").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("Required").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("IsModified").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("AllowEdit").VisibleIndex = -1;
            child.Columns.ColumnByFieldName("RequiredString").VisibleIndex = 0;
            child.Columns.ColumnByFieldName("RequiredString").Width = 20;
            // Copies the bold red look of the master required-marker column so child markers match
            // it.
            child.Columns.ColumnByFieldName("RequiredString").AppearanceCell.Assign(colRequiredString.AppearanceCell);
            child.Columns.ColumnByFieldName("DisplayWidth").VisibleIndex = -1;

            
            child.Columns.ColumnByFieldName("Active").VisibleIndex = 1;
            child.Columns.ColumnByFieldName("FieldName").VisibleIndex = 2;
            child.Columns.ColumnByFieldName("DataType").VisibleIndex = 3;
            child.Columns.ColumnByFieldName("FieldType").VisibleIndex = 4;            
            child.Columns.ColumnByFieldName("DefaultValue").VisibleIndex = 5;
            child.Columns.ColumnByFieldName("DefaultValue").OptionsColumn.AllowEdit = false;
            child.Columns.ColumnByFieldName("DisplayOrder").VisibleIndex = 6;   
            child.Columns.ColumnByFieldName("OptionsString").VisibleIndex = 7;
            child.Columns.ColumnByFieldName("FieldName").ColumnEdit = titleEditor;
            child.Columns.ColumnByFieldName("FieldName").OptionsColumn.AllowEdit = true;
            child.Columns.ColumnByFieldName("Active").OptionsColumn.AllowEdit = true;
            // The dedicated child check editor lets ChildActiveRepositoryCheckEdit_CheckedChanged
            // post each toggle immediately.
            child.Columns.ColumnByFieldName("Active").ColumnEdit = this.ChildActiveRepositoryCheckEdit;
            child.Columns.ColumnByFieldName("OptionsString").OptionsColumn.AllowEdit = false;            
            child.Columns.ColumnByFieldName("DisplayOrder").OptionsColumn.AllowEdit = false;
            child.Columns.ColumnByFieldName("FieldType").OptionsColumn.AllowEdit = false;
            child.Columns.ColumnByFieldName("DataType").OptionsColumn.AllowEdit = false;
            //move permission column to last column
            child.Columns.ColumnByFieldName("AllowSetPermissions").VisibleIndex = 8;
            child.Columns.ColumnByFieldName("AllowSetPermissions").OptionsColumn.AllowEdit = false;
            child.Columns.ColumnByFieldName("AllowSetPermissions").ColumnEdit = this.EditCustomFieldPermissionsButtonEdit;
            child.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(CustomFieldsGridView_CustomRowCellEditForEditing);
            child.CustomDrawCell += new RowCellCustomDrawEventHandler(CustomFieldsGridView_CustomDrawCell);
            child.RowStyle += new RowStyleEventHandler(CustomFieldsGridView_RowStyle);
            child.MouseDown += new MouseEventHandler(CustomFieldsGridView_MouseDown);

            // Child rows cannot open further details and are shown without their own header row.
            child.OptionsDetail.EnableMasterViewMode = false;
            child.OptionsView.ShowColumnHeaders = false;
        }

        private void CustomFieldsGridView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            // A row that is not a UICustomFieldItem leaves ChildList unset.
            UICustomFieldItem parent = this.CustomFieldsGridView.GetRow(e.RowHandle) as UICustomFieldItem;
            if (parent != null)
            {
                e.ChildList = parent.Children;
            }
        }
                      
        /// <summary>
        /// Write-only; true disables the status radio group, false enables it.
        /// </summary>
        public bool DisableCollectionStatusEdit
        {            
            set 
            {
                this.CollectionStatusRadioGroup.Enabled = !value;
            }
        }

        /// <summary>
        /// Attached to master and child views. For a cell whose column uses the permissions
        /// hyperlink editor, it first posts any pending edit. It then raises
        /// EditCustomFieldProperties when the row allows permissions. Finally, if that row's
        /// details were expanded before the event, it collapses and re-expands them so the detail
        /// view is rebuilt with any changes the handler made.
        /// </summary>
        private void CustomFieldsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column.ColumnEdit == this.EditCustomFieldPermissionsButtonEdit)
                {
                    view.PostEditor();
                    UICustomFieldItem fieldItem = view.GetRow(hitInfo.RowHandle) as UICustomFieldItem;
                    // Captured before the event is raised, so the rebuild decision reflects the
                    // state at click time.
                    bool masterExpanded = view.GetMasterRowExpanded(hitInfo.RowHandle);
                    if (this.EditCustomFieldProperties != null && fieldItem != null && fieldItem.AllowSetPermissions)
                    {
                        this.EditCustomFieldProperties(fieldItem, new ChangePropertiesArgs(CustomFieldPropertiesMode.Permissions));
                    }
                    if (masterExpanded)
                    {
                        view.CollapseMasterRow(hitInfo.RowHandle);
                        view.ExpandMasterRow(hitInfo.RowHandle);
                    }
                }
            }
        }
		
		private void SaveButton_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing and the dialog stays open.
            if (SaveChanges != null)
            {
                SaveChangesArgs args = new SaveChangesArgs(true);
                SaveChanges(this, args);
                // The dialog closes with OK only if a handler left IsChangesSaved true; otherwise
                // it stays open for corrections.
                if (args.IsChangesSaved)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Posts the master Active toggle, then collapses and re-expands the focused row's details
        /// so its child view is rebuilt from updated data. This relies on the clicked row being the
        /// focused row.
        /// </summary>
        private void RequiredRepositoryCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.CustomFieldsGridView.PostEditor();
            this.CustomFieldsGridView.SetMasterRowExpanded(this.CustomFieldsGridView.FocusedRowHandle, false);
            this.CustomFieldsGridView.SetMasterRowExpanded(this.CustomFieldsGridView.FocusedRowHandle, true);
        }

        private void ChildActiveRepositoryCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The detail view is looked up through the focused master row and its default
            // relation, because the check editor does not carry the view it sits in.
            GridView child = this.CustomFieldsGridView.GetDetailView(this.CustomFieldsGridView.FocusedRowHandle, this.CustomFieldsGridView.DefaultRelationIndex) as GridView;
            if (child == null)
            {
                return;
            }
            // Posts the toggle so the value is written to the child item right away instead of
            // when the cell loses focus.
            child.PostEditor();
        }

        public void SetAvailableActions(ICollection<AvailableActions> availableActions, bool focusedItemActions)
        {

        }

        #region "Unused Methods & Properties"

        public UICustomFieldItem[] SelectedCustomFields
        {
            get { return null; }
        }

        public UICustomFieldItem CurrentParentCustomField
        {
            get { return null; }
        }

        public string CurrentParentCustomFieldValue
        {
            get { return null; }
        }

        public UICustomFieldItem FocusedCustomField
        {
            get
            {
                return null;
            }
        }

        public CustomFieldType CurrentCustomFieldView
        {
            get
            {
                return CustomFieldType.Document;
            }
        }

        public bool ShowListValueTypeSelectons 
        {
            set { }
        }

        public bool IsChildCustomFieldContext
        {
            set 
            {
                
            }
        }

        public bool EnableSave
        {
            set
            {
                
            }
        }

        public void ShowFinishImportPopup(bool hasError)
        {
        }

        public string ImportErrorFilePath
        {
            set { }
        }

        #endregion "Unused Methods & Properties"

        /// <summary>
        /// components holds the designer-registered binding source; base.Dispose releases the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. The BeginInit/EndInit and SuspendLayout/ResumeLayout pairs batch
        /// the property setup. Column captions and the radio items set here are placeholders that
        /// InitResources replaces. The master column order set here (VisibleIndex 0 to 8) is the
        /// order MasterRowExpanded reproduces for child views. The master view's event handlers are
        /// also wired here, while child views get theirs on expansion.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CustomFieldsGrid = new DevExpress.XtraGrid.GridControl();
            this.uICustomFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CustomFieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRequiredString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RequiredRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFieldType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDefaultValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionsString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEditCustomFieldPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EditCustomFieldPermissionsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.declarationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.effectiveDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.CustomFieldNameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.SaveGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.DisplayOrderNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.CustomFieldsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.RequiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.CollectionStatusLabel = new System.Windows.Forms.Label();
            this.CollectionStatusRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.CustomFieldsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCollectionStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCollectionStatusRadio = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForDisplayOrderNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForRequiredFieldLabel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredRepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldNameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveGroupControl)).BeginInit();
            this.SaveGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsLayout)).BeginInit();
            this.CustomFieldsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CollectionStatusRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCollectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCollectionStatusRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDisplayOrderNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRequiredFieldLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomFieldsGrid
            // 
            this.CustomFieldsGrid.AllowDrop = true;
            this.CustomFieldsGrid.DataSource = this.uICustomFieldColumnBindingSource;
            this.CustomFieldsGrid.EmbeddedNavigator.Name = "";
            this.CustomFieldsGrid.Location = new System.Drawing.Point(7, 59);
            this.CustomFieldsGrid.MainView = this.CustomFieldsGridView;
            this.CustomFieldsGrid.Name = "CustomFieldsGrid";
            this.CustomFieldsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor,
            this.declarationEditor,
            this.effectiveDateEditor,
            this.RequiredRepositoryCheckEdit,
            this.CustomFieldNameEditor,
            this.EditCustomFieldPermissionsButtonEdit});
            this.CustomFieldsGrid.Size = new System.Drawing.Size(505, 216);
            this.CustomFieldsGrid.TabIndex = 6;
            this.CustomFieldsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CustomFieldsGridView});
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.UICustomFieldItem);
            // 
            // CustomFieldsGridView
            // 
            this.CustomFieldsGridView.ActiveFilterEnabled = false;
            this.CustomFieldsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.CustomFieldsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.CustomFieldsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.CustomFieldsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.CustomFieldsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CustomFieldsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.CustomFieldsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.CustomFieldsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.CustomFieldsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRequiredString,
            this.colActive,
            this.colFieldName,
            this.colDataType,
            this.colFieldType,
            this.colDefaultValue,
            this.colDisplayOrder,
            this.colOptionsString,
            this.colEditCustomFieldPermissions});
            this.CustomFieldsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.CustomFieldsGridView.GridControl = this.CustomFieldsGrid;
            this.CustomFieldsGridView.Name = "CustomFieldsGridView";
            this.CustomFieldsGridView.OptionsCustomization.AllowGroup = false;
            this.CustomFieldsGridView.OptionsCustomization.AllowRowSizing = true;
            this.CustomFieldsGridView.OptionsDetail.ShowDetailTabs = false;
            this.CustomFieldsGridView.OptionsDetail.SmartDetailExpand = false;
            this.CustomFieldsGridView.OptionsFilter.AllowFilterEditor = false;
            this.CustomFieldsGridView.OptionsMenu.EnableColumnMenu = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.CustomFieldsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.CustomFieldsGridView.OptionsView.ShowGroupPanel = false;
            this.CustomFieldsGridView.OptionsView.ShowIndicator = false;
            this.CustomFieldsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.CustomFieldsGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.CustomFieldsGridView_CustomRowCellEditForEditing);
            this.CustomFieldsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.CustomFieldsGridView_CustomDrawCell);
            this.CustomFieldsGridView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.CustomFieldsGridView_MasterRowExpanded);
            this.CustomFieldsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomFieldsGridView_MouseDown);
            this.CustomFieldsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.CustomFieldsGridView_DragObjectOver);
            this.CustomFieldsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.CustomFieldsGridView_ShowingEditor);
            this.CustomFieldsGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.CustomFieldsGridView_MasterRowGetChildList);
            this.CustomFieldsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.CustomFieldsGridView_RowStyle);
            // 
            // colRequiredString
            // 
            this.colRequiredString.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRequiredString.AppearanceCell.ForeColor = System.Drawing.Color.Red;
            this.colRequiredString.AppearanceCell.Options.UseFont = true;
            this.colRequiredString.AppearanceCell.Options.UseForeColor = true;
            this.colRequiredString.FieldName = "RequiredString";
            this.colRequiredString.Name = "colRequiredString";
            this.colRequiredString.OptionsColumn.AllowEdit = false;
            this.colRequiredString.OptionsColumn.ReadOnly = true;
            this.colRequiredString.Visible = true;
            this.colRequiredString.VisibleIndex = 0;
            this.colRequiredString.Width = 31;
            // 
            // colActive
            // 
            this.colActive.Caption = "Active";
            this.colActive.ColumnEdit = this.RequiredRepositoryCheckEdit;
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 1;
            this.colActive.Width = 60;
            // 
            // RequiredRepositoryCheckEdit
            // 
            this.RequiredRepositoryCheckEdit.AutoHeight = false;
            this.RequiredRepositoryCheckEdit.Name = "RequiredRepositoryCheckEdit";
            this.RequiredRepositoryCheckEdit.CheckedChanged += new System.EventHandler(this.RequiredRepositoryCheckEdit_CheckedChanged);
            // 
            // colFieldName
            // 
            this.colFieldName.Caption = "FieldName";
            this.colFieldName.ColumnEdit = this.titleEditor;
            this.colFieldName.FieldName = "FieldName";
            this.colFieldName.Name = "colFieldName";
            this.colFieldName.Visible = true;
            this.colFieldName.VisibleIndex = 2;
            this.colFieldName.Width = 60;
            // 
            // titleEditor
            // 
            this.titleEditor.AutoHeight = false;
            this.titleEditor.Name = "titleEditor";
            this.titleEditor.ValidateOnEnterKey = true;
            // 
            // colDataType
            // 
            this.colDataType.Caption = "DataType";
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            this.colDataType.OptionsColumn.AllowEdit = false;
            this.colDataType.OptionsColumn.ReadOnly = true;
            this.colDataType.Visible = true;
            this.colDataType.VisibleIndex = 3;
            this.colDataType.Width = 60;
            // 
            // colFieldType
            // 
            this.colFieldType.Caption = "FieldType";
            this.colFieldType.FieldName = "FieldType";
            this.colFieldType.Name = "colFieldType";
            this.colFieldType.OptionsColumn.AllowEdit = false;
            this.colFieldType.OptionsColumn.ReadOnly = true;
            this.colFieldType.Visible = true;
            this.colFieldType.VisibleIndex = 4;
            this.colFieldType.Width = 54;
            // 
            // colDefaultValue
            // 
            this.colDefaultValue.Caption = "DefaultValue";
            this.colDefaultValue.FieldName = "DefaultValue";
            this.colDefaultValue.Name = "colDefaultValue";
            this.colDefaultValue.OptionsColumn.AllowEdit = false;
            this.colDefaultValue.Visible = true;
            this.colDefaultValue.VisibleIndex = 5;
            this.colDefaultValue.Width = 63;
            // 
            // colDisplayOrder
            // 
            this.colDisplayOrder.Caption = "DisplayOrder";
            this.colDisplayOrder.FieldName = "DisplayOrder";
            this.colDisplayOrder.Name = "colDisplayOrder";
            this.colDisplayOrder.OptionsColumn.AllowEdit = false;
            this.colDisplayOrder.Visible = true;
            this.colDisplayOrder.VisibleIndex = 6;
            this.colDisplayOrder.Width = 66;
            // 
            // colOptionsString
            // 
            this.colOptionsString.Caption = "OptionsString";
            this.colOptionsString.FieldName = "OptionsString";
            this.colOptionsString.Name = "colOptionsString";
            this.colOptionsString.OptionsColumn.AllowEdit = false;
            this.colOptionsString.OptionsColumn.ReadOnly = true;
            this.colOptionsString.Visible = true;
            this.colOptionsString.VisibleIndex = 7;
            this.colOptionsString.Width = 63;
            // 
            // colEditCustomFieldPermissions
            // 
            this.colEditCustomFieldPermissions.ColumnEdit = this.EditCustomFieldPermissionsButtonEdit;
            this.colEditCustomFieldPermissions.Name = "colEditCustomFieldPermissions";
            this.colEditCustomFieldPermissions.OptionsColumn.AllowEdit = false;
            this.colEditCustomFieldPermissions.Visible = true;
            this.colEditCustomFieldPermissions.VisibleIndex = 8;
            this.colEditCustomFieldPermissions.Width = 44;
            // 
            // EditCustomFieldPermissionsButtonEdit
            // 
            this.EditCustomFieldPermissionsButtonEdit.AutoHeight = false;
            this.EditCustomFieldPermissionsButtonEdit.Name = "EditCustomFieldPermissionsButtonEdit";
            // 
            // declarationEditor
            // 
            this.declarationEditor.AutoHeight = false;
            this.declarationEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.declarationEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.WDV_Public, Lanvivio.Common.PubsDeclaration.Public, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.WDV_Private, Lanvivio.Common.PubsDeclaration.Private, 1)});
            this.declarationEditor.Name = "declarationEditor";
            // 
            // effectiveDateEditor
            // 
            this.effectiveDateEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.effectiveDateEditor.AutoHeight = false;
            this.effectiveDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.effectiveDateEditor.Name = "effectiveDateEditor";
            this.effectiveDateEditor.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // CustomFieldNameEditor
            // 
            this.CustomFieldNameEditor.AutoHeight = false;
            this.CustomFieldNameEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CustomFieldNameEditor.Name = "CustomFieldNameEditor";
            // 
            // SaveGroupControl
            // 
            this.SaveGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SaveGroupControl.Controls.Add(this.SaveButton);
            this.SaveGroupControl.Controls.Add(this.CancelButton);
            this.SaveGroupControl.Location = new System.Drawing.Point(7, 334);
            this.SaveGroupControl.Name = "SaveGroupControl";
            this.SaveGroupControl.ShowCaption = false;
            this.SaveGroupControl.Size = new System.Drawing.Size(505, 27);
            this.SaveGroupControl.TabIndex = 5;
            // 
            // SaveButton
            // 
            this.SaveButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.SaveButton.Location = new System.Drawing.Point(305, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(100, 27);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.CancelButton.Location = new System.Drawing.Point(405, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(100, 27);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "cancel";
            // 
            // DisplayOrderNoteLabel
            // 
            this.DisplayOrderNoteLabel.Location = new System.Drawing.Point(7, 310);
            this.DisplayOrderNoteLabel.Name = "DisplayOrderNoteLabel";
            this.DisplayOrderNoteLabel.Size = new System.Drawing.Size(505, 13);
            this.DisplayOrderNoteLabel.StyleController = this.CustomFieldsLayout;
            this.DisplayOrderNoteLabel.TabIndex = 3;
            // 
            // CustomFieldsLayout
            // 
            this.CustomFieldsLayout.Controls.Add(this.RequiredLabel);
            this.CustomFieldsLayout.Controls.Add(this.DisplayOrderNoteLabel);
            this.CustomFieldsLayout.Controls.Add(this.CollectionStatusLabel);
            this.CustomFieldsLayout.Controls.Add(this.CustomFieldsGrid);
            this.CustomFieldsLayout.Controls.Add(this.CollectionStatusRadioGroup);
            this.CustomFieldsLayout.Controls.Add(this.SaveGroupControl);
            this.CustomFieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomFieldsLayout.Location = new System.Drawing.Point(0, 0);
            this.CustomFieldsLayout.Name = "CustomFieldsLayout";
            this.CustomFieldsLayout.Root = this.CustomFieldsLayoutGroup;
            this.CustomFieldsLayout.Size = new System.Drawing.Size(518, 367);
            this.CustomFieldsLayout.TabIndex = 8;
            this.CustomFieldsLayout.Text = "layoutControl1";
            // 
            // RequiredLabel
            // 
            this.RequiredLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.RequiredLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.RequiredLabel.Appearance.Options.UseFont = true;
            this.RequiredLabel.Appearance.Options.UseForeColor = true;
            this.RequiredLabel.Location = new System.Drawing.Point(7, 286);
            this.RequiredLabel.Name = "RequiredLabel";
            this.RequiredLabel.Size = new System.Drawing.Size(99, 13);
            this.RequiredLabel.StyleController = this.CustomFieldsLayout;
            this.RequiredLabel.TabIndex = 9;
            this.RequiredLabel.Text = "* Required field";
            // 
            // CollectionStatusLabel
            // 
            this.CollectionStatusLabel.Location = new System.Drawing.Point(7, 7);
            this.CollectionStatusLabel.Name = "CollectionStatusLabel";
            this.CollectionStatusLabel.Size = new System.Drawing.Size(203, 20);
            this.CollectionStatusLabel.TabIndex = 7;
            this.CollectionStatusLabel.Text = "collection status :";
            this.CollectionStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CollectionStatusRadioGroup
            // 
            this.CollectionStatusRadioGroup.Location = new System.Drawing.Point(221, 7);
            this.CollectionStatusRadioGroup.Name = "CollectionStatusRadioGroup";
            this.CollectionStatusRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CollectionStatusRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.CollectionStatusRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CollectionStatusRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Published"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Draft")});
            this.CollectionStatusRadioGroup.Size = new System.Drawing.Size(291, 41);
            this.CollectionStatusRadioGroup.StyleController = this.CustomFieldsLayout;
            this.CollectionStatusRadioGroup.TabIndex = 0;
            // 
            // CustomFieldsLayoutGroup
            // 
            this.CustomFieldsLayoutGroup.CustomizationFormText = "CustomFieldsLayoutGroup";
            this.CustomFieldsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCollectionStatus,
            this.ItemForCollectionStatusRadio,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.ItemForDisplayOrderNote,
            this.ItemForRequiredFieldLabel});
            this.CustomFieldsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.CustomFieldsLayoutGroup.Name = "CustomFieldsLayoutGroup";
            this.CustomFieldsLayoutGroup.Size = new System.Drawing.Size(518, 367);
            this.CustomFieldsLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CustomFieldsLayoutGroup.Text = "CustomFieldsLayoutGroup";
            this.CustomFieldsLayoutGroup.TextVisible = false;
            // 
            // ItemForCollectionStatus
            // 
            this.ItemForCollectionStatus.Control = this.CollectionStatusLabel;
            this.ItemForCollectionStatus.CustomizationFormText = "layoutControlItem1";
            this.ItemForCollectionStatus.Location = new System.Drawing.Point(0, 0);
            this.ItemForCollectionStatus.Name = "ItemForCollectionStatus";
            this.ItemForCollectionStatus.Size = new System.Drawing.Size(214, 31);
            this.ItemForCollectionStatus.Text = "ItemForCollectionStatus";
            this.ItemForCollectionStatus.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCollectionStatus.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCollectionStatus.TextToControlDistance = 0;
            this.ItemForCollectionStatus.TextVisible = false;
            // 
            // ItemForCollectionStatusRadio
            // 
            this.ItemForCollectionStatusRadio.Control = this.CollectionStatusRadioGroup;
            this.ItemForCollectionStatusRadio.CustomizationFormText = "layoutControlItem2";
            this.ItemForCollectionStatusRadio.Location = new System.Drawing.Point(214, 0);
            this.ItemForCollectionStatusRadio.MaxSize = new System.Drawing.Size(0, 52);
            this.ItemForCollectionStatusRadio.MinSize = new System.Drawing.Size(61, 52);
            this.ItemForCollectionStatusRadio.Name = "ItemForCollectionStatusRadio";
            this.ItemForCollectionStatusRadio.Size = new System.Drawing.Size(302, 52);
            this.ItemForCollectionStatusRadio.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCollectionStatusRadio.Text = "ItemForCollectionStatusRadio";
            this.ItemForCollectionStatusRadio.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCollectionStatusRadio.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCollectionStatusRadio.TextToControlDistance = 0;
            this.ItemForCollectionStatusRadio.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.CustomFieldsGrid;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(111, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(516, 227);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.SaveGroupControl;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 327);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 38);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(111, 38);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(516, 38);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 31);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(214, 21);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForDisplayOrderNote
            // 
            this.ItemForDisplayOrderNote.Control = this.DisplayOrderNoteLabel;
            this.ItemForDisplayOrderNote.CustomizationFormText = "ItemForDisplayOrderNote";
            this.ItemForDisplayOrderNote.Location = new System.Drawing.Point(0, 303);
            this.ItemForDisplayOrderNote.Name = "ItemForDisplayOrderNote";
            this.ItemForDisplayOrderNote.Size = new System.Drawing.Size(516, 24);
            this.ItemForDisplayOrderNote.Text = "ItemForDisplayOrderNote";
            this.ItemForDisplayOrderNote.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForDisplayOrderNote.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDisplayOrderNote.TextToControlDistance = 0;
            this.ItemForDisplayOrderNote.TextVisible = false;
            // 
            // ItemForRequiredFieldLabel
            // 
            this.ItemForRequiredFieldLabel.Control = this.RequiredLabel;
            this.ItemForRequiredFieldLabel.CustomizationFormText = "ItemForRequiredFieldLabel";
            this.ItemForRequiredFieldLabel.Location = new System.Drawing.Point(0, 279);
            this.ItemForRequiredFieldLabel.Name = "ItemForRequiredFieldLabel";
            this.ItemForRequiredFieldLabel.Size = new System.Drawing.Size(516, 24);
            this.ItemForRequiredFieldLabel.Text = "ItemForRequiredFieldLabel";
            this.ItemForRequiredFieldLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForRequiredFieldLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForRequiredFieldLabel.TextToControlDistance = 0;
            this.ItemForRequiredFieldLabel.TextVisible = false;
            // 
            // CustomFieldsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 367);
            this.Controls.Add(this.CustomFieldsLayout);
            this.Icon = Properties.Resources.IL;
            this.Name = "CustomFieldsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomFieldsView";
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredRepositoryCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldNameEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveGroupControl)).EndInit();
            this.SaveGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsLayout)).EndInit();
            this.CustomFieldsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CollectionStatusRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCollectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCollectionStatusRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDisplayOrderNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRequiredFieldLabel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
