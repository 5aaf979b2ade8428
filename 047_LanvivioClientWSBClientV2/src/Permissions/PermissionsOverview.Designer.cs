namespace Lanvivio.Client.WSBClientV2.Permissions
{
    partial class PermissionsOverview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionsOverview));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.PermissionsOverviewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ClarifyingTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.Cancel_Button = new DevExpress.XtraEditors.SimpleButton();
            this.ItemsSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.ContentsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.SelectedItemsLabel = new DevExpress.XtraEditors.LabelControl();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ItemTypeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EditPermissionLayout = new DevExpress.XtraLayout.LayoutControl();
            this.InformationLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionsFilterEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.PermissionsGridControl = new DevExpress.XtraGrid.GridControl();
            this.groupPermissionUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PermissionsGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.GroupNameAndTypeBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colGroupName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGroupType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.OverrideBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAllowOverride = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.PermissionCheckEdit_Override = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.SeeBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAllowSee = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.PermissionCheckEdit_See = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ControlBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colGroupPermission = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.PermissionCheckEdit_Control = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CreateBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAllowCreate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.PermissionCheckEdit_AllowCreate = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ProtectionBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colControlAllowed = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ProtectionsComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colGroupObject = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ProtectionAllImageComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.SeeAllCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ControlAllCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CreateAllCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.OverrideAllCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.PermissionsFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForInfoLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForApply = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForClarifyingLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsOverviewLayout)).BeginInit();
            this.PermissionsOverviewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer.Panel1)).BeginInit();
            this.ItemsSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer.Panel2)).BeginInit();
            this.ItemsSplitContainer.Panel2.SuspendLayout();
            this.ItemsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).BeginInit();
            this.ContentsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTypeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditPermissionLayout)).BeginInit();
            this.EditPermissionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsFilterEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPermissionUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_Override)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_See)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_Control)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_AllowCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionsComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionAllImageComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeeAllCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlAllCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateAllCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAllCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInfoLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForClarifyingLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // PermissionsOverviewLayout
            // 
            this.PermissionsOverviewLayout.Controls.Add(this.ClarifyingTitleLabel);
            this.PermissionsOverviewLayout.Controls.Add(this.ApplyButton);
            this.PermissionsOverviewLayout.Controls.Add(this.Cancel_Button);
            this.PermissionsOverviewLayout.Controls.Add(this.ItemsSplitContainer);
            this.PermissionsOverviewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PermissionsOverviewLayout.Location = new System.Drawing.Point(0, 0);
            this.PermissionsOverviewLayout.Name = "PermissionsOverviewLayout";
            this.PermissionsOverviewLayout.Root = this.layoutControlGroup1;
            this.PermissionsOverviewLayout.Size = new System.Drawing.Size(842, 501);
            this.PermissionsOverviewLayout.TabIndex = 0;
            this.PermissionsOverviewLayout.Text = "layoutControl1";
            // 
            // ClarifyingTitleLabel
            // 
            this.ClarifyingTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ClarifyingTitleLabel.Location = new System.Drawing.Point(12, 460);
            this.ClarifyingTitleLabel.Name = "ClarifyingTitleLabel";
            this.ClarifyingTitleLabel.Size = new System.Drawing.Size(632, 29);
            this.ClarifyingTitleLabel.StyleController = this.PermissionsOverviewLayout;
            this.ClarifyingTitleLabel.TabIndex = 4;
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(739, 460);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(91, 29);
            this.ApplyButton.StyleController = this.PermissionsOverviewLayout;
            this.ApplyButton.TabIndex = 5;
            this.ApplyButton.Text = "apply";
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Location = new System.Drawing.Point(648, 460);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(87, 29);
            this.Cancel_Button.StyleController = this.PermissionsOverviewLayout;
            this.Cancel_Button.TabIndex = 4;
            this.Cancel_Button.Text = "cancel";
            this.Cancel_Button.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ItemsSplitContainer
            // 
            this.ItemsSplitContainer.Location = new System.Drawing.Point(12, 12);
            this.ItemsSplitContainer.Name = "ItemsSplitContainer";
            // 
            // ItemsSplitContainer.Panel1
            // 
            this.ItemsSplitContainer.Panel1.Controls.Add(this.ContentsLayout);
            this.ItemsSplitContainer.Panel1.Text = "Panel1";
            // 
            // ItemsSplitContainer.Panel2
            // 
            this.ItemsSplitContainer.Panel2.Controls.Add(this.EditPermissionLayout);
            this.ItemsSplitContainer.Panel2.Text = "Panel2";
            this.ItemsSplitContainer.Size = new System.Drawing.Size(818, 444);
            this.ItemsSplitContainer.SplitterPosition = 217;
            this.ItemsSplitContainer.TabIndex = 1;
            this.ItemsSplitContainer.Text = "splitContainerControl1";
            // 
            // ContentsLayout
            // 
            this.ContentsLayout.Controls.Add(this.SelectedItemsLabel);
            this.ContentsLayout.Controls.Add(this.ContentsTree);
            this.ContentsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsLayout.Location = new System.Drawing.Point(0, 0);
            this.ContentsLayout.Name = "ContentsLayout";
            this.ContentsLayout.Root = this.layoutControlGroup5;
            this.ContentsLayout.Size = new System.Drawing.Size(217, 444);
            this.ContentsLayout.TabIndex = 6;
            this.ContentsLayout.Text = "layoutControl3";
            // 
            // SelectedItemsLabel
            // 
            this.SelectedItemsLabel.Location = new System.Drawing.Point(73, 12);
            this.SelectedItemsLabel.Name = "SelectedItemsLabel";
            this.SelectedItemsLabel.Size = new System.Drawing.Size(71, 13);
            this.SelectedItemsLabel.StyleController = this.ContentsLayout;
            this.SelectedItemsLabel.TabIndex = 6;
            this.SelectedItemsLabel.Text = "Selected Items";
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
            this.ContentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.titleColumn,
            this.colObject,
            this.colStatus});
            this.ContentsTree.Location = new System.Drawing.Point(10, 27);
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsBehavior.Editable = false;
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ContentsTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.ContentsTree.OptionsView.ShowColumns = false;
            this.ContentsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor});
            this.ContentsTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.ContentsTree.Size = new System.Drawing.Size(197, 407);
            this.ContentsTree.StateImageList = this.ItemTypeImageList;
            this.ContentsTree.TabIndex = 5;
            this.ContentsTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.ContentsTree_GetStateImage);
            this.ContentsTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.ContentsTree_BeforeDragNode);
            this.ContentsTree.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.ContentsTree_CustomDrawNodeIndicator_1);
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
            // titleEditor
            // 
            this.titleEditor.AppearanceFocused.Options.UseBackColor = true;
            this.titleEditor.AppearanceFocused.Options.UseForeColor = true;
            this.titleEditor.AutoHeight = false;
            this.titleEditor.HideSelection = false;
            this.titleEditor.Name = "titleEditor";
            // 
            // ItemTypeImageList
            // 
            this.ItemTypeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ItemTypeImageList.ImageStream")));
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(217, 444);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.ContentsTree;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(197, 407);
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.SelectedItemsLabel;
            this.layoutControlItem7.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(197, 17);
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // EditPermissionLayout
            // 
            this.EditPermissionLayout.Controls.Add(this.InformationLabel);
            this.EditPermissionLayout.Controls.Add(this.PermissionsFilterEdit);
            this.EditPermissionLayout.Controls.Add(this.PermissionsGridControl);
            this.EditPermissionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditPermissionLayout.Location = new System.Drawing.Point(0, 0);
            this.EditPermissionLayout.Name = "EditPermissionLayout";
            this.EditPermissionLayout.Root = this.layoutControlGroup6;
            this.EditPermissionLayout.Size = new System.Drawing.Size(591, 444);
            this.EditPermissionLayout.TabIndex = 4;
            this.EditPermissionLayout.Text = "layoutControl4";
            // 
            // InformationLabel
            // 
            this.InformationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.InformationLabel.Location = new System.Drawing.Point(12, 12);
            this.InformationLabel.Name = "InformationLabel";
            this.InformationLabel.Size = new System.Drawing.Size(567, 13);
            this.InformationLabel.StyleController = this.EditPermissionLayout;
            this.InformationLabel.TabIndex = 5;
            this.InformationLabel.Text = "Permissioned Groups";
            // 
            // PermissionsFilterEdit
            // 
            this.PermissionsFilterEdit.Location = new System.Drawing.Point(10, 27);
            this.PermissionsFilterEdit.Name = "PermissionsFilterEdit";
            this.PermissionsFilterEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PermissionsFilterEdit.Properties.Appearance.Options.UseBackColor = true;
            editorButtonImageOptions1.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.Search;
            this.PermissionsFilterEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.PermissionsFilterEdit.Size = new System.Drawing.Size(571, 24);
            this.PermissionsFilterEdit.StyleController = this.EditPermissionLayout;
            this.PermissionsFilterEdit.TabIndex = 4;
            this.PermissionsFilterEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.PermissionsFilterEdit_ButtonClick);
            this.PermissionsFilterEdit.EditValueChanged += new System.EventHandler(this.PermissionsFilterEdit_EditValueChanged);
            // 
            // PermissionsGridControl
            // 
            this.PermissionsGridControl.AllowDrop = true;
            this.PermissionsGridControl.DataSource = this.groupPermissionUIObjectBindingSource;
            this.PermissionsGridControl.Location = new System.Drawing.Point(10, 51);
            this.PermissionsGridControl.MainView = this.PermissionsGridView;
            this.PermissionsGridControl.Name = "PermissionsGridControl";
            this.PermissionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ProtectionsComboEdit,
            this.PermissionCheckEdit_Override,
            this.PermissionCheckEdit_See,
            this.PermissionCheckEdit_Control,
            this.PermissionCheckEdit_AllowCreate,
            this.ProtectionAllImageComboEdit,
            this.SeeAllCheckEdit,
            this.ControlAllCheckEdit,
            this.CreateAllCheckEdit,
            this.OverrideAllCheckEdit});
            this.PermissionsGridControl.Size = new System.Drawing.Size(571, 383);
            this.PermissionsGridControl.TabIndex = 3;
            this.PermissionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PermissionsGridView});
            // 
            // groupPermissionUIObjectBindingSource
            // 
            this.groupPermissionUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.WSBClientV2.Common.GroupPermissionUIObject);
            // 
            // PermissionsGridView
            // 
            this.PermissionsGridView.ActiveFilterEnabled = false;
            this.PermissionsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.PermissionsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.PermissionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.PermissionsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.PermissionsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PermissionsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.PermissionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.PermissionsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.PermissionsGridView.BandPanelRowHeight = 25;
            this.PermissionsGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.GroupNameAndTypeBand,
            this.OverrideBand,
            this.SeeBand,
            this.ControlBand,
            this.CreateBand,
            this.ProtectionBand});
            this.PermissionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colGroupName,
            this.colGroupType,
            this.colAllowOverride,
            this.colAllowSee,
            this.colGroupPermission,
            this.colAllowCreate,
            this.colControlAllowed,
            this.colGroupObject});
            this.PermissionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.PermissionsGridView.GridControl = this.PermissionsGridControl;
            this.PermissionsGridView.Name = "PermissionsGridView";
            this.PermissionsGridView.OptionsCustomization.AllowGroup = false;
            this.PermissionsGridView.OptionsCustomization.AllowRowSizing = true;
            this.PermissionsGridView.OptionsDetail.SmartDetailExpand = false;
            this.PermissionsGridView.OptionsFilter.AllowFilterEditor = false;
            this.PermissionsGridView.OptionsMenu.EnableColumnMenu = false;
            this.PermissionsGridView.OptionsMenu.EnableFooterMenu = false;
            this.PermissionsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.PermissionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.PermissionsGridView.OptionsSelection.MultiSelect = true;
            this.PermissionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.PermissionsGridView.OptionsView.ShowGroupPanel = false;
            this.PermissionsGridView.OptionsView.ShowIndicator = false;
            this.PermissionsGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.PermissionsGridView_DragObjectDrop);
            this.PermissionsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.PermissionsGridView_DragObjectOver);
            this.PermissionsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PermissionsGridView_CustomDrawCell);
            this.PermissionsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.PermissionsGridView_RowStyle);
            this.PermissionsGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.PermissionsGridView_CustomRowCellEdit);
            this.PermissionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.PermissionsGridView_ShowingEditor);
            this.PermissionsGridView.ShownEditor += new System.EventHandler(this.PermissionsGridView_ShownEditor);
            this.PermissionsGridView.ColumnFilterChanged += new System.EventHandler(this.PermissionsGridView_ColumnFilterChanged);
            this.PermissionsGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.PermissionsGridView_CustomColumnDisplayText);
            // 
            // GroupNameAndTypeBand
            // 
            this.GroupNameAndTypeBand.Columns.Add(this.colGroupName);
            this.GroupNameAndTypeBand.Columns.Add(this.colGroupType);
            this.GroupNameAndTypeBand.Name = "GroupNameAndTypeBand";
            this.GroupNameAndTypeBand.OptionsBand.AllowHotTrack = false;
            this.GroupNameAndTypeBand.OptionsBand.AllowPress = false;
            this.GroupNameAndTypeBand.VisibleIndex = 0;
            this.GroupNameAndTypeBand.Width = 303;
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = "GroupName";
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.OptionsColumn.AllowEdit = false;
            this.colGroupName.Visible = true;
            this.colGroupName.Width = 218;
            // 
            // colGroupType
            // 
            this.colGroupType.Caption = "GroupType";
            this.colGroupType.FieldName = "GroupTypeText";
            this.colGroupType.Name = "colGroupType";
            this.colGroupType.OptionsColumn.ReadOnly = true;
            this.colGroupType.Visible = true;
            this.colGroupType.Width = 85;
            // 
            // OverrideBand
            // 
            this.OverrideBand.Columns.Add(this.colAllowOverride);
            this.OverrideBand.Name = "OverrideBand";
            this.OverrideBand.OptionsBand.AllowHotTrack = false;
            this.OverrideBand.OptionsBand.AllowPress = false;
            this.OverrideBand.VisibleIndex = 1;
            this.OverrideBand.Width = 74;
            // 
            // colAllowOverride
            // 
            this.colAllowOverride.Caption = "Override";
            this.colAllowOverride.ColumnEdit = this.PermissionCheckEdit_Override;
            this.colAllowOverride.FieldName = "AllowOverride_New";
            this.colAllowOverride.Name = "colAllowOverride";
            this.colAllowOverride.Visible = true;
            this.colAllowOverride.Width = 74;
            // 
            // PermissionCheckEdit_Override
            // 
            this.PermissionCheckEdit_Override.AutoHeight = false;
            this.PermissionCheckEdit_Override.Name = "PermissionCheckEdit_Override";
            this.PermissionCheckEdit_Override.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_Override_CheckedChanged);
            // 
            // SeeBand
            // 
            this.SeeBand.Columns.Add(this.colAllowSee);
            this.SeeBand.Name = "SeeBand";
            this.SeeBand.OptionsBand.AllowHotTrack = false;
            this.SeeBand.OptionsBand.AllowPress = false;
            this.SeeBand.VisibleIndex = 2;
            this.SeeBand.Width = 58;
            // 
            // colAllowSee
            // 
            this.colAllowSee.AppearanceHeader.Options.UseTextOptions = true;
            this.colAllowSee.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAllowSee.Caption = "See";
            this.colAllowSee.ColumnEdit = this.PermissionCheckEdit_See;
            this.colAllowSee.FieldName = "AllowSee_New";
            this.colAllowSee.Name = "colAllowSee";
            this.colAllowSee.Visible = true;
            this.colAllowSee.Width = 58;
            // 
            // PermissionCheckEdit_See
            // 
            this.PermissionCheckEdit_See.AutoHeight = false;
            this.PermissionCheckEdit_See.Name = "PermissionCheckEdit_See";
            this.PermissionCheckEdit_See.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_See_CheckedChanged);
            // 
            // ControlBand
            // 
            this.ControlBand.Columns.Add(this.colGroupPermission);
            this.ControlBand.Name = "ControlBand";
            this.ControlBand.OptionsBand.AllowHotTrack = false;
            this.ControlBand.OptionsBand.AllowPress = false;
            this.ControlBand.VisibleIndex = 3;
            this.ControlBand.Width = 68;
            // 
            // colGroupPermission
            // 
            this.colGroupPermission.AppearanceHeader.Options.UseTextOptions = true;
            this.colGroupPermission.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colGroupPermission.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colGroupPermission.Caption = "Control";
            this.colGroupPermission.ColumnEdit = this.PermissionCheckEdit_Control;
            this.colGroupPermission.FieldName = "GroupPermission_New";
            this.colGroupPermission.Name = "colGroupPermission";
            this.colGroupPermission.Visible = true;
            this.colGroupPermission.Width = 68;
            // 
            // PermissionCheckEdit_Control
            // 
            this.PermissionCheckEdit_Control.AutoHeight = false;
            this.PermissionCheckEdit_Control.Name = "PermissionCheckEdit_Control";
            this.PermissionCheckEdit_Control.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_Control_CheckedChanged);
            // 
            // CreateBand
            // 
            this.CreateBand.Columns.Add(this.colAllowCreate);
            this.CreateBand.Name = "CreateBand";
            this.CreateBand.OptionsBand.AllowHotTrack = false;
            this.CreateBand.OptionsBand.AllowPress = false;
            this.CreateBand.VisibleIndex = 4;
            this.CreateBand.Width = 75;
            // 
            // colAllowCreate
            // 
            this.colAllowCreate.AppearanceHeader.Options.UseTextOptions = true;
            this.colAllowCreate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAllowCreate.Caption = "Create";
            this.colAllowCreate.ColumnEdit = this.PermissionCheckEdit_AllowCreate;
            this.colAllowCreate.FieldName = "AllowCreate_New";
            this.colAllowCreate.Name = "colAllowCreate";
            this.colAllowCreate.Visible = true;
            // 
            // PermissionCheckEdit_AllowCreate
            // 
            this.PermissionCheckEdit_AllowCreate.AutoHeight = false;
            this.PermissionCheckEdit_AllowCreate.Name = "PermissionCheckEdit_AllowCreate";
            this.PermissionCheckEdit_AllowCreate.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_AllowCreate_CheckedChanged);
            // 
            // ProtectionBand
            // 
            this.ProtectionBand.Columns.Add(this.colControlAllowed);
            this.ProtectionBand.Name = "ProtectionBand";
            this.ProtectionBand.OptionsBand.AllowHotTrack = false;
            this.ProtectionBand.OptionsBand.AllowPress = false;
            this.ProtectionBand.VisibleIndex = 5;
            this.ProtectionBand.Width = 106;
            // 
            // colControlAllowed
            // 
            this.colControlAllowed.Caption = "Protection";
            this.colControlAllowed.ColumnEdit = this.ProtectionsComboEdit;
            this.colControlAllowed.FieldName = "Protection";
            this.colControlAllowed.Name = "colControlAllowed";
            this.colControlAllowed.Visible = true;
            this.colControlAllowed.Width = 106;
            // 
            // ProtectionsComboEdit
            // 
            this.ProtectionsComboEdit.AutoHeight = false;
            this.ProtectionsComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ProtectionsComboEdit.Name = "ProtectionsComboEdit";
            this.ProtectionsComboEdit.EditValueChanged += new System.EventHandler(this.ProtectionsComboEdit_EditValueChanged);
            // 
            // colGroupObject
            // 
            this.colGroupObject.Caption = "bandedGridColumn1";
            this.colGroupObject.Name = "colGroupObject";
            this.colGroupObject.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // ProtectionAllImageComboEdit
            // 
            this.ProtectionAllImageComboEdit.AutoHeight = false;
            this.ProtectionAllImageComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ProtectionAllImageComboEdit.Name = "ProtectionAllImageComboEdit";
            this.ProtectionAllImageComboEdit.EditValueChanged += new System.EventHandler(this.ProtectionAllImageComboEdit_EditValueChanged);
            // 
            // SeeAllCheckEdit
            // 
            this.SeeAllCheckEdit.AutoHeight = false;
            this.SeeAllCheckEdit.Name = "SeeAllCheckEdit";
            this.SeeAllCheckEdit.CheckedChanged += new System.EventHandler(this.SeeAllCheckEdit_CheckedChanged);
            // 
            // ControlAllCheckEdit
            // 
            this.ControlAllCheckEdit.AutoHeight = false;
            this.ControlAllCheckEdit.Name = "ControlAllCheckEdit";
            this.ControlAllCheckEdit.CheckedChanged += new System.EventHandler(this.ControlAllCheckEdit_CheckedChanged);
            // 
            // CreateAllCheckEdit
            // 
            this.CreateAllCheckEdit.AutoHeight = false;
            this.CreateAllCheckEdit.Name = "CreateAllCheckEdit";
            this.CreateAllCheckEdit.CheckedChanged += new System.EventHandler(this.CreateAllCheckEdit_CheckedChanged);
            // 
            // OverrideAllCheckEdit
            // 
            this.OverrideAllCheckEdit.AutoHeight = false;
            this.OverrideAllCheckEdit.Name = "OverrideAllCheckEdit";
            this.OverrideAllCheckEdit.CheckedChanged += new System.EventHandler(this.OverrideAllCheckEdit_CheckedChanged);
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.PermissionsFilterItem,
            this.ItemForInfoLabel});
            this.layoutControlGroup6.Name = "layoutControlGroup4";
            this.layoutControlGroup6.Size = new System.Drawing.Size(591, 444);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.PermissionsGridControl;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(571, 383);
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // PermissionsFilterItem
            // 
            this.PermissionsFilterItem.Control = this.PermissionsFilterEdit;
            this.PermissionsFilterItem.CustomizationFormText = "PermissionsFilterItem";
            this.PermissionsFilterItem.Location = new System.Drawing.Point(0, 17);
            this.PermissionsFilterItem.Name = "PermissionsFilterItem";
            this.PermissionsFilterItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.PermissionsFilterItem.Size = new System.Drawing.Size(571, 24);
            this.PermissionsFilterItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.PermissionsFilterItem.TextSize = new System.Drawing.Size(0, 0);
            this.PermissionsFilterItem.TextVisible = false;
            // 
            // ItemForInfoLabel
            // 
            this.ItemForInfoLabel.Control = this.InformationLabel;
            this.ItemForInfoLabel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ItemForInfoLabel.CustomizationFormText = "layoutControlItem9";
            this.ItemForInfoLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForInfoLabel.Name = "ItemForInfoLabel";
            this.ItemForInfoLabel.Size = new System.Drawing.Size(571, 17);
            this.ItemForInfoLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForInfoLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForInfoLabel.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.ItemForApply,
            this.ItemForClarifyingLabel,
            this.ItemForCancel});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(842, 501);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ItemsSplitContainer;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(822, 448);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // ItemForApply
            // 
            this.ItemForApply.Control = this.ApplyButton;
            this.ItemForApply.CustomizationFormText = "layoutControlItem3";
            this.ItemForApply.Location = new System.Drawing.Point(727, 448);
            this.ItemForApply.MaxSize = new System.Drawing.Size(95, 33);
            this.ItemForApply.MinSize = new System.Drawing.Size(95, 33);
            this.ItemForApply.Name = "ItemForApply";
            this.ItemForApply.Size = new System.Drawing.Size(95, 33);
            this.ItemForApply.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForApply.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForApply.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForApply.TextVisible = false;
            // 
            // ItemForClarifyingLabel
            // 
            this.ItemForClarifyingLabel.Control = this.ClarifyingTitleLabel;
            this.ItemForClarifyingLabel.CustomizationFormText = "ItemForClarifyingLabel";
            this.ItemForClarifyingLabel.Location = new System.Drawing.Point(0, 448);
            this.ItemForClarifyingLabel.MaxSize = new System.Drawing.Size(0, 33);
            this.ItemForClarifyingLabel.MinSize = new System.Drawing.Size(21, 33);
            this.ItemForClarifyingLabel.Name = "ItemForClarifyingLabel";
            this.ItemForClarifyingLabel.Size = new System.Drawing.Size(636, 33);
            this.ItemForClarifyingLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForClarifyingLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForClarifyingLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForClarifyingLabel.TextVisible = false;
            // 
            // ItemForCancel
            // 
            this.ItemForCancel.Control = this.Cancel_Button;
            this.ItemForCancel.CustomizationFormText = "layoutControlItem2";
            this.ItemForCancel.Location = new System.Drawing.Point(636, 448);
            this.ItemForCancel.MaxSize = new System.Drawing.Size(91, 33);
            this.ItemForCancel.MinSize = new System.Drawing.Size(91, 33);
            this.ItemForCancel.Name = "ItemForCancel";
            this.ItemForCancel.Size = new System.Drawing.Size(91, 33);
            this.ItemForCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCancel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancel.TextVisible = false;
            // 
            // PermissionsOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 501);
            this.Controls.Add(this.PermissionsOverviewLayout);
            this.IconOptions.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "PermissionsOverview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PermissionsOverview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PermissionsOverview_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsOverviewLayout)).EndInit();
            this.PermissionsOverviewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer.Panel1)).EndInit();
            this.ItemsSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer.Panel2)).EndInit();
            this.ItemsSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ItemsSplitContainer)).EndInit();
            this.ItemsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).EndInit();
            this.ContentsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTypeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditPermissionLayout)).EndInit();
            this.EditPermissionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsFilterEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPermissionUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_Override)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_See)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_Control)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit_AllowCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionsComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionAllImageComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeeAllCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlAllCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateAllCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAllCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInfoLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForClarifyingLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl PermissionsOverviewLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SplitContainerControl ItemsSplitContainer;
        private DevExpress.XtraLayout.LayoutControl ContentsLayout;
        private DevExpress.XtraEditors.LabelControl SelectedItemsLabel;
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControl EditPermissionLayout;
        private DevExpress.XtraEditors.LabelControl InformationLabel;
        private DevExpress.XtraEditors.ButtonEdit PermissionsFilterEdit;
        private DevExpress.XtraGrid.GridControl PermissionsGridControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PermissionCheckEdit_Override;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PermissionCheckEdit_See;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PermissionCheckEdit_Control;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PermissionCheckEdit_AllowCreate;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ProtectionsComboEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem PermissionsFilterItem;
        private DevExpress.XtraLayout.LayoutControlItem ItemForInfoLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource groupPermissionUIObjectBindingSource;
        private DevExpress.Utils.ImageCollection ItemTypeImageList;
        private DevExpress.XtraEditors.SimpleButton ApplyButton;
        private DevExpress.XtraEditors.SimpleButton Cancel_Button;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForApply;
        private DevExpress.XtraEditors.LabelControl ClarifyingTitleLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForClarifyingLabel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView PermissionsGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand GroupNameAndTypeBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroupName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroupType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAllowOverride;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAllowSee;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroupPermission;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAllowCreate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colControlAllowed;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand OverrideBand;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand SeeBand;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand ControlBand;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand CreateBand;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand ProtectionBand;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ProtectionAllImageComboEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SeeAllCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ControlAllCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CreateAllCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit OverrideAllCheckEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroupObject;
    }
}
