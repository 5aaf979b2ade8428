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
			this.UnSupportCharactersHeaderLabel = new global::System.Windows.Forms.Label();
			this.UnSupportCharactersHintLabel = new global::System.Windows.Forms.Label();
			this.InvalidCharactersProcessingGroup = new global::System.Windows.Forms.GroupBox();
			this.RemoveUnSupCharsInTelephoneNumberCheckBox = new global::System.Windows.Forms.CheckBox();
			this.RemoveUnSupCharsInGroupNameCheckBox = new global::System.Windows.Forms.CheckBox();
			this.RemoveUnSupCharsInOrgNameCheckBox = new global::System.Windows.Forms.CheckBox();
			this.RemoveUnSupCharsInFirstLastNameCheckBox = new global::System.Windows.Forms.CheckBox();
			this.FirstLastNameReplaceCharTextBox = new global::System.Windows.Forms.TextBox();
			this.TelephoneReplaceCharTextBox = new global::System.Windows.Forms.TextBox();
			this.GroupReplaceCharTextBox = new global::System.Windows.Forms.TextBox();
			this.OrgNameReplaceCharTextBox = new global::System.Windows.Forms.TextBox();
			this.TelephoneNumberInvalidCharsLabel = new global::System.Windows.Forms.Label();
			this.OnlyAcceptsLabel = new global::System.Windows.Forms.Label();
			this.GroupInvalidCharsLabel = new global::System.Windows.Forms.Label();
			this.OrgNameInvalidCharsLabel = new global::System.Windows.Forms.Label();
			this.FirstLastNameInvalidCharsLabel = new global::System.Windows.Forms.Label();
			this.RemoveUnsupportedCharsLabel = new global::System.Windows.Forms.Label();
			this.ReplaceWithLabel = new global::System.Windows.Forms.Label();
			this.TelephoneNumberLabel = new global::System.Windows.Forms.Label();
			this.GroupLabel = new global::System.Windows.Forms.Label();
			this.OrganizationNameLabel = new global::System.Windows.Forms.Label();
			this.FirstNameLastNameLabel = new global::System.Windows.Forms.Label();
			this.OrLabel = new global::System.Windows.Forms.Label();
			this.ForLabel = new global::System.Windows.Forms.Label();
			this.ReplaceRemoveCharactersCheckBox = new global::System.Windows.Forms.CheckBox();
			this.UnsupportedCharactersErrorProvider = new global::System.Windows.Forms.ErrorProvider( this.components );
			this.InvalidCharactersProcessingGroup.SuspendLayout();
			( ( global::System.ComponentModel.ISupportInitialize )( this.UnsupportedCharactersErrorProvider ) ).BeginInit();
			this.SuspendLayout();
			// 
			// UnSupportCharactersHeaderLabel
			// 
			this.UnSupportCharactersHeaderLabel.AutoSize = true;
			this.UnSupportCharactersHeaderLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.UnSupportCharactersHeaderLabel.Location = new global::System.Drawing.Point( 18, 16 );
			this.UnSupportCharactersHeaderLabel.Name = "UnSupportCharactersHeaderLabel";
			this.UnSupportCharactersHeaderLabel.Size = new global::System.Drawing.Size( 337, 15 );
			this.UnSupportCharactersHeaderLabel.TabIndex = 0;
			this.UnSupportCharactersHeaderLabel.Text = "managing Unsupported Characters in Your XLS File";
			// 
			// UnSupportCharactersHintLabel
			// 
			this.UnSupportCharactersHintLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.UnSupportCharactersHintLabel.Location = new global::System.Drawing.Point( 19, 37 );
			this.UnSupportCharactersHintLabel.Name = "UnSupportCharactersHintLabel";
			this.UnSupportCharactersHintLabel.Size = new global::System.Drawing.Size( 508, 53 );
			this.UnSupportCharactersHintLabel.TabIndex = 1;
			this.UnSupportCharactersHintLabel.Text = "you can replace unsupported characters in your XLS file or remove them entirely. If you wish to use these options, select the Replace or Remove Unsupported Characters check box below.";
			// 
			// InvalidCharactersProcessingGroup
			// 
			this.InvalidCharactersProcessingGroup.Controls.Add( this.RemoveUnSupCharsInTelephoneNumberCheckBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.RemoveUnSupCharsInGroupNameCheckBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.RemoveUnSupCharsInOrgNameCheckBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.RemoveUnSupCharsInFirstLastNameCheckBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.FirstLastNameReplaceCharTextBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.TelephoneReplaceCharTextBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.GroupReplaceCharTextBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.OrgNameReplaceCharTextBox );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.TelephoneNumberInvalidCharsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.OnlyAcceptsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.GroupInvalidCharsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.OrgNameInvalidCharsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.FirstLastNameInvalidCharsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.RemoveUnsupportedCharsLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.ReplaceWithLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.TelephoneNumberLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.GroupLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.OrganizationNameLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.FirstNameLastNameLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.OrLabel );
			this.InvalidCharactersProcessingGroup.Controls.Add( this.ForLabel );
			this.InvalidCharactersProcessingGroup.Enabled = false;
			this.InvalidCharactersProcessingGroup.Location = new global::System.Drawing.Point( 22, 106 );
			this.InvalidCharactersProcessingGroup.Name = "InvalidCharactersProcessingGroup";
			this.InvalidCharactersProcessingGroup.Size = new global::System.Drawing.Size( 505, 288 );
			this.InvalidCharactersProcessingGroup.TabIndex = 2;
			this.InvalidCharactersProcessingGroup.TabStop = false;
			// 
			// RemoveUnSupCharsInTelephoneNumberCheckBox
			// 
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.AutoSize = true;
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.Location = new global::System.Drawing.Point( 393, 240 );
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.Name = "RemoveUnSupCharsInTelephoneNumberCheckBox";
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.Size = new global::System.Drawing.Size( 15, 14 );
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.TabIndex = 4;
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.UseVisualStyleBackColor = true;
			this.RemoveUnSupCharsInTelephoneNumberCheckBox.CheckedChanged += new global::System.EventHandler( this.RemoveUnSupCharsInTelephoneNumberCheckBox_CheckedChanged );
			// 
			// RemoveUnSupCharsInGroupNameCheckBox
			// 
			this.RemoveUnSupCharsInGroupNameCheckBox.AutoSize = true;
			this.RemoveUnSupCharsInGroupNameCheckBox.Location = new global::System.Drawing.Point( 393, 188 );
			this.RemoveUnSupCharsInGroupNameCheckBox.Name = "RemoveUnSupCharsInGroupNameCheckBox";
			this.RemoveUnSupCharsInGroupNameCheckBox.Size = new global::System.Drawing.Size( 15, 14 );
			this.RemoveUnSupCharsInGroupNameCheckBox.TabIndex = 4;
			this.RemoveUnSupCharsInGroupNameCheckBox.UseVisualStyleBackColor = true;
			this.RemoveUnSupCharsInGroupNameCheckBox.CheckedChanged += new global::System.EventHandler( this.RemoveUnSupCharsInGroupNameCheckBox_CheckedChanged );
			// 
			// RemoveUnSupCharsInOrgNameCheckBox
			// 
			this.RemoveUnSupCharsInOrgNameCheckBox.AutoSize = true;
			this.RemoveUnSupCharsInOrgNameCheckBox.Location = new global::System.Drawing.Point( 393, 132 );
			this.RemoveUnSupCharsInOrgNameCheckBox.Name = "RemoveUnSupCharsInOrgNameCheckBox";
			this.RemoveUnSupCharsInOrgNameCheckBox.Size = new global::System.Drawing.Size( 15, 14 );
			this.RemoveUnSupCharsInOrgNameCheckBox.TabIndex = 4;
			this.RemoveUnSupCharsInOrgNameCheckBox.UseVisualStyleBackColor = true;
			this.RemoveUnSupCharsInOrgNameCheckBox.CheckedChanged += new global::System.EventHandler( this.RemoveUnSupCharsInOrgNameCheckBox_CheckedChanged );
			// 
			// RemoveUnSupCharsInFirstLastNameCheckBox
			// 
			this.RemoveUnSupCharsInFirstLastNameCheckBox.AutoSize = true;
			this.RemoveUnSupCharsInFirstLastNameCheckBox.Location = new global::System.Drawing.Point( 393, 79 );
			this.RemoveUnSupCharsInFirstLastNameCheckBox.Name = "RemoveUnSupCharsInFirstLastNameCheckBox";
			this.RemoveUnSupCharsInFirstLastNameCheckBox.Size = new global::System.Drawing.Size( 15, 14 );
			this.RemoveUnSupCharsInFirstLastNameCheckBox.TabIndex = 3;
			this.RemoveUnSupCharsInFirstLastNameCheckBox.UseVisualStyleBackColor = true;
			this.RemoveUnSupCharsInFirstLastNameCheckBox.CheckedChanged += new global::System.EventHandler( this.RemoveUnSupCharsInFirstLastNameCheckBox_CheckedChanged );
			// 
			// FirstLastNameReplaceCharTextBox
			// 
			this.FirstLastNameReplaceCharTextBox.Location = new global::System.Drawing.Point( 238, 76 );
			this.FirstLastNameReplaceCharTextBox.MaxLength = 1;
			this.FirstLastNameReplaceCharTextBox.Name = "FirstLastNameReplaceCharTextBox";
			this.FirstLastNameReplaceCharTextBox.Size = new global::System.Drawing.Size( 21, 20 );
			this.FirstLastNameReplaceCharTextBox.TabIndex = 2;
			this.FirstLastNameReplaceCharTextBox.Text = "_";
			this.FirstLastNameReplaceCharTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.FirstLastNameReplaceCharTextBox.TextChanged += new global::System.EventHandler( this.FirstLastNameReplaceCharTextBox_TextChanged );
			// 
			// TelephoneReplaceCharTextBox
			// 
			this.TelephoneReplaceCharTextBox.Location = new global::System.Drawing.Point( 238, 237 );
			this.TelephoneReplaceCharTextBox.MaxLength = 1;
			this.TelephoneReplaceCharTextBox.Name = "TelephoneReplaceCharTextBox";
			this.TelephoneReplaceCharTextBox.Size = new global::System.Drawing.Size( 21, 20 );
			this.TelephoneReplaceCharTextBox.TabIndex = 2;
			this.TelephoneReplaceCharTextBox.Text = "-";
			this.TelephoneReplaceCharTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.TelephoneReplaceCharTextBox.TextChanged += new global::System.EventHandler( this.TelephoneReplaceCharTextBox_TextChanged );
			// 
			// GroupReplaceCharTextBox
			// 
			this.GroupReplaceCharTextBox.Location = new global::System.Drawing.Point( 238, 185 );
			this.GroupReplaceCharTextBox.MaxLength = 1;
			this.GroupReplaceCharTextBox.Name = "GroupReplaceCharTextBox";
			this.GroupReplaceCharTextBox.Size = new global::System.Drawing.Size( 21, 20 );
			this.GroupReplaceCharTextBox.TabIndex = 2;
			this.GroupReplaceCharTextBox.Text = "_";
			this.GroupReplaceCharTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.GroupReplaceCharTextBox.TextChanged += new global::System.EventHandler( this.GroupReplaceCharTextBox_TextChanged );
			// 
			// OrgNameReplaceCharTextBox
			// 
			this.OrgNameReplaceCharTextBox.Location = new global::System.Drawing.Point( 238, 129 );
			this.OrgNameReplaceCharTextBox.MaxLength = 1;
			this.OrgNameReplaceCharTextBox.Name = "OrgNameReplaceCharTextBox";
			this.OrgNameReplaceCharTextBox.Size = new global::System.Drawing.Size( 21, 20 );
			this.OrgNameReplaceCharTextBox.TabIndex = 2;
			this.OrgNameReplaceCharTextBox.Text = "_";
			this.OrgNameReplaceCharTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.OrgNameReplaceCharTextBox.TextChanged += new global::System.EventHandler( this.OrgNameReplaceCharTextBox_TextChanged );
			// 
			// TelephoneNumberInvalidCharsLabel
			// 
			this.TelephoneNumberInvalidCharsLabel.AutoSize = true;
			this.TelephoneNumberInvalidCharsLabel.Location = new global::System.Drawing.Point( 25, 261 );
			this.TelephoneNumberInvalidCharsLabel.Name = "TelephoneNumberInvalidCharsLabel";
			this.TelephoneNumberInvalidCharsLabel.Size = new global::System.Drawing.Size( 135, 13 );
			this.TelephoneNumberInvalidCharsLabel.TabIndex = 1;
			this.TelephoneNumberInvalidCharsLabel.Text = "0 1 2 3 4 5 6 7 8 9 ( ) - . + x";
			// 
			// OnlyAcceptsLabel
			// 
			this.OnlyAcceptsLabel.AutoSize = true;
			this.OnlyAcceptsLabel.Location = new global::System.Drawing.Point( 24, 244 );
			this.OnlyAcceptsLabel.Name = "OnlyAcceptsLabel";
			this.OnlyAcceptsLabel.Size = new global::System.Drawing.Size( 71, 13 );
			this.OnlyAcceptsLabel.TabIndex = 1;
			this.OnlyAcceptsLabel.Text = "only Accepts:";
			// 
			// GroupInvalidCharsLabel
			// 
			this.GroupInvalidCharsLabel.AutoSize = true;
			this.GroupInvalidCharsLabel.Location = new global::System.Drawing.Point( 28, 201 );
			this.GroupInvalidCharsLabel.Name = "GroupInvalidCharsLabel";
			this.GroupInvalidCharsLabel.Size = new global::System.Drawing.Size( 30, 13 );
			this.GroupInvalidCharsLabel.TabIndex = 1;
			this.GroupInvalidCharsLabel.Text = "\\ < >";
			// 
			// OrgNameInvalidCharsLabel
			// 
			this.OrgNameInvalidCharsLabel.AutoSize = true;
			this.OrgNameInvalidCharsLabel.Location = new global::System.Drawing.Point( 23, 146 );
			this.OrgNameInvalidCharsLabel.Name = "OrgNameInvalidCharsLabel";
			this.OrgNameInvalidCharsLabel.Size = new global::System.Drawing.Size( 157, 13 );
			this.OrgNameInvalidCharsLabel.TabIndex = 1;
			this.OrgNameInvalidCharsLabel.Text = "/ @ , ~ % + : { } ( ) [ ] < > | ` ; \\ \"";
			// 
			// FirstLastNameInvalidCharsLabel
			// 
			this.FirstLastNameInvalidCharsLabel.AutoSize = true;
			this.FirstLastNameInvalidCharsLabel.Location = new global::System.Drawing.Point( 20, 92 );
			this.FirstLastNameInvalidCharsLabel.Name = "FirstLastNameInvalidCharsLabel";
			this.FirstLastNameInvalidCharsLabel.Size = new global::System.Drawing.Size( 157, 13 );
			this.FirstLastNameInvalidCharsLabel.TabIndex = 1;
			this.FirstLastNameInvalidCharsLabel.Text = "/ @ ~ % + : { } ( ) [ ] < > | ` , ; \\ \"";
			// 
			// RemoveUnsupportedCharsLabel
			// 
			this.RemoveUnsupportedCharsLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 7.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.RemoveUnsupportedCharsLabel.Location = new global::System.Drawing.Point( 357, 34 );
			this.RemoveUnsupportedCharsLabel.Name = "RemoveUnsupportedCharsLabel";
			this.RemoveUnsupportedCharsLabel.Size = new global::System.Drawing.Size( 139, 28 );
			this.RemoveUnsupportedCharsLabel.TabIndex = 0;
			this.RemoveUnsupportedCharsLabel.Text = "remove Unsupported Characters";
			// 
			// ReplaceWithLabel
			// 
			this.ReplaceWithLabel.AutoSize = true;
			this.ReplaceWithLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 7.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.ReplaceWithLabel.Location = new global::System.Drawing.Point( 201, 34 );
			this.ReplaceWithLabel.Name = "ReplaceWithLabel";
			this.ReplaceWithLabel.Size = new global::System.Drawing.Size( 79, 13 );
			this.ReplaceWithLabel.TabIndex = 0;
			this.ReplaceWithLabel.Text = "replace with:";
			// 
			// TelephoneNumberLabel
			// 
			this.TelephoneNumberLabel.AutoSize = true;
			this.TelephoneNumberLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 6.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.TelephoneNumberLabel.Location = new global::System.Drawing.Point( 22, 227 );
			this.TelephoneNumberLabel.Name = "TelephoneNumberLabel";
			this.TelephoneNumberLabel.Size = new global::System.Drawing.Size( 100, 12 );
			this.TelephoneNumberLabel.TabIndex = 0;
			this.TelephoneNumberLabel.Text = "telephone Number:";
			// 
			// GroupLabel
			// 
			this.GroupLabel.AutoSize = true;
			this.GroupLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 6.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.GroupLabel.Location = new global::System.Drawing.Point( 22, 185 );
			this.GroupLabel.Name = "GroupLabel";
			this.GroupLabel.Size = new global::System.Drawing.Size( 37, 12 );
			this.GroupLabel.TabIndex = 0;
			this.GroupLabel.Text = "group:";
			// 
			// OrganizationNameLabel
			// 
			this.OrganizationNameLabel.AutoSize = true;
			this.OrganizationNameLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 6.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.OrganizationNameLabel.Location = new global::System.Drawing.Point( 19, 129 );
			this.OrganizationNameLabel.Name = "OrganizationNameLabel";
			this.OrganizationNameLabel.Size = new global::System.Drawing.Size( 103, 12 );
			this.OrganizationNameLabel.TabIndex = 0;
			this.OrganizationNameLabel.Text = "organization Name:";
			// 
			// FirstNameLastNameLabel
			// 
			this.FirstNameLastNameLabel.AutoSize = true;
			this.FirstNameLastNameLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 6.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.FirstNameLastNameLabel.Location = new global::System.Drawing.Point( 19, 76 );
			this.FirstNameLastNameLabel.Name = "FirstNameLastNameLabel";
			this.FirstNameLastNameLabel.Size = new global::System.Drawing.Size( 104, 12 );
			this.FirstNameLastNameLabel.TabIndex = 0;
			this.FirstNameLastNameLabel.Text = "first and Last Name";
			// 
			// OrLabel
			// 
			this.OrLabel.AutoSize = true;
			this.OrLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 7.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.OrLabel.Location = new global::System.Drawing.Point( 315, 158 );
			this.OrLabel.Name = "OrLabel";
			this.OrLabel.Size = new global::System.Drawing.Size( 18, 13 );
			this.OrLabel.TabIndex = 0;
			this.OrLabel.Text = "or";
			// 
			// ForLabel
			// 
			this.ForLabel.AutoSize = true;
			this.ForLabel.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 7.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.ForLabel.Location = new global::System.Drawing.Point( 16, 34 );
			this.ForLabel.Name = "ForLabel";
			this.ForLabel.Size = new global::System.Drawing.Size( 34, 13 );
			this.ForLabel.TabIndex = 0;
			this.ForLabel.Text = "for...";
			// 
			// ReplaceRemoveCharactersCheckBox
			// 
			this.ReplaceRemoveCharactersCheckBox.AutoSize = true;
			this.ReplaceRemoveCharactersCheckBox.Font = new global::System.Drawing.Font( "Microsoft Sans Serif", 8F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.ReplaceRemoveCharactersCheckBox.Location = new global::System.Drawing.Point( 28, 103 );
			this.ReplaceRemoveCharactersCheckBox.Name = "ReplaceRemoveCharactersCheckBox";
			this.ReplaceRemoveCharactersCheckBox.Size = new global::System.Drawing.Size( 274, 17 );
			this.ReplaceRemoveCharactersCheckBox.TabIndex = 3;
			this.ReplaceRemoveCharactersCheckBox.Text = "replace or Remove Unsupported Characters";
			this.ReplaceRemoveCharactersCheckBox.UseVisualStyleBackColor = true;
			this.ReplaceRemoveCharactersCheckBox.CheckedChanged += new global::System.EventHandler( this.ReplaceRemoveCharactersCheckBox_CheckedChanged );
			// 
			// UnsupportedCharactersErrorProvider
			// 
			this.UnsupportedCharactersErrorProvider.BlinkRate = 0;
			this.UnsupportedCharactersErrorProvider.BlinkStyle = global::System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.UnsupportedCharactersErrorProvider.ContainerControl = this;
			// 
			// UnsupportedCharactersSettingsView
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.ReplaceRemoveCharactersCheckBox );
			this.Controls.Add( this.InvalidCharactersProcessingGroup );
			this.Controls.Add( this.UnSupportCharactersHintLabel );
			this.Controls.Add( this.UnSupportCharactersHeaderLabel );
			this.Name = "UnsupportedCharactersSettingsView";
			this.Size = new global::System.Drawing.Size( 536, 415 );
			this.InvalidCharactersProcessingGroup.ResumeLayout( false );
			this.InvalidCharactersProcessingGroup.PerformLayout();
			( ( global::System.ComponentModel.ISupportInitialize )( this.UnsupportedCharactersErrorProvider ) ).EndInit();
			this.ResumeLayout( false );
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




    }
}
