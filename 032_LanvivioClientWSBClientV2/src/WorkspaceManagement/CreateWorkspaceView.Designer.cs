namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    partial class CreateWorkspaceView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl CreateWorkspaceLayout;
        private DevExpress.XtraLayout.LayoutControlGroup CreateWorkspaceLayoutGroup;
        private DevExpress.XtraEditors.TextEdit WorkspaceTextEdit;
        private DevExpress.XtraEditors.TextEdit HostTextEdit;
        private DevExpress.XtraEditors.LookUpEdit TemplateLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForTemplate;
        private DevExpress.XtraLayout.LayoutControlItem ItemForHost;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private new DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.SimpleButton CreateButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem TopEmptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.LabelControl BusinessGroupLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBusinessGroup;
        private System.Windows.Forms.BindingSource uIWorkspaceTemplateItemBindingSource;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.MemoEdit ExchangeDescMemo;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeDesc;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraEditors.LabelControl OrganizationLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOrganizationName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit CusipTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCUSIP;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CreateWorkspaceLayout = new DevExpress.XtraLayout.LayoutControl();
            this.OrganizationLabel = new DevExpress.XtraEditors.LabelControl();
            this.ExchangeDescMemo = new DevExpress.XtraEditors.MemoEdit();
            this.BusinessGroupLabel = new DevExpress.XtraEditors.LabelControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.CreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.WorkspaceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.HostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.TemplateLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.uIWorkspaceTemplateItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CreateWorkspaceLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.TopEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForExchangeDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForBusinessGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOrganizationName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.CusipTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ItemForCUSIP = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.CreateWorkspaceLayout)).BeginInit();
            this.CreateWorkspaceLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeDescMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemplateLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceTemplateItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateWorkspaceLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBusinessGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOrganizationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CusipTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCUSIP)).BeginInit();
            this.SuspendLayout();
            // 
            // CreateWorkspaceLayout
            // 
            this.CreateWorkspaceLayout.Controls.Add(this.OrganizationLabel);
            this.CreateWorkspaceLayout.Controls.Add(this.ExchangeDescMemo);
            this.CreateWorkspaceLayout.Controls.Add(this.BusinessGroupLabel);
            this.CreateWorkspaceLayout.Controls.Add(this.CancelButton);
            this.CreateWorkspaceLayout.Controls.Add(this.CreateButton);
            this.CreateWorkspaceLayout.Controls.Add(this.WorkspaceTextEdit);
            this.CreateWorkspaceLayout.Controls.Add(this.HostTextEdit);
            this.CreateWorkspaceLayout.Controls.Add(this.TemplateLookUpEdit);
            this.CreateWorkspaceLayout.Controls.Add(this.CusipTextEdit);
            this.CreateWorkspaceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CreateWorkspaceLayout.Location = new System.Drawing.Point(0, 0);
            this.CreateWorkspaceLayout.Name = "CreateWorkspaceLayout";
            this.CreateWorkspaceLayout.Root = this.CreateWorkspaceLayoutGroup;
            this.CreateWorkspaceLayout.Size = new System.Drawing.Size(633, 315);
            this.CreateWorkspaceLayout.TabIndex = 0;
            this.CreateWorkspaceLayout.Text = "layoutControl1";
            // 
            // OrganizationLabel
            // 
            this.OrganizationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.OrganizationLabel.Location = new System.Drawing.Point(22, 98);
            this.OrganizationLabel.Name = "OrganizationLabel";
            this.OrganizationLabel.Size = new System.Drawing.Size(550, 19);
            this.OrganizationLabel.StyleController = this.CreateWorkspaceLayout;
            this.OrganizationLabel.TabIndex = 12;
            // 
            // ExchangeDescMemo
            // 
            this.ExchangeDescMemo.Location = new System.Drawing.Point(107, 221);
            this.ExchangeDescMemo.Name = "ExchangeDescMemo";
            this.ExchangeDescMemo.Properties.MaxLength = 1000;
            this.ExchangeDescMemo.Size = new System.Drawing.Size(465, 43);
            this.ExchangeDescMemo.StyleController = this.CreateWorkspaceLayout;
            this.ExchangeDescMemo.TabIndex = 11;
            this.ExchangeDescMemo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ExchangeDescMemo_EditValueChanging);
            // 
            // BusinessGroupLabel
            // 
            this.BusinessGroupLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.BusinessGroupLabel.Location = new System.Drawing.Point(22, 68);
            this.BusinessGroupLabel.Name = "BusinessGroupLabel";
            this.BusinessGroupLabel.Size = new System.Drawing.Size(550, 19);
            this.BusinessGroupLabel.StyleController = this.CreateWorkspaceLayout;
            this.BusinessGroupLabel.TabIndex = 10;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(402, 287);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(122, 22);
            this.CancelButton.StyleController = this.CreateWorkspaceLayout;
            this.CancelButton.TabIndex = 9;
            this.CancelButton.Text = "cancel";
            // 
            // CreateButton
            // 
            this.CreateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CreateButton.Location = new System.Drawing.Point(267, 287);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(124, 22);
            this.CreateButton.StyleController = this.CreateWorkspaceLayout;
            this.CreateButton.TabIndex = 8;
            this.CreateButton.Text = "create";
            // 
            // WorkspaceTextEdit
            // 
            this.WorkspaceTextEdit.Location = new System.Drawing.Point(107, 159);
            this.WorkspaceTextEdit.Name = "WorkspaceTextEdit";
            this.WorkspaceTextEdit.Properties.MaxLength = 100;
            this.WorkspaceTextEdit.Size = new System.Drawing.Size(465, 20);
            this.WorkspaceTextEdit.StyleController = this.CreateWorkspaceLayout;
            this.WorkspaceTextEdit.TabIndex = 7;
            this.WorkspaceTextEdit.EditValueChanged += new System.EventHandler(this.WorkspaceTextEdit_EditValueChanged);
            this.WorkspaceTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WorkspaceTextEdit_KeyDown);
            // 
            // HostTextEdit
            // 
            this.HostTextEdit.Location = new System.Drawing.Point(107, 128);
            this.HostTextEdit.Name = "HostTextEdit";
            this.HostTextEdit.Properties.MaxLength = 49;
            this.HostTextEdit.Size = new System.Drawing.Size(465, 20);
            this.HostTextEdit.StyleController = this.CreateWorkspaceLayout;
            this.HostTextEdit.TabIndex = 5;
            this.HostTextEdit.EditValueChanged += new System.EventHandler(this.HostTextEdit_EditValueChanged);
            // 
            // TemplateLookUpEdit
            // 
            this.TemplateLookUpEdit.EditValue = "";
            this.TemplateLookUpEdit.Location = new System.Drawing.Point(107, 37);
            this.TemplateLookUpEdit.Name = "TemplateLookUpEdit";
            this.TemplateLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TemplateLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TemplateName", "TemplateName", 90, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BusinessGroupName", "BusinessGroupName", 103, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.TemplateLookUpEdit.Properties.DataSource = this.uIWorkspaceTemplateItemBindingSource;
            this.TemplateLookUpEdit.Properties.DisplayMember = "TemplateName";
            this.TemplateLookUpEdit.Size = new System.Drawing.Size(465, 20);
            this.TemplateLookUpEdit.StyleController = this.CreateWorkspaceLayout;
            this.TemplateLookUpEdit.TabIndex = 4;
            this.TemplateLookUpEdit.EditValueChanged += new System.EventHandler(this.TemplateLookUpEdit_EditValueChanged);
            // 
            // uIWorkspaceTemplateItemBindingSource
            // 
            this.uIWorkspaceTemplateItemBindingSource.DataSource = typeof(UIWorkspaceTemplateItem);
            // 
            // CreateWorkspaceLayoutGroup
            // 
            this.CreateWorkspaceLayoutGroup.CustomizationFormText = "CreateWorkspaceLayoutGroup";
            this.CreateWorkspaceLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForTemplate,
            this.ItemForHost,
            this.ItemForWorkspaceName,
            this.TopEmptySpaceItem,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem5,
            this.emptySpaceItem3,
            this.emptySpaceItem1,
            this.ItemForExchangeDesc,
            this.emptySpaceItem4,
            this.ItemForBusinessGroup,
            this.ItemForOrganizationName,
            this.emptySpaceItem2,
            this.ItemForCUSIP});
            this.CreateWorkspaceLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.CreateWorkspaceLayoutGroup.Name = "CreateWorkspaceLayoutGroup";
            this.CreateWorkspaceLayoutGroup.Size = new System.Drawing.Size(633, 315);
            this.CreateWorkspaceLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CreateWorkspaceLayoutGroup.Text = "CreateWorkspaceLayoutGroup";
            this.CreateWorkspaceLayoutGroup.TextVisible = false;
            // 
            // ItemForTemplate
            // 
            this.ItemForTemplate.Control = this.TemplateLookUpEdit;
            this.ItemForTemplate.CustomizationFormText = "select template";
            this.ItemForTemplate.Location = new System.Drawing.Point(15, 30);
            this.ItemForTemplate.Name = "ItemForTemplate";
            this.ItemForTemplate.Size = new System.Drawing.Size(561, 31);
            this.ItemForTemplate.Text = "select template";
            this.ItemForTemplate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTemplate.TextSize = new System.Drawing.Size(80, 20);
            // 
            // ItemForHost
            // 
            this.ItemForHost.Control = this.HostTextEdit;
            this.ItemForHost.CustomizationFormText = "host :";
            this.ItemForHost.Location = new System.Drawing.Point(15, 121);
            this.ItemForHost.Name = "ItemForHost";
            this.ItemForHost.Size = new System.Drawing.Size(561, 31);
            this.ItemForHost.Text = "host :";
            this.ItemForHost.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForHost.TextSize = new System.Drawing.Size(80, 20);
            // 
            // ItemForWorkspaceName
            // 
            this.ItemForWorkspaceName.Control = this.WorkspaceTextEdit;
            this.ItemForWorkspaceName.CustomizationFormText = "workspace name:";
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(15, 152);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(561, 31);
            this.ItemForWorkspaceName.Text = "exchange name:";
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(80, 20);
            // 
            // TopEmptySpaceItem
            // 
            this.TopEmptySpaceItem.CustomizationFormText = "TopEmptySpaceItem";
            this.TopEmptySpaceItem.Location = new System.Drawing.Point(15, 0);
            this.TopEmptySpaceItem.Name = "TopEmptySpaceItem";
            this.TopEmptySpaceItem.Size = new System.Drawing.Size(616, 30);
            this.TopEmptySpaceItem.Text = "TopEmptySpaceItem";
            this.TopEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.CreateButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(260, 280);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(135, 33);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.CancelButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(395, 280);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(133, 33);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(15, 280);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(245, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(576, 30);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(55, 250);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(528, 280);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(103, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForExchangeDesc
            // 
            this.ItemForExchangeDesc.Control = this.ExchangeDescMemo;
            this.ItemForExchangeDesc.CustomizationFormText = "description :";
            this.ItemForExchangeDesc.Location = new System.Drawing.Point(15, 214);
            this.ItemForExchangeDesc.Name = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Size = new System.Drawing.Size(561, 54);
            this.ItemForExchangeDesc.Text = "description :";
            this.ItemForExchangeDesc.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeDesc.TextSize = new System.Drawing.Size(80, 20);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(15, 313);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForBusinessGroup
            // 
            this.ItemForBusinessGroup.Control = this.BusinessGroupLabel;
            this.ItemForBusinessGroup.CustomizationFormText = "business group :";
            this.ItemForBusinessGroup.Location = new System.Drawing.Point(15, 61);
            this.ItemForBusinessGroup.MinSize = new System.Drawing.Size(11, 24);
            this.ItemForBusinessGroup.Name = "ItemForBusinessGroup";
            this.ItemForBusinessGroup.Size = new System.Drawing.Size(561, 30);
            this.ItemForBusinessGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBusinessGroup.Text = "business group :";
            this.ItemForBusinessGroup.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForBusinessGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBusinessGroup.TextToControlDistance = 0;
            this.ItemForBusinessGroup.TextVisible = false;
            // 
            // ItemForOrganizationName
            // 
            this.ItemForOrganizationName.Control = this.OrganizationLabel;
            this.ItemForOrganizationName.CustomizationFormText = "organization name:";
            this.ItemForOrganizationName.Location = new System.Drawing.Point(15, 91);
            this.ItemForOrganizationName.Name = "ItemForOrganizationName";
            this.ItemForOrganizationName.Size = new System.Drawing.Size(561, 30);
            this.ItemForOrganizationName.Text = "organization name:";
            this.ItemForOrganizationName.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForOrganizationName.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOrganizationName.TextToControlDistance = 0;
            this.ItemForOrganizationName.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(15, 268);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(561, 12);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // CusipTextEdit
            // 
            this.CusipTextEdit.Location = new System.Drawing.Point(107, 190);
            this.CusipTextEdit.Name = "CusipTextEdit";
            this.CusipTextEdit.Properties.MaxLength = 50;
            this.CusipTextEdit.Size = new System.Drawing.Size(465, 20);
            this.CusipTextEdit.StyleController = this.CreateWorkspaceLayout;
            this.CusipTextEdit.TabIndex = 7;
            // 
            // ItemForCUSIP
            // 
            this.ItemForCUSIP.Control = this.CusipTextEdit;
            this.ItemForCUSIP.CustomizationFormText = "cusip:";
            this.ItemForCUSIP.Location = new System.Drawing.Point(15, 183);
            this.ItemForCUSIP.Name = "ItemForCUSIP";
            this.ItemForCUSIP.Size = new System.Drawing.Size(561, 31);
            this.ItemForCUSIP.Text = "cusip:";
            this.ItemForCUSIP.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCUSIP.TextSize = new System.Drawing.Size(80, 20);
            // 
            // CreateWorkspaceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 315);
            this.Controls.Add(this.CreateWorkspaceLayout);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "CreateWorkspaceView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.renameToolTipController.SetSuperTip(this, null);
            this.Text = "CreateWorkspaceView";
            ((System.ComponentModel.ISupportInitialize)(this.CreateWorkspaceLayout)).EndInit();
            this.CreateWorkspaceLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeDescMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemplateLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceTemplateItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateWorkspaceLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBusinessGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOrganizationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CusipTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCUSIP)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
