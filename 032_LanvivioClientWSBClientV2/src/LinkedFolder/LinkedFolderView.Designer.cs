namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    partial class LinkedFolderView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkedFolderView));
            this.LinkedFolderLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.UploadLogButton = new DevExpress.XtraEditors.SimpleButton();
            this.LinkReportButton = new DevExpress.XtraEditors.SimpleButton();
            this.StageStatusProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.CreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.LinkedFolderButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForLinkedFolderButtonEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForStage = new DevExpress.XtraLayout.LayoutControlItem();
            this.CompletedActionGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.CreateActionGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCreate = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.LinkedFolderLayoutControl)).BeginInit();
            this.LinkedFolderLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StageStatusProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinkedFolderButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLinkedFolderButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedActionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateActionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // LinkedFolderLayoutControl
            // 
            this.LinkedFolderLayoutControl.Controls.Add(this.CloseButton);
            this.LinkedFolderLayoutControl.Controls.Add(this.UploadLogButton);
            this.LinkedFolderLayoutControl.Controls.Add(this.LinkReportButton);
            this.LinkedFolderLayoutControl.Controls.Add(this.StageStatusProgressBar);
            this.LinkedFolderLayoutControl.Controls.Add(this.CancelButton);
            this.LinkedFolderLayoutControl.Controls.Add(this.CreateButton);
            this.LinkedFolderLayoutControl.Controls.Add(this.LinkedFolderButtonEdit);
            this.LinkedFolderLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LinkedFolderLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.LinkedFolderLayoutControl.Name = "LinkedFolderLayoutControl";
            this.LinkedFolderLayoutControl.Root = this.layoutControlGroup1;
            this.LinkedFolderLayoutControl.Size = new System.Drawing.Size(497, 99);
            this.LinkedFolderLayoutControl.TabIndex = 0;
            this.LinkedFolderLayoutControl.Text = "layoutControl1";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(394, 102);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 22);
            this.CloseButton.StyleController = this.LinkedFolderLayoutControl;
            this.CloseButton.TabIndex = 10;
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UploadLogButton
            // 
            this.UploadLogButton.Location = new System.Drawing.Point(275, 102);
            this.UploadLogButton.Name = "UploadLogButton";
            this.UploadLogButton.Size = new System.Drawing.Size(108, 22);
            this.UploadLogButton.StyleController = this.LinkedFolderLayoutControl;
            this.UploadLogButton.TabIndex = 9;
            this.UploadLogButton.Text = "Upload Log";
            this.UploadLogButton.Click += new System.EventHandler(this.UploadLogButton_Click);
            // 
            // LinkReportButton
            // 
            this.LinkReportButton.Location = new System.Drawing.Point(156, 102);
            this.LinkReportButton.Name = "LinkReportButton";
            this.LinkReportButton.Size = new System.Drawing.Size(108, 22);
            this.LinkReportButton.StyleController = this.LinkedFolderLayoutControl;
            this.LinkReportButton.TabIndex = 8;
            this.LinkReportButton.Text = "Link Report";
            this.LinkReportButton.Click += new System.EventHandler(this.LinkReportButton_Click);
            // 
            // StageStatusProgressBar
            // 
            this.StageStatusProgressBar.Location = new System.Drawing.Point(102, 38);
            this.StageStatusProgressBar.Name = "StageStatusProgressBar";
            this.StageStatusProgressBar.Properties.ShowTitle = true;
            this.StageStatusProgressBar.Size = new System.Drawing.Size(372, 20);
            this.StageStatusProgressBar.StyleController = this.LinkedFolderLayoutControl;
            this.StageStatusProgressBar.TabIndex = 7;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(394, 69);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(80, 22);
            this.CancelButton.StyleController = this.LinkedFolderLayoutControl;
            this.CancelButton.TabIndex = 6;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // CreateButton
            // 
            this.CreateButton.Enabled = false;
            this.CreateButton.Location = new System.Drawing.Point(303, 69);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(80, 22);
            this.CreateButton.StyleController = this.LinkedFolderLayoutControl;
            this.CreateButton.TabIndex = 5;
            this.CreateButton.Text = "Create";
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // LinkedFolderButtonEdit
            // 
            this.LinkedFolderButtonEdit.Location = new System.Drawing.Point(102, 7);
            this.LinkedFolderButtonEdit.Name = "LinkedFolderButtonEdit";
            this.LinkedFolderButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LinkedFolderButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.LinkedFolderButtonEdit.Size = new System.Drawing.Size(372, 20);
            this.LinkedFolderButtonEdit.StyleController = this.LinkedFolderLayoutControl;
            this.LinkedFolderButtonEdit.TabIndex = 4;
            this.LinkedFolderButtonEdit.Click += new System.EventHandler(this.LinkedFolderButtonEdit_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForLinkedFolderButtonEdit,
            this.ItemForStage,
            this.CompletedActionGroup,
            this.CreateActionGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(480, 130);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForLinkedFolderButtonEdit
            // 
            this.ItemForLinkedFolderButtonEdit.Control = this.LinkedFolderButtonEdit;
            this.ItemForLinkedFolderButtonEdit.CustomizationFormText = "Select linked folder";
            this.ItemForLinkedFolderButtonEdit.Location = new System.Drawing.Point(0, 0);
            this.ItemForLinkedFolderButtonEdit.Name = "ItemForLinkedFolderButtonEdit";
            this.ItemForLinkedFolderButtonEdit.Size = new System.Drawing.Size(478, 31);
            this.ItemForLinkedFolderButtonEdit.Text = "Select linked folder";
            this.ItemForLinkedFolderButtonEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLinkedFolderButtonEdit.TextSize = new System.Drawing.Size(90, 20);
            // 
            // ItemForStage
            // 
            this.ItemForStage.Control = this.StageStatusProgressBar;
            this.ItemForStage.CustomizationFormText = "Stage : Create ";
            this.ItemForStage.Location = new System.Drawing.Point(0, 31);
            this.ItemForStage.Name = "ItemForStage";
            this.ItemForStage.Size = new System.Drawing.Size(478, 31);
            this.ItemForStage.Text = "Stage : Create ";
            this.ItemForStage.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForStage.TextSize = new System.Drawing.Size(90, 0);
            this.ItemForStage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // CompletedActionGroup
            // 
            this.CompletedActionGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.CompletedActionGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.CompletedActionGroup.CustomizationFormText = "CompletedActionGroup";
            this.CompletedActionGroup.GroupBordersVisible = false;
            this.CompletedActionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem2});
            this.CompletedActionGroup.Location = new System.Drawing.Point(0, 95);
            this.CompletedActionGroup.Name = "CompletedActionGroup";
            this.CompletedActionGroup.Size = new System.Drawing.Size(478, 33);
            this.CompletedActionGroup.Text = "CompletedActionGroup";
            this.CompletedActionGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.LinkReportButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(149, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(119, 33);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(119, 33);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(119, 33);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.UploadLogButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(268, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(119, 33);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(119, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(119, 33);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.CloseButton;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(387, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(91, 33);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(91, 33);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(91, 33);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(149, 33);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CreateActionGroup
            // 
            this.CreateActionGroup.CustomizationFormText = "CreateActionGroup";
            this.CreateActionGroup.GroupBordersVisible = false;
            this.CreateActionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCreate,
            this.ItemForCancel,
            this.emptySpaceItem3});
            this.CreateActionGroup.Location = new System.Drawing.Point(0, 62);
            this.CreateActionGroup.Name = "CreateActionGroup";
            this.CreateActionGroup.Size = new System.Drawing.Size(478, 33);
            this.CreateActionGroup.Text = "CreateActionGroup";
            this.CreateActionGroup.TextVisible = false;
            // 
            // ItemForCreate
            // 
            this.ItemForCreate.Control = this.CreateButton;
            this.ItemForCreate.CustomizationFormText = "layoutControlItem2";
            this.ItemForCreate.Location = new System.Drawing.Point(296, 0);
            this.ItemForCreate.MaxSize = new System.Drawing.Size(91, 33);
            this.ItemForCreate.MinSize = new System.Drawing.Size(91, 33);
            this.ItemForCreate.Name = "ItemForCreate";
            this.ItemForCreate.Size = new System.Drawing.Size(91, 33);
            this.ItemForCreate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCreate.Text = "ItemForCreate";
            this.ItemForCreate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCreate.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCreate.TextToControlDistance = 0;
            this.ItemForCreate.TextVisible = false;
            // 
            // ItemForCancel
            // 
            this.ItemForCancel.Control = this.CancelButton;
            this.ItemForCancel.CustomizationFormText = "layoutControlItem3";
            this.ItemForCancel.Location = new System.Drawing.Point(387, 0);
            this.ItemForCancel.MaxSize = new System.Drawing.Size(91, 33);
            this.ItemForCancel.MinSize = new System.Drawing.Size(91, 33);
            this.ItemForCancel.Name = "ItemForCancel";
            this.ItemForCancel.Size = new System.Drawing.Size(91, 33);
            this.ItemForCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancel.Text = "ItemForCancel";
            this.ItemForCancel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancel.TextToControlDistance = 0;
            this.ItemForCancel.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(296, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LinkedFolderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 99);
            this.Controls.Add(this.LinkedFolderLayoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.MaximizeBox = false;
            this.Name = "LinkedFolderView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Linked Folder";
            this.Load += new System.EventHandler(this.LinkedFolderView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LinkedFolderLayoutControl)).EndInit();
            this.LinkedFolderLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StageStatusProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinkedFolderButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLinkedFolderButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedActionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateActionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl LinkedFolderLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.SimpleButton CreateButton;
        private DevExpress.XtraEditors.ButtonEdit LinkedFolderButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLinkedFolderButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCreate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancel;
        private DevExpress.XtraEditors.ProgressBarControl StageStatusProgressBar;
        private DevExpress.XtraLayout.LayoutControlItem ItemForStage;
        private DevExpress.XtraEditors.SimpleButton UploadLogButton;
        private DevExpress.XtraEditors.SimpleButton LinkReportButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup CreateActionGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SimpleButton CloseButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup CompletedActionGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
