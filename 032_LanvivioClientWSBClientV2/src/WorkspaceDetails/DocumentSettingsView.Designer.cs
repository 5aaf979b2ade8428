using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    partial class DocumentSettingsView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl dcmLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup savingButtonLayoutGroup;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DateEdit effectiveDateEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit declarationImageComboEdit;
        private DevExpress.XtraLayout.LayoutControlItem declarationLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem effectiveDateLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem okButtonLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControl;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.LabelControl DocumentSizeLabel;
        private DevExpress.XtraEditors.LabelControl IndexLabel;
        private DevExpress.XtraEditors.SimpleButton ReplaceButton;
        private DevExpress.XtraEditors.TextEdit TitleTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForTitle;
        private DevExpress.XtraLayout.LayoutControlItem ItemForReplaceButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForIndex;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDocumentSize;
        private DevExpress.XtraEditors.ImageComboBoxEdit OwnerTypeImageComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForChooseOwner;
        private DevExpress.XtraEditors.ImageComboBoxEdit UserOwnerImageComboEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPersonOwne;
        private DevExpress.XtraEditors.LabelControl OwnerShipLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOwnershipLabel;
        private DevExpress.XtraEditors.RadioGroup DeclarationRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDeclaration;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.LabelControl FormatLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemforFormat;
        private DevExpress.XtraEditors.ImageComboBoxEdit GroupOwnerImageComboEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupOwner;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraLayout.LayoutControlGroup OwnerShipControlsGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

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
            this.dcmLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.GroupOwnerImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.DeclarationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.OwnerShipLabel = new DevExpress.XtraEditors.LabelControl();
            this.UserOwnerImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.OwnerTypeImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.FormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.DocumentSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.IndexLabel = new DevExpress.XtraEditors.LabelControl();
            this.ReplaceButton = new DevExpress.XtraEditors.SimpleButton();
            this.TitleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.effectiveDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.declarationImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.savingButtonLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.declarationLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.okButtonLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForReplaceButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIndex = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDocumentSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.effectiveDateLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForChooseOwner = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOwnershipLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemforFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.OwnerShipControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForGroupOwner = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPersonOwne = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDeclaration = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dcmLayoutControl)).BeginInit();
            this.dcmLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupOwnerImageComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeclarationRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserOwnerImageComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OwnerTypeImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationImageComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.savingButtonLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReplaceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDocumentSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForChooseOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOwnershipLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OwnerShipControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPersonOwne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDeclaration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // dcmLayoutControl
            // 
            this.dcmLayoutControl.Controls.Add(this.GroupOwnerImageComboEdit);
            this.dcmLayoutControl.Controls.Add(this.DeclarationRadioGroup);
            this.dcmLayoutControl.Controls.Add(this.OwnerShipLabel);
            this.dcmLayoutControl.Controls.Add(this.UserOwnerImageComboEdit);
            this.dcmLayoutControl.Controls.Add(this.OwnerTypeImageComboBoxEdit);
            this.dcmLayoutControl.Controls.Add(this.FormatLabel);
            this.dcmLayoutControl.Controls.Add(this.DocumentSizeLabel);
            this.dcmLayoutControl.Controls.Add(this.IndexLabel);
            this.dcmLayoutControl.Controls.Add(this.ReplaceButton);
            this.dcmLayoutControl.Controls.Add(this.TitleTextEdit);
            this.dcmLayoutControl.Controls.Add(this.cancelButton);
            this.dcmLayoutControl.Controls.Add(this.okButton);
            this.dcmLayoutControl.Controls.Add(this.effectiveDateEdit);
            this.dcmLayoutControl.Controls.Add(this.declarationImageComboEdit);
            this.dcmLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dcmLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.dcmLayoutControl.Name = "dcmLayoutControl";
            this.dcmLayoutControl.Root = this.savingButtonLayoutGroup;
            this.dcmLayoutControl.Size = new System.Drawing.Size(415, 376);
            this.dcmLayoutControl.TabIndex = 0;
            this.dcmLayoutControl.Text = "layoutControl1";
            // 
            // GroupOwnerImageComboEdit
            // 
            this.GroupOwnerImageComboEdit.Location = new System.Drawing.Point(149, 273);
            this.GroupOwnerImageComboEdit.Name = "GroupOwnerImageComboEdit";
            this.GroupOwnerImageComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupOwnerImageComboEdit.Size = new System.Drawing.Size(212, 20);
            this.GroupOwnerImageComboEdit.StyleController = this.dcmLayoutControl;
            this.GroupOwnerImageComboEdit.TabIndex = 20;
            this.GroupOwnerImageComboEdit.SelectedIndexChanged += new System.EventHandler(this.GroupOwnerImageComboEdit_SelectedIndexChanged);
            // 
            // DeclarationRadioGroup
            // 
            this.DeclarationRadioGroup.Location = new System.Drawing.Point(149, 74);
            this.DeclarationRadioGroup.Name = "DeclarationRadioGroup";
            this.DeclarationRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DeclarationRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.DeclarationRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DeclarationRadioGroup.Properties.Columns = 2;
            this.DeclarationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Private side"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Public side")});
            this.DeclarationRadioGroup.Size = new System.Drawing.Size(260, 23);
            this.DeclarationRadioGroup.StyleController = this.dcmLayoutControl;
            this.DeclarationRadioGroup.TabIndex = 16;
            this.DeclarationRadioGroup.SelectedIndexChanged += new System.EventHandler(this.DeclarationRadioGroup_SelectedIndexChanged);
            // 
            // OwnerShipLabel
            // 
            this.OwnerShipLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.OwnerShipLabel.Appearance.Options.UseFont = true;
            this.OwnerShipLabel.Location = new System.Drawing.Point(7, 218);
            this.OwnerShipLabel.Name = "OwnerShipLabel";
            this.OwnerShipLabel.Size = new System.Drawing.Size(70, 13);
            this.OwnerShipLabel.StyleController = this.dcmLayoutControl;
            this.OwnerShipLabel.TabIndex = 15;
            this.OwnerShipLabel.Text = "Ownership";
            // 
            // UserOwnerImageComboEdit
            // 
            this.UserOwnerImageComboEdit.Location = new System.Drawing.Point(149, 304);
            this.UserOwnerImageComboEdit.Name = "UserOwnerImageComboEdit";
            this.UserOwnerImageComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UserOwnerImageComboEdit.Size = new System.Drawing.Size(212, 20);
            this.UserOwnerImageComboEdit.StyleController = this.dcmLayoutControl;
            this.UserOwnerImageComboEdit.TabIndex = 14;
            this.UserOwnerImageComboEdit.SelectedIndexChanged += new System.EventHandler(this.UserOwnerImageComboEdit_SelectedIndexChanged);
            // 
            // OwnerTypeImageComboBoxEdit
            // 
            this.OwnerTypeImageComboBoxEdit.Location = new System.Drawing.Point(149, 242);
            this.OwnerTypeImageComboBoxEdit.Name = "OwnerTypeImageComboBoxEdit";
            this.OwnerTypeImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OwnerTypeImageComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Choose...", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Group", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Person", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 3, -1)});
            this.OwnerTypeImageComboBoxEdit.Size = new System.Drawing.Size(212, 20);
            this.OwnerTypeImageComboBoxEdit.StyleController = this.dcmLayoutControl;
            this.OwnerTypeImageComboBoxEdit.TabIndex = 12;
            this.OwnerTypeImageComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.OwnerTypeImageComboBoxEdit_SelectedIndexChanged);
            // 
            // FormatLabel
            // 
            this.FormatLabel.Location = new System.Drawing.Point(149, 108);
            this.FormatLabel.Name = "FormatLabel";
            this.FormatLabel.Size = new System.Drawing.Size(219, 13);
            this.FormatLabel.StyleController = this.dcmLayoutControl;
            this.FormatLabel.TabIndex = 17;
            this.FormatLabel.Text = "Pdf document";
            // 
            // DocumentSizeLabel
            // 
            this.DocumentSizeLabel.Location = new System.Drawing.Point(149, 132);
            this.DocumentSizeLabel.Name = "DocumentSizeLabel";
            this.DocumentSizeLabel.Size = new System.Drawing.Size(182, 13);
            this.DocumentSizeLabel.StyleController = this.dcmLayoutControl;
            this.DocumentSizeLabel.TabIndex = 11;
            this.DocumentSizeLabel.Text = "16 MB";
            // 
            // IndexLabel
            // 
            this.IndexLabel.Location = new System.Drawing.Point(149, 17);
            this.IndexLabel.Name = "IndexLabel";
            this.IndexLabel.Size = new System.Drawing.Size(179, 13);
            this.IndexLabel.StyleController = this.dcmLayoutControl;
            this.IndexLabel.TabIndex = 10;
            this.IndexLabel.Text = "5.5.1";
            // 
            // ReplaceButton
            // 
            this.ReplaceButton.Location = new System.Drawing.Point(337, 41);
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Size = new System.Drawing.Size(72, 22);
            this.ReplaceButton.StyleController = this.dcmLayoutControl;
            this.ReplaceButton.TabIndex = 9;
            this.ReplaceButton.Text = "Replace";
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // TitleTextEdit
            // 
            this.TitleTextEdit.EditValue = "DALVIRIA 3.8 ProjectPlan.pdf";
            this.TitleTextEdit.Location = new System.Drawing.Point(149, 41);
            this.TitleTextEdit.Name = "TitleTextEdit";
            this.TitleTextEdit.Size = new System.Drawing.Size(177, 20);
            this.TitleTextEdit.StyleController = this.dcmLayoutControl;
            this.TitleTextEdit.TabIndex = 8;
            this.TitleTextEdit.EditValueChanged += new System.EventHandler(this.TitleTextEdit_EditValueChanged);
            this.TitleTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TitleTextEdit_EditValueChanging);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(240, 348);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(79, 22);
            this.cancelButton.StyleController = this.dcmLayoutControl;
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(330, 348);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(79, 22);
            this.okButton.StyleController = this.dcmLayoutControl;
            this.okButton.TabIndex = 6;
            this.okButton.Text = "ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // effectiveDateEdit
            // 
            this.effectiveDateEdit.EditValue = new System.DateTime(2010, 11, 12, 13, 27, 58, 298);
            this.effectiveDateEdit.Location = new System.Drawing.Point(149, 156);
            this.effectiveDateEdit.Name = "effectiveDateEdit";
            this.effectiveDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.effectiveDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.effectiveDateEdit.Size = new System.Drawing.Size(208, 20);
            this.effectiveDateEdit.StyleController = this.dcmLayoutControl;
            this.effectiveDateEdit.TabIndex = 5;
            this.effectiveDateEdit.EditValueChanged += new System.EventHandler(this.effectiveDateEdit_EditValueChanged);
            // 
            // declarationImageComboEdit
            // 
            this.declarationImageComboEdit.Location = new System.Drawing.Point(149, 187);
            this.declarationImageComboEdit.Name = "declarationImageComboEdit";
            this.declarationImageComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.declarationImageComboEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.DCM_Private, PubsDeclaration.Private, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.DCM_Public, PubsDeclaration.Public, 1)});
            this.declarationImageComboEdit.Properties.SmallImages = Resources.DCM_DeclationLabel;
            this.declarationImageComboEdit.Size = new System.Drawing.Size(208, 20);
            this.declarationImageComboEdit.StyleController = this.dcmLayoutControl;
            this.declarationImageComboEdit.TabIndex = 4;
            // 
            // savingButtonLayoutGroup
            // 
            this.savingButtonLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.savingButtonLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.declarationLayoutControl,
            this.cancelLayoutControl,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.okButtonLayoutControl,
            this.ItemForTitle,
            this.ItemForReplaceButton,
            this.ItemForIndex,
            this.ItemForDocumentSize,
            this.effectiveDateLayoutControl,
            this.ItemForChooseOwner,
            this.ItemForOwnershipLabel,
            this.emptySpaceItem6,
            this.emptySpaceItem7,
            this.ItemforFormat,
            this.OwnerShipControlsGroup,
            this.ItemForDeclaration,
            this.emptySpaceItem1});
            this.savingButtonLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.savingButtonLayoutGroup.Name = "savingButtonLayoutGroup";
            this.savingButtonLayoutGroup.Size = new System.Drawing.Size(415, 376);
            this.savingButtonLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.savingButtonLayoutGroup.Text = "savingButtonLayoutGroup";
            this.savingButtonLayoutGroup.TextVisible = false;
            // 
            // declarationLayoutControl
            // 
            this.declarationLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.declarationLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.declarationLayoutControl.Control = this.declarationImageComboEdit;
            this.declarationLayoutControl.CustomizationFormText = Resources.DCM_Declaration;
            this.declarationLayoutControl.Location = new System.Drawing.Point(0, 180);
            this.declarationLayoutControl.Name = "declarationLayoutControl";
            this.declarationLayoutControl.Size = new System.Drawing.Size(361, 31);
            this.declarationLayoutControl.Text = Resources.DCM_Declaration;
            this.declarationLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.declarationLayoutControl.TextSize = new System.Drawing.Size(137, 20);
            this.declarationLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // cancelLayoutControl
            // 
            this.cancelLayoutControl.Control = this.cancelButton;
            this.cancelLayoutControl.CustomizationFormText = Resources.DCM_CANCEL;
            this.cancelLayoutControl.Location = new System.Drawing.Point(233, 341);
            this.cancelLayoutControl.MaxSize = new System.Drawing.Size(90, 33);
            this.cancelLayoutControl.MinSize = new System.Drawing.Size(90, 33);
            this.cancelLayoutControl.Name = "cancelLayoutControl";
            this.cancelLayoutControl.Size = new System.Drawing.Size(90, 33);
            this.cancelLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelLayoutControl.Text = Resources.DCM_CANCEL;
            this.cancelLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayoutControl.TextToControlDistance = 0;
            this.cancelLayoutControl.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 341);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(233, 33);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(413, 10);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // okButtonLayoutControl
            // 
            this.okButtonLayoutControl.Control = this.okButton;
            this.okButtonLayoutControl.CustomizationFormText = Resources.DCM_OK;
            this.okButtonLayoutControl.Location = new System.Drawing.Point(323, 341);
            this.okButtonLayoutControl.MaxSize = new System.Drawing.Size(90, 33);
            this.okButtonLayoutControl.MinSize = new System.Drawing.Size(90, 33);
            this.okButtonLayoutControl.Name = "okButtonLayoutControl";
            this.okButtonLayoutControl.Size = new System.Drawing.Size(90, 33);
            this.okButtonLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.okButtonLayoutControl.Text = Resources.DCM_OK;
            this.okButtonLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.okButtonLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonLayoutControl.TextToControlDistance = 0;
            this.okButtonLayoutControl.TextVisible = false;
            // 
            // ItemForTitle
            // 
            this.ItemForTitle.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ItemForTitle.AppearanceItemCaption.ForeColor = System.Drawing.Color.Red;
            this.ItemForTitle.AppearanceItemCaption.Options.UseFont = true;
            this.ItemForTitle.AppearanceItemCaption.Options.UseForeColor = true;
            this.ItemForTitle.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForTitle.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForTitle.Control = this.TitleTextEdit;
            this.ItemForTitle.CustomizationFormText = "Title:";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 34);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Size = new System.Drawing.Size(330, 33);
            this.ItemForTitle.Text = "Title:";
            this.ItemForTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTitle.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForReplaceButton
            // 
            this.ItemForReplaceButton.Control = this.ReplaceButton;
            this.ItemForReplaceButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForReplaceButton.Location = new System.Drawing.Point(330, 34);
            this.ItemForReplaceButton.MaxSize = new System.Drawing.Size(83, 33);
            this.ItemForReplaceButton.MinSize = new System.Drawing.Size(83, 33);
            this.ItemForReplaceButton.Name = "ItemForReplaceButton";
            this.ItemForReplaceButton.Size = new System.Drawing.Size(83, 33);
            this.ItemForReplaceButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForReplaceButton.Text = "ItemForReplaceButton";
            this.ItemForReplaceButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForReplaceButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForReplaceButton.TextToControlDistance = 0;
            this.ItemForReplaceButton.TextVisible = false;
            // 
            // ItemForIndex
            // 
            this.ItemForIndex.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForIndex.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForIndex.Control = this.IndexLabel;
            this.ItemForIndex.CustomizationFormText = "Index:";
            this.ItemForIndex.Location = new System.Drawing.Point(0, 10);
            this.ItemForIndex.Name = "ItemForIndex";
            this.ItemForIndex.Size = new System.Drawing.Size(413, 24);
            this.ItemForIndex.Text = "Index:";
            this.ItemForIndex.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIndex.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForDocumentSize
            // 
            this.ItemForDocumentSize.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForDocumentSize.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForDocumentSize.Control = this.DocumentSizeLabel;
            this.ItemForDocumentSize.CustomizationFormText = "Size:";
            this.ItemForDocumentSize.Location = new System.Drawing.Point(0, 125);
            this.ItemForDocumentSize.Name = "ItemForDocumentSize";
            this.ItemForDocumentSize.Size = new System.Drawing.Size(413, 24);
            this.ItemForDocumentSize.Text = "Size:";
            this.ItemForDocumentSize.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDocumentSize.TextSize = new System.Drawing.Size(137, 20);
            // 
            // effectiveDateLayoutControl
            // 
            this.effectiveDateLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.effectiveDateLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.effectiveDateLayoutControl.Control = this.effectiveDateEdit;
            this.effectiveDateLayoutControl.CustomizationFormText = Resources.DCM_EffectiveDate;
            this.effectiveDateLayoutControl.Location = new System.Drawing.Point(0, 149);
            this.effectiveDateLayoutControl.Name = "effectiveDateLayoutControl";
            this.effectiveDateLayoutControl.Size = new System.Drawing.Size(361, 31);
            this.effectiveDateLayoutControl.Text = Resources.DCM_EffectiveDate;
            this.effectiveDateLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.effectiveDateLayoutControl.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForChooseOwner
            // 
            this.ItemForChooseOwner.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForChooseOwner.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForChooseOwner.Control = this.OwnerTypeImageComboBoxEdit;
            this.ItemForChooseOwner.CustomizationFormText = "Choose Owner:";
            this.ItemForChooseOwner.Location = new System.Drawing.Point(0, 235);
            this.ItemForChooseOwner.Name = "ItemForChooseOwner";
            this.ItemForChooseOwner.Size = new System.Drawing.Size(365, 31);
            this.ItemForChooseOwner.Text = "Choose Owner:";
            this.ItemForChooseOwner.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForChooseOwner.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForOwnershipLabel
            // 
            this.ItemForOwnershipLabel.Control = this.OwnerShipLabel;
            this.ItemForOwnershipLabel.CustomizationFormText = "layoutControlItem6";
            this.ItemForOwnershipLabel.Location = new System.Drawing.Point(0, 211);
            this.ItemForOwnershipLabel.Name = "ItemForOwnershipLabel";
            this.ItemForOwnershipLabel.Size = new System.Drawing.Size(413, 24);
            this.ItemForOwnershipLabel.Text = "ItemForOwnershipLabel";
            this.ItemForOwnershipLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForOwnershipLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOwnershipLabel.TextToControlDistance = 0;
            this.ItemForOwnershipLabel.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(361, 149);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(52, 62);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(365, 235);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(48, 93);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemforFormat
            // 
            this.ItemforFormat.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemforFormat.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemforFormat.Control = this.FormatLabel;
            this.ItemforFormat.CustomizationFormText = "Format:";
            this.ItemforFormat.Location = new System.Drawing.Point(0, 101);
            this.ItemforFormat.Name = "ItemforFormat";
            this.ItemforFormat.Size = new System.Drawing.Size(413, 24);
            this.ItemforFormat.Text = "Format:";
            this.ItemforFormat.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemforFormat.TextSize = new System.Drawing.Size(137, 20);
            // 
            // OwnerShipControlsGroup
            // 
            this.OwnerShipControlsGroup.CustomizationFormText = "OwnerShipControlsGroup";
            this.OwnerShipControlsGroup.GroupBordersVisible = false;
            this.OwnerShipControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGroupOwner,
            this.ItemForPersonOwne});
            this.OwnerShipControlsGroup.Location = new System.Drawing.Point(0, 266);
            this.OwnerShipControlsGroup.Name = "OwnerShipControlsGroup";
            this.OwnerShipControlsGroup.Size = new System.Drawing.Size(365, 62);
            this.OwnerShipControlsGroup.Text = "OwnerShipControlsGroup";
            // 
            // ItemForGroupOwner
            // 
            this.ItemForGroupOwner.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForGroupOwner.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForGroupOwner.Control = this.GroupOwnerImageComboEdit;
            this.ItemForGroupOwner.CustomizationFormText = "layoutControlItem1";
            this.ItemForGroupOwner.Location = new System.Drawing.Point(0, 0);
            this.ItemForGroupOwner.Name = "ItemForGroupOwner";
            this.ItemForGroupOwner.Size = new System.Drawing.Size(365, 31);
            this.ItemForGroupOwner.Text = "Owner (Group) :";
            this.ItemForGroupOwner.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupOwner.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForPersonOwne
            // 
            this.ItemForPersonOwne.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForPersonOwne.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForPersonOwne.Control = this.UserOwnerImageComboEdit;
            this.ItemForPersonOwne.CustomizationFormText = "For Selected Group Member:";
            this.ItemForPersonOwne.Location = new System.Drawing.Point(0, 31);
            this.ItemForPersonOwne.Name = "ItemForPersonOwne";
            this.ItemForPersonOwne.Size = new System.Drawing.Size(365, 31);
            this.ItemForPersonOwne.Text = "For Selected Group Member:";
            this.ItemForPersonOwne.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPersonOwne.TextSize = new System.Drawing.Size(137, 20);
            // 
            // ItemForDeclaration
            // 
            this.ItemForDeclaration.AppearanceItemCaption.Options.UseTextOptions = true;
            this.ItemForDeclaration.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ItemForDeclaration.Control = this.DeclarationRadioGroup;
            this.ItemForDeclaration.CustomizationFormText = "appropriate For:";
            this.ItemForDeclaration.Location = new System.Drawing.Point(0, 67);
            this.ItemForDeclaration.MaxSize = new System.Drawing.Size(0, 34);
            this.ItemForDeclaration.MinSize = new System.Drawing.Size(203, 34);
            this.ItemForDeclaration.Name = "ItemForDeclaration";
            this.ItemForDeclaration.Size = new System.Drawing.Size(413, 34);
            this.ItemForDeclaration.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDeclaration.Text = "Appropriate For:";
            this.ItemForDeclaration.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDeclaration.TextSize = new System.Drawing.Size(137, 20);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 328);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(413, 13);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // DocumentSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 376);
            this.Controls.Add(this.dcmLayoutControl);
            this.Name = "DocumentSettingsView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.renameToolTipController.SetSuperTip(this, null);
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.dcmLayoutControl)).EndInit();
            this.dcmLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupOwnerImageComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeclarationRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserOwnerImageComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OwnerTypeImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationImageComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.savingButtonLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.declarationLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReplaceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDocumentSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForChooseOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOwnershipLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OwnerShipControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPersonOwne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDeclaration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
