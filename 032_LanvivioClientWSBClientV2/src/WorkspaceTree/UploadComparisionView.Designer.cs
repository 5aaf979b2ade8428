namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    partial class UploadComparisionView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.ImageCollection typeImageList;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraTreeList.TreeList workspaceTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraLayout.LayoutControl UploadComparisonLayout;
        private DevExpress.XtraLayout.LayoutControlGroup CompareToolControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceTree;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOKButton;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForBottomSpace;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForLeftBottomSpace;
        private DevExpress.XtraEditors.TextEdit LocalPathTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLocalPath;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrowseButton;
        private DevExpress.XtraEditors.LabelControl LocalDirectoryLabel;
        private DevExpress.XtraEditors.LabelControl ExchangeFolderLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLocalDirectoryLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeFolder;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForTopEmptySpace;
        private DevExpress.XtraEditors.RadioGroup ComparisionTypeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCompareTypeRadioGroup;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForEmptySpaceMiddleLower;
        private DevExpress.XtraEditors.LabelControl ComparisionTypeLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForComparisionTypeLabel;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForMiddleEmptySpace;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForLeftSpace;
        private System.Windows.Forms.Label ComparisonHelpLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadComparisionView));
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.workspaceTree = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.UploadComparisonLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ComparisonHelpLabel = new System.Windows.Forms.Label();
            this.LocalDirectoryLabel = new DevExpress.XtraEditors.LabelControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.LocalPathTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ComparisionTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExchangeFolderLabel = new DevExpress.XtraEditors.LabelControl();
            this.ComparisionTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.CompareToolControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForBottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForWorkspaceTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOKButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLeftBottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForLocalPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExchangeFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForTopEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForCompareTypeRadioGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForComparisionTypeLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLocalDirectoryLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForMiddleEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForLeftSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEmptySpaceMiddleLower = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadComparisonLayout)).BeginInit();
            this.UploadComparisonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalPathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComparisionTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompareToolControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLeftBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTopEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCompareTypeRadioGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForComparisionTypeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalDirectoryLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMiddleEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLeftSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpaceMiddleLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // workspaceTree
            // 
            this.workspaceTree.AllowDrop = true;
            this.workspaceTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.workspaceTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.workspaceTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.workspaceTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.workspaceTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.workspaceTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.workspaceTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.workspaceTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.workspaceTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.workspaceTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.workspaceTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.workspaceTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.workspaceTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.titleColumn});
            this.workspaceTree.Location = new System.Drawing.Point(326, 91);
            this.workspaceTree.Name = "workspaceTree";
            this.workspaceTree.OptionsBehavior.DragNodes = true;
            this.workspaceTree.OptionsBehavior.Editable = false;
            this.workspaceTree.OptionsMenu.EnableColumnMenu = false;
            this.workspaceTree.OptionsMenu.EnableFooterMenu = false;
            this.workspaceTree.OptionsSelection.InvertSelection = true;
            this.workspaceTree.OptionsView.ShowIndicator = false;
            this.workspaceTree.Size = new System.Drawing.Size(365, 218);
            this.workspaceTree.StateImageList = this.typeImageList;
            this.workspaceTree.TabIndex = 4;
            this.workspaceTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.workspaceTree_MouseDown);
            this.workspaceTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.workspaceTree_MouseUp);
            this.workspaceTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.workspaceTree_CustomDrawNodeCell);
            this.workspaceTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.workspaceTree_FocusedNodeChanged);
            this.workspaceTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.workspaceTree_BeforeDragNode);
            this.workspaceTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.workspaceTree_GetStateImage);
            this.workspaceTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.workspaceTree_BeforeExpand);
            this.workspaceTree.HiddenEditor += new System.EventHandler(this.workspaceTree_HiddenEditor);
            this.workspaceTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.workspaceTree_ShowingEditor);
            this.workspaceTree.Click += new System.EventHandler(this.workspaceTree_Click);
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowSort = false;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Un Index Folder and Contents";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(590, 393);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(101, 22);
            this.OKButton.StyleController = this.UploadComparisonLayout;
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // UploadComparisonLayout
            // 
            this.UploadComparisonLayout.Controls.Add(this.ComparisonHelpLabel);
            this.UploadComparisonLayout.Controls.Add(this.LocalDirectoryLabel);
            this.UploadComparisonLayout.Controls.Add(this.browseButton);
            this.UploadComparisonLayout.Controls.Add(this.LocalPathTextEdit);
            this.UploadComparisonLayout.Controls.Add(this.workspaceTree);
            this.UploadComparisonLayout.Controls.Add(this.ComparisionTypeRadioGroup);
            this.UploadComparisonLayout.Controls.Add(this.OKButton);
            this.UploadComparisonLayout.Controls.Add(this.CancelButton);
            this.UploadComparisonLayout.Controls.Add(this.ExchangeFolderLabel);
            this.UploadComparisonLayout.Controls.Add(this.ComparisionTypeLabel);
            this.UploadComparisonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UploadComparisonLayout.Location = new System.Drawing.Point(0, 0);
            this.UploadComparisonLayout.Name = "UploadComparisonLayout";
            this.UploadComparisonLayout.Root = this.CompareToolControlGroup;
            this.UploadComparisonLayout.Size = new System.Drawing.Size(697, 421);
            this.UploadComparisonLayout.TabIndex = 6;
            this.UploadComparisonLayout.Text = "layoutControl1";
            // 
            // ComparisonHelpLabel
            // 
            this.ComparisonHelpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ComparisonHelpLabel.Location = new System.Drawing.Point(17, 17);
            this.ComparisonHelpLabel.Name = "ComparisonHelpLabel";
            this.ComparisonHelpLabel.Size = new System.Drawing.Size(674, 37);
            this.ComparisonHelpLabel.TabIndex = 12;
            // 
            // LocalDirectoryLabel
            // 
            this.LocalDirectoryLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.LocalDirectoryLabel.Location = new System.Drawing.Point(17, 65);
            this.LocalDirectoryLabel.Name = "LocalDirectoryLabel";
            this.LocalDirectoryLabel.Size = new System.Drawing.Size(288, 15);
            this.LocalDirectoryLabel.StyleController = this.UploadComparisonLayout;
            this.LocalDirectoryLabel.TabIndex = 7;
            this.LocalDirectoryLabel.Text = "Select local directory";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(229, 91);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(76, 22);
            this.browseButton.StyleController = this.UploadComparisonLayout;
            this.browseButton.TabIndex = 7;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // LocalPathTextEdit
            // 
            this.LocalPathTextEdit.EditValue = "";
            this.LocalPathTextEdit.EnterMoveNextControl = true;
            this.LocalPathTextEdit.Location = new System.Drawing.Point(17, 91);
            this.LocalPathTextEdit.Name = "LocalPathTextEdit";
            this.LocalPathTextEdit.Properties.ReadOnly = true;
            this.LocalPathTextEdit.Size = new System.Drawing.Size(201, 20);
            this.LocalPathTextEdit.StyleController = this.UploadComparisonLayout;
            this.LocalPathTextEdit.TabIndex = 8;
            // 
            // ComparisionTypeRadioGroup
            // 
            this.ComparisionTypeRadioGroup.Location = new System.Drawing.Point(326, 344);
            this.ComparisionTypeRadioGroup.Name = "ComparisionTypeRadioGroup";
            this.ComparisionTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ComparisionTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.ComparisionTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ComparisionTypeRadioGroup.Size = new System.Drawing.Size(162, 38);
            this.ComparisionTypeRadioGroup.StyleController = this.UploadComparisonLayout;
            this.ComparisionTypeRadioGroup.TabIndex = 11;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(508, 393);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(71, 22);
            this.CancelButton.StyleController = this.UploadComparisonLayout;
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // ExchangeFolderLabel
            // 
            this.ExchangeFolderLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.ExchangeFolderLabel.Location = new System.Drawing.Point(326, 65);
            this.ExchangeFolderLabel.Name = "ExchangeFolderLabel";
            this.ExchangeFolderLabel.Size = new System.Drawing.Size(365, 15);
            this.ExchangeFolderLabel.StyleController = this.UploadComparisonLayout;
            this.ExchangeFolderLabel.TabIndex = 7;
            this.ExchangeFolderLabel.Text = "Select Exchange folder";
            // 
            // ComparisionTypeLabel
            // 
            this.ComparisionTypeLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.ComparisionTypeLabel.Location = new System.Drawing.Point(326, 320);
            this.ComparisionTypeLabel.Name = "ComparisionTypeLabel";
            this.ComparisionTypeLabel.Size = new System.Drawing.Size(365, 13);
            this.ComparisionTypeLabel.StyleController = this.UploadComparisonLayout;
            this.ComparisionTypeLabel.TabIndex = 7;
            this.ComparisionTypeLabel.Text = "What do you want to include in the report?";
            // 
            // CompareToolControlGroup
            // 
            this.CompareToolControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.CompareToolControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForBottomSpace,
            this.ItemForWorkspaceTree,
            this.ItemForOKButton,
            this.ItemForCancelButton,
            this.ItemForLeftBottomSpace,
            this.ItemForLocalPath,
            this.ItemForExchangeFolder,
            this.ItemForTopEmptySpace,
            this.ItemForCompareTypeRadioGroup,
            this.ItemForComparisionTypeLabel,
            this.ItemForLocalDirectoryLabel,
            this.ItemForMiddleEmptySpace,
            this.ItemForLeftSpace,
            this.layoutControlItem1,
            this.ItemForEmptySpaceMiddleLower,
            this.ItemForBrowseButton});
            this.CompareToolControlGroup.Location = new System.Drawing.Point(0, 0);
            this.CompareToolControlGroup.Name = "CompareToolControlGroup";
            this.CompareToolControlGroup.Size = new System.Drawing.Size(697, 421);
            this.CompareToolControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CompareToolControlGroup.Text = "CompareToolControlGroup";
            this.CompareToolControlGroup.TextVisible = false;
            // 
            // ItemForBottomSpace
            // 
            this.ItemForBottomSpace.CustomizationFormText = "emptySpaceItem1";
            this.ItemForBottomSpace.Location = new System.Drawing.Point(10, 386);
            this.ItemForBottomSpace.MinSize = new System.Drawing.Size(110, 30);
            this.ItemForBottomSpace.Name = "ItemForBottomSpace";
            this.ItemForBottomSpace.Size = new System.Drawing.Size(491, 33);
            this.ItemForBottomSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBottomSpace.Text = "ItemForBottomSpace";
            this.ItemForBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForWorkspaceTree
            // 
            this.ItemForWorkspaceTree.Control = this.workspaceTree;
            this.ItemForWorkspaceTree.CustomizationFormText = "layoutControlItem1";
            this.ItemForWorkspaceTree.Location = new System.Drawing.Point(319, 84);
            this.ItemForWorkspaceTree.MinSize = new System.Drawing.Size(111, 31);
            this.ItemForWorkspaceTree.Name = "ItemForWorkspaceTree";
            this.ItemForWorkspaceTree.Size = new System.Drawing.Size(376, 229);
            this.ItemForWorkspaceTree.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForWorkspaceTree.Text = "ItemForWorkspaceTree";
            this.ItemForWorkspaceTree.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForWorkspaceTree.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForWorkspaceTree.TextToControlDistance = 0;
            this.ItemForWorkspaceTree.TextVisible = false;
            // 
            // ItemForOKButton
            // 
            this.ItemForOKButton.Control = this.OKButton;
            this.ItemForOKButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForOKButton.Location = new System.Drawing.Point(583, 386);
            this.ItemForOKButton.MaxSize = new System.Drawing.Size(112, 33);
            this.ItemForOKButton.MinSize = new System.Drawing.Size(112, 33);
            this.ItemForOKButton.Name = "ItemForOKButton";
            this.ItemForOKButton.Size = new System.Drawing.Size(112, 33);
            this.ItemForOKButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForOKButton.Text = "ItemForOKButton";
            this.ItemForOKButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForOKButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOKButton.TextToControlDistance = 0;
            this.ItemForOKButton.TextVisible = false;
            // 
            // ItemForCancelButton
            // 
            this.ItemForCancelButton.Control = this.CancelButton;
            this.ItemForCancelButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForCancelButton.Location = new System.Drawing.Point(501, 386);
            this.ItemForCancelButton.MaxSize = new System.Drawing.Size(82, 33);
            this.ItemForCancelButton.MinSize = new System.Drawing.Size(82, 33);
            this.ItemForCancelButton.Name = "ItemForCancelButton";
            this.ItemForCancelButton.Size = new System.Drawing.Size(82, 33);
            this.ItemForCancelButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancelButton.Text = "ItemForCancelButton";
            this.ItemForCancelButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancelButton.TextToControlDistance = 0;
            this.ItemForCancelButton.TextVisible = false;
            // 
            // ItemForLeftBottomSpace
            // 
            this.ItemForLeftBottomSpace.CustomizationFormText = "emptySpaceItem2";
            this.ItemForLeftBottomSpace.Location = new System.Drawing.Point(10, 117);
            this.ItemForLeftBottomSpace.Name = "ItemForLeftBottomSpace";
            this.ItemForLeftBottomSpace.Size = new System.Drawing.Size(299, 269);
            this.ItemForLeftBottomSpace.Text = "ItemForLeftBottomSpace";
            this.ItemForLeftBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForLocalPath
            // 
            this.ItemForLocalPath.Control = this.LocalPathTextEdit;
            this.ItemForLocalPath.CustomizationFormText = "Select local directory";
            this.ItemForLocalPath.Location = new System.Drawing.Point(10, 84);
            this.ItemForLocalPath.Name = "ItemForLocalPath";
            this.ItemForLocalPath.Size = new System.Drawing.Size(212, 33);
            this.ItemForLocalPath.Text = "Select local directory";
            this.ItemForLocalPath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLocalPath.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLocalPath.TextToControlDistance = 0;
            this.ItemForLocalPath.TextVisible = false;
            // 
            // ItemForExchangeFolder
            // 
            this.ItemForExchangeFolder.Control = this.ExchangeFolderLabel;
            this.ItemForExchangeFolder.CustomizationFormText = "layoutControlItem5";
            this.ItemForExchangeFolder.Location = new System.Drawing.Point(319, 58);
            this.ItemForExchangeFolder.MinSize = new System.Drawing.Size(121, 24);
            this.ItemForExchangeFolder.Name = "ItemForExchangeFolder";
            this.ItemForExchangeFolder.Size = new System.Drawing.Size(376, 26);
            this.ItemForExchangeFolder.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExchangeFolder.Text = "ItemForExchangeFolder";
            this.ItemForExchangeFolder.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForExchangeFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeFolder.TextToControlDistance = 0;
            this.ItemForExchangeFolder.TextVisible = false;
            // 
            // ItemForTopEmptySpace
            // 
            this.ItemForTopEmptySpace.CustomizationFormText = "emptySpaceItem3";
            this.ItemForTopEmptySpace.Location = new System.Drawing.Point(10, 0);
            this.ItemForTopEmptySpace.Name = "ItemForTopEmptySpace";
            this.ItemForTopEmptySpace.Size = new System.Drawing.Size(685, 10);
            this.ItemForTopEmptySpace.Text = "ItemForTopEmptySpace";
            this.ItemForTopEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForCompareTypeRadioGroup
            // 
            this.ItemForCompareTypeRadioGroup.Control = this.ComparisionTypeRadioGroup;
            this.ItemForCompareTypeRadioGroup.CustomizationFormText = "layoutControlItem6";
            this.ItemForCompareTypeRadioGroup.Location = new System.Drawing.Point(319, 337);
            this.ItemForCompareTypeRadioGroup.MinSize = new System.Drawing.Size(61, 49);
            this.ItemForCompareTypeRadioGroup.Name = "ItemForCompareTypeRadioGroup";
            this.ItemForCompareTypeRadioGroup.Size = new System.Drawing.Size(173, 49);
            this.ItemForCompareTypeRadioGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCompareTypeRadioGroup.Text = "ItemForCompareTypeRadioGroup";
            this.ItemForCompareTypeRadioGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCompareTypeRadioGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCompareTypeRadioGroup.TextToControlDistance = 0;
            this.ItemForCompareTypeRadioGroup.TextVisible = false;
            // 
            // ItemForComparisionTypeLabel
            // 
            this.ItemForComparisionTypeLabel.Control = this.ComparisionTypeLabel;
            this.ItemForComparisionTypeLabel.CustomizationFormText = "layoutControlItem7";
            this.ItemForComparisionTypeLabel.Location = new System.Drawing.Point(319, 313);
            this.ItemForComparisionTypeLabel.MinSize = new System.Drawing.Size(217, 24);
            this.ItemForComparisionTypeLabel.Name = "ItemForComparisionTypeLabel";
            this.ItemForComparisionTypeLabel.Size = new System.Drawing.Size(376, 24);
            this.ItemForComparisionTypeLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForComparisionTypeLabel.Text = "ItemForComparisionTypeLabel";
            this.ItemForComparisionTypeLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForComparisionTypeLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForComparisionTypeLabel.TextToControlDistance = 0;
            this.ItemForComparisionTypeLabel.TextVisible = false;
            // 
            // ItemForLocalDirectoryLabel
            // 
            this.ItemForLocalDirectoryLabel.Control = this.LocalDirectoryLabel;
            this.ItemForLocalDirectoryLabel.CustomizationFormText = "layoutControlItem4";
            this.ItemForLocalDirectoryLabel.Location = new System.Drawing.Point(10, 58);
            this.ItemForLocalDirectoryLabel.MinSize = new System.Drawing.Size(110, 24);
            this.ItemForLocalDirectoryLabel.Name = "ItemForLocalDirectoryLabel";
            this.ItemForLocalDirectoryLabel.Size = new System.Drawing.Size(299, 26);
            this.ItemForLocalDirectoryLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForLocalDirectoryLabel.Text = "ItemForLocalDirectoryLabel";
            this.ItemForLocalDirectoryLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForLocalDirectoryLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLocalDirectoryLabel.TextToControlDistance = 0;
            this.ItemForLocalDirectoryLabel.TextVisible = false;
            // 
            // ItemForMiddleEmptySpace
            // 
            this.ItemForMiddleEmptySpace.CustomizationFormText = "emptySpaceItem6";
            this.ItemForMiddleEmptySpace.Location = new System.Drawing.Point(309, 58);
            this.ItemForMiddleEmptySpace.Name = "ItemForMiddleEmptySpace";
            this.ItemForMiddleEmptySpace.Size = new System.Drawing.Size(10, 328);
            this.ItemForMiddleEmptySpace.Text = "ItemForMiddleEmptySpace";
            this.ItemForMiddleEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForLeftSpace
            // 
            this.ItemForLeftSpace.CustomizationFormText = "emptySpaceItem7";
            this.ItemForLeftSpace.Location = new System.Drawing.Point(0, 0);
            this.ItemForLeftSpace.Name = "ItemForLeftSpace";
            this.ItemForLeftSpace.Size = new System.Drawing.Size(10, 419);
            this.ItemForLeftSpace.Text = "ItemForLeftSpace";
            this.ItemForLeftSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ComparisonHelpLabel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(10, 10);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(31, 31);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(685, 48);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // ItemForEmptySpaceMiddleLower
            // 
            this.ItemForEmptySpaceMiddleLower.CustomizationFormText = "emptySpaceItem4";
            this.ItemForEmptySpaceMiddleLower.Location = new System.Drawing.Point(492, 337);
            this.ItemForEmptySpaceMiddleLower.MinSize = new System.Drawing.Size(110, 30);
            this.ItemForEmptySpaceMiddleLower.Name = "ItemForEmptySpaceMiddleLower";
            this.ItemForEmptySpaceMiddleLower.Size = new System.Drawing.Size(203, 49);
            this.ItemForEmptySpaceMiddleLower.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEmptySpaceMiddleLower.Text = "ItemForEmptySpaceMiddleLower";
            this.ItemForEmptySpaceMiddleLower.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForBrowseButton
            // 
            this.ItemForBrowseButton.Control = this.browseButton;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem3";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(222, 84);
            this.ItemForBrowseButton.MaxSize = new System.Drawing.Size(87, 33);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(87, 33);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(87, 33);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.Text = "ItemForBrowseButton";
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextToControlDistance = 0;
            this.ItemForBrowseButton.TextVisible = false;
            // 
            // UploadComparisionView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 421);
            this.Controls.Add(this.UploadComparisonLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(705, 455);
            this.Name = "UploadComparisionView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Comparison Report";
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadComparisonLayout)).EndInit();
            this.UploadComparisonLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LocalPathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComparisionTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompareToolControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLeftBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTopEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCompareTypeRadioGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForComparisionTypeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalDirectoryLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMiddleEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLeftSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpaceMiddleLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
