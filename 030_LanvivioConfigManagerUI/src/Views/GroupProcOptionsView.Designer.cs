namespace Lanvivio.ConfigManagerUI.Views
{
    partial class GroupProcOptionsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox CollaborationGroup;
        private System.Windows.Forms.CheckBox BuyerGroupCheckBox;
        private System.Windows.Forms.CheckBox DeleteGroupCheckBox;
        private System.Windows.Forms.CheckBox WorkspaceGroupCheckBox;
        private System.Windows.Forms.CheckBox CreateGroupsCheckBox;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.RadioButton radioButtonGrpAttribs;
        private System.Windows.Forms.RadioButton radioButtonAllGrps;
        private System.Windows.Forms.Label label1;
        private GroupAttributesControl groupAttributesControl1;
        private System.Windows.Forms.RadioButton radioButtonGrpType;
        private System.Windows.Forms.CheckBox checkBoxCollab;
        private System.Windows.Forms.CheckBox checkBoxBuyer;
        private System.Windows.Forms.CheckBox checkBoxExchange;
        private System.Windows.Forms.CheckBox checkBoxRemUsers;
        private System.Windows.Forms.Panel GroupReconciliationOptionsPanel;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CollaborationGroup = new System.Windows.Forms.CheckBox();
            this.BuyerGroupCheckBox = new System.Windows.Forms.CheckBox();
            this.DeleteGroupCheckBox = new System.Windows.Forms.CheckBox();
            this.WorkspaceGroupCheckBox = new System.Windows.Forms.CheckBox();
            this.CreateGroupsCheckBox = new System.Windows.Forms.CheckBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonAllGrps = new System.Windows.Forms.RadioButton();
            this.radioButtonGrpAttribs = new System.Windows.Forms.RadioButton();
            this.radioButtonGrpType = new System.Windows.Forms.RadioButton();
            this.checkBoxExchange = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyer = new System.Windows.Forms.CheckBox();
            this.checkBoxCollab = new System.Windows.Forms.CheckBox();
            this.checkBoxRemUsers = new System.Windows.Forms.CheckBox();
            this.GroupReconciliationOptionsPanel = new System.Windows.Forms.Panel();
            this.groupAttributesControl1 = new Lanvivio.ConfigManagerUI.Views.GroupAttributesControl();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.GroupReconciliationOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CollaborationGroup
            // 
            this.CollaborationGroup.AutoSize = true;
            this.CollaborationGroup.Enabled = false;
            this.CollaborationGroup.Location = new System.Drawing.Point(57, 121);
            this.CollaborationGroup.Name = "CollaborationGroup";
            this.CollaborationGroup.Size = new System.Drawing.Size(124, 17);
            this.CollaborationGroup.TabIndex = 30;
            this.CollaborationGroup.Text = "Collaboration Groups";
            this.CollaborationGroup.UseVisualStyleBackColor = true;
            this.CollaborationGroup.CheckedChanged += new System.EventHandler(this.CollaborationGroup_CheckedChanged);
            // 
            // BuyerGroupCheckBox
            // 
            this.BuyerGroupCheckBox.AutoSize = true;
            this.BuyerGroupCheckBox.Enabled = false;
            this.BuyerGroupCheckBox.Location = new System.Drawing.Point(57, 98);
            this.BuyerGroupCheckBox.Name = "BuyerGroupCheckBox";
            this.BuyerGroupCheckBox.Size = new System.Drawing.Size(90, 17);
            this.BuyerGroupCheckBox.TabIndex = 29;
            this.BuyerGroupCheckBox.Text = "Buyer Groups";
            this.BuyerGroupCheckBox.UseVisualStyleBackColor = true;
            this.BuyerGroupCheckBox.CheckedChanged += new System.EventHandler(this.BuyerGroupCheckBox_CheckedChanged);
            // 
            // DeleteGroupCheckBox
            // 
            this.DeleteGroupCheckBox.AutoSize = true;
            this.DeleteGroupCheckBox.Location = new System.Drawing.Point(23, 52);
            this.DeleteGroupCheckBox.Name = "DeleteGroupCheckBox";
            this.DeleteGroupCheckBox.Size = new System.Drawing.Size(265, 17);
            this.DeleteGroupCheckBox.TabIndex = 27;
            this.DeleteGroupCheckBox.Text = "Remove groups if all members have been removed";
            this.DeleteGroupCheckBox.UseVisualStyleBackColor = true;
            this.DeleteGroupCheckBox.CheckedChanged += new System.EventHandler(this.DeleteGroupCheckBox_CheckedChanged);
            // 
            // WorkspaceGroupCheckBox
            // 
            this.WorkspaceGroupCheckBox.AutoSize = true;
            this.WorkspaceGroupCheckBox.Enabled = false;
            this.WorkspaceGroupCheckBox.Location = new System.Drawing.Point(57, 75);
            this.WorkspaceGroupCheckBox.Name = "WorkspaceGroupCheckBox";
            this.WorkspaceGroupCheckBox.Size = new System.Drawing.Size(111, 17);
            this.WorkspaceGroupCheckBox.TabIndex = 28;
            this.WorkspaceGroupCheckBox.Text = "Exchange Groups";
            this.WorkspaceGroupCheckBox.UseVisualStyleBackColor = true;
            this.WorkspaceGroupCheckBox.CheckedChanged += new System.EventHandler(this.WorkspaceGroupCheckBox_CheckedChanged);
            // 
            // CreateGroupsCheckBox
            // 
            this.CreateGroupsCheckBox.AutoSize = true;
            this.CreateGroupsCheckBox.Location = new System.Drawing.Point(23, 29);
            this.CreateGroupsCheckBox.Name = "CreateGroupsCheckBox";
            this.CreateGroupsCheckBox.Size = new System.Drawing.Size(207, 17);
            this.CreateGroupsCheckBox.TabIndex = 31;
            this.CreateGroupsCheckBox.Text = "Create groups that do not already exist";
            this.CreateGroupsCheckBox.UseVisualStyleBackColor = true;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(508, 20);
            this.TitleLabel.TabIndex = 32;
            this.TitleLabel.Text = "Set how groups will be managed.";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(347, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "When groups are being reconciled, only the following will be considered:";
            // 
            // radioButtonAllGrps
            // 
            this.radioButtonAllGrps.AutoSize = true;
            this.radioButtonAllGrps.Checked = true;
            this.radioButtonAllGrps.Location = new System.Drawing.Point(42, 55);
            this.radioButtonAllGrps.Name = "radioButtonAllGrps";
            this.radioButtonAllGrps.Size = new System.Drawing.Size(71, 17);
            this.radioButtonAllGrps.TabIndex = 34;
            this.radioButtonAllGrps.TabStop = true;
            this.radioButtonAllGrps.Text = "All groups";
            this.radioButtonAllGrps.UseVisualStyleBackColor = true;
            this.radioButtonAllGrps.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonGrpAttribs
            // 
            this.radioButtonGrpAttribs.AutoSize = true;
            this.radioButtonGrpAttribs.Location = new System.Drawing.Point(42, 174);
            this.radioButtonGrpAttribs.Name = "radioButtonGrpAttribs";
            this.radioButtonGrpAttribs.Size = new System.Drawing.Size(189, 17);
            this.radioButtonGrpAttribs.TabIndex = 35;
            this.radioButtonGrpAttribs.Text = "Groups with the following attributes";
            this.radioButtonGrpAttribs.UseVisualStyleBackColor = true;
            this.radioButtonGrpAttribs.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonGrpType
            // 
            this.radioButtonGrpType.AutoSize = true;
            this.radioButtonGrpType.Location = new System.Drawing.Point(42, 79);
            this.radioButtonGrpType.Name = "radioButtonGrpType";
            this.radioButtonGrpType.Size = new System.Drawing.Size(101, 17);
            this.radioButtonGrpType.TabIndex = 43;
            this.radioButtonGrpType.TabStop = true;
            this.radioButtonGrpType.Text = "By Group Types";
            this.radioButtonGrpType.UseVisualStyleBackColor = true;
            this.radioButtonGrpType.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxExchange
            // 
            this.checkBoxExchange.AutoSize = true;
            this.checkBoxExchange.Location = new System.Drawing.Point(61, 103);
            this.checkBoxExchange.Name = "checkBoxExchange";
            this.checkBoxExchange.Size = new System.Drawing.Size(109, 17);
            this.checkBoxExchange.TabIndex = 44;
            this.checkBoxExchange.Text = "Exchange groups";
            this.checkBoxExchange.UseVisualStyleBackColor = true;
            this.checkBoxExchange.CheckedChanged += new System.EventHandler(this.checkBoxExchange_CheckedChanged);
            // 
            // checkBoxBuyer
            // 
            this.checkBoxBuyer.AutoSize = true;
            this.checkBoxBuyer.Location = new System.Drawing.Point(61, 127);
            this.checkBoxBuyer.Name = "checkBoxBuyer";
            this.checkBoxBuyer.Size = new System.Drawing.Size(88, 17);
            this.checkBoxBuyer.TabIndex = 45;
            this.checkBoxBuyer.Text = "Buyer groups";
            this.checkBoxBuyer.UseVisualStyleBackColor = true;
            this.checkBoxBuyer.CheckedChanged += new System.EventHandler(this.checkBoxBuyer_CheckedChanged);
            // 
            // checkBoxCollab
            // 
            this.checkBoxCollab.AutoSize = true;
            this.checkBoxCollab.Location = new System.Drawing.Point(61, 151);
            this.checkBoxCollab.Name = "checkBoxCollab";
            this.checkBoxCollab.Size = new System.Drawing.Size(122, 17);
            this.checkBoxCollab.TabIndex = 46;
            this.checkBoxCollab.Text = "Collaboration groups";
            this.checkBoxCollab.UseVisualStyleBackColor = true;
            this.checkBoxCollab.CheckedChanged += new System.EventHandler(this.checkBoxCollab_CheckedChanged);
            // 
            // checkBoxRemUsers
            // 
            this.checkBoxRemUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxRemUsers.AutoSize = true;
            this.checkBoxRemUsers.Location = new System.Drawing.Point(8, 8);
            this.checkBoxRemUsers.Name = "checkBoxRemUsers";
            this.checkBoxRemUsers.Size = new System.Drawing.Size(496, 17);
            this.checkBoxRemUsers.TabIndex = 47;
            this.checkBoxRemUsers.Text = "For group reconciliation, remove users from an exchange if they have been removed " +
    "from all groups.";
            this.checkBoxRemUsers.UseVisualStyleBackColor = true;
            this.checkBoxRemUsers.CheckedChanged += new System.EventHandler(this.checkBoxRemUsers_CheckedChanged);
            // 
            // GroupReconciliationOptionsPanel
            // 
            this.GroupReconciliationOptionsPanel.AutoSize = true;
            this.GroupReconciliationOptionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxRemUsers);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.label1);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxCollab);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonAllGrps);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxBuyer);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonGrpAttribs);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxExchange);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.groupAttributesControl1);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonGrpType);
            this.GroupReconciliationOptionsPanel.Location = new System.Drawing.Point(23, 144);
            this.GroupReconciliationOptionsPanel.Name = "GroupReconciliationOptionsPanel";
            this.GroupReconciliationOptionsPanel.Padding = new System.Windows.Forms.Padding(5);
            this.GroupReconciliationOptionsPanel.Size = new System.Drawing.Size(505, 273);
            this.GroupReconciliationOptionsPanel.TabIndex = 48;
            // 
            // groupAttributesControl1
            // 
            this.groupAttributesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAttributesControl1.AutoSize = true;
            this.groupAttributesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupAttributesControl1.Enabled = false;
            this.groupAttributesControl1.Location = new System.Drawing.Point(61, 197);
            this.groupAttributesControl1.Name = "groupAttributesControl1";
            this.groupAttributesControl1.Size = new System.Drawing.Size(442, 68);
            this.groupAttributesControl1.TabIndex = 42;
            this.groupAttributesControl1.ValidChanged += new Lanvivio.ConfigManagerUI.Views.GroupAttributesControl.ValidChangedDelegate(this.groupAttributesControl1_ValidChanged);
            // 
            // GroupProcOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.GroupReconciliationOptionsPanel);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.CollaborationGroup);
            this.Controls.Add(this.BuyerGroupCheckBox);
            this.Controls.Add(this.DeleteGroupCheckBox);
            this.Controls.Add(this.WorkspaceGroupCheckBox);
            this.Controls.Add(this.CreateGroupsCheckBox);
            this.Name = "GroupProcOptionsView";
            this.Size = new System.Drawing.Size(531, 420);
            this.Load += new System.EventHandler(this.GroupProcOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.GroupReconciliationOptionsPanel.ResumeLayout(false);
            this.GroupReconciliationOptionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
