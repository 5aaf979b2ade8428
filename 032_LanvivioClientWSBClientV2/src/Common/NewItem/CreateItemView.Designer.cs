namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    partial class CreateItemView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateItemView));
            this.createViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cancelCreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.newItemTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.indexTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.createItemButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.indexTypeLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.newItemLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.newNametoolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.createViewLayoutControl)).BeginInit();
            this.createViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newItemTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newItemLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // createViewLayoutControl
            // 
            this.createViewLayoutControl.Controls.Add(this.cancelCreateButton);
            this.createViewLayoutControl.Controls.Add(this.newItemTextEdit);
            this.createViewLayoutControl.Controls.Add(this.indexTypeRadioGroup);
            this.createViewLayoutControl.Controls.Add(this.createItemButton);
            this.createViewLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createViewLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.createViewLayoutControl.Name = "createViewLayoutControl";
            this.createViewLayoutControl.Root = this.layoutControlGroup1;
            this.createViewLayoutControl.Size = new System.Drawing.Size(477, 128);
            this.createViewLayoutControl.TabIndex = 0;
            this.createViewLayoutControl.Text = "layoutControl1";
            // 
            // cancelCreateButton
            // 
            this.cancelCreateButton.Location = new System.Drawing.Point(363, 100);
            this.cancelCreateButton.Name = "cancelCreateButton";
            this.cancelCreateButton.Size = new System.Drawing.Size(108, 22);
            this.cancelCreateButton.StyleController = this.createViewLayoutControl;
            this.cancelCreateButton.TabIndex = 7;
            this.cancelCreateButton.Text = "Cancel";
            this.cancelCreateButton.Click += new System.EventHandler(this.cancelCreateButton_Click);
            // 
            // newItemTextEdit
            // 
            this.newItemTextEdit.Location = new System.Drawing.Point(88, 7);
            this.newItemTextEdit.Name = "newItemTextEdit";
            this.newItemTextEdit.Size = new System.Drawing.Size(383, 20);
            this.newItemTextEdit.StyleController = this.createViewLayoutControl;
            this.newItemTextEdit.TabIndex = 5;
            this.newItemTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.newItemTextEdit_KeyPress);
            // 
            // indexTypeRadioGroup
            // 
            this.indexTypeRadioGroup.AutoSizeInLayoutControl = true;
            this.indexTypeRadioGroup.Location = new System.Drawing.Point(88, 38);
            this.indexTypeRadioGroup.Name = "indexTypeRadioGroup";
            this.indexTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, Lanvivio.Client.WSBClientV2.Properties.Resources.CIV_Indexed),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, Lanvivio.Client.WSBClientV2.Properties.Resources.CIV_UnIndexed)});
            this.indexTypeRadioGroup.Size = new System.Drawing.Size(383, 51);
            this.indexTypeRadioGroup.StyleController = this.createViewLayoutControl;
            this.indexTypeRadioGroup.TabIndex = 4;
            this.indexTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.indexTypeRadioGroup_SelectedIndexChanged);
            // 
            // createItemButton
            // 
            this.createItemButton.Location = new System.Drawing.Point(244, 100);
            this.createItemButton.Name = "createItemButton";
            this.createItemButton.Size = new System.Drawing.Size(108, 22);
            this.createItemButton.StyleController = this.createViewLayoutControl;
            this.createItemButton.TabIndex = 6;
            this.createItemButton.Text = "Create";
            this.createItemButton.Click += new System.EventHandler(this.createItemButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.indexTypeLayout,
            this.newItemLayout,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(477, 128);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // indexTypeLayout
            // 
            this.indexTypeLayout.Control = this.indexTypeRadioGroup;
            this.indexTypeLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.CIV_IndexType;
            this.indexTypeLayout.Location = new System.Drawing.Point(0, 31);
            this.indexTypeLayout.MinSize = new System.Drawing.Size(161, 51);
            this.indexTypeLayout.Name = "indexTypeLayout";
            this.indexTypeLayout.Size = new System.Drawing.Size(475, 62);
            this.indexTypeLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.indexTypeLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.CIV_IndexType;
            this.indexTypeLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.indexTypeLayout.TextSize = new System.Drawing.Size(76, 20);
            // 
            // newItemLayout
            // 
            this.newItemLayout.Control = this.newItemTextEdit;
            this.newItemLayout.CustomizationFormText = "layoutControlItem2";
            this.newItemLayout.Location = new System.Drawing.Point(0, 0);
            this.newItemLayout.Name = "newItemLayout";
            this.newItemLayout.Size = new System.Drawing.Size(475, 31);
            this.newItemLayout.Text = "New Item Name";
            this.newItemLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.newItemLayout.TextSize = new System.Drawing.Size(76, 20);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 93);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(237, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cancelCreateButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(356, 93);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(119, 33);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.createItemButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(237, 93);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(119, 33);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // newNametoolTipController
            // 
            this.newNametoolTipController.ImageIndex = 0;
            this.newNametoolTipController.ImageList = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // CreateItemView
            // 
            this.AcceptButton = this.createItemButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 128);
            this.ControlBox = false;
            this.Controls.Add(this.createViewLayoutControl);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "CreateItemView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.newNametoolTipController.SetSuperTip(this, null);
            this.Text = "Create Item View";
            this.Deactivate += new System.EventHandler(this.CreateItemView_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.createViewLayoutControl)).EndInit();
            this.createViewLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newItemTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newItemLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl createViewLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit newItemTextEdit;
        private DevExpress.XtraEditors.RadioGroup indexTypeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem indexTypeLayout;
        private DevExpress.XtraLayout.LayoutControlItem newItemLayout;
        private DevExpress.XtraEditors.SimpleButton createItemButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton cancelCreateButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.Utils.ToolTipController newNametoolTipController;
        private DevExpress.Utils.ImageCollection imageCollection1;
    }
}
