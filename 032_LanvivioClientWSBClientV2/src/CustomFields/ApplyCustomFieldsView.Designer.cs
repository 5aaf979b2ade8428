namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    partial class ApplyCustomFieldsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanvivio.Client.WSBClientV2.CustomFields.ApplyCustomFieldsView));
            this.CustomFieldsGrid = new DevExpress.XtraGrid.GridControl();
            this.uICustomFieldColumnBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.CustomFieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRequired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFieldValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CustomFieldValueDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.CustomFieldValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.CustomFieldValueOptionEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.CustomFieldValueNumberEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.EnterCustomFieldsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.donotShowLabel = new DevExpress.XtraEditors.LabelControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.RequiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.DonotShowCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EnterCustomFieldsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCustomFieldValues = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDonotShow = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForDonotShowLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.CustomFieldsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ContentsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.typeImageList = new DevExpress.Utils.ImageCollection( this.components );
            this.SelectedItemsLabel = new DevExpress.XtraEditors.LabelControl();
            this.ContentsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSelectedItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForContentsTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.imagesGroups = new DevExpress.Utils.ImageCollection( this.components );
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueOptionEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueNumberEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnterCustomFieldsLayout)).BeginInit();
            this.EnterCustomFieldsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DonotShowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnterCustomFieldsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomFieldValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDonotShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDonotShowLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.CustomFieldsSplitContainer.Panel1.SuspendLayout();
            this.CustomFieldsSplitContainer.Panel2.SuspendLayout();
            this.CustomFieldsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).BeginInit();
            this.ContentsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomFieldsGrid
            // 
            this.CustomFieldsGrid.AllowDrop = true;
            this.CustomFieldsGrid.DataSource = this.uICustomFieldColumnBindingSource;
            this.CustomFieldsGrid.EmbeddedNavigator.Name = "";
            this.CustomFieldsGrid.Location = new System.Drawing.Point( 7, 32 );
            this.CustomFieldsGrid.MainView = this.CustomFieldsGridView;
            this.CustomFieldsGrid.Name = "CustomFieldsGrid";
            this.CustomFieldsGrid.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CustomFieldValueDateEditor,
            this.CustomFieldValueEditor,
            this.CustomFieldValueOptionEditor,
            this.CustomFieldValueNumberEditor} );
            this.CustomFieldsGrid.Size = new System.Drawing.Size( 351, 220 );
            this.CustomFieldsGrid.TabIndex = 7;
            this.CustomFieldsGrid.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CustomFieldsGridView} );
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof( Lanvivio.Client.ClientCommon.UICustomFieldItem );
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
            this.CustomFieldsGridView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRequired,
            this.colFieldName,
            this.colDisplayOrder,
            this.colFieldValue} );
            this.CustomFieldsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.CustomFieldsGridView.GridControl = this.CustomFieldsGrid;
            this.CustomFieldsGridView.Name = "CustomFieldsGridView";
            this.CustomFieldsGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.CustomFieldsGridView.OptionsCustomization.AllowGroup = false;
            this.CustomFieldsGridView.OptionsCustomization.AllowRowSizing = true;
            this.CustomFieldsGridView.OptionsDetail.ShowDetailTabs = false;
            this.CustomFieldsGridView.OptionsDetail.SmartDetailExpand = false;
            this.CustomFieldsGridView.OptionsFilter.AllowFilterEditor = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.CustomFieldsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.CustomFieldsGridView.OptionsView.ShowColumnHeaders = false;
            this.CustomFieldsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.CustomFieldsGridView.OptionsView.ShowGroupPanel = false;
            this.CustomFieldsGridView.OptionsView.ShowIndicator = false;
            this.CustomFieldsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.CustomFieldsGridView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler( this.CustomFieldsGridView_MasterRowGetRelationName );
            this.CustomFieldsGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler( this.CustomFieldsGridView_CustomRowCellEditForEditing );
            this.CustomFieldsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler( this.CustomFieldsGridView_CustomDrawCell );
            this.CustomFieldsGridView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler( this.CustomFieldsGridView_MasterRowExpanded );
            this.CustomFieldsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler( this.CustomFieldsGridView_DragObjectOver );
            this.CustomFieldsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler( this.CustomFieldsGridView_ShowingEditor );
            this.CustomFieldsGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler( this.CustomFieldsGridView_MasterRowGetChildList );
            this.CustomFieldsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler( this.CustomFieldsGridView_RowStyle );
            // 
            // colRequired
            // 
            this.colRequired.AppearanceCell.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.colRequired.AppearanceCell.ForeColor = System.Drawing.Color.Red;
            this.colRequired.AppearanceCell.Options.UseFont = true;
            this.colRequired.AppearanceCell.Options.UseForeColor = true;
            this.colRequired.Caption = "Required";
            this.colRequired.FieldName = "RequiredString";
            this.colRequired.Name = "colRequired";
            this.colRequired.OptionsColumn.AllowEdit = false;
            this.colRequired.OptionsColumn.ReadOnly = true;
            this.colRequired.Visible = true;
            this.colRequired.VisibleIndex = 0;
            this.colRequired.Width = 31;
            // 
            // colFieldName
            // 
            this.colFieldName.Caption = "FieldName";
            this.colFieldName.FieldName = "FieldName";
            this.colFieldName.Name = "colFieldName";
            this.colFieldName.OptionsColumn.AllowEdit = false;
            this.colFieldName.Visible = true;
            this.colFieldName.VisibleIndex = 1;
            this.colFieldName.Width = 203;
            // 
            // colDisplayOrder
            // 
            this.colDisplayOrder.Caption = "DisplayOrder";
            this.colDisplayOrder.FieldName = "DisplayOrder";
            this.colDisplayOrder.Name = "colDisplayOrder";
            this.colDisplayOrder.OptionsColumn.AllowEdit = false;
            // 
            // colFieldValue
            // 
            this.colFieldValue.Caption = "FieldValue";
            this.colFieldValue.FieldName = "FieldValue";
            this.colFieldValue.Name = "colFieldValue";
            this.colFieldValue.Visible = true;
            this.colFieldValue.VisibleIndex = 2;
            this.colFieldValue.Width = 204;
            // 
            // CustomFieldValueDateEditor
            // 
            this.CustomFieldValueDateEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.CustomFieldValueDateEditor.AutoHeight = false;
            this.CustomFieldValueDateEditor.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.CustomFieldValueDateEditor.Name = "CustomFieldValueDateEditor";
            this.CustomFieldValueDateEditor.VistaTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            // 
            // CustomFieldValueEditor
            // 
            this.CustomFieldValueEditor.AutoHeight = false;
            this.CustomFieldValueEditor.Name = "CustomFieldValueEditor";
            // 
            // CustomFieldValueOptionEditor
            // 
            this.CustomFieldValueOptionEditor.AutoHeight = false;
            this.CustomFieldValueOptionEditor.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.CustomFieldValueOptionEditor.Name = "CustomFieldValueOptionEditor";
            this.CustomFieldValueOptionEditor.SelectedIndexChanged += new System.EventHandler( this.CustomFieldValueOptionEditor_SelectedIndexChanged );
            // 
            // CustomFieldValueNumberEditor
            // 
            this.CustomFieldValueNumberEditor.AutoHeight = false;
            this.CustomFieldValueNumberEditor.Mask.EditMask = "([0-9])?+(\\.[0-9]*)?";
            this.CustomFieldValueNumberEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.CustomFieldValueNumberEditor.Mask.ShowPlaceHolders = false;
            this.CustomFieldValueNumberEditor.Name = "CustomFieldValueNumberEditor";
            this.CustomFieldValueNumberEditor.KeyDown += new System.Windows.Forms.KeyEventHandler( this.CustomFieldValueNumberEditor_KeyDown );
            // 
            // EnterCustomFieldsLayout
            // 
            this.EnterCustomFieldsLayout.Controls.Add( this.donotShowLabel );
            this.EnterCustomFieldsLayout.Controls.Add( this.SaveButton );
            this.EnterCustomFieldsLayout.Controls.Add( this.CancelButton );
            this.EnterCustomFieldsLayout.Controls.Add( this.RequiredLabel );
            this.EnterCustomFieldsLayout.Controls.Add( this.CustomFieldsGrid );
            this.EnterCustomFieldsLayout.Controls.Add( this.DonotShowCheckEdit );
            this.EnterCustomFieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EnterCustomFieldsLayout.Location = new System.Drawing.Point( 0, 0 );
            this.EnterCustomFieldsLayout.Name = "EnterCustomFieldsLayout";
            this.EnterCustomFieldsLayout.Root = this.EnterCustomFieldsLayoutGroup;
            this.EnterCustomFieldsLayout.Size = new System.Drawing.Size( 364, 345 );
            this.EnterCustomFieldsLayout.TabIndex = 8;
            this.EnterCustomFieldsLayout.Text = "layoutControl1";
            // 
            // donotShowLabel
            // 
            this.donotShowLabel.Appearance.Options.UseTextOptions = true;
            this.donotShowLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.donotShowLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.donotShowLabel.Location = new System.Drawing.Point( 41, 287 );
            this.donotShowLabel.Name = "donotShowLabel";
            this.donotShowLabel.Size = new System.Drawing.Size( 317, 13 );
            this.donotShowLabel.StyleController = this.EnterCustomFieldsLayout;
            this.donotShowLabel.TabIndex = 12;
            this.donotShowLabel.Text = "do not show again";
            // 
            // SaveButton
            // 
            this.SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SaveButton.Location = new System.Drawing.Point( 224, 317 );
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size( 66, 22 );
            this.SaveButton.StyleController = this.EnterCustomFieldsLayout;
            this.SaveButton.TabIndex = 11;
            this.SaveButton.Text = "save";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point( 301, 317 );
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size( 57, 22 );
            this.CancelButton.StyleController = this.EnterCustomFieldsLayout;
            this.CancelButton.TabIndex = 10;
            this.CancelButton.Text = "cancel";
            // 
            // RequiredLabel
            // 
            this.RequiredLabel.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.RequiredLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.RequiredLabel.Appearance.Options.UseFont = true;
            this.RequiredLabel.Appearance.Options.UseForeColor = true;
            this.RequiredLabel.Location = new System.Drawing.Point( 7, 263 );
            this.RequiredLabel.Name = "RequiredLabel";
            this.RequiredLabel.Size = new System.Drawing.Size( 99, 13 );
            this.RequiredLabel.StyleController = this.EnterCustomFieldsLayout;
            this.RequiredLabel.TabIndex = 8;
            this.RequiredLabel.Text = "* Required field";
            // 
            // DonotShowCheckEdit
            // 
            this.DonotShowCheckEdit.AutoSizeInLayoutControl = true;
            this.DonotShowCheckEdit.Location = new System.Drawing.Point( 7, 287 );
            this.DonotShowCheckEdit.Name = "DonotShowCheckEdit";
            this.DonotShowCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.DonotShowCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.DonotShowCheckEdit.Properties.AutoHeight = false;
            this.DonotShowCheckEdit.Properties.Caption = "";
            this.DonotShowCheckEdit.Size = new System.Drawing.Size( 23, 19 );
            this.DonotShowCheckEdit.StyleController = this.EnterCustomFieldsLayout;
            this.DonotShowCheckEdit.TabIndex = 9;
            // 
            // EnterCustomFieldsLayoutGroup
            // 
            this.EnterCustomFieldsLayoutGroup.CustomizationFormText = "EnterCustomFieldsLayoutGroup";
            this.EnterCustomFieldsLayoutGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCustomFieldValues,
            this.layoutControlItem2,
            this.ItemForDonotShow,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.ItemForDonotShowLabel,
            this.layoutControlItem5} );
            this.EnterCustomFieldsLayoutGroup.Location = new System.Drawing.Point( 0, 0 );
            this.EnterCustomFieldsLayoutGroup.Name = "EnterCustomFieldsLayoutGroup";
            this.EnterCustomFieldsLayoutGroup.Size = new System.Drawing.Size( 364, 345 );
            this.EnterCustomFieldsLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
            this.EnterCustomFieldsLayoutGroup.Text = "EnterCustomFieldsLayoutGroup";
            this.EnterCustomFieldsLayoutGroup.TextVisible = false;
            // 
            // ItemForCustomFieldValues
            // 
            this.ItemForCustomFieldValues.Control = this.CustomFieldsGrid;
            this.ItemForCustomFieldValues.CustomizationFormText = "layoutControlItem1";
            this.ItemForCustomFieldValues.Location = new System.Drawing.Point( 0, 0 );
            this.ItemForCustomFieldValues.Name = "ItemForCustomFieldValues";
            this.ItemForCustomFieldValues.Size = new System.Drawing.Size( 362, 256 );
            this.ItemForCustomFieldValues.Text = "ItemForCustomFieldValues";
            this.ItemForCustomFieldValues.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCustomFieldValues.TextSize = new System.Drawing.Size( 127, 20 );
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.RequiredLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point( 0, 256 );
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size( 362, 24 );
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // ItemForDonotShow
            // 
            this.ItemForDonotShow.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForDonotShow.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ItemForDonotShow.Control = this.DonotShowCheckEdit;
            this.ItemForDonotShow.CustomizationFormText = "layoutControlItem3";
            this.ItemForDonotShow.Location = new System.Drawing.Point( 0, 280 );
            this.ItemForDonotShow.Name = "ItemForDonotShow";
            this.ItemForDonotShow.Size = new System.Drawing.Size( 34, 30 );
            this.ItemForDonotShow.Text = "ItemForDonotShow";
            this.ItemForDonotShow.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForDonotShow.TextSize = new System.Drawing.Size( 0, 0 );
            this.ItemForDonotShow.TextToControlDistance = 0;
            this.ItemForDonotShow.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.CancelButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point( 294, 310 );
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size( 68, 33 );
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point( 0, 310 );
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size( 217, 33 );
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size( 0, 0 );
            // 
            // ItemForDonotShowLabel
            // 
            this.ItemForDonotShowLabel.Control = this.donotShowLabel;
            this.ItemForDonotShowLabel.CustomizationFormText = "layoutControlItem3";
            this.ItemForDonotShowLabel.Location = new System.Drawing.Point( 34, 280 );
            this.ItemForDonotShowLabel.Name = "ItemForDonotShowLabel";
            this.ItemForDonotShowLabel.Size = new System.Drawing.Size( 328, 30 );
            this.ItemForDonotShowLabel.Text = "ItemForDonotShowLabel";
            this.ItemForDonotShowLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDonotShowLabel.TextSize = new System.Drawing.Size( 0, 0 );
            this.ItemForDonotShowLabel.TextToControlDistance = 0;
            this.ItemForDonotShowLabel.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.SaveButton;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point( 217, 310 );
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size( 77, 33 );
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // CustomFieldsSplitContainer
            // 
            this.CustomFieldsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomFieldsSplitContainer.Location = new System.Drawing.Point( 0, 0 );
            this.CustomFieldsSplitContainer.Name = "CustomFieldsSplitContainer";
            // 
            // CustomFieldsSplitContainer.Panel1
            // 
            this.CustomFieldsSplitContainer.Panel1.Controls.Add( this.ContentsLayout );
            // 
            // CustomFieldsSplitContainer.Panel2
            // 
            this.CustomFieldsSplitContainer.Panel2.Controls.Add( this.EnterCustomFieldsLayout );
            this.CustomFieldsSplitContainer.Size = new System.Drawing.Size( 586, 345 );
            this.CustomFieldsSplitContainer.SplitterDistance = 218;
            this.CustomFieldsSplitContainer.TabIndex = 9;
            // 
            // ContentsLayout
            // 
            this.ContentsLayout.Controls.Add( this.ContentsTree );
            this.ContentsLayout.Controls.Add( this.SelectedItemsLabel );
            this.ContentsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsLayout.Location = new System.Drawing.Point( 0, 0 );
            this.ContentsLayout.Name = "ContentsLayout";
            this.ContentsLayout.Root = this.ContentsLayoutControlGroup;
            this.ContentsLayout.Size = new System.Drawing.Size( 218, 345 );
            this.ContentsLayout.TabIndex = 0;
            this.ContentsLayout.Text = "layoutControl1";
            // 
            // ContentsTree
            // 
            this.ContentsTree.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.ContentsTree.Appearance.Empty.Options.UseBackColor = true;
            this.ContentsTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.ContentsTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ContentsTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ContentsTree.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.ContentsTree.Appearance.Row.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ContentsTree.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.titleColumn,
            this.colObject,
            this.colStatus} );
            this.ContentsTree.DataSource = this.uIContentItemBindingSource;
            this.ContentsTree.Location = new System.Drawing.Point( 7, 31 );
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsBehavior.Editable = false;
            this.ContentsTree.OptionsBehavior.KeepSelectedOnClick = false;
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ContentsTree.OptionsView.ShowFocusedFrame = false;
            this.ContentsTree.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor} );
            this.ContentsTree.Size = new System.Drawing.Size( 205, 308 );
            this.ContentsTree.StateImageList = this.typeImageList;
            this.ContentsTree.TabIndex = 10;
            this.ContentsTree.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler( this.ContentsTree_CustomDrawNodeIndicator );
            this.ContentsTree.SelectionChanged += new System.EventHandler( this.ContentsTree_SelectionChanged );
            this.ContentsTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler( this.ContentsTree_BeforeDragNode );
            this.ContentsTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler( this.ContentsTree_GetStateImage );
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowSort = false;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            // 
            // colStatus
            // 
            this.colStatus.FieldName = "StatusAction";
            this.colStatus.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colStatus.Name = "colStatus";
            // 
            // uIContentItemBindingSource
            // 
            this.uIContentItemBindingSource.DataSource = typeof( Lanvivio.Client.WSBClientV2.Common.UIContentItem );
            // 
            // titleEditor
            // 
            this.titleEditor.AppearanceFocused.Options.UseBackColor = true;
            this.titleEditor.AppearanceFocused.Options.UseForeColor = true;
            this.titleEditor.AutoHeight = false;
            this.titleEditor.HideSelection = false;
            this.titleEditor.Name = "titleEditor";
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject( "typeImageList.ImageStream" )));
            // 
            // SelectedItemsLabel
            // 
            this.SelectedItemsLabel.Location = new System.Drawing.Point( 7, 7 );
            this.SelectedItemsLabel.Name = "SelectedItemsLabel";
            this.SelectedItemsLabel.Size = new System.Drawing.Size( 82, 13 );
            this.SelectedItemsLabel.StyleController = this.ContentsLayout;
            this.SelectedItemsLabel.TabIndex = 7;
            this.SelectedItemsLabel.Text = "Selected Items";
            // 
            // ContentsLayoutControlGroup
            // 
            this.ContentsLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.ContentsLayoutControlGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSelectedItems,
            this.ItemForContentsTree} );
            this.ContentsLayoutControlGroup.Location = new System.Drawing.Point( 0, 0 );
            this.ContentsLayoutControlGroup.Name = "ContentsLayoutControlGroup";
            this.ContentsLayoutControlGroup.Size = new System.Drawing.Size( 218, 345 );
            this.ContentsLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
            this.ContentsLayoutControlGroup.Text = "ContentsLayoutControlGroup";
            this.ContentsLayoutControlGroup.TextVisible = false;
            // 
            // ItemForSelectedItems
            // 
            this.ItemForSelectedItems.Control = this.SelectedItemsLabel;
            this.ItemForSelectedItems.CustomizationFormText = "layoutControlItem1";
            this.ItemForSelectedItems.Location = new System.Drawing.Point( 0, 0 );
            this.ItemForSelectedItems.Name = "ItemForSelectedItems";
            this.ItemForSelectedItems.Size = new System.Drawing.Size( 216, 24 );
            this.ItemForSelectedItems.Text = "ItemForSelectedItems";
            this.ItemForSelectedItems.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectedItems.TextSize = new System.Drawing.Size( 0, 0 );
            this.ItemForSelectedItems.TextToControlDistance = 0;
            this.ItemForSelectedItems.TextVisible = false;
            // 
            // ItemForContentsTree
            // 
            this.ItemForContentsTree.Control = this.ContentsTree;
            this.ItemForContentsTree.CustomizationFormText = "layoutControlItem6";
            this.ItemForContentsTree.Location = new System.Drawing.Point( 0, 24 );
            this.ItemForContentsTree.Name = "ItemForContentsTree";
            this.ItemForContentsTree.Size = new System.Drawing.Size( 216, 319 );
            this.ItemForContentsTree.Text = "ItemForContentsTree";
            this.ItemForContentsTree.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForContentsTree.TextSize = new System.Drawing.Size( 0, 0 );
            this.ItemForContentsTree.TextToControlDistance = 0;
            this.ItemForContentsTree.TextVisible = false;
            // 
            // imagesGroups
            // 
            this.imagesGroups.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject( "imagesGroups.ImageStream" )));
            // 
            // ApplyCustomFieldsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 586, 345 );
            this.Controls.Add( this.CustomFieldsSplitContainer );
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "ApplyCustomFieldsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "enter custom fields";
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueOptionEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueNumberEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnterCustomFieldsLayout)).EndInit();
            this.EnterCustomFieldsLayout.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.DonotShowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnterCustomFieldsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomFieldValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDonotShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDonotShowLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.CustomFieldsSplitContainer.Panel1.ResumeLayout( false );
            this.CustomFieldsSplitContainer.Panel2.ResumeLayout( false );
            this.CustomFieldsSplitContainer.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).EndInit();
            this.ContentsLayout.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private DevExpress.XtraGrid.GridControl CustomFieldsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView CustomFieldsGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit CustomFieldValueDateEditor;
        private System.Windows.Forms.BindingSource uICustomFieldColumnBindingSource;
        private DevExpress.XtraLayout.LayoutControl EnterCustomFieldsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup EnterCustomFieldsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCustomFieldValues;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.CheckEdit DonotShowCheckEdit;
        private DevExpress.XtraEditors.LabelControl RequiredLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDonotShow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl donotShowLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDonotShowLabel;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit CustomFieldValueEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox CustomFieldValueOptionEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit CustomFieldValueNumberEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colRequired;
        private System.Windows.Forms.SplitContainer CustomFieldsSplitContainer;
        private DevExpress.XtraLayout.LayoutControl ContentsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup ContentsLayoutControlGroup;
        private DevExpress.XtraEditors.LabelControl SelectedItemsLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSelectedItems;
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraLayout.LayoutControlItem ItemForContentsTree;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.Utils.ImageCollection typeImageList;
        private DevExpress.Utils.ImageCollection imagesGroups;
    }
}
