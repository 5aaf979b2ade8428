namespace Lanvivio.ConfigManagerUI.Views
{
    partial class UnsupportedCharactersSettingsView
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
            this.UnSupportCharactersHeaderLabel = new System.Windows.Forms.Label();
            this.UnSupportCharactersHintLabel = new System.Windows.Forms.Label();
            this.InvalidCharactersProcessingGroup = new System.Windows.Forms.GroupBox();
            this.RemoveUnSupCharsInTelephoneNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.RemoveUnSupCharsInGroupNameCheckBox = new System.Windows.Forms.CheckBox();
            this.RemoveUnSupCharsInOrgNameCheckBox = new System.Windows.Forms.CheckBox();
            this.RemoveUnSupCharsInFirstLastNameCheckBox = new System.Windows.Forms.CheckBox();
            this.FirstLastNameReplaceCharTextBox = new System.Windows.Forms.TextBox();
            this.TelephoneReplaceCharTextBox = new System.Windows.Forms.TextBox();
            this.GroupReplaceCharTextBox = new System.Windows.Forms.TextBox();
            this.OrgNameReplaceCharTextBox = new System.Windows.Forms.TextBox();
            this.TelephoneNumberInvalidCharsLabel = new System.Windows.Forms.Label();
            this.OnlyAcceptsLabel = new System.Windows.Forms.Label();
            this.GroupInvalidCharsLabel = new System.Windows.Forms.Label();
            this.OrgNameInvalidCharsLabel = new System.Windows.Forms.Label();
            this.FirstLastNameInvalidCharsLabel = new System.Windows.Forms.Label();
            this.RemoveUnsupportedCharsLabel = new System.Windows.Forms.Label();
            this.ReplaceWithLabel = new System.Windows.Forms.Label();
            this.TelephoneNumberLabel = new System.Windows.Forms.Label();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.OrganizationNameLabel = new System.Windows.Forms.Label();
            this.FirstNameLastNameLabel = new System.Windows.Forms.Label();
            this.OrLabel = new System.Windows.Forms.Label();
            this.ForLabel = new System.Windows.Forms.Label();
            this.ReplaceRemoveCharactersCheckBox = new System.Windows.Forms.CheckBox();
            this.UnsupportedCharactersErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblHeader = new System.Windows.Forms.Label();
            this.InvalidCharactersProcessingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnsupportedCharactersErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // UnSupportCharactersHeaderLabel
            // 
            this.UnSupportCharactersHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.UnSupportCharactersHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UnSupportCharactersHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UnSupportCharactersHeaderLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UnSupportCharactersHeaderLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnSupportCharactersHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.UnSupportCharactersHeaderLabel.Name = "UnSupportCharactersHeaderLabel";
            this.UnSupportCharactersHeaderLabel.Size = new System.Drawing.Size(614, 37);
            this.UnSupportCharactersHeaderLabel.TabIndex = 0;
            this.UnSupportCharactersHeaderLabel.Text = "managing Unsupported Characters in Your XLS File";
            this.UnSupportCharactersHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UnSupportCharactersHintLabel
            // 
            this.UnSupportCharactersHintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnSupportCharactersHintLabel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnSupportCharactersHintLabel.Location = new System.Drawing.Point(26, 88);
            this.UnSupportCharactersHintLabel.Name = "UnSupportCharactersHintLabel";
            this.UnSupportCharactersHintLabel.Size = new System.Drawing.Size(560, 42);
            this.UnSupportCharactersHintLabel.TabIndex = 1;
            this.UnSupportCharactersHintLabel.Text = "you can replace unsupported characters in your XLS file or remove them entirely. If" +
    " you wish to use these options, select the Replace or Remove Unsupported Charact" +
    "ers check box below.";
            // 
            // InvalidCharactersProcessingGroup
            // 
            this.InvalidCharactersProcessingGroup.Controls.Add(this.RemoveUnSupCharsInTelephoneNumberCheckBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.RemoveUnSupCharsInGroupNameCheckBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.RemoveUnSupCharsInOrgNameCheckBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.RemoveUnSupCharsInFirstLastNameCheckBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.FirstLastNameReplaceCharTextBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.TelephoneReplaceCharTextBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.GroupReplaceCharTextBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.OrgNameReplaceCharTextBox);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.TelephoneNumberInvalidCharsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.OnlyAcceptsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.GroupInvalidCharsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.OrgNameInvalidCharsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.FirstLastNameInvalidCharsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.RemoveUnsupportedCharsLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.ReplaceWithLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.TelephoneNumberLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.GroupLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.OrganizationNameLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.FirstNameLastNameLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.OrLabel);
            this.InvalidCharactersProcessingGroup.Controls.Add(this.ForLabel);
            this.InvalidCharactersProcessingGroup.Enabled = false;
            this.InvalidCharactersProcessingGroup.Location = new System.Drawing.Point(29, 163);
            this.InvalidCharactersProcessingGroup.Name = "InvalidCharactersProcessingGroup";
            this.InvalidCharactersProcessingGroup.Size = new System.Drawing.Size(557, 354);
            this.InvalidCharactersProcessingGroup.TabIndex = 2;
            this.InvalidCharactersProcessingGroup.TabStop = false;
            // 
            // RemoveUnSupCharsInTelephoneNumberCheckBox
            // 
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.AutoSize = true;
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.Location = new System.Drawing.Point(403, 295);
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.Name = "RemoveUnSupCharsInTelephoneNumberCheckBox";
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.Size = new System.Drawing.Size(15, 14);
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.TabIndex = 4;
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.UseVisualStyleBackColor = true;
            this.RemoveUnSupCharsInTelephoneNumberCheckBox.CheckedChanged += new System.EventHandler(this.RemoveUnSupCharsInTelephoneNumberCheckBox_CheckedChanged);
            // 
            // RemoveUnSupCharsInGroupNameCheckBox
            // 
            this.RemoveUnSupCharsInGroupNameCheckBox.AutoSize = true;
            this.RemoveUnSupCharsInGroupNameCheckBox.Location = new System.Drawing.Point(403, 231);
            this.RemoveUnSupCharsInGroupNameCheckBox.Name = "RemoveUnSupCharsInGroupNameCheckBox";
            this.RemoveUnSupCharsInGroupNameCheckBox.Size = new System.Drawing.Size(15, 14);
            this.RemoveUnSupCharsInGroupNameCheckBox.TabIndex = 4;
            this.RemoveUnSupCharsInGroupNameCheckBox.UseVisualStyleBackColor = true;
            this.RemoveUnSupCharsInGroupNameCheckBox.CheckedChanged += new System.EventHandler(this.RemoveUnSupCharsInGroupNameCheckBox_CheckedChanged);
            // 
            // RemoveUnSupCharsInOrgNameCheckBox
            // 
            this.RemoveUnSupCharsInOrgNameCheckBox.AutoSize = true;
            this.RemoveUnSupCharsInOrgNameCheckBox.Location = new System.Drawing.Point(403, 162);
            this.RemoveUnSupCharsInOrgNameCheckBox.Name = "RemoveUnSupCharsInOrgNameCheckBox";
            this.RemoveUnSupCharsInOrgNameCheckBox.Size = new System.Drawing.Size(15, 14);
            this.RemoveUnSupCharsInOrgNameCheckBox.TabIndex = 4;
            this.RemoveUnSupCharsInOrgNameCheckBox.UseVisualStyleBackColor = true;
            this.RemoveUnSupCharsInOrgNameCheckBox.CheckedChanged += new System.EventHandler(this.RemoveUnSupCharsInOrgNameCheckBox_CheckedChanged);
            // 
            // RemoveUnSupCharsInFirstLastNameCheckBox
            // 
            this.RemoveUnSupCharsInFirstLastNameCheckBox.AutoSize = true;
            this.RemoveUnSupCharsInFirstLastNameCheckBox.Location = new System.Drawing.Point(403, 97);
            this.RemoveUnSupCharsInFirstLastNameCheckBox.Name = "RemoveUnSupCharsInFirstLastNameCheckBox";
            this.RemoveUnSupCharsInFirstLastNameCheckBox.Size = new System.Drawing.Size(15, 14);
            this.RemoveUnSupCharsInFirstLastNameCheckBox.TabIndex = 3;
            this.RemoveUnSupCharsInFirstLastNameCheckBox.UseVisualStyleBackColor = true;
            this.RemoveUnSupCharsInFirstLastNameCheckBox.CheckedChanged += new System.EventHandler(this.RemoveUnSupCharsInFirstLastNameCheckBox_CheckedChanged);
            // 
            // FirstLastNameReplaceCharTextBox
            // 
            this.FirstLastNameReplaceCharTextBox.Location = new System.Drawing.Point(225, 94);
            this.FirstLastNameReplaceCharTextBox.MaxLength = 1;
            this.FirstLastNameReplaceCharTextBox.Name = "FirstLastNameReplaceCharTextBox";
            this.FirstLastNameReplaceCharTextBox.Size = new System.Drawing.Size(24, 22);
            this.FirstLastNameReplaceCharTextBox.TabIndex = 2;
            this.FirstLastNameReplaceCharTextBox.Text = "_";
            this.FirstLastNameReplaceCharTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FirstLastNameReplaceCharTextBox.TextChanged += new System.EventHandler(this.FirstLastNameReplaceCharTextBox_TextChanged);
            // 
            // TelephoneReplaceCharTextBox
            // 
            this.TelephoneReplaceCharTextBox.Location = new System.Drawing.Point(225, 291);
            this.TelephoneReplaceCharTextBox.MaxLength = 1;
            this.TelephoneReplaceCharTextBox.Name = "TelephoneReplaceCharTextBox";
            this.TelephoneReplaceCharTextBox.Size = new System.Drawing.Size(24, 22);
            this.TelephoneReplaceCharTextBox.TabIndex = 2;
            this.TelephoneReplaceCharTextBox.Text = "-";
            this.TelephoneReplaceCharTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TelephoneReplaceCharTextBox.TextChanged += new System.EventHandler(this.TelephoneReplaceCharTextBox_TextChanged);
            // 
            // GroupReplaceCharTextBox
            // 
            this.GroupReplaceCharTextBox.Location = new System.Drawing.Point(225, 227);
            this.GroupReplaceCharTextBox.MaxLength = 1;
            this.GroupReplaceCharTextBox.Name = "GroupReplaceCharTextBox";
            this.GroupReplaceCharTextBox.Size = new System.Drawing.Size(24, 22);
            this.GroupReplaceCharTextBox.TabIndex = 2;
            this.GroupReplaceCharTextBox.Text = "_";
            this.GroupReplaceCharTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.GroupReplaceCharTextBox.TextChanged += new System.EventHandler(this.GroupReplaceCharTextBox_TextChanged);
            // 
            // OrgNameReplaceCharTextBox
            // 
            this.OrgNameReplaceCharTextBox.Location = new System.Drawing.Point(225, 159);
            this.OrgNameReplaceCharTextBox.MaxLength = 1;
            this.OrgNameReplaceCharTextBox.Name = "OrgNameReplaceCharTextBox";
            this.OrgNameReplaceCharTextBox.Size = new System.Drawing.Size(24, 22);
            this.OrgNameReplaceCharTextBox.TabIndex = 2;
            this.OrgNameReplaceCharTextBox.Text = "_";
            this.OrgNameReplaceCharTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.OrgNameReplaceCharTextBox.TextChanged += new System.EventHandler(this.OrgNameReplaceCharTextBox_TextChanged);
            // 
            // TelephoneNumberInvalidCharsLabel
            // 
            this.TelephoneNumberInvalidCharsLabel.AutoSize = true;
            this.TelephoneNumberInvalidCharsLabel.Location = new System.Drawing.Point(29, 321);
            this.TelephoneNumberInvalidCharsLabel.Name = "TelephoneNumberInvalidCharsLabel";
            this.TelephoneNumberInvalidCharsLabel.Size = new System.Drawing.Size(124, 16);
            this.TelephoneNumberInvalidCharsLabel.TabIndex = 1;
            this.TelephoneNumberInvalidCharsLabel.Text = "0 1 2 3 4 5 6 7 8 9 ( ) - . + x";
            // 
            // OnlyAcceptsLabel
            // 
            this.OnlyAcceptsLabel.AutoSize = true;
            this.OnlyAcceptsLabel.Location = new System.Drawing.Point(28, 301);
            this.OnlyAcceptsLabel.Name = "OnlyAcceptsLabel";
            this.OnlyAcceptsLabel.Size = new System.Drawing.Size(78, 16);
            this.OnlyAcceptsLabel.TabIndex = 1;
            this.OnlyAcceptsLabel.Text = "only Accepts:";
            // 
            // GroupInvalidCharsLabel
            // 
            this.GroupInvalidCharsLabel.AutoSize = true;
            this.GroupInvalidCharsLabel.Location = new System.Drawing.Point(33, 247);
            this.GroupInvalidCharsLabel.Name = "GroupInvalidCharsLabel";
            this.GroupInvalidCharsLabel.Size = new System.Drawing.Size(29, 16);
            this.GroupInvalidCharsLabel.TabIndex = 1;
            this.GroupInvalidCharsLabel.Text = "\\ < >";
            // 
            // OrgNameInvalidCharsLabel
            // 
            this.OrgNameInvalidCharsLabel.AutoSize = true;
            this.OrgNameInvalidCharsLabel.Location = new System.Drawing.Point(27, 179);
            this.OrgNameInvalidCharsLabel.Name = "OrgNameInvalidCharsLabel";
            this.OrgNameInvalidCharsLabel.Size = new System.Drawing.Size(142, 16);
            this.OrgNameInvalidCharsLabel.TabIndex = 1;
            this.OrgNameInvalidCharsLabel.Text = "/ @ , ~ % + : { } ( ) [ ] < > | ` ; \\ \"";
            // 
            // FirstLastNameInvalidCharsLabel
            // 
            this.FirstLastNameInvalidCharsLabel.AutoSize = true;
            this.FirstLastNameInvalidCharsLabel.Location = new System.Drawing.Point(23, 113);
            this.FirstLastNameInvalidCharsLabel.Name = "FirstLastNameInvalidCharsLabel";
            this.FirstLastNameInvalidCharsLabel.Size = new System.Drawing.Size(142, 16);
            this.FirstLastNameInvalidCharsLabel.TabIndex = 1;
            this.FirstLastNameInvalidCharsLabel.Text = "/ @ ~ % + : { } ( ) [ ] < > | ` , ; \\ \"";
            // 
            // RemoveUnsupportedCharsLabel
            // 
            this.RemoveUnsupportedCharsLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoveUnsupportedCharsLabel.Location = new System.Drawing.Point(327, 42);
            this.RemoveUnsupportedCharsLabel.Name = "RemoveUnsupportedCharsLabel";
            this.RemoveUnsupportedCharsLabel.Size = new System.Drawing.Size(219, 34);
            this.RemoveUnsupportedCharsLabel.TabIndex = 0;
            this.RemoveUnsupportedCharsLabel.Text = "remove Unsupported Characters";
            // 
            // ReplaceWithLabel
            // 
            this.ReplaceWithLabel.AutoSize = true;
            this.ReplaceWithLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReplaceWithLabel.Location = new System.Drawing.Point(197, 42);
            this.ReplaceWithLabel.Name = "ReplaceWithLabel";
            this.ReplaceWithLabel.Size = new System.Drawing.Size(87, 16);
            this.ReplaceWithLabel.TabIndex = 0;
            this.ReplaceWithLabel.Text = "replace with:";
            // 
            // TelephoneNumberLabel
            // 
            this.TelephoneNumberLabel.AutoSize = true;
            this.TelephoneNumberLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TelephoneNumberLabel.Location = new System.Drawing.Point(26, 279);
            this.TelephoneNumberLabel.Name = "TelephoneNumberLabel";
            this.TelephoneNumberLabel.Size = new System.Drawing.Size(123, 16);
            this.TelephoneNumberLabel.TabIndex = 0;
            this.TelephoneNumberLabel.Text = "telephone Number:";
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupLabel.Location = new System.Drawing.Point(26, 227);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(48, 16);
            this.GroupLabel.TabIndex = 0;
            this.GroupLabel.Text = "group:";
            // 
            // OrganizationNameLabel
            // 
            this.OrganizationNameLabel.AutoSize = true;
            this.OrganizationNameLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrganizationNameLabel.Location = new System.Drawing.Point(22, 159);
            this.OrganizationNameLabel.Name = "OrganizationNameLabel";
            this.OrganizationNameLabel.Size = new System.Drawing.Size(125, 16);
            this.OrganizationNameLabel.TabIndex = 0;
            this.OrganizationNameLabel.Text = "organization Name:";
            // 
            // FirstNameLastNameLabel
            // 
            this.FirstNameLastNameLabel.AutoSize = true;
            this.FirstNameLastNameLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FirstNameLastNameLabel.Location = new System.Drawing.Point(22, 94);
            this.FirstNameLastNameLabel.Name = "FirstNameLastNameLabel";
            this.FirstNameLastNameLabel.Size = new System.Drawing.Size(125, 16);
            this.FirstNameLastNameLabel.TabIndex = 0;
            this.FirstNameLastNameLabel.Text = "first and Last Name";
            // 
            // OrLabel
            // 
            this.OrLabel.AutoSize = true;
            this.OrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrLabel.Location = new System.Drawing.Point(309, 194);
            this.OrLabel.Name = "OrLabel";
            this.OrLabel.Size = new System.Drawing.Size(18, 13);
            this.OrLabel.TabIndex = 0;
            this.OrLabel.Text = "or";
            // 
            // ForLabel
            // 
            this.ForLabel.AutoSize = true;
            this.ForLabel.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForLabel.Location = new System.Drawing.Point(21, 42);
            this.ForLabel.Name = "ForLabel";
            this.ForLabel.Size = new System.Drawing.Size(37, 16);
            this.ForLabel.TabIndex = 0;
            this.ForLabel.Text = "for...";
            // 
            // ReplaceRemoveCharactersCheckBox
            // 
            this.ReplaceRemoveCharactersCheckBox.AutoSize = true;
            this.ReplaceRemoveCharactersCheckBox.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReplaceRemoveCharactersCheckBox.Location = new System.Drawing.Point(36, 159);
            this.ReplaceRemoveCharactersCheckBox.Name = "ReplaceRemoveCharactersCheckBox";
            this.ReplaceRemoveCharactersCheckBox.Size = new System.Drawing.Size(317, 21);
            this.ReplaceRemoveCharactersCheckBox.TabIndex = 3;
            this.ReplaceRemoveCharactersCheckBox.Text = "replace or Remove Unsupported Characters";
            this.ReplaceRemoveCharactersCheckBox.UseVisualStyleBackColor = true;
            this.ReplaceRemoveCharactersCheckBox.CheckedChanged += new System.EventHandler(this.ReplaceRemoveCharactersCheckBox_CheckedChanged);
            // 
            // UnsupportedCharactersErrorProvider
            // 
            this.UnsupportedCharactersErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.UnsupportedCharactersErrorProvider.ContainerControl = this;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(26, 62);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(264, 16);
            this.lblHeader.TabIndex = 11;
            this.lblHeader.Text = "managing Unsupported Characters in Your XLS File";
            // 
            // UnsupportedCharactersSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.ReplaceRemoveCharactersCheckBox);
            this.Controls.Add(this.InvalidCharactersProcessingGroup);
            this.Controls.Add(this.UnSupportCharactersHintLabel);
            this.Controls.Add(this.UnSupportCharactersHeaderLabel);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UnsupportedCharactersSettingsView";
            this.Size = new System.Drawing.Size(614, 540);
            this.Load += new System.EventHandler(this.UnsupportedCharactersSettingsView_Load);
            this.InvalidCharactersProcessingGroup.ResumeLayout(false);
            this.InvalidCharactersProcessingGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnsupportedCharactersErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label UnSupportCharactersHeaderLabel;
        private System.Windows.Forms.Label UnSupportCharactersHintLabel;
        private System.Windows.Forms.GroupBox InvalidCharactersProcessingGroup;
        private System.Windows.Forms.Label RemoveUnsupportedCharsLabel;
        private System.Windows.Forms.Label ReplaceWithLabel;
        private System.Windows.Forms.Label TelephoneNumberLabel;
        private System.Windows.Forms.Label GroupLabel;
        private System.Windows.Forms.Label OrganizationNameLabel;
        private System.Windows.Forms.Label FirstNameLastNameLabel;
        private System.Windows.Forms.Label ForLabel;
        private System.Windows.Forms.TextBox OrgNameReplaceCharTextBox;
        private System.Windows.Forms.Label TelephoneNumberInvalidCharsLabel;
        private System.Windows.Forms.Label OnlyAcceptsLabel;
        private System.Windows.Forms.Label GroupInvalidCharsLabel;
        private System.Windows.Forms.Label OrgNameInvalidCharsLabel;
        private System.Windows.Forms.Label FirstLastNameInvalidCharsLabel;
        private System.Windows.Forms.CheckBox ReplaceRemoveCharactersCheckBox;
        private System.Windows.Forms.CheckBox RemoveUnSupCharsInTelephoneNumberCheckBox;
        private System.Windows.Forms.CheckBox RemoveUnSupCharsInGroupNameCheckBox;
        private System.Windows.Forms.CheckBox RemoveUnSupCharsInOrgNameCheckBox;
        private System.Windows.Forms.CheckBox RemoveUnSupCharsInFirstLastNameCheckBox;
        private System.Windows.Forms.TextBox FirstLastNameReplaceCharTextBox;
        private System.Windows.Forms.TextBox TelephoneReplaceCharTextBox;
        private System.Windows.Forms.TextBox GroupReplaceCharTextBox;
        private System.Windows.Forms.Label OrLabel;
        private System.Windows.Forms.ErrorProvider UnsupportedCharactersErrorProvider;
        private System.Windows.Forms.Label lblHeader;
    }
}
