namespace Lanvivio.ConfigManagerUI.Views
{
    partial class GroupProcOptionsView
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
            this.groupAttributesControl1 = new GroupAttributesControl();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.GroupReconciliationOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CollaborationGroup
            // 
            this.CollaborationGroup.AutoSize = true;
            this.CollaborationGroup.Enabled = false;
            this.CollaborationGroup.ForeColor = System.Drawing.Color.Black;
            this.CollaborationGroup.Location = new System.Drawing.Point(77, 156);
            this.CollaborationGroup.Name = "CollaborationGroup";
            this.CollaborationGroup.Size = new System.Drawing.Size(136, 20);
            this.CollaborationGroup.TabIndex = 30;
            this.CollaborationGroup.Text = "Collaboration Groups";
            this.CollaborationGroup.UseVisualStyleBackColor = true;
            this.CollaborationGroup.CheckedChanged += new System.EventHandler(this.CollaborationGroup_CheckedChanged);
            // 
            // BuyerGroupCheckBox
            // 
            this.BuyerGroupCheckBox.AutoSize = true;
            this.BuyerGroupCheckBox.Enabled = false;
            this.BuyerGroupCheckBox.ForeColor = System.Drawing.Color.Black;
            this.BuyerGroupCheckBox.Location = new System.Drawing.Point(77, 133);
            this.BuyerGroupCheckBox.Name = "BuyerGroupCheckBox";
            this.BuyerGroupCheckBox.Size = new System.Drawing.Size(96, 20);
            this.BuyerGroupCheckBox.TabIndex = 29;
            this.BuyerGroupCheckBox.Text = "Buyer Groups";
            this.BuyerGroupCheckBox.UseVisualStyleBackColor = true;
            this.BuyerGroupCheckBox.CheckedChanged += new System.EventHandler(this.BuyerGroupCheckBox_CheckedChanged);
            // 
            // DeleteGroupCheckBox
            // 
            this.DeleteGroupCheckBox.AutoSize = true;
            this.DeleteGroupCheckBox.ForeColor = System.Drawing.Color.Black;
            this.DeleteGroupCheckBox.Location = new System.Drawing.Point(37, 84);
            this.DeleteGroupCheckBox.Name = "DeleteGroupCheckBox";
            this.DeleteGroupCheckBox.Size = new System.Drawing.Size(282, 20);
            this.DeleteGroupCheckBox.TabIndex = 27;
            this.DeleteGroupCheckBox.Text = "Remove groups if all members have been removed";
            this.DeleteGroupCheckBox.UseVisualStyleBackColor = true;
            this.DeleteGroupCheckBox.CheckedChanged += new System.EventHandler(this.DeleteGroupCheckBox_CheckedChanged);
            // 
            // WorkspaceGroupCheckBox
            // 
            this.WorkspaceGroupCheckBox.AutoSize = true;
            this.WorkspaceGroupCheckBox.Enabled = false;
            this.WorkspaceGroupCheckBox.ForeColor = System.Drawing.Color.Black;
            this.WorkspaceGroupCheckBox.Location = new System.Drawing.Point(77, 110);
            this.WorkspaceGroupCheckBox.Name = "WorkspaceGroupCheckBox";
            this.WorkspaceGroupCheckBox.Size = new System.Drawing.Size(115, 20);
            this.WorkspaceGroupCheckBox.TabIndex = 28;
            this.WorkspaceGroupCheckBox.Text = "Exchange Groups";
            this.WorkspaceGroupCheckBox.UseVisualStyleBackColor = true;
            this.WorkspaceGroupCheckBox.CheckedChanged += new System.EventHandler(this.WorkspaceGroupCheckBox_CheckedChanged);
            // 
            // CreateGroupsCheckBox
            // 
            this.CreateGroupsCheckBox.AutoSize = true;
            this.CreateGroupsCheckBox.ForeColor = System.Drawing.Color.Black;
            this.CreateGroupsCheckBox.Location = new System.Drawing.Point(37, 59);
            this.CreateGroupsCheckBox.Name = "CreateGroupsCheckBox";
            this.CreateGroupsCheckBox.Size = new System.Drawing.Size(222, 20);
            this.CreateGroupsCheckBox.TabIndex = 31;
            this.CreateGroupsCheckBox.Text = "Create groups that do not already exist";
            this.CreateGroupsCheckBox.UseVisualStyleBackColor = true;
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(604, 37);
            this.TitleLabel.TabIndex = 32;
            this.TitleLabel.Text = "Set how groups will be managed.";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(372, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "When groups are being reconciled, only the following will be considered:";
            // 
            // radioButtonAllGrps
            // 
            this.radioButtonAllGrps.AutoSize = true;
            this.radioButtonAllGrps.Checked = true;
            this.radioButtonAllGrps.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAllGrps.Location = new System.Drawing.Point(49, 67);
            this.radioButtonAllGrps.Name = "radioButtonAllGrps";
            this.radioButtonAllGrps.Size = new System.Drawing.Size(77, 20);
            this.radioButtonAllGrps.TabIndex = 34;
            this.radioButtonAllGrps.TabStop = true;
            this.radioButtonAllGrps.Text = "All groups";
            this.radioButtonAllGrps.UseVisualStyleBackColor = true;
            this.radioButtonAllGrps.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonGrpAttribs
            // 
            this.radioButtonGrpAttribs.AutoSize = true;
            this.radioButtonGrpAttribs.ForeColor = System.Drawing.Color.Black;
            this.radioButtonGrpAttribs.Location = new System.Drawing.Point(49, 181);
            this.radioButtonGrpAttribs.Name = "radioButtonGrpAttribs";
            this.radioButtonGrpAttribs.Size = new System.Drawing.Size(206, 20);
            this.radioButtonGrpAttribs.TabIndex = 35;
            this.radioButtonGrpAttribs.Text = "Groups with the following attributes";
            this.radioButtonGrpAttribs.UseVisualStyleBackColor = true;
            this.radioButtonGrpAttribs.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonGrpType
            // 
            this.radioButtonGrpType.AutoSize = true;
            this.radioButtonGrpType.ForeColor = System.Drawing.Color.Black;
            this.radioButtonGrpType.Location = new System.Drawing.Point(49, 91);
            this.radioButtonGrpType.Name = "radioButtonGrpType";
            this.radioButtonGrpType.Size = new System.Drawing.Size(107, 20);
            this.radioButtonGrpType.TabIndex = 43;
            this.radioButtonGrpType.TabStop = true;
            this.radioButtonGrpType.Text = "By Group Types";
            this.radioButtonGrpType.UseVisualStyleBackColor = true;
            this.radioButtonGrpType.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxExchange
            // 
            this.checkBoxExchange.AutoSize = true;
            this.checkBoxExchange.ForeColor = System.Drawing.Color.Black;
            this.checkBoxExchange.Location = new System.Drawing.Point(71, 115);
            this.checkBoxExchange.Name = "checkBoxExchange";
            this.checkBoxExchange.Size = new System.Drawing.Size(114, 20);
            this.checkBoxExchange.TabIndex = 44;
            this.checkBoxExchange.Text = "Exchange groups";
            this.checkBoxExchange.UseVisualStyleBackColor = true;
            this.checkBoxExchange.CheckedChanged += new System.EventHandler(this.checkBoxExchange_CheckedChanged);
            // 
            // checkBoxBuyer
            // 
            this.checkBoxBuyer.AutoSize = true;
            this.checkBoxBuyer.ForeColor = System.Drawing.Color.Black;
            this.checkBoxBuyer.Location = new System.Drawing.Point(71, 136);
            this.checkBoxBuyer.Name = "checkBoxBuyer";
            this.checkBoxBuyer.Size = new System.Drawing.Size(95, 20);
            this.checkBoxBuyer.TabIndex = 45;
            this.checkBoxBuyer.Text = "Buyer groups";
            this.checkBoxBuyer.UseVisualStyleBackColor = true;
            this.checkBoxBuyer.CheckedChanged += new System.EventHandler(this.checkBoxBuyer_CheckedChanged);
            // 
            // checkBoxCollab
            // 
            this.checkBoxCollab.AutoSize = true;
            this.checkBoxCollab.ForeColor = System.Drawing.Color.Black;
            this.checkBoxCollab.Location = new System.Drawing.Point(71, 157);
            this.checkBoxCollab.Name = "checkBoxCollab";
            this.checkBoxCollab.Size = new System.Drawing.Size(135, 20);
            this.checkBoxCollab.TabIndex = 46;
            this.checkBoxCollab.Text = "Collaboration groups";
            this.checkBoxCollab.UseVisualStyleBackColor = true;
            this.checkBoxCollab.CheckedChanged += new System.EventHandler(this.checkBoxCollab_CheckedChanged);
            // 
            // checkBoxRemUsers
            // 
            this.checkBoxRemUsers.AutoSize = true;
            this.checkBoxRemUsers.ForeColor = System.Drawing.Color.Black;
            this.checkBoxRemUsers.Location = new System.Drawing.Point(9, 10);
            this.checkBoxRemUsers.Name = "checkBoxRemUsers";
            this.checkBoxRemUsers.Size = new System.Drawing.Size(530, 20);
            this.checkBoxRemUsers.TabIndex = 47;
            this.checkBoxRemUsers.Text = "For group reconciliation, remove users from an exchange if they have been removed from all groups.";
            this.checkBoxRemUsers.UseVisualStyleBackColor = true;
            this.checkBoxRemUsers.CheckedChanged += new System.EventHandler(this.checkBoxRemUsers_CheckedChanged);
            // 
            // GroupReconciliationOptionsPanel
            // 
            this.GroupReconciliationOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxRemUsers);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.label1);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxCollab);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonAllGrps);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxBuyer);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonGrpAttribs);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.checkBoxExchange);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.groupAttributesControl1);
            this.GroupReconciliationOptionsPanel.Controls.Add(this.radioButtonGrpType);
            this.GroupReconciliationOptionsPanel.Location = new System.Drawing.Point(27, 184);
            this.GroupReconciliationOptionsPanel.Name = "GroupReconciliationOptionsPanel";
            this.GroupReconciliationOptionsPanel.Padding = new System.Windows.Forms.Padding(6);
            this.GroupReconciliationOptionsPanel.Size = new System.Drawing.Size(560, 299);
            this.GroupReconciliationOptionsPanel.TabIndex = 48;
            // 
            // groupAttributesControl1
            // 
            this.groupAttributesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAttributesControl1.AutoSize = true;
            this.groupAttributesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupAttributesControl1.BackColor = System.Drawing.Color.White;
            this.groupAttributesControl1.Enabled = false;
            this.groupAttributesControl1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupAttributesControl1.Location = new System.Drawing.Point(71, 207);
            this.groupAttributesControl1.Name = "groupAttributesControl1";
            this.groupAttributesControl1.Size = new System.Drawing.Size(424, 74);
            this.groupAttributesControl1.TabIndex = 42;
            this.groupAttributesControl1.ValidChanged += new GroupAttributesControl.ValidChangedDelegate(this.groupAttributesControl1_ValidChanged);
            // 
            // GroupProcOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.GroupReconciliationOptionsPanel);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.CollaborationGroup);
            this.Controls.Add(this.BuyerGroupCheckBox);
            this.Controls.Add(this.DeleteGroupCheckBox);
            this.Controls.Add(this.WorkspaceGroupCheckBox);
            this.Controls.Add(this.CreateGroupsCheckBox);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GroupProcOptionsView";
            this.Size = new System.Drawing.Size(604, 503);
            this.Load += new System.EventHandler(this.GroupProcOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.GroupReconciliationOptionsPanel.ResumeLayout(false);
            this.GroupReconciliationOptionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
    }
}
