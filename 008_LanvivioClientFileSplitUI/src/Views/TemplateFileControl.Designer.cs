namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class TemplateFileControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.templateViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.DelimiterHintLabel = new DevExpress.XtraEditors.LabelControl();
            this.DelimiterTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.VariableLengthCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EqualPagesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.LearnMoreLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.GenerateExcelHyperlinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.FileCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.templateFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pagesComboBox = new DevExpress.XtraEditors.SpinEdit();
            this.startPageComboBox = new DevExpress.XtraEditors.SpinEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.templatePathTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.templateHeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.templateLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.templatePathLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.headerLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.browseLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.fileLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.templateSettingsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.fileNameLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFileCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.GenerateExcelLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForGenerateExcel = new DevExpress.XtraLayout.LayoutControlItem();
            this.PDFDelimiterControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForEqualPages = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.startPageLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.pagesInDocLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.rightEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForVariableLengthPages = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDelimiterTextEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDelimeterHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLearnMore = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.templateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.newNametoolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.templateViewLayoutControl)).BeginInit();
            this.templateViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariableLengthCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EqualPagesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LearnMoreLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateExcelHyperlinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateFileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPageComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatePathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatePathLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateSettingsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateExcelLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGenerateExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDFDelimiterControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEqualPages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPageLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesInDocLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForVariableLengthPages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelimiterTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelimeterHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLearnMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // templateViewLayoutControl
            // 
            this.templateViewLayoutControl.Controls.Add(this.DelimiterHintLabel);
            this.templateViewLayoutControl.Controls.Add(this.DelimiterTextEdit);
            this.templateViewLayoutControl.Controls.Add(this.VariableLengthCheckEdit);
            this.templateViewLayoutControl.Controls.Add(this.EqualPagesCheckEdit);
            this.templateViewLayoutControl.Controls.Add(this.LearnMoreLinkEdit);
            this.templateViewLayoutControl.Controls.Add(this.GenerateExcelHyperlinkEdit);
            this.templateViewLayoutControl.Controls.Add(this.FileCountLabel);
            this.templateViewLayoutControl.Controls.Add(this.fileLabel);
            this.templateViewLayoutControl.Controls.Add(this.fileNameLabel);
            this.templateViewLayoutControl.Controls.Add(this.pagesComboBox);
            this.templateViewLayoutControl.Controls.Add(this.startPageComboBox);
            this.templateViewLayoutControl.Controls.Add(this.browseButton);
            this.templateViewLayoutControl.Controls.Add(this.templatePathTextEdit);
            this.templateViewLayoutControl.Controls.Add(this.templateHeaderLabel);
            this.templateViewLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateViewLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.templateViewLayoutControl.Name = "templateViewLayoutControl";
            this.templateViewLayoutControl.Root = this.templateLayoutGroup;
            this.templateViewLayoutControl.Size = new System.Drawing.Size(337, 416);
            this.templateViewLayoutControl.TabIndex = 0;
            this.templateViewLayoutControl.Text = "templateViewLayoutControl";
            // 
            // DelimiterHintLabel
            // 
            this.DelimiterHintLabel.Location = new System.Drawing.Point(22, 213);
            this.DelimiterHintLabel.Name = "DelimiterHintLabel";
            this.DelimiterHintLabel.Size = new System.Drawing.Size(314, 13);
            this.DelimiterHintLabel.StyleController = this.templateViewLayoutControl;
            this.DelimiterHintLabel.TabIndex = 17;
            this.DelimiterHintLabel.Text = "we will split the file at locations when the delimiter string exists.";
            // 
            // DelimiterTextEdit
            // 
            this.DelimiterTextEdit.Location = new System.Drawing.Point(22, 190);
            this.DelimiterTextEdit.Name = "DelimiterTextEdit";
            this.DelimiterTextEdit.Properties.MaxLength = 50;
            this.DelimiterTextEdit.Size = new System.Drawing.Size(299, 20);
            this.DelimiterTextEdit.StyleController = this.templateViewLayoutControl;
            this.DelimiterTextEdit.TabIndex = 16;
            this.DelimiterTextEdit.EditValueChanged += new System.EventHandler(this.DelimiterTextEdit_EditValueChanged);
            this.DelimiterTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DelimiterTextEdit_EditValueChanging);
            this.DelimiterTextEdit.Leave += new System.EventHandler(this.DelimiterTextEdit_Leave);
            this.DelimiterTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DelimiterTextEdit_KeyPress);
            this.DelimiterTextEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelimiterTextEdit_KeyUp);
            this.DelimiterTextEdit.Click += new System.EventHandler(this.DelimiterTextEdit_Click);
            // 
            // VariableLengthCheckEdit
            // 
            this.VariableLengthCheckEdit.Location = new System.Drawing.Point(2, 170);
            this.VariableLengthCheckEdit.Name = "VariableLengthCheckEdit";
            this.VariableLengthCheckEdit.Properties.Caption = "different length pages";
            this.VariableLengthCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.VariableLengthCheckEdit.Properties.RadioGroupIndex = 1;
            this.VariableLengthCheckEdit.Size = new System.Drawing.Size(334, 19);
            this.VariableLengthCheckEdit.StyleController = this.templateViewLayoutControl;
            this.VariableLengthCheckEdit.TabIndex = 15;
            this.VariableLengthCheckEdit.TabStop = false;
            this.VariableLengthCheckEdit.CheckedChanged += new System.EventHandler(this.VariableLengthCheckEdit_CheckedChanged);
            // 
            // EqualPagesCheckEdit
            // 
            this.EqualPagesCheckEdit.Location = new System.Drawing.Point(2, 88);
            this.EqualPagesCheckEdit.Name = "EqualPagesCheckEdit";
            this.EqualPagesCheckEdit.Properties.Caption = "equal pages";
            this.EqualPagesCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EqualPagesCheckEdit.Properties.RadioGroupIndex = 0;
            this.EqualPagesCheckEdit.Size = new System.Drawing.Size(334, 19);
            this.EqualPagesCheckEdit.StyleController = this.templateViewLayoutControl;
            this.EqualPagesCheckEdit.TabIndex = 14;
            this.EqualPagesCheckEdit.TabStop = false;
            this.EqualPagesCheckEdit.CheckedChanged += new System.EventHandler(this.EqualPagesCheckEdit_CheckedChanged);
            // 
            // LearnMoreLinkEdit
            // 
            this.LearnMoreLinkEdit.EditValue = "learn more";
            this.LearnMoreLinkEdit.Location = new System.Drawing.Point(144, 64);
            this.LearnMoreLinkEdit.Name = "LearnMoreLinkEdit";
            this.LearnMoreLinkEdit.Properties.AllowFocused = false;
            this.LearnMoreLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LearnMoreLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.LearnMoreLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LearnMoreLinkEdit.Size = new System.Drawing.Size(187, 18);
            this.LearnMoreLinkEdit.StyleController = this.templateViewLayoutControl;
            this.LearnMoreLinkEdit.TabIndex = 13;
            this.LearnMoreLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LearnMoreLinkEdit_OpenLink);
            // 
            // GenerateExcelHyperlinkEdit
            // 
            this.GenerateExcelHyperlinkEdit.EditValue = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_SplitHint;
            this.GenerateExcelHyperlinkEdit.Location = new System.Drawing.Point(34, 312);
            this.GenerateExcelHyperlinkEdit.Name = "GenerateExcelHyperlinkEdit";
            this.GenerateExcelHyperlinkEdit.Properties.AllowFocused = false;
            this.GenerateExcelHyperlinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.GenerateExcelHyperlinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.GenerateExcelHyperlinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GenerateExcelHyperlinkEdit.Size = new System.Drawing.Size(294, 18);
            this.GenerateExcelHyperlinkEdit.StyleController = this.templateViewLayoutControl;
            this.GenerateExcelHyperlinkEdit.TabIndex = 12;
            this.GenerateExcelHyperlinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.GenerateExcelHyperlinkEdit_OpenLink);
            // 
            // FileCountLabel
            // 
            this.FileCountLabel.Location = new System.Drawing.Point(87, 242);
            this.FileCountLabel.Name = "FileCountLabel";
            this.FileCountLabel.Size = new System.Drawing.Size(244, 13);
            this.FileCountLabel.StyleController = this.templateViewLayoutControl;
            this.FileCountLabel.TabIndex = 11;
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(7, 242);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(69, 13);
            this.fileLabel.StyleController = this.templateViewLayoutControl;
            this.fileLabel.TabIndex = 10;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Appearance.Options.UseTextOptions = true;
            this.fileNameLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.fileNameLabel.AutoEllipsis = true;
            this.fileNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateFileBindingSource, "FilePath", true));
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.templateFileBindingSource, "FilePath", true));
            this.fileNameLabel.Location = new System.Drawing.Point(7, 266);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(324, 32);
            this.fileNameLabel.StyleController = this.templateViewLayoutControl;
            this.fileNameLabel.TabIndex = 9;
            // 
            // templateFileBindingSource
            // 
            this.templateFileBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.TemplateFileUIObject);
            // 
            // pagesComboBox
            // 
            this.pagesComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateFileBindingSource, "PagesInEachDocument", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this.pagesComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateFileBindingSource, "PagesInEachDocument", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pagesComboBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pagesComboBox.Location = new System.Drawing.Point(200, 144);
            this.pagesComboBox.Name = "pagesComboBox";
            this.pagesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pagesComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pagesComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pagesComboBox.Properties.IsFloatValue = false;
            this.pagesComboBox.Properties.Mask.EditMask = "N00";
            this.pagesComboBox.Size = new System.Drawing.Size(55, 20);
            this.pagesComboBox.StyleController = this.templateViewLayoutControl;
            this.pagesComboBox.TabIndex = 8;
            // 
            // startPageComboBox
            // 
            this.startPageComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateFileBindingSource, "FirstPage", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this.startPageComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateFileBindingSource, "FirstPage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.startPageComboBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.startPageComboBox.Location = new System.Drawing.Point(200, 113);
            this.startPageComboBox.Name = "startPageComboBox";
            this.startPageComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startPageComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.startPageComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.startPageComboBox.Properties.IsFloatValue = false;
            this.startPageComboBox.Properties.Mask.EditMask = "N00";
            this.startPageComboBox.Size = new System.Drawing.Size(55, 20);
            this.startPageComboBox.StyleController = this.templateViewLayoutControl;
            this.startPageComboBox.TabIndex = 7;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(271, 31);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(60, 22);
            this.browseButton.StyleController = this.templateViewLayoutControl;
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // templatePathTextEdit
            // 
            this.templatePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateFileBindingSource, "FilePath", true));
            this.templatePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateFileBindingSource, "FilePath", true));
            this.templatePathTextEdit.EnterMoveNextControl = true;
            this.templatePathTextEdit.Location = new System.Drawing.Point(7, 31);
            this.templatePathTextEdit.Name = "templatePathTextEdit";
            this.templatePathTextEdit.Size = new System.Drawing.Size(253, 20);
            this.templatePathTextEdit.StyleController = this.templateViewLayoutControl;
            this.templatePathTextEdit.TabIndex = 5;
            // 
            // templateHeaderLabel
            // 
            this.templateHeaderLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.templateHeaderLabel.Location = new System.Drawing.Point(7, 7);
            this.templateHeaderLabel.Name = "templateHeaderLabel";
            this.templateHeaderLabel.Size = new System.Drawing.Size(324, 13);
            this.templateHeaderLabel.StyleController = this.templateViewLayoutControl;
            this.templateHeaderLabel.TabIndex = 4;
            // 
            // templateLayoutGroup
            // 
            this.templateLayoutGroup.CustomizationFormText = "templateLayoutGroup";
            this.templateLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.templatePathLayout,
            this.headerLayout,
            this.browseLayout,
            this.fileLabelLayout,
            this.templateSettingsLayoutGroup,
            this.fileNameLabelLayout,
            this.ItemForFileCount,
            this.GenerateExcelLayoutControlGroup,
            this.PDFDelimiterControlsGroup});
            this.templateLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.templateLayoutGroup.Name = "templateLayoutGroup";
            this.templateLayoutGroup.Size = new System.Drawing.Size(337, 416);
            this.templateLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.templateLayoutGroup.Text = "templateLayoutGroup";
            this.templateLayoutGroup.TextVisible = false;
            // 
            // templatePathLayout
            // 
            this.templatePathLayout.Control = this.templatePathTextEdit;
            this.templatePathLayout.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_FileName;
            this.templatePathLayout.Location = new System.Drawing.Point(0, 24);
            this.templatePathLayout.MinSize = new System.Drawing.Size(61, 31);
            this.templatePathLayout.Name = "templatePathLayout";
            this.templatePathLayout.Size = new System.Drawing.Size(264, 33);
            this.templatePathLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.templatePathLayout.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_FileName;
            this.templatePathLayout.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.templatePathLayout.TextSize = new System.Drawing.Size(0, 0);
            this.templatePathLayout.TextToControlDistance = 0;
            this.templatePathLayout.TextVisible = false;
            // 
            // headerLayout
            // 
            this.headerLayout.Control = this.templateHeaderLabel;
            this.headerLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerLayout.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_WordHeader;
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.Size = new System.Drawing.Size(335, 24);
            this.headerLayout.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_WordHeader;
            this.headerLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLayout.TextSize = new System.Drawing.Size(0, 0);
            this.headerLayout.TextToControlDistance = 0;
            this.headerLayout.TextVisible = false;
            // 
            // browseLayout
            // 
            this.browseLayout.Control = this.browseButton;
            this.browseLayout.CustomizationFormText = "browseLayout";
            this.browseLayout.Location = new System.Drawing.Point(264, 24);
            this.browseLayout.MaxSize = new System.Drawing.Size(71, 33);
            this.browseLayout.MinSize = new System.Drawing.Size(71, 33);
            this.browseLayout.Name = "browseLayout";
            this.browseLayout.Size = new System.Drawing.Size(71, 33);
            this.browseLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.browseLayout.Text = "browseLayout";
            this.browseLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.browseLayout.TextSize = new System.Drawing.Size(0, 0);
            this.browseLayout.TextToControlDistance = 0;
            this.browseLayout.TextVisible = false;
            // 
            // fileLabelLayout
            // 
            this.fileLabelLayout.Control = this.fileLabel;
            this.fileLabelLayout.CustomizationFormText = "fileLabelLayout";
            this.fileLabelLayout.Location = new System.Drawing.Point(0, 235);
            this.fileLabelLayout.MaxSize = new System.Drawing.Size(80, 24);
            this.fileLabelLayout.MinSize = new System.Drawing.Size(80, 24);
            this.fileLabelLayout.Name = "fileLabelLayout";
            this.fileLabelLayout.Size = new System.Drawing.Size(80, 24);
            this.fileLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.fileLabelLayout.Text = "fileLabelLayout";
            this.fileLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fileLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.fileLabelLayout.TextToControlDistance = 0;
            this.fileLabelLayout.TextVisible = false;
            // 
            // templateSettingsLayoutGroup
            // 
            this.templateSettingsLayoutGroup.CustomizationFormText = "templateSettingsLayoutGroup";
            this.templateSettingsLayoutGroup.GroupBordersVisible = false;
            this.templateSettingsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3});
            this.templateSettingsLayoutGroup.Location = new System.Drawing.Point(0, 337);
            this.templateSettingsLayoutGroup.Name = "templateSettingsLayoutGroup";
            this.templateSettingsLayoutGroup.Size = new System.Drawing.Size(335, 77);
            this.templateSettingsLayoutGroup.Text = "templateSettingsLayoutGroup";
            this.templateSettingsLayoutGroup.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(335, 77);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // fileNameLabelLayout
            // 
            this.fileNameLabelLayout.Control = this.fileNameLabel;
            this.fileNameLabelLayout.CustomizationFormText = "fileNameLabelLayout";
            this.fileNameLabelLayout.Location = new System.Drawing.Point(0, 259);
            this.fileNameLabelLayout.Name = "fileNameLabelLayout";
            this.fileNameLabelLayout.Size = new System.Drawing.Size(335, 43);
            this.fileNameLabelLayout.Text = "fileNameLabelLayout";
            this.fileNameLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fileNameLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.fileNameLabelLayout.TextToControlDistance = 0;
            this.fileNameLabelLayout.TextVisible = false;
            // 
            // ItemForFileCount
            // 
            this.ItemForFileCount.Control = this.FileCountLabel;
            this.ItemForFileCount.CustomizationFormText = "ItemForFileCount";
            this.ItemForFileCount.Location = new System.Drawing.Point(80, 235);
            this.ItemForFileCount.MaxSize = new System.Drawing.Size(0, 24);
            this.ItemForFileCount.MinSize = new System.Drawing.Size(11, 24);
            this.ItemForFileCount.Name = "ItemForFileCount";
            this.ItemForFileCount.Size = new System.Drawing.Size(255, 24);
            this.ItemForFileCount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForFileCount.Text = "ItemForFileCount";
            this.ItemForFileCount.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileCount.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFileCount.TextToControlDistance = 0;
            this.ItemForFileCount.TextVisible = false;
            // 
            // GenerateExcelLayoutControlGroup
            // 
            this.GenerateExcelLayoutControlGroup.CustomizationFormText = "GenerateExcelLayoutControlGroup";
            this.GenerateExcelLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGenerateExcel});
            this.GenerateExcelLayoutControlGroup.Location = new System.Drawing.Point(0, 302);
            this.GenerateExcelLayoutControlGroup.Name = "GenerateExcelLayoutControlGroup";
            this.GenerateExcelLayoutControlGroup.Size = new System.Drawing.Size(335, 35);
            this.GenerateExcelLayoutControlGroup.Text = "GenerateExcelLayoutControlGroup";
            this.GenerateExcelLayoutControlGroup.TextVisible = false;
            // 
            // ItemForGenerateExcel
            // 
            this.ItemForGenerateExcel.Control = this.GenerateExcelHyperlinkEdit;
            this.ItemForGenerateExcel.CustomizationFormText = "ItemForGenerateExcel";
            this.ItemForGenerateExcel.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.ItemForGenerateExcel.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.ItemForGenerateExcel.Location = new System.Drawing.Point(0, 0);
            this.ItemForGenerateExcel.Name = "ItemForGenerateExcel";
            this.ItemForGenerateExcel.Size = new System.Drawing.Size(329, 29);
            this.ItemForGenerateExcel.Text = " ";
            this.ItemForGenerateExcel.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForGenerateExcel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGenerateExcel.TextSize = new System.Drawing.Size(24, 0);
            this.ItemForGenerateExcel.TextToControlDistance = 0;
            // 
            // PDFDelimiterControlsGroup
            // 
            this.PDFDelimiterControlsGroup.CustomizationFormText = "PDFDelimiterControlsGroup";
            this.PDFDelimiterControlsGroup.GroupBordersVisible = false;
            this.PDFDelimiterControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForEqualPages,
            this.bottomEmptySpace,
            this.startPageLayout,
            this.pagesInDocLayout,
            this.rightEmptySpace,
            this.ItemForVariableLengthPages,
            this.ItemForDelimiterTextEdit,
            this.ItemForDelimeterHint,
            this.ItemForLearnMore,
            this.emptySpaceItem1});
            this.PDFDelimiterControlsGroup.Location = new System.Drawing.Point(0, 57);
            this.PDFDelimiterControlsGroup.Name = "PDFDelimiterControlsGroup";
            this.PDFDelimiterControlsGroup.Size = new System.Drawing.Size(335, 178);
            this.PDFDelimiterControlsGroup.Text = "PDFDelimiterControlsGroup";
            this.PDFDelimiterControlsGroup.TextVisible = false;
            this.PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForEqualPages
            // 
            this.ItemForEqualPages.Control = this.EqualPagesCheckEdit;
            this.ItemForEqualPages.CustomizationFormText = "layoutControlItem2";
            this.ItemForEqualPages.Location = new System.Drawing.Point(0, 29);
            this.ItemForEqualPages.Name = "ItemForEqualPages";
            this.ItemForEqualPages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForEqualPages.Size = new System.Drawing.Size(335, 20);
            this.ItemForEqualPages.Text = "ItemForEqualPages";
            this.ItemForEqualPages.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEqualPages.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEqualPages.TextToControlDistance = 0;
            this.ItemForEqualPages.TextVisible = false;
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new System.Drawing.Point(0, 49);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new System.Drawing.Size(15, 62);
            this.bottomEmptySpace.Text = "bottomEmptySpace";
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // startPageLayout
            // 
            this.startPageLayout.Control = this.startPageComboBox;
            this.startPageLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.startPageLayout.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_StartPage;
            this.startPageLayout.Location = new System.Drawing.Point(15, 49);
            this.startPageLayout.Name = "startPageLayout";
            this.startPageLayout.Size = new System.Drawing.Size(244, 31);
            this.startPageLayout.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_StartPage;
            this.startPageLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.startPageLayout.TextSize = new System.Drawing.Size(173, 20);
            // 
            // pagesInDocLayout
            // 
            this.pagesInDocLayout.Control = this.pagesComboBox;
            this.pagesInDocLayout.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_PagesInEachDocument;
            this.pagesInDocLayout.Location = new System.Drawing.Point(15, 80);
            this.pagesInDocLayout.Name = "pagesInDocLayout";
            this.pagesInDocLayout.Size = new System.Drawing.Size(244, 31);
            this.pagesInDocLayout.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_PagesInEachDocument;
            this.pagesInDocLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.pagesInDocLayout.TextSize = new System.Drawing.Size(173, 20);
            // 
            // rightEmptySpace
            // 
            this.rightEmptySpace.CustomizationFormText = "rightEmptySpace";
            this.rightEmptySpace.Location = new System.Drawing.Point(259, 49);
            this.rightEmptySpace.Name = "rightEmptySpace";
            this.rightEmptySpace.Size = new System.Drawing.Size(76, 62);
            this.rightEmptySpace.Text = "rightEmptySpace";
            this.rightEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForVariableLengthPages
            // 
            this.ItemForVariableLengthPages.Control = this.VariableLengthCheckEdit;
            this.ItemForVariableLengthPages.CustomizationFormText = "ItemForVariableLengthPages";
            this.ItemForVariableLengthPages.Location = new System.Drawing.Point(0, 111);
            this.ItemForVariableLengthPages.Name = "ItemForVariableLengthPages";
            this.ItemForVariableLengthPages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForVariableLengthPages.Size = new System.Drawing.Size(335, 20);
            this.ItemForVariableLengthPages.Text = "ItemForVariableLengthPages";
            this.ItemForVariableLengthPages.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForVariableLengthPages.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForVariableLengthPages.TextToControlDistance = 0;
            this.ItemForVariableLengthPages.TextVisible = false;
            // 
            // ItemForDelimiterTextEdit
            // 
            this.ItemForDelimiterTextEdit.Control = this.DelimiterTextEdit;
            this.ItemForDelimiterTextEdit.CustomizationFormText = " ";
            this.ItemForDelimiterTextEdit.Location = new System.Drawing.Point(0, 131);
            this.ItemForDelimiterTextEdit.MaxSize = new System.Drawing.Size(0, 23);
            this.ItemForDelimiterTextEdit.MinSize = new System.Drawing.Size(66, 23);
            this.ItemForDelimiterTextEdit.Name = "ItemForDelimiterTextEdit";
            this.ItemForDelimiterTextEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 15, 0, 2);
            this.ItemForDelimiterTextEdit.Size = new System.Drawing.Size(335, 23);
            this.ItemForDelimiterTextEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDelimiterTextEdit.Text = " ";
            this.ItemForDelimiterTextEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDelimiterTextEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDelimiterTextEdit.TextToControlDistance = 0;
            this.ItemForDelimiterTextEdit.TextVisible = false;
            // 
            // ItemForDelimeterHint
            // 
            this.ItemForDelimeterHint.Control = this.DelimiterHintLabel;
            this.ItemForDelimeterHint.CustomizationFormText = "layoutControlItem5";
            this.ItemForDelimeterHint.Location = new System.Drawing.Point(0, 154);
            this.ItemForDelimeterHint.MaxSize = new System.Drawing.Size(335, 14);
            this.ItemForDelimeterHint.MinSize = new System.Drawing.Size(335, 14);
            this.ItemForDelimeterHint.Name = "ItemForDelimeterHint";
            this.ItemForDelimeterHint.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 0, 0, 0);
            this.ItemForDelimeterHint.Size = new System.Drawing.Size(335, 14);
            this.ItemForDelimeterHint.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDelimeterHint.Text = "ItemForDelimeterHint";
            this.ItemForDelimeterHint.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDelimeterHint.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDelimeterHint.TextToControlDistance = 0;
            this.ItemForDelimeterHint.TextVisible = false;
            // 
            // ItemForLearnMore
            // 
            this.ItemForLearnMore.Control = this.LearnMoreLinkEdit;
            this.ItemForLearnMore.CustomizationFormText = "How should this file be split?";
            this.ItemForLearnMore.Location = new System.Drawing.Point(0, 0);
            this.ItemForLearnMore.Name = "ItemForLearnMore";
            this.ItemForLearnMore.Size = new System.Drawing.Size(335, 29);
            this.ItemForLearnMore.Text = "How should this file be split?";
            this.ItemForLearnMore.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForLearnMore.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLearnMore.TextSize = new System.Drawing.Size(134, 20);
            this.ItemForLearnMore.TextToControlDistance = 3;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 168);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(335, 10);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // newNametoolTipController
            // 
            this.newNametoolTipController.ImageIndex = 0;
            // 
            // TemplateFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.templateViewLayoutControl);
            this.Name = "TemplateFileControl";
            this.Size = new System.Drawing.Size(337, 416);
            this.newNametoolTipController.SetSuperTip(this, null);
            this.Load += new System.EventHandler(this.TemplateFileControl_Load);
            this.VisibleChanged += new System.EventHandler(this.TemplateFileControl_VisibleChanged);
            this.Leave += new System.EventHandler(this.TemplateFileControl_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.templateViewLayoutControl)).EndInit();
            this.templateViewLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariableLengthCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EqualPagesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LearnMoreLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateExcelHyperlinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateFileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPageComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatePathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatePathLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateSettingsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateExcelLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGenerateExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDFDelimiterControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEqualPages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPageLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesInDocLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForVariableLengthPages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelimiterTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelimeterHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLearnMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl templateViewLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup templateLayoutGroup;
        private DevExpress.XtraEditors.LabelControl templateHeaderLabel;
        private DevExpress.XtraLayout.LayoutControlItem headerLayout;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.TextEdit templatePathTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem templatePathLayout;
        private DevExpress.XtraLayout.LayoutControlItem browseLayout;
        private DevExpress.XtraEditors.SpinEdit pagesComboBox;
        private DevExpress.XtraEditors.SpinEdit startPageComboBox;
        private System.Windows.Forms.OpenFileDialog templateFileDialog;
        private System.Windows.Forms.BindingSource templateFileBindingSource;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraEditors.LabelControl fileNameLabel;
        private DevExpress.XtraLayout.LayoutControlItem fileLabelLayout;
        private DevExpress.XtraLayout.LayoutControlItem fileNameLabelLayout;
        private DevExpress.XtraLayout.LayoutControlGroup templateSettingsLayoutGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.LabelControl FileCountLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFileCount;
        private DevExpress.XtraEditors.HyperLinkEdit GenerateExcelHyperlinkEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGenerateExcel;
        private DevExpress.XtraLayout.LayoutControlGroup GenerateExcelLayoutControlGroup;
        private DevExpress.XtraEditors.HyperLinkEdit LearnMoreLinkEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLearnMore;
        private DevExpress.XtraEditors.LabelControl DelimiterHintLabel;
        private DevExpress.XtraEditors.TextEdit DelimiterTextEdit;
        private DevExpress.XtraEditors.CheckEdit VariableLengthCheckEdit;
        private DevExpress.XtraEditors.CheckEdit EqualPagesCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup PDFDelimiterControlsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEqualPages;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;
        private DevExpress.XtraLayout.LayoutControlItem startPageLayout;
        private DevExpress.XtraLayout.LayoutControlItem pagesInDocLayout;
        private DevExpress.XtraLayout.EmptySpaceItem rightEmptySpace;
        private DevExpress.XtraLayout.LayoutControlItem ItemForVariableLengthPages;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDelimiterTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDelimeterHint;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.Utils.ToolTipController newNametoolTipController;
    }
}
