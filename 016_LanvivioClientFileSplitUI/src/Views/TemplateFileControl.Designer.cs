using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class TemplateFileControl
    {
        private System.ComponentModel.IContainer components = null;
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
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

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
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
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
            this.templateViewLayoutControl.Size = new System.Drawing.Size(359, 416);
            this.templateViewLayoutControl.TabIndex = 0;
            this.templateViewLayoutControl.Text = "templateViewLayoutControl";
            // 
            // DelimiterHintLabel
            // 
            this.DelimiterHintLabel.Location = new System.Drawing.Point(30, 253);
            this.DelimiterHintLabel.Name = "DelimiterHintLabel";
            this.DelimiterHintLabel.Size = new System.Drawing.Size(315, 14);
            this.DelimiterHintLabel.StyleController = this.templateViewLayoutControl;
            this.DelimiterHintLabel.TabIndex = 17;
            this.DelimiterHintLabel.Text = "we will split the file at locations when the delimiter string exists.";
            // 
            // DelimiterTextEdit
            // 
            this.DelimiterTextEdit.Location = new System.Drawing.Point(30, 230);
            this.DelimiterTextEdit.Name = "DelimiterTextEdit";
            this.DelimiterTextEdit.Properties.MaxLength = 50;
            this.DelimiterTextEdit.Size = new System.Drawing.Size(304, 20);
            this.DelimiterTextEdit.StyleController = this.templateViewLayoutControl;
            this.DelimiterTextEdit.TabIndex = 16;
            this.DelimiterTextEdit.EditValueChanged += new System.EventHandler(this.DelimiterTextEdit_EditValueChanged);
            this.DelimiterTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DelimiterTextEdit_EditValueChanging);
            this.DelimiterTextEdit.Click += new System.EventHandler(this.DelimiterTextEdit_Click);
            this.DelimiterTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DelimiterTextEdit_KeyPress);
            this.DelimiterTextEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelimiterTextEdit_KeyUp);
            this.DelimiterTextEdit.Leave += new System.EventHandler(this.DelimiterTextEdit_Leave);
            // 
            // VariableLengthCheckEdit
            // 
            this.VariableLengthCheckEdit.Location = new System.Drawing.Point(10, 210);
            this.VariableLengthCheckEdit.Name = "VariableLengthCheckEdit";
            this.VariableLengthCheckEdit.Properties.Caption = "different length pages";
            this.VariableLengthCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.VariableLengthCheckEdit.Properties.RadioGroupIndex = 1;
            this.VariableLengthCheckEdit.Size = new System.Drawing.Size(339, 20);
            this.VariableLengthCheckEdit.StyleController = this.templateViewLayoutControl;
            this.VariableLengthCheckEdit.TabIndex = 15;
            this.VariableLengthCheckEdit.TabStop = false;
            this.VariableLengthCheckEdit.CheckedChanged += new System.EventHandler(this.VariableLengthCheckEdit_CheckedChanged);
            // 
            // EqualPagesCheckEdit
            // 
            this.EqualPagesCheckEdit.Location = new System.Drawing.Point(10, 132);
            this.EqualPagesCheckEdit.Name = "EqualPagesCheckEdit";
            this.EqualPagesCheckEdit.Properties.Caption = "equal pages";
            this.EqualPagesCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EqualPagesCheckEdit.Properties.RadioGroupIndex = 0;
            this.EqualPagesCheckEdit.Size = new System.Drawing.Size(339, 20);
            this.EqualPagesCheckEdit.StyleController = this.templateViewLayoutControl;
            this.EqualPagesCheckEdit.TabIndex = 14;
            this.EqualPagesCheckEdit.TabStop = false;
            this.EqualPagesCheckEdit.CheckedChanged += new System.EventHandler(this.EqualPagesCheckEdit_CheckedChanged);
            // 
            // LearnMoreLinkEdit
            // 
            this.LearnMoreLinkEdit.EditValue = "learn more";
            this.LearnMoreLinkEdit.Location = new System.Drawing.Point(149, 112);
            this.LearnMoreLinkEdit.Name = "LearnMoreLinkEdit";
            this.LearnMoreLinkEdit.Properties.AllowFocused = false;
            this.LearnMoreLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LearnMoreLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.LearnMoreLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LearnMoreLinkEdit.Size = new System.Drawing.Size(198, 18);
            this.LearnMoreLinkEdit.StyleController = this.templateViewLayoutControl;
            this.LearnMoreLinkEdit.TabIndex = 13;
            this.LearnMoreLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LearnMoreLinkEdit_OpenLink);
            // 
            // GenerateExcelHyperlinkEdit
            // 
            this.GenerateExcelHyperlinkEdit.EditValue = Resources.TV_SplitHint;
            this.GenerateExcelHyperlinkEdit.Location = new System.Drawing.Point(48, 291);
            this.GenerateExcelHyperlinkEdit.Name = "GenerateExcelHyperlinkEdit";
            this.GenerateExcelHyperlinkEdit.Properties.AllowFocused = false;
            this.GenerateExcelHyperlinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.GenerateExcelHyperlinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.GenerateExcelHyperlinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GenerateExcelHyperlinkEdit.Size = new System.Drawing.Size(287, 18);
            this.GenerateExcelHyperlinkEdit.StyleController = this.templateViewLayoutControl;
            this.GenerateExcelHyperlinkEdit.TabIndex = 12;
            this.GenerateExcelHyperlinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.GenerateExcelHyperlinkEdit_OpenLink);
            // 
            // FileCountLabel
            // 
            this.FileCountLabel.Location = new System.Drawing.Point(114, 60);
            this.FileCountLabel.Name = "FileCountLabel";
            this.FileCountLabel.Size = new System.Drawing.Size(233, 13);
            this.FileCountLabel.StyleController = this.templateViewLayoutControl;
            this.FileCountLabel.TabIndex = 11;
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 60);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(98, 13);
            this.fileLabel.StyleController = this.templateViewLayoutControl;
            this.fileLabel.TabIndex = 10;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Appearance.Options.UseTextOptions = true;
            this.fileNameLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fileNameLabel.AutoEllipsis = true;
            this.fileNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateFileBindingSource, "FilePath", true));
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.templateFileBindingSource, "FilePath", true));
            this.fileNameLabel.Location = new System.Drawing.Point(12, 77);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(335, 1);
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
            this.pagesComboBox.Location = new System.Drawing.Point(212, 178);
            this.pagesComboBox.Name = "pagesComboBox";
            this.pagesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pagesComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pagesComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pagesComboBox.Properties.IsFloatValue = false;
            this.pagesComboBox.Properties.Mask.EditMask = "N00";
            this.pagesComboBox.Size = new System.Drawing.Size(58, 20);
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
            this.startPageComboBox.Location = new System.Drawing.Point(212, 154);
            this.startPageComboBox.Name = "startPageComboBox";
            this.startPageComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startPageComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.startPageComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.startPageComboBox.Properties.IsFloatValue = false;
            this.startPageComboBox.Properties.Mask.EditMask = "N00";
            this.startPageComboBox.Size = new System.Drawing.Size(58, 20);
            this.startPageComboBox.StyleController = this.templateViewLayoutControl;
            this.startPageComboBox.TabIndex = 7;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(279, 29);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(68, 22);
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
            this.templatePathTextEdit.Location = new System.Drawing.Point(12, 29);
            this.templatePathTextEdit.Name = "templatePathTextEdit";
            this.templatePathTextEdit.Size = new System.Drawing.Size(263, 20);
            this.templatePathTextEdit.StyleController = this.templateViewLayoutControl;
            this.templatePathTextEdit.TabIndex = 5;
            // 
            // templateHeaderLabel
            // 
            this.templateHeaderLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.templateHeaderLabel.Appearance.Options.UseFont = true;
            this.templateHeaderLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.templateHeaderLabel.Location = new System.Drawing.Point(12, 12);
            this.templateHeaderLabel.Name = "templateHeaderLabel";
            this.templateHeaderLabel.Size = new System.Drawing.Size(335, 13);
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
            this.templateSettingsLayoutGroup,
            this.GenerateExcelLayoutControlGroup,
            this.PDFDelimiterControlsGroup,
            this.emptySpaceItem3,
            this.fileNameLabelLayout,
            this.fileLabelLayout,
            this.ItemForFileCount});
            this.templateLayoutGroup.Name = "templateLayoutGroup";
            this.templateLayoutGroup.Size = new System.Drawing.Size(359, 416);
            this.templateLayoutGroup.TextVisible = false;
            // 
            // templatePathLayout
            // 
            this.templatePathLayout.Control = this.templatePathTextEdit;
            this.templatePathLayout.CustomizationFormText = Resources.TV_FileName;
            this.templatePathLayout.Location = new System.Drawing.Point(0, 17);
            this.templatePathLayout.MinSize = new System.Drawing.Size(61, 31);
            this.templatePathLayout.Name = "templatePathLayout";
            this.templatePathLayout.Size = new System.Drawing.Size(267, 31);
            this.templatePathLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.templatePathLayout.Text = Resources.TV_FileName;
            this.templatePathLayout.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.templatePathLayout.TextSize = new System.Drawing.Size(0, 0);
            this.templatePathLayout.TextVisible = false;
            // 
            // headerLayout
            // 
            this.headerLayout.Control = this.templateHeaderLabel;
            this.headerLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerLayout.CustomizationFormText = Resources.TV_WordHeader;
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.Size = new System.Drawing.Size(339, 17);
            this.headerLayout.Text = Resources.TV_WordHeader;
            this.headerLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLayout.TextSize = new System.Drawing.Size(0, 0);
            this.headerLayout.TextVisible = false;
            // 
            // browseLayout
            // 
            this.browseLayout.Control = this.browseButton;
            this.browseLayout.CustomizationFormText = "browseLayout";
            this.browseLayout.Location = new System.Drawing.Point(267, 17);
            this.browseLayout.Name = "browseLayout";
            this.browseLayout.Size = new System.Drawing.Size(72, 31);
            this.browseLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.browseLayout.TextSize = new System.Drawing.Size(0, 0);
            this.browseLayout.TextVisible = false;
            // 
            // fileLabelLayout
            // 
            this.fileLabelLayout.Control = this.fileLabel;
            this.fileLabelLayout.CustomizationFormText = "fileLabelLayout";
            this.fileLabelLayout.Location = new System.Drawing.Point(0, 48);
            this.fileLabelLayout.Name = "fileLabelLayout";
            this.fileLabelLayout.Size = new System.Drawing.Size(102, 17);
            this.fileLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fileLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.fileLabelLayout.TextVisible = false;
            // 
            // templateSettingsLayoutGroup
            // 
            this.templateSettingsLayoutGroup.CustomizationFormText = "templateSettingsLayoutGroup";
            this.templateSettingsLayoutGroup.GroupBordersVisible = false;
            this.templateSettingsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2});
            this.templateSettingsLayoutGroup.Location = new System.Drawing.Point(0, 313);
            this.templateSettingsLayoutGroup.Name = "templateSettingsLayoutGroup";
            this.templateSettingsLayoutGroup.Size = new System.Drawing.Size(339, 83);
            this.templateSettingsLayoutGroup.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 70);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(339, 30);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // fileNameLabelLayout
            // 
            this.fileNameLabelLayout.Control = this.fileNameLabel;
            this.fileNameLabelLayout.CustomizationFormText = "fileNameLabelLayout";
            this.fileNameLabelLayout.Location = new System.Drawing.Point(0, 65);
            this.fileNameLabelLayout.Name = "fileNameLabelLayout";
            this.fileNameLabelLayout.Size = new System.Drawing.Size(339, 5);
            this.fileNameLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fileNameLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.fileNameLabelLayout.TextVisible = false;
            // 
            // ItemForFileCount
            // 
            this.ItemForFileCount.Control = this.FileCountLabel;
            this.ItemForFileCount.CustomizationFormText = "ItemForFileCount";
            this.ItemForFileCount.Location = new System.Drawing.Point(102, 48);
            this.ItemForFileCount.Name = "ItemForFileCount";
            this.ItemForFileCount.Size = new System.Drawing.Size(237, 17);
            this.ItemForFileCount.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileCount.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFileCount.TextVisible = false;
            // 
            // GenerateExcelLayoutControlGroup
            // 
            this.GenerateExcelLayoutControlGroup.CustomizationFormText = "GenerateExcelLayoutControlGroup";
            this.GenerateExcelLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGenerateExcel});
            this.GenerateExcelLayoutControlGroup.Location = new System.Drawing.Point(0, 267);
            this.GenerateExcelLayoutControlGroup.Name = "GenerateExcelLayoutControlGroup";
            this.GenerateExcelLayoutControlGroup.Size = new System.Drawing.Size(339, 46);
            this.GenerateExcelLayoutControlGroup.TextVisible = false;
            // 
            // ItemForGenerateExcel
            // 
            this.ItemForGenerateExcel.Control = this.GenerateExcelHyperlinkEdit;
            this.ItemForGenerateExcel.CustomizationFormText = "ItemForGenerateExcel";
            this.ItemForGenerateExcel.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.ItemForGenerateExcel.ImageOptions.Image = Resources.ExcelDoc;
            this.ItemForGenerateExcel.Location = new System.Drawing.Point(0, 0);
            this.ItemForGenerateExcel.Name = "ItemForGenerateExcel";
            this.ItemForGenerateExcel.Size = new System.Drawing.Size(315, 22);
            this.ItemForGenerateExcel.Text = " ";
            this.ItemForGenerateExcel.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForGenerateExcel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGenerateExcel.TextSize = new System.Drawing.Size(24, 16);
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
            this.emptySpaceItem1,
            this.emptySpaceItem4});
            this.PDFDelimiterControlsGroup.Location = new System.Drawing.Point(0, 100);
            this.PDFDelimiterControlsGroup.Name = "PDFDelimiterControlsGroup";
            this.PDFDelimiterControlsGroup.Size = new System.Drawing.Size(339, 167);
            this.PDFDelimiterControlsGroup.TextVisible = false;
            this.PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForEqualPages
            // 
            this.ItemForEqualPages.Control = this.EqualPagesCheckEdit;
            this.ItemForEqualPages.CustomizationFormText = "layoutControlItem2";
            this.ItemForEqualPages.Location = new System.Drawing.Point(0, 22);
            this.ItemForEqualPages.Name = "ItemForEqualPages";
            this.ItemForEqualPages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForEqualPages.Size = new System.Drawing.Size(339, 20);
            this.ItemForEqualPages.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEqualPages.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEqualPages.TextVisible = false;
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.AllowHotTrack = false;
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new System.Drawing.Point(0, 42);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new System.Drawing.Size(15, 48);
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // startPageLayout
            // 
            this.startPageLayout.Control = this.startPageComboBox;
            this.startPageLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.startPageLayout.CustomizationFormText = Resources.TV_StartPage;
            this.startPageLayout.Location = new System.Drawing.Point(15, 42);
            this.startPageLayout.Name = "startPageLayout";
            this.startPageLayout.Size = new System.Drawing.Size(247, 24);
            this.startPageLayout.Text = Resources.TV_StartPage;
            this.startPageLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.startPageLayout.TextSize = new System.Drawing.Size(173, 13);
            // 
            // pagesInDocLayout
            // 
            this.pagesInDocLayout.Control = this.pagesComboBox;
            this.pagesInDocLayout.CustomizationFormText = Resources.TV_PagesInEachDocument;
            this.pagesInDocLayout.Location = new System.Drawing.Point(15, 66);
            this.pagesInDocLayout.Name = "pagesInDocLayout";
            this.pagesInDocLayout.Size = new System.Drawing.Size(247, 24);
            this.pagesInDocLayout.Text = Resources.TV_PagesInEachDocument;
            this.pagesInDocLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.pagesInDocLayout.TextSize = new System.Drawing.Size(173, 13);
            // 
            // rightEmptySpace
            // 
            this.rightEmptySpace.AllowHotTrack = false;
            this.rightEmptySpace.CustomizationFormText = "rightEmptySpace";
            this.rightEmptySpace.Location = new System.Drawing.Point(262, 42);
            this.rightEmptySpace.Name = "rightEmptySpace";
            this.rightEmptySpace.Size = new System.Drawing.Size(77, 48);
            this.rightEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForVariableLengthPages
            // 
            this.ItemForVariableLengthPages.Control = this.VariableLengthCheckEdit;
            this.ItemForVariableLengthPages.CustomizationFormText = "ItemForVariableLengthPages";
            this.ItemForVariableLengthPages.Location = new System.Drawing.Point(0, 100);
            this.ItemForVariableLengthPages.Name = "ItemForVariableLengthPages";
            this.ItemForVariableLengthPages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForVariableLengthPages.Size = new System.Drawing.Size(339, 20);
            this.ItemForVariableLengthPages.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForVariableLengthPages.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForVariableLengthPages.TextVisible = false;
            // 
            // ItemForDelimiterTextEdit
            // 
            this.ItemForDelimiterTextEdit.Control = this.DelimiterTextEdit;
            this.ItemForDelimiterTextEdit.CustomizationFormText = " ";
            this.ItemForDelimiterTextEdit.Location = new System.Drawing.Point(0, 120);
            this.ItemForDelimiterTextEdit.MaxSize = new System.Drawing.Size(0, 23);
            this.ItemForDelimiterTextEdit.MinSize = new System.Drawing.Size(66, 23);
            this.ItemForDelimiterTextEdit.Name = "ItemForDelimiterTextEdit";
            this.ItemForDelimiterTextEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 15, 0, 2);
            this.ItemForDelimiterTextEdit.Size = new System.Drawing.Size(339, 23);
            this.ItemForDelimiterTextEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDelimiterTextEdit.Text = " ";
            this.ItemForDelimiterTextEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDelimiterTextEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDelimiterTextEdit.TextVisible = false;
            // 
            // ItemForDelimeterHint
            // 
            this.ItemForDelimeterHint.Control = this.DelimiterHintLabel;
            this.ItemForDelimeterHint.CustomizationFormText = "layoutControlItem5";
            this.ItemForDelimeterHint.Location = new System.Drawing.Point(0, 143);
            this.ItemForDelimeterHint.MaxSize = new System.Drawing.Size(335, 14);
            this.ItemForDelimeterHint.MinSize = new System.Drawing.Size(335, 14);
            this.ItemForDelimeterHint.Name = "ItemForDelimeterHint";
            this.ItemForDelimeterHint.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 0, 0, 0);
            this.ItemForDelimeterHint.Size = new System.Drawing.Size(339, 14);
            this.ItemForDelimeterHint.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDelimeterHint.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDelimeterHint.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDelimeterHint.TextVisible = false;
            // 
            // ItemForLearnMore
            // 
            this.ItemForLearnMore.Control = this.LearnMoreLinkEdit;
            this.ItemForLearnMore.CustomizationFormText = "How should this file be split?";
            this.ItemForLearnMore.Location = new System.Drawing.Point(0, 0);
            this.ItemForLearnMore.Name = "ItemForLearnMore";
            this.ItemForLearnMore.Size = new System.Drawing.Size(339, 22);
            this.ItemForLearnMore.Text = "How should this file be split?";
            this.ItemForLearnMore.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForLearnMore.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLearnMore.TextSize = new System.Drawing.Size(134, 13);
            this.ItemForLearnMore.TextToControlDistance = 3;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 157);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(339, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(339, 83);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 90);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(339, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TemplateFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.templateViewLayoutControl);
            this.Name = "TemplateFileControl";
            this.Size = new System.Drawing.Size(359, 416);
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
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
