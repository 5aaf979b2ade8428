namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    partial class WorkspaceDetailsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceDetailsView));
            DevExpress.XtraEditors.Controls.ImageComboBoxItem publicDeclarationItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem privateDeclarationItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            this.declarationImagelist = new DevExpress.Utils.ImageCollection(this.components);
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.detailsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newPublicationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.declarationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.detailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.orderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.indexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.titleColumn = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.lastModifiedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.declarationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sizeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.effectiveDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.effectiveDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusActionColumn = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.declarationIconColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.detailGrid = new DevExpress.XtraGrid.GridControl();
            this.GridViewToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.popupGridMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.newFolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.newPublicationContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.newPlaceHolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.indexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.unIndexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.editPubSettingsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.permissionsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.SetAllowAddContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.CopyPermissionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.PastePermissionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.undeleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.replaceDocumentContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.EditCustomFieldsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.downloadContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printFolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printFoldersContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printDocumentContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printDocumentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItemsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printExchangeContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.printDocumentsInViewContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.gridMenuManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.imageCollection_Actions = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.declarationImagelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            this.detailsContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMenuManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).BeginInit();
            this.SuspendLayout();
            // 
            // declarationImagelist
            // 
            this.declarationImagelist.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("declarationImagelist.ImageStream")));
            // 
            // detailsContextMenu
            // 
            this.detailsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.renameMenuItem,
            this.deleteMenuItem,
            this.undeleteMenuItem,
            this.createFolderMenuItem,
            this.newPublicationMenuItem});
            this.detailsContextMenu.Name = "detailsContextMenu";
            this.detailsContextMenu.Size = new System.Drawing.Size(162, 180);
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Name = "cutMenuItem";
            this.cutMenuItem.Size = new System.Drawing.Size(161, 22);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Size = new System.Drawing.Size(161, 22);
            this.copyMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Copy;
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Enabled = false;
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.Size = new System.Drawing.Size(161, 22);
            this.pasteMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Paste;
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Enabled = false;
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renameMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Rename;
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Enabled = false;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Delete;
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // undeleteMenuItem
            // 
            this.undeleteMenuItem.Enabled = false;
            this.undeleteMenuItem.Name = "undeleteMenuItem";
            this.undeleteMenuItem.Size = new System.Drawing.Size(161, 22);
            this.undeleteMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Undelete;
            this.undeleteMenuItem.Click += new System.EventHandler(this.unDeleteToolStripMenuItem_Click);
            // 
            // createFolderMenuItem
            // 
            this.createFolderMenuItem.Enabled = false;
            this.createFolderMenuItem.Name = "createFolderMenuItem";
            this.createFolderMenuItem.Size = new System.Drawing.Size(161, 22);
            this.createFolderMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreateFolder;
            // 
            // newPublicationMenuItem
            // 
            this.newPublicationMenuItem.Enabled = false;
            this.newPublicationMenuItem.Name = "newPublicationMenuItem";
            this.newPublicationMenuItem.Size = new System.Drawing.Size(161, 22);
            this.newPublicationMenuItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreatePublication;
            this.newPublicationMenuItem.Click += new System.EventHandler(this.newPublicationMenuItem_Click);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // titleEditor
            // 
            this.titleEditor.AutoHeight = false;
            this.titleEditor.Name = "titleEditor";
            this.titleEditor.ValidateOnEnterKey = true;
            this.titleEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.titleEditor_KeyPress);
            // 
            // declarationEditor
            // 
            this.declarationEditor.AutoHeight = false;
            this.declarationEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            publicDeclarationItem.Description = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Public;
            publicDeclarationItem.ImageIndex = 0;
            publicDeclarationItem.Value = global::Lanvivio.Common.PubsDeclaration.Public;
            privateDeclarationItem.Description = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Private;
            privateDeclarationItem.ImageIndex = 1;
            privateDeclarationItem.Value = global::Lanvivio.Common.PubsDeclaration.Private;
            this.declarationEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            publicDeclarationItem,
            privateDeclarationItem});
            this.declarationEditor.Name = "declarationEditor";
            this.declarationEditor.SmallImages = this.declarationImagelist;
            this.declarationEditor.SelectedIndexChanged += new System.EventHandler(this.declarationEditor_SelectedIndexChanged);
            this.declarationEditor.EditValueChanged += new System.EventHandler(this.declarationEditor_EditValueChanged);
            // 
            // detailGridView
            // 
            this.detailGridView.ActiveFilterEnabled = false;
            this.detailGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.detailGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.detailGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.detailGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.detailGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.detailGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.detailGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.detailGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.detailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.orderColumn,
            this.indexColumn,
            this.titleColumn,
            this.lastModifiedColumn,
            this.declarationColumn,
            this.sizeColumn,
            this.effectiveDateColumn,
            this.typeColumn,
            this.statusActionColumn,
            this.declarationIconColumn});
            this.detailGridView.CustomizationFormBounds = new System.Drawing.Rectangle(409, 321, 216, 199);
            this.detailGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.detailGridView.GridControl = this.detailGrid;
            this.detailGridView.Name = "detailGridView";
            this.detailGridView.OptionsCustomization.AllowGroup = false;
            this.detailGridView.OptionsCustomization.AllowRowSizing = true;
            this.detailGridView.OptionsDetail.SmartDetailExpand = false;
            this.detailGridView.OptionsFilter.AllowFilterEditor = false;
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.detailGridView.OptionsSelection.MultiSelect = true;
            this.detailGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.detailGridView.OptionsView.ShowGroupPanel = false;
            this.detailGridView.OptionsView.ShowIndicator = false;
            this.detailGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.detailGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.detailGridView_DragObjectOver);
            this.detailGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.detailGridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.detailGridView_ColumnWidthChanged);
            this.detailGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.detailGridView_ShowGridMenu);
            this.detailGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.detailGridView_SelectionChanged);
            this.detailGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.detailGridView_ShowingEditor);
            this.detailGridView.HiddenEditor += new System.EventHandler(this.detailGridView_HiddenEditor);
            this.detailGridView.ShownEditor += new System.EventHandler(this.detailGridView_ShownEditor);
            this.detailGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.detailGridView_CellValueChanged);
            this.detailGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.detailGridView_CustomColumnSort);
            this.detailGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.detailGridView_MouseDown);
            this.detailGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.detailGridView_MouseMove);
            this.detailGridView.LostFocus += new System.EventHandler(this.detailGridView_LostFocus);
            // 
            // orderColumn
            // 
            this.orderColumn.Caption = "Order";
            this.orderColumn.FieldName = "Order";
            this.orderColumn.Name = "orderColumn";
            this.orderColumn.OptionsColumn.AllowEdit = false;
            // 
            // indexColumn
            // 
            this.indexColumn.Caption = "Index";
            this.indexColumn.FieldName = "Index";
            this.indexColumn.Name = "indexColumn";
            this.indexColumn.OptionsColumn.AllowEdit = false;
            this.indexColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.indexColumn.Visible = true;
            this.indexColumn.VisibleIndex = 0;
            // 
            // titleColumn
            // 
            this.titleColumn.AppearanceCell.Options.UseTextOptions = true;
            this.titleColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.titleColumn.Caption = "Title";
            this.titleColumn.ColumnEdit = this.titleEditor;
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowEdit = false;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 2;
            // 
            // lastModifiedColumn
            // 
            this.lastModifiedColumn.Caption = "LastModified";
            this.lastModifiedColumn.FieldName = "LastModified";
            this.lastModifiedColumn.Name = "lastModifiedColumn";
            this.lastModifiedColumn.OptionsColumn.AllowEdit = false;
            this.lastModifiedColumn.Visible = true;
            this.lastModifiedColumn.VisibleIndex = 3;
            // 
            // declarationColumn
            // 
            this.declarationColumn.Caption = "Declaration";
            this.declarationColumn.ColumnEdit = this.declarationEditor;
            this.declarationColumn.FieldName = "Declaration";
            this.declarationColumn.Name = "declarationColumn";
            this.declarationColumn.OptionsColumn.AllowEdit = false;
            this.declarationColumn.Visible = true;
            this.declarationColumn.VisibleIndex = 5;
            // 
            // sizeColumn
            // 
            this.sizeColumn.Caption = "Size";
            this.sizeColumn.FieldName = "Size";
            this.sizeColumn.Name = "sizeColumn";
            this.sizeColumn.OptionsColumn.AllowEdit = false;
            this.sizeColumn.Visible = true;
            this.sizeColumn.VisibleIndex = 4;
            // 
            // effectiveDateColumn
            // 
            this.effectiveDateColumn.Caption = "EffectiveDate";
            this.effectiveDateColumn.ColumnEdit = this.effectiveDateEditor;
            this.effectiveDateColumn.FieldName = "EffectiveDate";
            this.effectiveDateColumn.Name = "effectiveDateColumn";
            this.effectiveDateColumn.OptionsColumn.AllowEdit = false;
            this.effectiveDateColumn.Visible = true;
            this.effectiveDateColumn.VisibleIndex = 6;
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
            this.effectiveDateEditor.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.effectiveDateEditor_CloseUp);
            this.effectiveDateEditor.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.effectiveDateEditor_BeforeShowMenu);
            // 
            // typeColumn
            // 
            this.typeColumn.Caption = "Type";
            this.typeColumn.FieldName = "Type";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.OptionsColumn.AllowEdit = false;
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 7;
            // 
            // statusActionColumn
            // 
            this.statusActionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.statusActionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.statusActionColumn.Caption = "StatusAction";
            this.statusActionColumn.FieldName = "DisplayStatus";
            this.statusActionColumn.Name = "statusActionColumn";
            this.statusActionColumn.OptionsColumn.AllowEdit = false;
            this.statusActionColumn.Visible = true;
            this.statusActionColumn.VisibleIndex = 8;
            // 
            // declarationIconColumn
            // 
            this.declarationIconColumn.Caption = "private";
            this.declarationIconColumn.FieldName = "IsPrivate";
            this.declarationIconColumn.Name = "declarationIconColumn";
            this.declarationIconColumn.OptionsColumn.AllowEdit = false;
            this.declarationIconColumn.Visible = true;
            this.declarationIconColumn.VisibleIndex = 1;
            this.declarationIconColumn.Width = 55;
            // 
            // detailGrid
            // 
            this.detailGrid.AllowDrop = true;
            this.detailGrid.DataSource = this.uIContentItemBindingSource;
            this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailGrid.Location = new System.Drawing.Point(0, 0);
            this.detailGrid.MainView = this.detailGridView;
            this.detailGrid.Name = "detailGrid";
            this.detailGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor,
            this.declarationEditor,
            this.effectiveDateEditor});
            this.detailGrid.Size = new System.Drawing.Size(582, 380);
            this.detailGrid.TabIndex = 1;
            this.detailGrid.ToolTipController = this.GridViewToolTipController;
            this.detailGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.detailGridView});
            this.detailGrid.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.detailGrid_EditorKeyDown);
            this.detailGrid.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.detailGrid_EditorKeyPress);
            this.detailGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.detailGrid_DragDrop);
            this.detailGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.detailGrid_DragOver);
            this.detailGrid.DragLeave += new System.EventHandler(this.detailGrid_DragLeave);
            this.detailGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.detailGrid_Paint);
            this.detailGrid.DoubleClick += new System.EventHandler(this.detailGrid_DoubleClick);
            this.detailGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.detailGrid_KeyDown);
            this.detailGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.detailGrid_KeyPress);
            this.detailGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.detailGrid_MouseClick);
            this.detailGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.detailGrid_MouseDown);
            // 
            // GridViewToolTipController
            // 
            this.GridViewToolTipController.ShowBeak = true;
            this.GridViewToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.GridViewToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.GridViewToolTipController_GetActiveObjectInfo);
            // 
            // popupGridMenu
            // 
            this.popupGridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newFolderContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newPublicationContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newPlaceHolderContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.indexFolderNContentsContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.unIndexFolderNContentsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editPubSettingsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.permissionsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SetAllowAddContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyPermissionsBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.PastePermissionsBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.undeleteContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.replaceDocumentContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditCustomFieldsContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printFolderContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printFoldersContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printDocumentContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printDocumentsContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItemsContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printExchangeContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printDocumentsInViewContextItem, true)});
            this.popupGridMenu.Manager = this.gridMenuManager;
            this.popupGridMenu.Name = "popupGridMenu";
            // 
            // newFolderContextItem
            // 
            this.newFolderContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreateFolder;
            this.newFolderContextItem.Id = 4;
            this.newFolderContextItem.Name = "newFolderContextItem";
            this.newFolderContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newFolderContextItem_ItemClick);
            // 
            // newPublicationContextItem
            // 
            this.newPublicationContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreatePublication;
            this.newPublicationContextItem.Id = 5;
            this.newPublicationContextItem.Name = "newPublicationContextItem";
            this.newPublicationContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newPublicationContextItem_ItemClick);
            // 
            // newPlaceHolderContextItem
            // 
            this.newPlaceHolderContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_NewPlaceHolder;
            this.newPlaceHolderContextItem.Enabled = false;
            this.newPlaceHolderContextItem.Id = 11;
            this.newPlaceHolderContextItem.Name = "newPlaceHolderContextItem";
            this.newPlaceHolderContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newPlaceHolderContextItem_ItemClick);
            // 
            // indexFolderNContentsContextItem
            // 
            this.indexFolderNContentsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_MakeIndex;
            this.indexFolderNContentsContextItem.Enabled = false;
            this.indexFolderNContentsContextItem.Id = 12;
            this.indexFolderNContentsContextItem.Name = "indexFolderNContentsContextItem";
            this.indexFolderNContentsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.indexFolderNContentsContextItem_ItemClick);
            // 
            // unIndexFolderNContentsContextItem
            // 
            this.unIndexFolderNContentsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_UnIndex;
            this.unIndexFolderNContentsContextItem.Enabled = false;
            this.unIndexFolderNContentsContextItem.Id = 13;
            this.unIndexFolderNContentsContextItem.Name = "unIndexFolderNContentsContextItem";
            this.unIndexFolderNContentsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unIndexFolderNContentsContextItem_ItemClick);
            // 
            // editPubSettingsContextItem
            // 
            this.editPubSettingsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_EditPubSettings;
            this.editPubSettingsContextItem.Enabled = false;
            this.editPubSettingsContextItem.Id = 10;
            this.editPubSettingsContextItem.Name = "editPubSettingsContextItem";
            this.editPubSettingsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editPubSettingsContextItem_ItemClick);
            // 
            // permissionsContextItem
            // 
            this.permissionsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Permission;
            this.permissionsContextItem.Id = 18;
            this.permissionsContextItem.Name = "permissionsContextItem";
            this.permissionsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.permissionsContextItem_ItemClick);
            // 
            // SetAllowAddContextItem
            // 
            this.SetAllowAddContextItem.Caption = "SetAllowAdd";
            this.SetAllowAddContextItem.Id = 20;
            this.SetAllowAddContextItem.Name = "SetAllowAddContextItem";
            this.SetAllowAddContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetAllowAddContextItem_ItemClick);
            // 
            // CopyPermissionsBarButtonItem
            // 
            this.CopyPermissionsBarButtonItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CopyPermissions;
            this.CopyPermissionsBarButtonItem.Id = 21;
            this.CopyPermissionsBarButtonItem.Name = "CopyPermissionsBarButtonItem";
            this.CopyPermissionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyPermissionsBarButtonItem_ItemClick);
            // 
            // PastePermissionsBarButtonItem
            // 
            this.PastePermissionsBarButtonItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PastePermissions;
            this.PastePermissionsBarButtonItem.Enabled = false;
            this.PastePermissionsBarButtonItem.Id = 22;
            this.PastePermissionsBarButtonItem.Name = "PastePermissionsBarButtonItem";
            this.PastePermissionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PastePermissionsBarButtonItem_ItemClick);
            // 
            // copyContextItem
            // 
            this.copyContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Copy;
            this.copyContextItem.Id = 0;
            this.copyContextItem.Name = "copyContextItem";
            this.copyContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyContextItem_ItemClick);
            // 
            // pasteContextItem
            // 
            this.pasteContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Paste;
            this.pasteContextItem.Enabled = false;
            this.pasteContextItem.Id = 3;
            this.pasteContextItem.Name = "pasteContextItem";
            this.pasteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteContextItem_ItemClick);
            // 
            // deleteContextItem
            // 
            this.deleteContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Delete;
            this.deleteContextItem.Id = 6;
            this.deleteContextItem.Name = "deleteContextItem";
            this.deleteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteContextItem_ItemClick);
            // 
            // undeleteContextItem
            // 
            this.undeleteContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Undelete;
            this.undeleteContextItem.Id = 7;
            this.undeleteContextItem.Name = "undeleteContextItem";
            this.undeleteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undeleteContextItem_ItemClick);
            // 
            // renameContextItem
            // 
            this.renameContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Rename;
            this.renameContextItem.Id = 8;
            this.renameContextItem.Name = "renameContextItem";
            this.renameContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameContextItem_ItemClick);
            // 
            // replaceDocumentContextItem
            // 
            this.replaceDocumentContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.MNV_ReplaceDocument;
            this.replaceDocumentContextItem.Enabled = false;
            this.replaceDocumentContextItem.Id = 22;
            this.replaceDocumentContextItem.Name = "replaceDocumentContextItem";
            this.replaceDocumentContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.replaceDocumentContextItem_ItemClick);
            // 
            // EditCustomFieldsContextItem
            // 
            this.EditCustomFieldsContextItem.Caption = "edit custom field values";
            this.EditCustomFieldsContextItem.Id = 19;
            this.EditCustomFieldsContextItem.Name = "EditCustomFieldsContextItem";
            this.EditCustomFieldsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditCustomFieldsContextItem_ItemClick);
            // 
            // downloadContextItem
            // 
            this.downloadContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Download;
            this.downloadContextItem.Id = 15;
            this.downloadContextItem.Name = "downloadContextItem";
            this.downloadContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.downloadContextItem_ItemClick);
            // 
            // printFolderContextItem
            // 
            this.printFolderContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintFolder;
            this.printFolderContextItem.Id = 19;
            this.printFolderContextItem.Name = "printFolderContextItem";
            this.printFolderContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintFolderContextItem_ItemClick);
            // 
            // printFoldersContextItem
            // 
            this.printFoldersContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintFolders;
            this.printFoldersContextItem.Id = 20;
            this.printFoldersContextItem.Name = "printFoldersContextItem";
            this.printFoldersContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintFoldersContextItem_ItemClick);
            // 
            // printDocumentContextItem
            // 
            this.printDocumentContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintDocument;
            this.printDocumentContextItem.Id = 17;
            this.printDocumentContextItem.Name = "printDocumentContextItem";
            this.printDocumentContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintDocumentContextItem_ItemClick);
            // 
            // printDocumentsContextItem
            // 
            this.printDocumentsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintDocuments;
            this.printDocumentsContextItem.Id = 18;
            this.printDocumentsContextItem.Name = "printDocumentsContextItem";
            this.printDocumentsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintDocumentsContextItem_ItemClick);
            // 
            // printItemsContextItem
            // 
            this.printItemsContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintItems;
            this.printItemsContextItem.Id = 21;
            this.printItemsContextItem.Name = "printItemsContextItem";
            this.printItemsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintItemsContextItem_ItemClick);
            // 
            // printExchangeContextItem
            // 
            this.printExchangeContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_PrintExchange;
            this.printExchangeContextItem.Id = 16;
            this.printExchangeContextItem.Name = "printExchangeContextItem";
            this.printExchangeContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintContextItem_ItemClick);
            // 
            // printDocumentsInViewContextItem
            // 
            this.printDocumentsInViewContextItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Print_Documents_In_View;
            this.printDocumentsInViewContextItem.Id = 22;
            this.printDocumentsInViewContextItem.Name = "printDocumentsInViewContextItem";
            this.printDocumentsInViewContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintDocumentInThisViewContextItem_ItemClick);
            // 
            // gridMenuManager
            // 
            this.gridMenuManager.DockControls.Add(this.barDockControlTop);
            this.gridMenuManager.DockControls.Add(this.barDockControlBottom);
            this.gridMenuManager.DockControls.Add(this.barDockControlLeft);
            this.gridMenuManager.DockControls.Add(this.barDockControlRight);
            this.gridMenuManager.Form = this;
            this.gridMenuManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.copyContextItem,
            this.pasteContextItem,
            this.newFolderContextItem,
            this.newPublicationContextItem,
            this.deleteContextItem,
            this.undeleteContextItem,
            this.renameContextItem,
            this.replaceDocumentContextItem,
            this.editPubSettingsContextItem,
            this.newPlaceHolderContextItem,
            this.indexFolderNContentsContextItem,
            this.unIndexFolderNContentsContextItem,
            this.barStaticItem1,
            this.downloadContextItem,
            this.printFolderContextItem,
            this.printFoldersContextItem,
            this.printDocumentContextItem,
            this.printDocumentsContextItem,
            this.printItemsContextItem,
            this.printExchangeContextItem,
            this.printDocumentsInViewContextItem,
            this.barStaticItem2,
            this.barEditItem1,
            this.permissionsContextItem,
            this.EditCustomFieldsContextItem,
            this.SetAllowAddContextItem,
            this.CopyPermissionsBarButtonItem,
            this.PastePermissionsBarButtonItem});
            this.gridMenuManager.MaxItemId = 23;
            this.gridMenuManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 14;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "-";
            this.barStaticItem2.Id = 16;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 17;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // imageCollection_Actions
            // 
            this.imageCollection_Actions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Actions.ImageStream")));
            // 
            // WorkspaceDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.detailGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximumSize = new System.Drawing.Size(1200, 1200);
            this.Name = "WorkspaceDetailsView";
            this.Size = new System.Drawing.Size(582, 380);
            this.Enter += new System.EventHandler(this.WorkspaceDetailsView_Enter);
            this.Leave += new System.EventHandler(this.WorkspaceDetailsView_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.declarationImagelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            this.detailsContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMenuManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip detailsContextMenu;
        private DevExpress.Utils.ImageCollection declarationImagelist;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newPublicationMenuItem;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox declarationEditor;
        private DevExpress.XtraGrid.Views.Grid.GridView detailGridView;
        private DevExpress.XtraGrid.Columns.GridColumn orderColumn;
        private DevExpress.XtraGrid.Columns.GridColumn indexColumn;
        private DevExpress.XtraGrid.Columns.GridImageColumn titleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn lastModifiedColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sizeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn declarationColumn;
        private DevExpress.XtraGrid.Columns.GridColumn effectiveDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeColumn;
        private DevExpress.XtraGrid.Columns.GridImageColumn statusActionColumn;
        private DevExpress.XtraGrid.GridControl detailGrid;
        private DevExpress.XtraBars.PopupMenu popupGridMenu;
        private DevExpress.XtraBars.BarButtonItem copyContextItem;
        private DevExpress.XtraBars.BarManager gridMenuManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem pasteContextItem;
        private DevExpress.XtraBars.BarButtonItem newFolderContextItem;
        private DevExpress.XtraBars.BarButtonItem newPublicationContextItem;
        private DevExpress.XtraBars.BarButtonItem deleteContextItem;
        private DevExpress.XtraBars.BarButtonItem undeleteContextItem;
        private DevExpress.XtraBars.BarButtonItem renameContextItem;
        private DevExpress.XtraBars.BarButtonItem newPlaceHolderContextItem;
        private DevExpress.XtraBars.BarButtonItem editPubSettingsContextItem;
        private DevExpress.XtraBars.BarButtonItem replaceDocumentContextItem;
        private DevExpress.XtraBars.BarButtonItem indexFolderNContentsContextItem;
        private DevExpress.XtraBars.BarButtonItem unIndexFolderNContentsContextItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit effectiveDateEditor;
        private DevExpress.Utils.ImageCollection imageCollection_Actions;
        private DevExpress.XtraBars.BarButtonItem downloadContextItem;
        private DevExpress.XtraBars.BarButtonItem printFolderContextItem;
        private DevExpress.XtraBars.BarButtonItem printFoldersContextItem;
        private DevExpress.XtraBars.BarButtonItem printDocumentContextItem;
        private DevExpress.XtraBars.BarButtonItem printDocumentsContextItem;
        private DevExpress.XtraBars.BarButtonItem printItemsContextItem;
        private DevExpress.XtraBars.BarButtonItem printExchangeContextItem;
        private DevExpress.XtraBars.BarButtonItem printDocumentsInViewContextItem;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem permissionsContextItem;
        private DevExpress.XtraBars.BarButtonItem EditCustomFieldsContextItem;
        private DevExpress.XtraBars.BarButtonItem SetAllowAddContextItem;
        private DevExpress.Utils.ToolTipController GridViewToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn declarationIconColumn;
        private DevExpress.XtraBars.BarButtonItem CopyPermissionsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem PastePermissionsBarButtonItem;
    }
}
