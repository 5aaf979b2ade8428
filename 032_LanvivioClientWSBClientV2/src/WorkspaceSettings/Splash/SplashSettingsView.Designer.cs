namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
    partial class SplashSettingsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Footer.FooterImageControl SplashImageControl;
        private DevExpress.XtraEditors.ImageComboBoxEdit SpashOptionComboEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label OptionsLabel;
        private DevExpress.XtraLayout.LayoutControl SplashSettingLayoutControl;
        private DevExpress.XtraEditors.LabelControl PrivateNoteLabel;
        private DevExpress.XtraEditors.LabelControl PublicNoteLabel;
        private DevExpress.XtraEditors.LabelControl PublicNoteCharacterLimitLabel;
        private DevExpress.XtraEditors.LabelControl PrivateNoteCharacterLimitLabel;
        private DevExpress.XtraEditors.SimpleButton PreviewButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit PreviewTypeComboEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit SplashButtonTypeComboEdit;
        private DevExpress.XtraEditors.MemoEdit PublicNoteMemoEdit;
        private DevExpress.XtraEditors.MemoEdit PrivateNoteMemoEdit;
        private DevExpress.XtraLayout.LayoutControlGroup SplashLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemPublicNoteMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSplashButtonType;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPreviewType;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemAfterSplashButtonType;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemAfterPreviewButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPreviewButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemBelowPublicNote;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemBeforePublicNoteLimit;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemBelowPrivateNote;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemBeforePrivateNoteLimit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItemAfterPrivateNoteLimit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.LabelControl ButtonTypeLabel;
        private DevExpress.XtraEditors.LabelControl PreviewTypeLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForButtonTypeLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPreviewTypeLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;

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
            this.SpashOptionComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.OptionsLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SplashSettingLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.ButtonTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.PrivateNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.PublicNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.PublicNoteCharacterLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.PreviewTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.PrivateNoteCharacterLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.PreviewButton = new DevExpress.XtraEditors.SimpleButton();
            this.PreviewTypeComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.SplashButtonTypeComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.PublicNoteMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.PrivateNoteMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.SplashLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemPublicNoteMemoEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSplashButtonType = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPreviewType = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptySpaceItemAfterSplashButtonType = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceItemAfterPreviewButton = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForPreviewButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptySpaceItemBelowPublicNote = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptySpaceItemBeforePublicNoteLimit = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceItemBelowPrivateNote = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceItemBeforePrivateNoteLimit = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceItemAfterPrivateNoteLimit = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForButtonTypeLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPreviewTypeLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.SplashImageControl = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.FooterImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.SpashOptionComboEdit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplashSettingLayoutControl)).BeginInit();
            this.SplashSettingLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewTypeComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashButtonTypeComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicNoteMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivateNoteMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemPublicNoteMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSplashButtonType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterSplashButtonType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterPreviewButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBelowPublicNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBeforePublicNoteLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBelowPrivateNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBeforePrivateNoteLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterPrivateNoteLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForButtonTypeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewTypeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // SpashOptionComboEdit
            // 
            this.SpashOptionComboEdit.Location = new System.Drawing.Point(59, 3);
            this.SpashOptionComboEdit.Name = "SpashOptionComboEdit";
            this.SpashOptionComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpashOptionComboEdit.Size = new System.Drawing.Size(159, 20);
            this.SpashOptionComboEdit.TabIndex = 7;
            this.SpashOptionComboEdit.SelectedIndexChanged += new System.EventHandler(this.SpashOptionComboEdit_SelectedIndexChanged);
            // 
            // OptionsLabel
            // 
            this.OptionsLabel.AutoSize = true;
            this.OptionsLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.OptionsLabel.Location = new System.Drawing.Point(5, 5);
            this.OptionsLabel.Margin = new System.Windows.Forms.Padding(5);
            this.OptionsLabel.Name = "OptionsLabel";
            this.OptionsLabel.Size = new System.Drawing.Size(46, 14);
            this.OptionsLabel.TabIndex = 8;
            this.OptionsLabel.Text = "Options:";
            this.OptionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.SplashSettingLayoutControl, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.SpashOptionComboEdit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.OptionsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SplashImageControl, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(585, 380);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // SplashSettingLayoutControl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.SplashSettingLayoutControl, 2);
            this.SplashSettingLayoutControl.Controls.Add(this.ButtonTypeLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PrivateNoteLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PublicNoteLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PublicNoteCharacterLimitLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PreviewTypeLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PrivateNoteCharacterLimitLabel);
            this.SplashSettingLayoutControl.Controls.Add(this.PreviewButton);
            this.SplashSettingLayoutControl.Controls.Add(this.PreviewTypeComboEdit);
            this.SplashSettingLayoutControl.Controls.Add(this.SplashButtonTypeComboEdit);
            this.SplashSettingLayoutControl.Controls.Add(this.PublicNoteMemoEdit);
            this.SplashSettingLayoutControl.Controls.Add(this.PrivateNoteMemoEdit);
            this.SplashSettingLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplashSettingLayoutControl.Location = new System.Drawing.Point(3, 58);
            this.SplashSettingLayoutControl.Name = "SplashSettingLayoutControl";
            this.SplashSettingLayoutControl.OptionsView.ItemBorderColor = System.Drawing.Color.Transparent;
            this.SplashSettingLayoutControl.Root = this.SplashLayoutControlGroup;
            this.SplashSettingLayoutControl.Size = new System.Drawing.Size(579, 319);
            this.SplashSettingLayoutControl.TabIndex = 10;
            this.SplashSettingLayoutControl.Text = "layoutControl1";
            // 
            // ButtonTypeLabel
            // 
            this.ButtonTypeLabel.Location = new System.Drawing.Point(7, 249);
            this.ButtonTypeLabel.Name = "ButtonTypeLabel";
            this.ButtonTypeLabel.Size = new System.Drawing.Size(72, 20);
            this.ButtonTypeLabel.StyleController = this.SplashSettingLayoutControl;
            this.ButtonTypeLabel.TabIndex = 13;
            this.ButtonTypeLabel.Text = "button:";
            // 
            // PrivateNoteLabel
            // 
            this.PrivateNoteLabel.Appearance.Options.UseTextOptions = true;
            this.PrivateNoteLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.PrivateNoteLabel.AutoEllipsis = true;
            this.PrivateNoteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PrivateNoteLabel.Location = new System.Drawing.Point(7, 7);
            this.PrivateNoteLabel.Name = "PrivateNoteLabel";
            this.PrivateNoteLabel.Size = new System.Drawing.Size(65, 44);
            this.PrivateNoteLabel.StyleController = this.SplashSettingLayoutControl;
            this.PrivateNoteLabel.TabIndex = 12;
            this.PrivateNoteLabel.Text = "Private Note:";
            // 
            // PublicNoteLabel
            // 
            this.PublicNoteLabel.Appearance.Options.UseTextOptions = true;
            this.PublicNoteLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.PublicNoteLabel.AutoEllipsis = true;
            this.PublicNoteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PublicNoteLabel.Location = new System.Drawing.Point(7, 119);
            this.PublicNoteLabel.Name = "PublicNoteLabel";
            this.PublicNoteLabel.Size = new System.Drawing.Size(65, 55);
            this.PublicNoteLabel.StyleController = this.SplashSettingLayoutControl;
            this.PublicNoteLabel.TabIndex = 12;
            this.PublicNoteLabel.Text = "Public Note:";
            // 
            // PublicNoteCharacterLimitLabel
            // 
            this.PublicNoteCharacterLimitLabel.Location = new System.Drawing.Point(81, 230);
            this.PublicNoteCharacterLimitLabel.Name = "PublicNoteCharacterLimitLabel";
            this.PublicNoteCharacterLimitLabel.Size = new System.Drawing.Size(131, 13);
            this.PublicNoteCharacterLimitLabel.StyleController = this.SplashSettingLayoutControl;
            this.PublicNoteCharacterLimitLabel.TabIndex = 11;
            this.PublicNoteCharacterLimitLabel.Text = "35,000 characters allowed.";
            // 
            // PreviewTypeLabel
            // 
            this.PreviewTypeLabel.Location = new System.Drawing.Point(7, 276);
            this.PreviewTypeLabel.Name = "PreviewTypeLabel";
            this.PreviewTypeLabel.Size = new System.Drawing.Size(68, 22);
            this.PreviewTypeLabel.StyleController = this.SplashSettingLayoutControl;
            this.PreviewTypeLabel.TabIndex = 13;
            this.PreviewTypeLabel.Text = "preview:";
            // 
            // PrivateNoteCharacterLimitLabel
            // 
            this.PrivateNoteCharacterLimitLabel.Location = new System.Drawing.Point(81, 100);
            this.PrivateNoteCharacterLimitLabel.Name = "PrivateNoteCharacterLimitLabel";
            this.PrivateNoteCharacterLimitLabel.Size = new System.Drawing.Size(131, 13);
            this.PrivateNoteCharacterLimitLabel.StyleController = this.SplashSettingLayoutControl;
            this.PrivateNoteCharacterLimitLabel.TabIndex = 11;
            this.PrivateNoteCharacterLimitLabel.Text = "35,000 characters allowed.";
            // 
            // PreviewButton
            // 
            this.PreviewButton.Location = new System.Drawing.Point(183, 276);
            this.PreviewButton.Name = "PreviewButton";
            this.PreviewButton.Size = new System.Drawing.Size(80, 22);
            this.PreviewButton.StyleController = this.SplashSettingLayoutControl;
            this.PreviewButton.TabIndex = 9;
            this.PreviewButton.Text = "Preview";
            this.PreviewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // PreviewTypeComboEdit
            // 
            this.PreviewTypeComboEdit.Location = new System.Drawing.Point(81, 276);
            this.PreviewTypeComboEdit.Name = "PreviewTypeComboEdit";
            this.PreviewTypeComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PreviewTypeComboEdit.Size = new System.Drawing.Size(96, 20);
            this.PreviewTypeComboEdit.StyleController = this.SplashSettingLayoutControl;
            this.PreviewTypeComboEdit.TabIndex = 8;
            this.PreviewTypeComboEdit.SelectedIndexChanged += new System.EventHandler(this.PreviewTypeComboEdit_SelectedIndexChanged);
            // 
            // SplashButtonTypeComboEdit
            // 
            this.SplashButtonTypeComboEdit.Location = new System.Drawing.Point(80, 249);
            this.SplashButtonTypeComboEdit.Name = "SplashButtonTypeComboEdit";
            this.SplashButtonTypeComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SplashButtonTypeComboEdit.Size = new System.Drawing.Size(96, 20);
            this.SplashButtonTypeComboEdit.StyleController = this.SplashSettingLayoutControl;
            this.SplashButtonTypeComboEdit.TabIndex = 7;
            this.SplashButtonTypeComboEdit.SelectedIndexChanged += new System.EventHandler(this.SplashButtonTypeComboEdit_SelectedIndexChanged);
            // 
            // PublicNoteMemoEdit
            // 
            this.PublicNoteMemoEdit.EditValue = "(no note included)";
            this.PublicNoteMemoEdit.Location = new System.Drawing.Point(78, 114);
            this.PublicNoteMemoEdit.Name = "PublicNoteMemoEdit";
            this.PublicNoteMemoEdit.Properties.MaxLength = 35000;
            this.PublicNoteMemoEdit.Size = new System.Drawing.Size(500, 115);
            this.PublicNoteMemoEdit.StyleController = this.SplashSettingLayoutControl;
            this.PublicNoteMemoEdit.TabIndex = 6;
            this.PublicNoteMemoEdit.EditValueChanged += new System.EventHandler(this.PublicNoteMemoEdit_EditValueChanged);
            // 
            // PrivateNoteMemoEdit
            // 
            this.PrivateNoteMemoEdit.EditValue = "(no note included)";
            this.PrivateNoteMemoEdit.Location = new System.Drawing.Point(78, 2);
            this.PrivateNoteMemoEdit.Name = "PrivateNoteMemoEdit";
            this.PrivateNoteMemoEdit.Properties.MaxLength = 35000;
            this.PrivateNoteMemoEdit.Size = new System.Drawing.Size(500, 97);
            this.PrivateNoteMemoEdit.StyleController = this.SplashSettingLayoutControl;
            this.PrivateNoteMemoEdit.TabIndex = 5;
            this.PrivateNoteMemoEdit.EditValueChanged += new System.EventHandler(this.PrivateNoteMemoEdit_EditValueChanged);
            // 
            // SplashLayoutControlGroup
            // 
            this.SplashLayoutControlGroup.CustomizationFormText = "layoutControlGroup4";
            this.SplashLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemPublicNoteMemoEdit,
            this.layoutControlItem2,
            this.ItemForSplashButtonType,
            this.ItemForPreviewType,
            this.EmptySpaceItemAfterSplashButtonType,
            this.EmptySpaceItemAfterPreviewButton,
            this.ItemForPreviewButton,
            this.layoutControlItem17,
            this.layoutControlItem20,
            this.layoutControlItem22,
            this.EmptySpaceItemBelowPublicNote,
            this.layoutControlItem21,
            this.EmptySpaceItemBeforePublicNoteLimit,
            this.EmptySpaceItemBelowPrivateNote,
            this.EmptySpaceItemBeforePrivateNoteLimit,
            this.emptySpaceItem1,
            this.EmptySpaceItemAfterPrivateNoteLimit,
            this.emptySpaceItem4,
            this.ItemForButtonTypeLabel,
            this.ItemForPreviewTypeLabel,
            this.emptySpaceItem5});
            this.SplashLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.SplashLayoutControlGroup.Name = "Root";
            this.SplashLayoutControlGroup.Size = new System.Drawing.Size(579, 319);
            this.SplashLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.SplashLayoutControlGroup.Text = "Root";
            this.SplashLayoutControlGroup.TextVisible = false;
            // 
            // ItemPublicNoteMemoEdit
            // 
            this.ItemPublicNoteMemoEdit.Control = this.PublicNoteMemoEdit;
            this.ItemPublicNoteMemoEdit.CustomizationFormText = "Public Note:";
            this.ItemPublicNoteMemoEdit.Location = new System.Drawing.Point(76, 112);
            this.ItemPublicNoteMemoEdit.MinSize = new System.Drawing.Size(21, 27);
            this.ItemPublicNoteMemoEdit.Name = "ItemPublicNoteMemoEdit";
            this.ItemPublicNoteMemoEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemPublicNoteMemoEdit.Size = new System.Drawing.Size(501, 116);
            this.ItemPublicNoteMemoEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemPublicNoteMemoEdit.Text = "Public Note:";
            this.ItemPublicNoteMemoEdit.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemPublicNoteMemoEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemPublicNoteMemoEdit.TextToControlDistance = 0;
            this.ItemPublicNoteMemoEdit.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.PrivateNoteMemoEdit;
            this.layoutControlItem2.CustomizationFormText = "Private Note:";
            this.layoutControlItem2.Location = new System.Drawing.Point(76, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(21, 27);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(501, 98);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "Private Note:";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // ItemForSplashButtonType
            // 
            this.ItemForSplashButtonType.Control = this.SplashButtonTypeComboEdit;
            this.ItemForSplashButtonType.CustomizationFormText = "Button:";
            this.ItemForSplashButtonType.Location = new System.Drawing.Point(78, 242);
            this.ItemForSplashButtonType.Name = "ItemForSplashButtonType";
            this.ItemForSplashButtonType.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            this.ItemForSplashButtonType.Size = new System.Drawing.Size(97, 26);
            this.ItemForSplashButtonType.Text = "Button:";
            this.ItemForSplashButtonType.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForSplashButtonType.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSplashButtonType.TextToControlDistance = 0;
            this.ItemForSplashButtonType.TextVisible = false;
            // 
            // ItemForPreviewType
            // 
            this.ItemForPreviewType.Control = this.PreviewTypeComboEdit;
            this.ItemForPreviewType.CustomizationFormText = "Preview:";
            this.ItemForPreviewType.Location = new System.Drawing.Point(79, 269);
            this.ItemForPreviewType.Name = "ItemForPreviewType";
            this.ItemForPreviewType.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            this.ItemForPreviewType.Size = new System.Drawing.Size(97, 33);
            this.ItemForPreviewType.Text = "Preview:";
            this.ItemForPreviewType.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPreviewType.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPreviewType.TextToControlDistance = 0;
            this.ItemForPreviewType.TextVisible = false;
            // 
            // EmptySpaceItemAfterSplashButtonType
            // 
            this.EmptySpaceItemAfterSplashButtonType.CustomizationFormText = "emptySpaceItem6";
            this.EmptySpaceItemAfterSplashButtonType.Location = new System.Drawing.Point(175, 242);
            this.EmptySpaceItemAfterSplashButtonType.Name = "EmptySpaceItemAfterSplashButtonType";
            this.EmptySpaceItemAfterSplashButtonType.Size = new System.Drawing.Size(402, 26);
            this.EmptySpaceItemAfterSplashButtonType.Text = "EmptySpaceItemAfterSplashButtonType";
            this.EmptySpaceItemAfterSplashButtonType.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceItemAfterPreviewButton
            // 
            this.EmptySpaceItemAfterPreviewButton.CustomizationFormText = "emptySpaceItem7";
            this.EmptySpaceItemAfterPreviewButton.Location = new System.Drawing.Point(267, 269);
            this.EmptySpaceItemAfterPreviewButton.Name = "EmptySpaceItemAfterPreviewButton";
            this.EmptySpaceItemAfterPreviewButton.Size = new System.Drawing.Size(310, 33);
            this.EmptySpaceItemAfterPreviewButton.Text = "EmptySpaceItemAfterPreviewButton";
            this.EmptySpaceItemAfterPreviewButton.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForPreviewButton
            // 
            this.ItemForPreviewButton.Control = this.PreviewButton;
            this.ItemForPreviewButton.CustomizationFormText = "layoutControlItem8";
            this.ItemForPreviewButton.Location = new System.Drawing.Point(176, 269);
            this.ItemForPreviewButton.Name = "ItemForPreviewButton";
            this.ItemForPreviewButton.Size = new System.Drawing.Size(91, 33);
            this.ItemForPreviewButton.Text = "ItemForPreviewButton";
            this.ItemForPreviewButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPreviewButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPreviewButton.TextToControlDistance = 0;
            this.ItemForPreviewButton.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.PublicNoteCharacterLimitLabel;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(77, 228);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.layoutControlItem17.Size = new System.Drawing.Size(134, 14);
            this.layoutControlItem17.Text = "layoutControlItem17";
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.PrivateNoteLabel;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.MaxSize = new System.Drawing.Size(76, 55);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(76, 55);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(76, 55);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.PublicNoteLabel;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(76, 66);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(76, 66);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(76, 66);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // EmptySpaceItemBelowPublicNote
            // 
            this.EmptySpaceItemBelowPublicNote.CustomizationFormText = "emptySpaceItem3";
            this.EmptySpaceItemBelowPublicNote.Location = new System.Drawing.Point(0, 178);
            this.EmptySpaceItemBelowPublicNote.MaxSize = new System.Drawing.Size(76, 50);
            this.EmptySpaceItemBelowPublicNote.MinSize = new System.Drawing.Size(76, 50);
            this.EmptySpaceItemBelowPublicNote.Name = "EmptySpaceItemBelowPublicNote";
            this.EmptySpaceItemBelowPublicNote.Size = new System.Drawing.Size(76, 50);
            this.EmptySpaceItemBelowPublicNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.EmptySpaceItemBelowPublicNote.Text = "EmptySpaceItemBelowPublicNote";
            this.EmptySpaceItemBelowPublicNote.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.PrivateNoteCharacterLimitLabel;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(77, 98);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.layoutControlItem21.Size = new System.Drawing.Size(134, 14);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // EmptySpaceItemBeforePublicNoteLimit
            // 
            this.EmptySpaceItemBeforePublicNoteLimit.CustomizationFormText = "emptySpaceItem9";
            this.EmptySpaceItemBeforePublicNoteLimit.Location = new System.Drawing.Point(0, 228);
            this.EmptySpaceItemBeforePublicNoteLimit.MaxSize = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePublicNoteLimit.MinSize = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePublicNoteLimit.Name = "EmptySpaceItemBeforePublicNoteLimit";
            this.EmptySpaceItemBeforePublicNoteLimit.Size = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePublicNoteLimit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.EmptySpaceItemBeforePublicNoteLimit.Text = "EmptySpaceItemBeforePublicNoteLimit";
            this.EmptySpaceItemBeforePublicNoteLimit.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceItemBelowPrivateNote
            // 
            this.EmptySpaceItemBelowPrivateNote.CustomizationFormText = "emptySpaceItem2";
            this.EmptySpaceItemBelowPrivateNote.Location = new System.Drawing.Point(0, 55);
            this.EmptySpaceItemBelowPrivateNote.MaxSize = new System.Drawing.Size(76, 43);
            this.EmptySpaceItemBelowPrivateNote.MinSize = new System.Drawing.Size(76, 43);
            this.EmptySpaceItemBelowPrivateNote.Name = "EmptySpaceItemBelowPrivateNote";
            this.EmptySpaceItemBelowPrivateNote.Size = new System.Drawing.Size(76, 43);
            this.EmptySpaceItemBelowPrivateNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.EmptySpaceItemBelowPrivateNote.Text = "EmptySpaceItemBelowPrivateNote";
            this.EmptySpaceItemBelowPrivateNote.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceItemBeforePrivateNoteLimit
            // 
            this.EmptySpaceItemBeforePrivateNoteLimit.CustomizationFormText = "emptySpaceItem13";
            this.EmptySpaceItemBeforePrivateNoteLimit.Location = new System.Drawing.Point(0, 98);
            this.EmptySpaceItemBeforePrivateNoteLimit.MaxSize = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePrivateNoteLimit.MinSize = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePrivateNoteLimit.Name = "EmptySpaceItemBeforePrivateNoteLimit";
            this.EmptySpaceItemBeforePrivateNoteLimit.Size = new System.Drawing.Size(77, 14);
            this.EmptySpaceItemBeforePrivateNoteLimit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.EmptySpaceItemBeforePrivateNoteLimit.Text = "EmptySpaceItemBeforePrivateNoteLimit";
            this.EmptySpaceItemBeforePrivateNoteLimit.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 268);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 1);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(577, 1);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceItemAfterPrivateNoteLimit
            // 
            this.EmptySpaceItemAfterPrivateNoteLimit.CustomizationFormText = "emptySpaceItem3";
            this.EmptySpaceItemAfterPrivateNoteLimit.Location = new System.Drawing.Point(211, 98);
            this.EmptySpaceItemAfterPrivateNoteLimit.Name = "EmptySpaceItemAfterPrivateNoteLimit";
            this.EmptySpaceItemAfterPrivateNoteLimit.Size = new System.Drawing.Size(366, 14);
            this.EmptySpaceItemAfterPrivateNoteLimit.Text = "EmptySpaceItemAfterPrivateNoteLimit";
            this.EmptySpaceItemAfterPrivateNoteLimit.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(211, 228);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(366, 14);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForButtonTypeLabel
            // 
            this.ItemForButtonTypeLabel.Control = this.ButtonTypeLabel;
            this.ItemForButtonTypeLabel.CustomizationFormText = "layoutControlItem1";
            this.ItemForButtonTypeLabel.Location = new System.Drawing.Point(0, 242);
            this.ItemForButtonTypeLabel.MaxSize = new System.Drawing.Size(78, 26);
            this.ItemForButtonTypeLabel.MinSize = new System.Drawing.Size(78, 26);
            this.ItemForButtonTypeLabel.Name = "ItemForButtonTypeLabel";
            this.ItemForButtonTypeLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 5, 0);
            this.ItemForButtonTypeLabel.Size = new System.Drawing.Size(78, 26);
            this.ItemForButtonTypeLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForButtonTypeLabel.Text = "ItemForButtonTypeLabel";
            this.ItemForButtonTypeLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForButtonTypeLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForButtonTypeLabel.TextToControlDistance = 0;
            this.ItemForButtonTypeLabel.TextVisible = false;
            // 
            // ItemForPreviewTypeLabel
            // 
            this.ItemForPreviewTypeLabel.Control = this.PreviewTypeLabel;
            this.ItemForPreviewTypeLabel.CustomizationFormText = "layoutControlItem3";
            this.ItemForPreviewTypeLabel.Location = new System.Drawing.Point(0, 269);
            this.ItemForPreviewTypeLabel.MaxSize = new System.Drawing.Size(79, 33);
            this.ItemForPreviewTypeLabel.MinSize = new System.Drawing.Size(79, 33);
            this.ItemForPreviewTypeLabel.Name = "ItemForPreviewTypeLabel";
            this.ItemForPreviewTypeLabel.Size = new System.Drawing.Size(79, 33);
            this.ItemForPreviewTypeLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPreviewTypeLabel.Text = "ItemForPreviewTypeLabel";
            this.ItemForPreviewTypeLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPreviewTypeLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPreviewTypeLabel.TextToControlDistance = 0;
            this.ItemForPreviewTypeLabel.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 302);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(577, 15);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SplashImageControl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.SplashImageControl, 2);
            this.SplashImageControl.ImageNo = 0;
            this.SplashImageControl.ImagePath = "";
            this.SplashImageControl.ImageURL = "";
            this.SplashImageControl.Location = new System.Drawing.Point(3, 27);
            this.SplashImageControl.Name = "SplashImageControl";
            this.SplashImageControl.Size = new System.Drawing.Size(573, 25);
            this.SplashImageControl.TabIndex = 6;
            this.SplashImageControl.Load += new System.EventHandler(this.SplashImageControl_Load);
            // 
            // SplashSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SplashSettingsView";
            this.Size = new System.Drawing.Size(585, 380);
            ((System.ComponentModel.ISupportInitialize)(this.SpashOptionComboEdit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplashSettingLayoutControl)).EndInit();
            this.SplashSettingLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewTypeComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashButtonTypeComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicNoteMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivateNoteMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemPublicNoteMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSplashButtonType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterSplashButtonType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterPreviewButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBelowPublicNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBeforePublicNoteLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBelowPrivateNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemBeforePrivateNoteLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceItemAfterPrivateNoteLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForButtonTypeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreviewTypeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
