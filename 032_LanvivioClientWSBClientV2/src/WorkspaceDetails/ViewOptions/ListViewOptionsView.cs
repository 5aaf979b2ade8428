/*
 * Shows a modal dialog where the user picks and reorders the list-view columns for custom fields,
 * using a grid of UICustomFieldItem rows that can expand into child rows. The constructor builds
 * the controls and then creates a ListViewOptionsPresenter around this view.
 * ShowItemsForCustomFields binds the items and sorts them by DisplayOrder. ShowListViewOptions
 * shows the dialog over parentForm and reports whether it closed with OK. Focus changes in the
 * master grid or in any expanded detail grid store selectedItem and enable or disable the move
 * buttons, and each move shifts that item's DisplayOrder by one and re-sorts. The select-all and
 * unselect-all buttons only set CurrentAction, which raises ProcessAction for whoever subscribes.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;
    using Lanvivio.Common;
    using Lanvivio.Common.ILResources;
    using Common;
    using BaseUI;
    using ClientCommon;
    using BaseUI.Messaging;
    using Properties;

    /// <summary>
    /// Implements IListViewOptions with the dialog operations and IView with the CurrentAction and
    /// ProcessAction pair the presenter is built around.
    /// </summary>
    public class ListViewOptionsView : XtraForm, IListViewOptions, IView
    {
        private ListViewOptionsPresenter presenter;
        private Control parentForm;
        /// <summary>
        /// Row last focused in the master grid or in a detail grid. The move buttons change its
        /// DisplayOrder, and a null value makes them do nothing.
        /// </summary>
        private UICustomFieldItem selectedItem;
        /// <summary>
        /// Backing field for CurrentAction. Assigning it through the property raises ProcessAction,
        /// but assigning the field directly does not.
        /// </summary>
        private ListViewOptionsAction currentAction;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private System.Windows.Forms.BindingSource uICustomFieldColumnBindingSource;
        private DevExpress.XtraEditors.SimpleButton MoveDownButton;
        private DevExpress.XtraEditors.SimpleButton MoveUpButton;
        private DevExpress.XtraEditors.LabelControl RequiredTitle;
        private DevExpress.XtraEditors.LabelControl WidthLabel;
        private DevExpress.XtraEditors.SpinEdit WidthTextBox;
        private DevExpress.XtraEditors.SimpleButton UnselectAllButton;
        private DevExpress.XtraEditors.SimpleButton SelectAllButton;
        private DevExpress.XtraLayout.LayoutControl ListViewLayout;
        private DevExpress.XtraEditors.LabelControl TitleLabel;
        private DevExpress.XtraGrid.GridControl ListOptionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ListOptionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colRequiredString;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGrid;
        private DevExpress.XtraLayout.LayoutControlItem ItemForTitle;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSave;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForMoveUp;
        private DevExpress.XtraLayout.LayoutControlItem ItemForMoveDown;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSelectAll;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUnSelectAll;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWidthLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWidthTextBox;
        private DevExpress.XtraLayout.LayoutControlItem ItemForRequiredTitle;
        private DevExpress.XtraLayout.EmptySpaceItem BottomLeftEmptySpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem RightCenterEmptySpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem WidthEmptySpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox declarationEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit effectiveDateEditor;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayOrder;

        /// <summary>
        /// InitializeComponent must run before InitResources, which writes captions into the
        /// controls it creates. The presenter is created last, so any view member it calls from its
        /// constructor finds the controls and parentForm already set.
        /// </summary>
        public ListViewOptionsView(Control parentForm)
        {
            this.InitializeComponent();
            this.InitResources();
            this.parentForm = parentForm;
            presenter = new ListViewOptionsPresenter(this);
        }

        /// <summary>
        ///  Initialize the resources used by this form. These resources used to be on the 
        ///  respective resources file, but many DevXpress controls are internationalized at the design time, 
        /// therefore no easy way to use localized resources. Also, the localized values are carried out 
        /// to run time with no problem. 
        /// </summary>
        private void InitResources()
        {
            // Replaces the design-time placeholder captions set in InitializeComponent with
            // resource strings.
            this.Text = Resources.LVOV_Title;
            this.TitleLabel.Text = Resources.LVOV_InfoMessage;
            this.MoveUpButton.Text = Resources.LVOV_MoveUp;
            this.MoveDownButton.Text = Resources.LVOV_MoveDown;
            this.WidthLabel.Text = Resources.LVOV_WidthMessage;
            this.RequiredTitle.Text = Resources.LVOV_RequiredMessage;
            this.SaveButton.Text = Resources.LVOV_Save;
            this.CancelButton.Text = Resources.LVOV_Cancel;
            this.SelectAllButton.Text = Resources.LVOV_SelectAll;
            this.UnselectAllButton.Text = Resources.LVOV_UnselectAll;
            // Turns off the layout control's runtime customization menu, so the user cannot
            // rearrange the dialog.
            this.ListViewLayout.AllowCustomizationMenu = false;
        }

        #region IListViewOptions Members

        /// <summary>
        /// Returns true only for DialogResult.OK, which the Save button produces through its
        /// DialogResult property. Cancel or closing the window gives false.
        /// </summary>
        public bool ShowListViewOptions()
        {
            // Resets the window state before each showing, so a form left minimized or maximized
            // reopens at normal size.
            WindowState = FormWindowState.Normal;

            return (this.ShowDialog(parentForm) == DialogResult.OK);
        }

        /// <summary>
        /// Assigns the collection directly as the grid's data source, replacing the designer's
        /// binding source. Rows are then shown in DisplayOrder order, not collection order.
        /// </summary>
        public void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList)
        {
            ListOptionsGrid.DataSource = columnsList;
          
            // The DisplayOrder column is never made visible, but it still serves as the ascending
            // sort key.
            this.ListOptionsGridView.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.ListOptionsGridView.Columns["DisplayOrder"], DevExpress.Data.ColumnSortOrder.Ascending) });
            UpdateNavigationButtons(this.ListOptionsGridView);

            // Runs after UpdateNavigationButtons, so the dialog always opens with no selection and
            // both move buttons disabled, whatever that call decided.
            ListOptionsGridView.ClearSelection();
            MoveUpButton.Enabled = false;
            MoveDownButton.Enabled = false;
            // Exchange custom fields get the general info message. Any other type gets the folder
            // variant.
            TitleLabel.Text = presenter.GetCustomFieldType() == CustomFieldType.Exchange ? Resources.LVOV_InfoMessage : Resources.LVOV_InfoMessageFolder;
        }

        /// <summary>
        /// Parses the spin editor's text. The editor is masked to whole numbers and capped at 250.
        /// Empty or non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int ColumnWidth
        {
            get
            {
                return Convert.ToInt32(WidthTextBox.Text);
            }
            set
            {
                WidthTextBox.Text = Convert.ToString(value);
            }
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Lowers the item's DisplayOrder by one, so an item at 3 becomes 2. Neighbouring items
        /// keep their values. Re-applying the ascending sort and calling RefreshData makes the grid
        /// re-read the changed value and move the row.
        /// </summary>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            if (selectedItem == null)
            {
                return;
            }

            selectedItem.DisplayOrder = selectedItem.DisplayOrder - 1;

            this.ListOptionsGridView.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.ListOptionsGridView.Columns["DisplayOrder"], DevExpress.Data.ColumnSortOrder.Ascending) });
            this.ListOptionsGridView.RefreshData();
        }

        /// <summary>
        /// Mirror of MoveUpButton_Click: DisplayOrder 2 becomes 3, and the grid is then re-sorted
        /// and refreshed.
        /// </summary>
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            if (selectedItem == null)
            {
                return;
            }

            selectedItem.DisplayOrder = selectedItem.DisplayOrder + 1;
            this.ListOptionsGridView.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.ListOptionsGridView.Columns["DisplayOrder"], DevExpress.Data.ColumnSortOrder.Ascending) });
            this.ListOptionsGridView.RefreshData();
        }

        /// <summary>
        /// Shows the message with the workspace builder caption, a single OK button and an error
        /// icon.
        /// </summary>
        public void ShowErrorMessage(string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// RefreshDataSource reloads only the master rows. Each expanded detail grid is a separate
        /// GridView and has to be refreshed by itself.
        /// </summary>
        public void RefreshData()
        {
            ListOptionsGrid.RefreshDataSource();

            // Refresh all detail views
            for (int i = 0; i < this.ListOptionsGridView.DataRowCount; i++)
            {
                // Collapsed rows have no detail view to refresh, so only expanded master rows are
                // visited.
                if (this.ListOptionsGridView.IsMasterRow(i) && this.ListOptionsGridView.GetMasterRowExpanded(i))
                {
                    GridView view = this.ListOptionsGridView.GetDetailView(i, this.ListOptionsGridView.DefaultRelationIndex) as GridView;
                    if (view != null)
                    {
                        view.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the move buttons from the focused row on every selection change.
        /// </summary>
        private void ListOptionsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateNavigationButtons(ListOptionsGridView);
        }

        /// <summary>
        /// Compares the focused row handle with 0 and with RowCount - 1. With 5 rows, handle 0
        /// disables Up only, handle 4 disables Down only, and handle 2 enables both. A negative
        /// handle (nothing focused) disables both. A focused row that is not a UICustomFieldItem
        /// leaves the buttons unchanged.
        /// </summary>
        private void UpdateNavigationButtons(GridView view)
        {
            if (view != null && view.FocusedRowHandle >= 0)
            {
                if (view.GetRow(view.FocusedRowHandle) is UICustomFieldItem)
                {
                    if (view.FocusedRowHandle < 1)
                        MoveUpButton.Enabled = false;
                    else
                        MoveUpButton.Enabled = true;

                    if (view.FocusedRowHandle >= (view.RowCount - 1))
                        MoveDownButton.Enabled = false;
                    else
                        MoveDownButton.Enabled = true;
                }
            }
            else
            {
                MoveUpButton.Enabled = false;
                MoveDownButton.Enabled = false;
            }
        }

        /// <summary>
        /// Also attached to every detail grid when it is configured, so the sender can be the
        /// master view or a detail view.
        /// </summary>
        private void ListOptionsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Column == null)
            {
                return;
            }

            // In the first visible column of a row whose child list is empty, clearing the cell
            // button rectangle stops the grid from drawing an expand button that would open
            // nothing.
            if (e.Column.VisibleIndex == 0 && view.IsMasterRowEmpty(e.RowHandle))
            {
                var ci = e.Cell as GridCellInfo;

                if (ci != null)
                {
                    ci.CellButtonRect = Rectangle.Empty;
                }
            }
        }
        /// <summary>
        /// Configures each detail grid as it is expanded. Every property column is hidden except
        /// Selected, at index 0 and width 20, and FieldName, at index 1 and read-only.
        /// ColumnByFieldName is used directly, so each listed name must exist as a column on the
        /// child item type, or the assignment throws.
        /// </summary>
        private void ListOptionsGridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {

            GridView detail = this.ListOptionsGridView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (detail == null)
            {
                return;
            }

            detail.OptionsBehavior.AutoPopulateColumns = false;
            detail.Columns.ColumnByFieldName("FieldId").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("ReadOnly").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("DataType").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("FieldType").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("DisplayOrder").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("OptionsString").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("FieldValue").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("Required").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("DefaultValue").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("AllowSetPermissions").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("AllowEdit").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("RequiredString").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("DisplayWidth").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("Active").VisibleIndex = -1;

            detail.Columns.ColumnByFieldName("Selected").Width = 20;
            detail.Columns.ColumnByFieldName("Active").VisibleIndex = -1;

            detail.Columns.ColumnByFieldName("Selected").VisibleIndex = 0;
            detail.Columns.ColumnByFieldName("FieldName").VisibleIndex = 1;
            detail.Columns.ColumnByFieldName("FieldName").OptionsColumn.AllowEdit = false;

            detail.Columns.ColumnByFieldName("IsModified").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("ActiveEnabled").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("ReadOnlyEnabled").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("RequiredEnabled").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("ActiveTooltipEnabled").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("IsChangesAllowed").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("ReadOnlyTooltipEnabled").VisibleIndex = -1;
            detail.Columns.ColumnByFieldName("RequiredTooltipEnabled").VisibleIndex = -1;

            detail.CustomDrawCell += new RowCellCustomDrawEventHandler(this.ListOptionsGridView_CustomDrawCell);
            // Keeps detail grids from expanding further levels of their own.
            detail.OptionsDetail.EnableMasterViewMode = false;
            detail.OptionsSelection.MultiSelect = false;
            detail.OptionsSelection.EnableAppearanceFocusedCell = false;
            detail.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            // Lets focus in a child row update selectedItem and the move buttons, just as the
            // master grid does.
            detail.FocusedRowChanged += this.ListOptionsDetailGridView_FocusedRowChanged;
            // Sorts child rows ascending by DisplayOrder, the same key the master rows use.
            detail.SortInfo.ClearAndAddRange(
                new GridColumnSortInfo[] { new GridColumnSortInfo(detail.Columns["DisplayOrder"], ColumnSortOrder.Ascending) });
            detail.RefreshData();
        }

        /// <summary>
        /// Supplies the focused master item's Children as the detail rows. Rows that are not a
        /// UICustomFieldItem leave ChildList unset.
        /// </summary>
        private void ListOptionsGridView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            var item = this.ListOptionsGridView.GetRow(e.RowHandle) as UICustomFieldItem;
            if (item != null)
            {
                e.ChildList = item.Children;
            }
        }

        private void ListOptionsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView view = sender as GridView;
            // Focusing a master row replaces any child item chosen before. A row that is not a
            // UICustomFieldItem sets selectedItem to null, which disables moving.
            selectedItem = this.ListOptionsGridView.GetRow(this.ListOptionsGridView.FocusedRowHandle) as UICustomFieldItem;
            UpdateNavigationButtons(view);
        }

        /// <summary>
        /// Same button rules as UpdateNavigationButtons, but measured against the detail grid's own
        /// rows. With 3 children, child 0 can only move down. Unlike the master handler, a negative
        /// focused handle disables the buttons but leaves selectedItem as it was.
        /// </summary>
        private void ListOptionsDetailGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null && view.FocusedRowHandle >= 0)
            {
                selectedItem = view.GetRow(view.FocusedRowHandle) as UICustomFieldItem;
                if (selectedItem != null)
                {
                    if (view.FocusedRowHandle < 1)
                        MoveUpButton.Enabled = false;
                    else
                        MoveUpButton.Enabled = true;

                    if (view.FocusedRowHandle >= (view.RowCount - 1))
                        MoveDownButton.Enabled = false;
                    else
                        MoveDownButton.Enabled = true;
                }
            }
            else
            {
                MoveUpButton.Enabled = false;
                MoveDownButton.Enabled = false;
            }
        }

        /// <summary>
        /// Raises ProcessAction only when at least one handler is attached.
        /// </summary>
        private void RequestProcessAction()
        {
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }
        }

        #endregion
        #region IView Members

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// The setter stores the value before raising ProcessAction, so handlers reading
        /// CurrentAction see the new action. Assigning the same value again still raises the event.
        /// </summary>
        public ListViewOptionsAction CurrentAction
        {
            get
            {
                return currentAction;
            }
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// Requests the select-all action through CurrentAction rather than changing any rows here.
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            CurrentAction = ListViewOptionsAction.SelectAll;
        }

        /// <summary>
        /// Requests the unselect-all action through CurrentAction in the same way.
        /// </summary>
        private void UnselectAllButton_Click(object sender, EventArgs e)
        {
            CurrentAction = ListViewOptionsAction.UnSelectAll;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container owns the binding source created in InitializeComponent, so it
        /// is disposed before the base form.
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
        /// Builds the controls and layout. Save returns OK and Cancel returns Cancel. The width
        /// label, width spin editor and required-fields label start hidden, with their layout items
        /// set to Never. The master view hides column headers, grouping and filtering. The grid
        /// starts bound to a binding source typed as UICustomFieldItem until
        /// ShowItemsForCustomFields replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.ListViewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.RequiredTitle = new DevExpress.XtraEditors.LabelControl();
            this.WidthTextBox = new DevExpress.XtraEditors.SpinEdit();
            this.UnselectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.TitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.WidthLabel = new DevExpress.XtraEditors.LabelControl();
            this.SelectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.MoveDownButton = new DevExpress.XtraEditors.SimpleButton();
            this.ListOptionsGrid = new DevExpress.XtraGrid.GridControl();
            this.uICustomFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ListOptionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRequiredString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MoveUpButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForMoveUp = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForMoveDown = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSelectAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUnSelectAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWidthLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWidthTextBox = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForRequiredTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.BottomLeftEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.WidthEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.RightCenterEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.declarationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.effectiveDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ListViewLayout)).BeginInit();
            this.ListViewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WidthTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWidthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWidthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRequiredTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightCenterEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SaveButton.Location = new System.Drawing.Point(282, 355);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(106, 22);
            this.SaveButton.StyleController = this.ListViewLayout;
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "save";
            // 
            // ListViewLayout
            // 
            this.ListViewLayout.Controls.Add(this.RequiredTitle);
            this.ListViewLayout.Controls.Add(this.WidthTextBox);
            this.ListViewLayout.Controls.Add(this.UnselectAllButton);
            this.ListViewLayout.Controls.Add(this.TitleLabel);
            this.ListViewLayout.Controls.Add(this.WidthLabel);
            this.ListViewLayout.Controls.Add(this.SelectAllButton);
            this.ListViewLayout.Controls.Add(this.MoveDownButton);
            this.ListViewLayout.Controls.Add(this.ListOptionsGrid);
            this.ListViewLayout.Controls.Add(this.SaveButton);
            this.ListViewLayout.Controls.Add(this.MoveUpButton);
            this.ListViewLayout.Controls.Add(this.CancelButton);
            this.ListViewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListViewLayout.Location = new System.Drawing.Point(0, 0);
            this.ListViewLayout.Name = "ListViewLayout";
            this.ListViewLayout.Root = this.layoutControlGroup1;
            this.ListViewLayout.Size = new System.Drawing.Size(496, 383);
            this.ListViewLayout.TabIndex = 6;
            this.ListViewLayout.Text = "layoutControl1";
            // 
            // RequiredTitle
            // 
            this.RequiredTitle.Location = new System.Drawing.Point(7, 331);
            this.RequiredTitle.Name = "RequiredTitle";
            this.RequiredTitle.Size = new System.Drawing.Size(322, 13);
            this.RequiredTitle.StyleController = this.ListViewLayout;
            this.RequiredTitle.TabIndex = 3;
            this.RequiredTitle.Text = "required custom fields are greyed out and cannot be deselected.";
            this.RequiredTitle.Visible = false;
            // 
            // WidthTextBox
            // 
            this.WidthTextBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WidthTextBox.Location = new System.Drawing.Point(192, 300);
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.WidthTextBox.Properties.IsFloatValue = false;
            this.WidthTextBox.Properties.Mask.EditMask = "N00";
            this.WidthTextBox.Properties.MaxValue = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.WidthTextBox.Properties.NullText = "0";
            this.WidthTextBox.Size = new System.Drawing.Size(83, 20);
            this.WidthTextBox.StyleController = this.ListViewLayout;
            this.WidthTextBox.TabIndex = 5;
            this.WidthTextBox.Visible = false;
            // 
            // UnselectAllButton
            // 
            this.UnselectAllButton.Location = new System.Drawing.Point(376, 267);
            this.UnselectAllButton.Name = "UnselectAllButton";
            this.UnselectAllButton.Size = new System.Drawing.Size(114, 22);
            this.UnselectAllButton.StyleController = this.ListViewLayout;
            this.UnselectAllButton.TabIndex = 1;
            this.UnselectAllButton.Text = "unselect all";
            this.UnselectAllButton.Click += new System.EventHandler(this.UnselectAllButton_Click);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(7, 7);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(483, 13);
            this.TitleLabel.StyleController = this.ListViewLayout;
            this.TitleLabel.TabIndex = 6;
            // 
            // WidthLabel
            // 
            this.WidthLabel.Location = new System.Drawing.Point(7, 300);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.Size = new System.Drawing.Size(174, 13);
            this.WidthLabel.StyleController = this.ListViewLayout;
            this.WidthLabel.TabIndex = 3;
            this.WidthLabel.Text = "width of selected column (in pixels): ";
            this.WidthLabel.Visible = false;
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(376, 213);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(114, 22);
            this.SelectAllButton.StyleController = this.ListViewLayout;
            this.SelectAllButton.TabIndex = 0;
            this.SelectAllButton.Text = "select all";
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Location = new System.Drawing.Point(376, 98);
            this.MoveDownButton.Name = "MoveDownButton";
            this.MoveDownButton.Size = new System.Drawing.Size(114, 22);
            this.MoveDownButton.StyleController = this.ListViewLayout;
            this.MoveDownButton.TabIndex = 1;
            this.MoveDownButton.Text = "move down";
            this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
            // 
            // ListOptionsGrid
            // 
            this.ListOptionsGrid.AllowDrop = true;
            this.ListOptionsGrid.DataSource = this.uICustomFieldColumnBindingSource;
            this.ListOptionsGrid.EmbeddedNavigator.Name = "";
            this.ListOptionsGrid.Location = new System.Drawing.Point(7, 31);
            this.ListOptionsGrid.MainView = this.ListOptionsGridView;
            this.ListOptionsGrid.Name = "ListOptionsGrid";
            this.ListOptionsGrid.Size = new System.Drawing.Size(358, 258);
            this.ListOptionsGrid.TabIndex = 5;
            this.ListOptionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ListOptionsGridView});
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof(UICustomFieldItem);
            // 
            // ListOptionsGridView
            // 
            this.ListOptionsGridView.ActiveFilterEnabled = false;
            this.ListOptionsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ListOptionsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.ListOptionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ListOptionsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.ListOptionsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ListOptionsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ListOptionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ListOptionsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ListOptionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRequiredString,
            this.colFieldName,
            this.colSelected,
            this.colDisplayOrder});
            this.ListOptionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ListOptionsGridView.GridControl = this.ListOptionsGrid;
            this.ListOptionsGridView.Name = "ListOptionsGridView";
            this.ListOptionsGridView.OptionsCustomization.AllowGroup = false;
            this.ListOptionsGridView.OptionsCustomization.AllowRowSizing = true;
            this.ListOptionsGridView.OptionsDetail.ShowDetailTabs = false;
            this.ListOptionsGridView.OptionsDetail.SmartDetailExpand = false;
            this.ListOptionsGridView.OptionsFilter.AllowFilterEditor = false;
            this.ListOptionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ListOptionsGridView.OptionsView.ShowColumnHeaders = false;
            this.ListOptionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.ListOptionsGridView.OptionsView.ShowGroupPanel = false;
            this.ListOptionsGridView.OptionsView.ShowIndicator = false;
            this.ListOptionsGridView.OptionsView.ShowVertLines = false;
            this.ListOptionsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.ListOptionsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ListOptionsGridView_FocusedRowChanged);
            this.ListOptionsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.ListOptionsGridView_SelectionChanged);
            this.ListOptionsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ListOptionsGridView_CustomDrawCell);
            this.ListOptionsGridView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.ListOptionsGridView_MasterRowExpanded);
            this.ListOptionsGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.ListOptionsGridView_MasterRowGetChildList);
            // 
            // colRequiredString
            // 
            this.colRequiredString.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRequiredString.AppearanceCell.ForeColor = System.Drawing.Color.Red;
            this.colRequiredString.AppearanceCell.Options.UseFont = true;
            this.colRequiredString.AppearanceCell.Options.UseForeColor = true;
            this.colRequiredString.Caption = "RequiredString";
            this.colRequiredString.FieldName = "RequiredString";
            this.colRequiredString.Name = "colRequiredString";
            this.colRequiredString.OptionsColumn.AllowEdit = false;
            this.colRequiredString.OptionsColumn.AllowFocus = false;
            this.colRequiredString.OptionsColumn.ReadOnly = true;
            this.colRequiredString.Visible = true;
            this.colRequiredString.VisibleIndex = 0;
            // 
            // colFieldName
            // 
            this.colFieldName.Caption = "FieldName";
            this.colFieldName.FieldName = "FieldName";
            this.colFieldName.Name = "colFieldName";
            this.colFieldName.OptionsColumn.AllowEdit = false;
            this.colFieldName.Visible = true;
            this.colFieldName.VisibleIndex = 2;
            this.colFieldName.Width = 320;
            // 
            // colSelected
            // 
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 1;
            this.colSelected.Width = 31;
            // 
            // colDisplayOrder
            // 
            this.colDisplayOrder.Caption = "DisplayOrder";
            this.colDisplayOrder.FieldName = "DisplayOrder";
            this.colDisplayOrder.Name = "colDisplayOrder";
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Location = new System.Drawing.Point(376, 51);
            this.MoveUpButton.Name = "MoveUpButton";
            this.MoveUpButton.Size = new System.Drawing.Size(114, 22);
            this.MoveUpButton.StyleController = this.ListViewLayout;
            this.MoveUpButton.TabIndex = 0;
            this.MoveUpButton.Text = "move up";
            this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(399, 355);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(91, 22);
            this.CancelButton.StyleController = this.ListViewLayout;
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "cancel";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGrid,
            this.ItemForTitle,
            this.ItemForSave,
            this.ItemForCancel,
            this.ItemForMoveUp,
            this.ItemForMoveDown,
            this.ItemForSelectAll,
            this.ItemForUnSelectAll,
            this.ItemForWidthLabel,
            this.ItemForWidthTextBox,
            this.ItemForRequiredTitle,
            this.BottomLeftEmptySpaceItem,
            this.WidthEmptySpaceItem,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.RightCenterEmptySpaceItem,
            this.emptySpaceItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(496, 383);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForGrid
            // 
            this.ItemForGrid.Control = this.ListOptionsGrid;
            this.ItemForGrid.CustomizationFormText = "layoutControlItem1";
            this.ItemForGrid.Location = new System.Drawing.Point(0, 24);
            this.ItemForGrid.MinSize = new System.Drawing.Size(111, 31);
            this.ItemForGrid.Name = "ItemForGrid";
            this.ItemForGrid.Size = new System.Drawing.Size(369, 269);
            this.ItemForGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGrid.Text = "ItemForGrid";
            this.ItemForGrid.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGrid.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGrid.TextToControlDistance = 0;
            this.ItemForGrid.TextVisible = false;
            // 
            // ItemForTitle
            // 
            this.ItemForTitle.Control = this.TitleLabel;
            this.ItemForTitle.CustomizationFormText = "layoutControlItem2";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Size = new System.Drawing.Size(494, 24);
            this.ItemForTitle.Text = "ItemForTitle";
            this.ItemForTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForTitle.TextToControlDistance = 0;
            this.ItemForTitle.TextVisible = false;
            // 
            // ItemForSave
            // 
            this.ItemForSave.Control = this.SaveButton;
            this.ItemForSave.CustomizationFormText = "ItemForSave";
            this.ItemForSave.Location = new System.Drawing.Point(275, 348);
            this.ItemForSave.Name = "ItemForSave";
            this.ItemForSave.Size = new System.Drawing.Size(117, 33);
            this.ItemForSave.Text = "ItemForSave";
            this.ItemForSave.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSave.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSave.TextToControlDistance = 0;
            this.ItemForSave.TextVisible = false;
            // 
            // ItemForCancel
            // 
            this.ItemForCancel.Control = this.CancelButton;
            this.ItemForCancel.CustomizationFormText = "ItemForCancel";
            this.ItemForCancel.Location = new System.Drawing.Point(392, 348);
            this.ItemForCancel.Name = "ItemForCancel";
            this.ItemForCancel.Size = new System.Drawing.Size(102, 33);
            this.ItemForCancel.Text = "ItemForCancel";
            this.ItemForCancel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancel.TextToControlDistance = 0;
            this.ItemForCancel.TextVisible = false;
            // 
            // ItemForMoveUp
            // 
            this.ItemForMoveUp.Control = this.MoveUpButton;
            this.ItemForMoveUp.CustomizationFormText = "ItemForMoveUp";
            this.ItemForMoveUp.Location = new System.Drawing.Point(369, 44);
            this.ItemForMoveUp.MaxSize = new System.Drawing.Size(125, 33);
            this.ItemForMoveUp.MinSize = new System.Drawing.Size(125, 33);
            this.ItemForMoveUp.Name = "ItemForMoveUp";
            this.ItemForMoveUp.Size = new System.Drawing.Size(125, 33);
            this.ItemForMoveUp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForMoveUp.Text = "ItemForMoveUp";
            this.ItemForMoveUp.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForMoveUp.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForMoveUp.TextToControlDistance = 0;
            this.ItemForMoveUp.TextVisible = false;
            // 
            // ItemForMoveDown
            // 
            this.ItemForMoveDown.Control = this.MoveDownButton;
            this.ItemForMoveDown.CustomizationFormText = "ItemForMoveDown";
            this.ItemForMoveDown.Location = new System.Drawing.Point(369, 91);
            this.ItemForMoveDown.MaxSize = new System.Drawing.Size(125, 33);
            this.ItemForMoveDown.MinSize = new System.Drawing.Size(125, 33);
            this.ItemForMoveDown.Name = "ItemForMoveDown";
            this.ItemForMoveDown.Size = new System.Drawing.Size(125, 33);
            this.ItemForMoveDown.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForMoveDown.Text = "ItemForMoveDown";
            this.ItemForMoveDown.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForMoveDown.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForMoveDown.TextToControlDistance = 0;
            this.ItemForMoveDown.TextVisible = false;
            // 
            // ItemForSelectAll
            // 
            this.ItemForSelectAll.Control = this.SelectAllButton;
            this.ItemForSelectAll.CustomizationFormText = "ItemForSelectAll";
            this.ItemForSelectAll.Location = new System.Drawing.Point(369, 206);
            this.ItemForSelectAll.MaxSize = new System.Drawing.Size(125, 33);
            this.ItemForSelectAll.MinSize = new System.Drawing.Size(125, 33);
            this.ItemForSelectAll.Name = "ItemForSelectAll";
            this.ItemForSelectAll.Size = new System.Drawing.Size(125, 33);
            this.ItemForSelectAll.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSelectAll.Text = "ItemForSelectAll";
            this.ItemForSelectAll.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectAll.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectAll.TextToControlDistance = 0;
            this.ItemForSelectAll.TextVisible = false;
            // 
            // ItemForUnSelectAll
            // 
            this.ItemForUnSelectAll.Control = this.UnselectAllButton;
            this.ItemForUnSelectAll.CustomizationFormText = "layoutControlItem8";
            this.ItemForUnSelectAll.Location = new System.Drawing.Point(369, 260);
            this.ItemForUnSelectAll.MaxSize = new System.Drawing.Size(125, 33);
            this.ItemForUnSelectAll.MinSize = new System.Drawing.Size(125, 33);
            this.ItemForUnSelectAll.Name = "ItemForUnSelectAll";
            this.ItemForUnSelectAll.Size = new System.Drawing.Size(125, 33);
            this.ItemForUnSelectAll.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForUnSelectAll.Text = "ItemForUnSelectAll";
            this.ItemForUnSelectAll.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForUnSelectAll.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForUnSelectAll.TextToControlDistance = 0;
            this.ItemForUnSelectAll.TextVisible = false;
            // 
            // ItemForWidthLabel
            // 
            this.ItemForWidthLabel.Control = this.WidthLabel;
            this.ItemForWidthLabel.CustomizationFormText = "ItemForWidthLabel";
            this.ItemForWidthLabel.Location = new System.Drawing.Point(0, 293);
            this.ItemForWidthLabel.Name = "ItemForWidthLabel";
            this.ItemForWidthLabel.Size = new System.Drawing.Size(185, 31);
            this.ItemForWidthLabel.Text = "ItemForWidthLabel";
            this.ItemForWidthLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWidthLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForWidthLabel.TextToControlDistance = 0;
            this.ItemForWidthLabel.TextVisible = false;
            this.ItemForWidthLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForWidthTextBox
            // 
            this.ItemForWidthTextBox.Control = this.WidthTextBox;
            this.ItemForWidthTextBox.CustomizationFormText = "ItemForWidthTextBox";
            this.ItemForWidthTextBox.Location = new System.Drawing.Point(185, 293);
            this.ItemForWidthTextBox.Name = "ItemForWidthTextBox";
            this.ItemForWidthTextBox.Size = new System.Drawing.Size(94, 31);
            this.ItemForWidthTextBox.Text = "ItemForWidthTextBox";
            this.ItemForWidthTextBox.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWidthTextBox.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForWidthTextBox.TextToControlDistance = 0;
            this.ItemForWidthTextBox.TextVisible = false;
            this.ItemForWidthTextBox.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForRequiredTitle
            // 
            this.ItemForRequiredTitle.Control = this.RequiredTitle;
            this.ItemForRequiredTitle.CustomizationFormText = "ItemForRequiredTitle";
            this.ItemForRequiredTitle.Location = new System.Drawing.Point(0, 324);
            this.ItemForRequiredTitle.Name = "ItemForRequiredTitle";
            this.ItemForRequiredTitle.Size = new System.Drawing.Size(494, 24);
            this.ItemForRequiredTitle.Text = "ItemForRequiredTitle";
            this.ItemForRequiredTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForRequiredTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForRequiredTitle.TextToControlDistance = 0;
            this.ItemForRequiredTitle.TextVisible = false;
            this.ItemForRequiredTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // BottomLeftEmptySpaceItem
            // 
            this.BottomLeftEmptySpaceItem.CustomizationFormText = "BottomLeftEmptySpaceItem";
            this.BottomLeftEmptySpaceItem.Location = new System.Drawing.Point(0, 348);
            this.BottomLeftEmptySpaceItem.Name = "BottomLeftEmptySpaceItem";
            this.BottomLeftEmptySpaceItem.Size = new System.Drawing.Size(275, 33);
            this.BottomLeftEmptySpaceItem.Text = "BottomLeftEmptySpaceItem";
            this.BottomLeftEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // WidthEmptySpaceItem
            // 
            this.WidthEmptySpaceItem.CustomizationFormText = "WidthEmptySpaceItem";
            this.WidthEmptySpaceItem.Location = new System.Drawing.Point(279, 293);
            this.WidthEmptySpaceItem.Name = "WidthEmptySpaceItem";
            this.WidthEmptySpaceItem.Size = new System.Drawing.Size(215, 31);
            this.WidthEmptySpaceItem.Text = "WidthEmptySpaceItem";
            this.WidthEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            this.WidthEmptySpaceItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(369, 77);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(125, 14);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(369, 239);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(125, 21);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // RightCenterEmptySpaceItem
            // 
            this.RightCenterEmptySpaceItem.CustomizationFormText = "RightCenterEmptySpaceItem";
            this.RightCenterEmptySpaceItem.Location = new System.Drawing.Point(369, 124);
            this.RightCenterEmptySpaceItem.Name = "RightCenterEmptySpaceItem";
            this.RightCenterEmptySpaceItem.Size = new System.Drawing.Size(125, 82);
            this.RightCenterEmptySpaceItem.Text = "RightCenterEmptySpaceItem";
            this.RightCenterEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(369, 24);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(125, 20);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // titleEditor
            // 
            this.titleEditor.AutoHeight = false;
            this.titleEditor.Name = "titleEditor";
            this.titleEditor.ValidateOnEnterKey = true;
            // 
            // declarationEditor
            // 
            this.declarationEditor.AutoHeight = false;
            this.declarationEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.declarationEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.WDV_Public, PubsDeclaration.Public, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.WDV_Private, PubsDeclaration.Private, 1)});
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
            // ListViewOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(496, 383);
            this.Controls.Add(this.ListViewLayout);
            this.Icon = Resources.IL;
            this.Name = "ListViewOptionsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "choose columns";
            ((System.ComponentModel.ISupportInitialize)(this.ListViewLayout)).EndInit();
            this.ListViewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WidthTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWidthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWidthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRequiredTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightCenterEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
