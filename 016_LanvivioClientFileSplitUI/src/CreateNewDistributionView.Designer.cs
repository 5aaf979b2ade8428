namespace Lanvivio.Client.FileSplit.UI
{
    partial class CreateNewDistributionView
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.distribNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.newDistribViewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.requiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.createButton = new DevExpress.XtraEditors.SimpleButton();
            this.distribTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.createOptionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.newNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.newDistribLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.requiredLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.distribNameLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.distribNameLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.createOptionsLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.distribTypeLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceCancelCreate = new DevExpress.XtraLayout.EmptySpaceItem();
            this.createButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.newDistribViewLayout)).BeginInit();
            this.newDistribViewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createOptionsLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceCancelCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createButtonLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // distribNameLabel
            // 
            this.distribNameLabel.Appearance.Options.UseTextOptions = true;
            this.distribNameLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.distribNameLabel.Location = new System.Drawing.Point(12, 23);
            this.distribNameLabel.Margin = new System.Windows.Forms.Padding(5);
            this.distribNameLabel.Name = "distribNameLabel";
            this.distribNameLabel.Size = new System.Drawing.Size(173, 20);
            this.distribNameLabel.StyleController = this.newDistribViewLayout;
            this.distribNameLabel.TabIndex = 4;
            this.distribNameLabel.Text = "* New Distribution Name:";
            // 
            // newDistribViewLayout
            // 
            this.newDistribViewLayout.Controls.Add(this.requiredLabel);
            this.newDistribViewLayout.Controls.Add(this.cancelButton);
            this.newDistribViewLayout.Controls.Add(this.createButton);
            this.newDistribViewLayout.Controls.Add(this.distribNameLabel);
            this.newDistribViewLayout.Controls.Add(this.distribTypeRadioGroup);
            this.newDistribViewLayout.Controls.Add(this.createOptionsLabel);
            this.newDistribViewLayout.Controls.Add(this.newNameTextEdit);
            this.newDistribViewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newDistribViewLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.createLayout});
            this.newDistribViewLayout.Location = new System.Drawing.Point(0, 0);
            this.newDistribViewLayout.Name = "newDistribViewLayout";
            this.newDistribViewLayout.Root = this.newDistribLayoutControlGroup;
            this.newDistribViewLayout.Size = new System.Drawing.Size(697, 259);
            this.newDistribViewLayout.TabIndex = 0;
            // 
            // requiredLabel
            // 
            this.requiredLabel.Location = new System.Drawing.Point(12, 201);
            this.requiredLabel.Name = "requiredLabel";
            this.requiredLabel.Size = new System.Drawing.Size(673, 13);
            this.requiredLabel.StyleController = this.newDistribViewLayout;
            this.requiredLabel.TabIndex = 11;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(584, 218);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(101, 29);
            this.cancelButton.StyleController = this.newDistribViewLayout;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(479, 218);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(101, 29);
            this.createButton.StyleController = this.newDistribViewLayout;
            this.createButton.TabIndex = 10;
            this.createButton.Text = "Create";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // distribTypeRadioGroup
            // 
            this.distribTypeRadioGroup.AutoSizeInLayoutControl = true;
            this.distribTypeRadioGroup.EditValue = 0;
            this.distribTypeRadioGroup.Location = new System.Drawing.Point(189, 47);
            this.distribTypeRadioGroup.Name = "distribTypeRadioGroup";
            this.distribTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, global::Lanvivio.Client.FileSplit.UI.Properties.Resources.NDV_TempleExcel),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, global::Lanvivio.Client.FileSplit.UI.Properties.Resources.NDV_PdfTextualSearch),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, global::Lanvivio.Client.FileSplit.UI.Properties.Resources.NDV_PdfDelimiter),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, global::Lanvivio.Client.FileSplit.UI.Properties.Resources.NDV_PostExistingFiles)});
            this.distribTypeRadioGroup.Size = new System.Drawing.Size(465, 150);
            this.distribTypeRadioGroup.StyleController = this.newDistribViewLayout;
            this.distribTypeRadioGroup.TabIndex = 7;
            this.distribTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.distribTypeRadioGroup_SelectedIndexChanged);
            // 
            // createOptionsLabel
            // 
            this.createOptionsLabel.Appearance.Options.UseTextOptions = true;
            this.createOptionsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.createOptionsLabel.Location = new System.Drawing.Point(12, 47);
            this.createOptionsLabel.Name = "createOptionsLabel";
            this.createOptionsLabel.Size = new System.Drawing.Size(173, 23);
            this.createOptionsLabel.StyleController = this.newDistribViewLayout;
            this.createOptionsLabel.TabIndex = 8;
            this.createOptionsLabel.Text = "*Create Options:";
            // 
            // newNameTextEdit
            // 
            this.newNameTextEdit.Location = new System.Drawing.Point(189, 23);
            this.newNameTextEdit.Margin = new System.Windows.Forms.Padding(5);
            this.newNameTextEdit.Name = "newNameTextEdit";
            this.newNameTextEdit.Size = new System.Drawing.Size(465, 20);
            this.newNameTextEdit.StyleController = this.newDistribViewLayout;
            this.newNameTextEdit.TabIndex = 5;
            this.newNameTextEdit.EditValueChanged += new System.EventHandler(this.newNameTextEdit_EditValueChanged);
            this.newNameTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.newNameTextEdit_EditValueChanging);
            this.newNameTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.newNameTextEdit_KeyPress);
            // 
            // createLayout
            // 
            this.createLayout.CustomizationFormText = "createLayout";
            this.createLayout.Location = new System.Drawing.Point(315, 24);
            this.createLayout.MinSize = new System.Drawing.Size(1, 1);
            this.createLayout.Name = "createLayout";
            this.createLayout.Size = new System.Drawing.Size(110, 33);
            this.createLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.createLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createLayout.TextVisible = false;
            // 
            // newDistribLayoutControlGroup
            // 
            this.newDistribLayoutControlGroup.CustomizationFormText = "NewDistribLayoutControlGroup";
            this.newDistribLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.requiredLabelLayout,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.distribNameLayout,
            this.distribNameLabelLayout,
            this.createOptionsLabelLayout,
            this.distribTypeLayout,
            this.emptySpaceItem3,
            this.emptySpaceCancelCreate,
            this.createButtonLayout,
            this.cancelButtonLayout});
            this.newDistribLayoutControlGroup.Name = "newDistribLayoutControlGroup";
            this.newDistribLayoutControlGroup.Size = new System.Drawing.Size(697, 259);
            this.newDistribLayoutControlGroup.Text = "NewDistribLayoutControlGroup";
            this.newDistribLayoutControlGroup.TextVisible = false;
            // 
            // requiredLabelLayout
            // 
            this.requiredLabelLayout.Control = this.requiredLabel;
            this.requiredLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.requiredLabelLayout.CustomizationFormText = "requiredLabelLayout";
            this.requiredLabelLayout.Location = new System.Drawing.Point(0, 189);
            this.requiredLabelLayout.Name = "requiredLabelLayout";
            this.requiredLabelLayout.Size = new System.Drawing.Size(677, 17);
            this.requiredLabelLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.requiredLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.requiredLabelLayout.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(646, 11);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(31, 178);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 62);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(177, 127);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // distribNameLayout
            // 
            this.distribNameLayout.Control = this.newNameTextEdit;
            this.distribNameLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.distribNameLayout.CustomizationFormText = "distribNameLayout";
            this.distribNameLayout.Location = new System.Drawing.Point(177, 11);
            this.distribNameLayout.Name = "distribNameLayout";
            this.distribNameLayout.Size = new System.Drawing.Size(469, 24);
            this.distribNameLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.distribNameLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribNameLayout.TextVisible = false;
            // 
            // distribNameLabelLayout
            // 
            this.distribNameLabelLayout.Control = this.distribNameLabel;
            this.distribNameLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.distribNameLabelLayout.CustomizationFormText = "headerLayout";
            this.distribNameLabelLayout.Location = new System.Drawing.Point(0, 11);
            this.distribNameLabelLayout.MinSize = new System.Drawing.Size(4, 17);
            this.distribNameLabelLayout.Name = "distribNameLabelLayout";
            this.distribNameLabelLayout.Size = new System.Drawing.Size(177, 24);
            this.distribNameLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.distribNameLabelLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.distribNameLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribNameLabelLayout.TextVisible = false;
            // 
            // createOptionsLabelLayout
            // 
            this.createOptionsLabelLayout.Control = this.createOptionsLabel;
            this.createOptionsLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.createOptionsLabelLayout.CustomizationFormText = "createOptionsLabelLayout";
            this.createOptionsLabelLayout.Location = new System.Drawing.Point(0, 35);
            this.createOptionsLabelLayout.MinSize = new System.Drawing.Size(105, 24);
            this.createOptionsLabelLayout.Name = "createOptionsLabelLayout";
            this.createOptionsLabelLayout.Size = new System.Drawing.Size(177, 27);
            this.createOptionsLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createOptionsLabelLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.createOptionsLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createOptionsLabelLayout.TextVisible = false;
            // 
            // distribTypeLayout
            // 
            this.distribTypeLayout.Control = this.distribTypeRadioGroup;
            this.distribTypeLayout.CustomizationFormText = "distribTypeLayout";
            this.distribTypeLayout.Location = new System.Drawing.Point(177, 35);
            this.distribTypeLayout.MinSize = new System.Drawing.Size(61, 34);
            this.distribTypeLayout.Name = "distribTypeLayout";
            this.distribTypeLayout.Size = new System.Drawing.Size(469, 154);
            this.distribTypeLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.distribTypeLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.distribTypeLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribTypeLayout.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(677, 11);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceCancelCreate
            // 
            this.emptySpaceCancelCreate.AllowHotTrack = false;
            this.emptySpaceCancelCreate.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceCancelCreate.Location = new System.Drawing.Point(0, 206);
            this.emptySpaceCancelCreate.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceCancelCreate.Name = "emptySpaceCancelCreate";
            this.emptySpaceCancelCreate.Size = new System.Drawing.Size(467, 33);
            this.emptySpaceCancelCreate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceCancelCreate.TextSize = new System.Drawing.Size(0, 0);
            // 
            // createButtonLayout
            // 
            this.createButtonLayout.Control = this.createButton;
            this.createButtonLayout.CustomizationFormText = "layoutControlItem1";
            this.createButtonLayout.Location = new System.Drawing.Point(467, 206);
            this.createButtonLayout.MaxSize = new System.Drawing.Size(105, 33);
            this.createButtonLayout.MinSize = new System.Drawing.Size(105, 33);
            this.createButtonLayout.Name = "createButtonLayout";
            this.createButtonLayout.Size = new System.Drawing.Size(105, 33);
            this.createButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createButtonLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.createButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createButtonLayout.TextVisible = false;
            // 
            // cancelButtonLayout
            // 
            this.cancelButtonLayout.Control = this.cancelButton;
            this.cancelButtonLayout.CustomizationFormText = "layoutControlItem2";
            this.cancelButtonLayout.Location = new System.Drawing.Point(572, 206);
            this.cancelButtonLayout.MaxSize = new System.Drawing.Size(105, 33);
            this.cancelButtonLayout.MinSize = new System.Drawing.Size(105, 33);
            this.cancelButtonLayout.Name = "cancelButtonLayout";
            this.cancelButtonLayout.Size = new System.Drawing.Size(105, 33);
            this.cancelButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelButtonLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.cancelButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonLayout.TextVisible = false;
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // CreateNewDistributionView
            // 
            this.AcceptButton = this.createButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(697, 259);
            this.ControlBox = false;
            this.Controls.Add(this.newDistribViewLayout);
            this.IconOptions.Icon = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.MinimumSize = new System.Drawing.Size(450, 250);
            this.Name = "CreateNewDistributionView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create A New Distribution";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateNewDistributionView_FormClosing);
            this.Load += new System.EventHandler(this.CreateNewDistributionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.newDistribViewLayout)).EndInit();
            this.newDistribViewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createOptionsLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceCancelCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createButtonLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl distribNameLabel;
        private DevExpress.XtraLayout.LayoutControl newDistribViewLayout;
        private DevExpress.XtraEditors.RadioGroup distribTypeRadioGroup;
        private DevExpress.XtraEditors.TextEdit newNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup newDistribLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem createLayout;
        private DevExpress.XtraEditors.LabelControl createOptionsLabel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton createButton;
        private DevExpress.XtraEditors.LabelControl requiredLabel;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraLayout.LayoutControlItem requiredLabelLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem distribNameLayout;
        private DevExpress.XtraLayout.LayoutControlItem distribNameLabelLayout;
        private DevExpress.XtraLayout.LayoutControlItem createOptionsLabelLayout;
        private DevExpress.XtraLayout.LayoutControlItem distribTypeLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceCancelCreate;
        private DevExpress.XtraLayout.LayoutControlItem createButtonLayout;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayout;
    }
}
