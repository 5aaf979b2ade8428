namespace ParticipantManager.Views {
	partial class AddGroupView {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.btnAddClose = new DevExpress.XtraEditors.SimpleButton();
			this.btnAddContinue = new DevExpress.XtraEditors.SimpleButton();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.labelGroupName = new DevExpress.XtraEditors.LabelControl();
			this.labelGroupType = new DevExpress.XtraEditors.LabelControl();
			this.labelGroupNote = new DevExpress.XtraEditors.LabelControl();
			this.editName = new DevExpress.XtraEditors.TextEdit();
			this.comboType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoNote = new DevExpress.XtraEditors.MemoEdit();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.DefaultFolderLabel = new DevExpress.XtraEditors.LabelControl();
			this.DefaultFolderTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.DefaultFolderPathTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.browseButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultFolderTypeRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultFolderPathTextEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAddClose
			// 
			this.btnAddClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.None);
			this.btnAddClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAddClose.Enabled = false;
			this.btnAddClose.Location = new System.Drawing.Point(196, 420);
			this.btnAddClose.Name = "btnAddClose";
			this.btnAddClose.Size = new System.Drawing.Size(92, 23);
			this.btnAddClose.TabIndex = 7;
			this.btnAddClose.Text = "Add && Close";
			this.btnAddClose.Click += new System.EventHandler(this.btnAddClose_Click);
			// 
			// btnAddContinue
			// 
			this.btnAddContinue.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.None);
			this.btnAddContinue.Enabled = false;
			this.btnAddContinue.Location = new System.Drawing.Point(80, 420);
			this.btnAddContinue.Name = "btnAddContinue";
			this.btnAddContinue.Size = new System.Drawing.Size(92, 23);
			this.btnAddContinue.TabIndex = 6;
			this.btnAddContinue.Text = "Add && Continue";
			this.btnAddContinue.Click += new System.EventHandler(this.btnAddContinue_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.None);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(312, 420);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(92, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "&Close";
			// 
			// labelGroupName
			// 
			this.labelGroupName.Location = new System.Drawing.Point(13, 17);
			this.labelGroupName.Name = "labelGroupName";
			this.labelGroupName.Size = new System.Drawing.Size(63, 13);
			this.labelGroupName.TabIndex = 0;
			this.labelGroupName.Text = "Group Name:";
			// 
			// labelGroupType
			// 
			this.labelGroupType.Location = new System.Drawing.Point(13, 68);
			this.labelGroupType.Name = "labelGroupType";
			this.labelGroupType.Size = new System.Drawing.Size(60, 13);
			this.labelGroupType.TabIndex = 2;
			this.labelGroupType.Text = "Group Type:";
			// 
			// labelGroupNote
			// 
			this.labelGroupNote.Location = new System.Drawing.Point(13, 116);
			this.labelGroupNote.Name = "labelGroupNote";
			this.labelGroupNote.Size = new System.Drawing.Size(27, 13);
			this.labelGroupNote.TabIndex = 4;
			this.labelGroupNote.Text = "Note:";
			// 
			// editName
			// 
			this.editName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.editName.Location = new System.Drawing.Point(13, 36);
			this.editName.Name = "editName";
			this.editName.Properties.MaxLength = 49;
			this.editName.Size = new System.Drawing.Size(391, 20);
			this.editName.TabIndex = 1;
			this.editName.EditValueChanged += new System.EventHandler(this.editValueChanged);
			this.editName.Validating += new System.ComponentModel.CancelEventHandler(this.editName_Validating);
			// 
			// comboType
			// 
			this.comboType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboType.Location = new System.Drawing.Point(13, 86);
			this.comboType.Name = "comboType";
			this.comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboType.Size = new System.Drawing.Size(391, 20);
			this.comboType.TabIndex = 3;
			this.comboType.EditValueChanged += new System.EventHandler(this.editValueChanged);
			// 
			// memoNote
			// 
			this.memoNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.memoNote.Location = new System.Drawing.Point(12, 135);
			this.memoNote.Name = "memoNote";
			this.memoNote.Properties.MaxLength = 200;
			this.memoNote.Size = new System.Drawing.Size(392, 144);
			this.memoNote.TabIndex = 5;
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// DefaultFolderLabel
			// 
			this.DefaultFolderLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.DefaultFolderLabel.Appearance.Options.UseFont = true;
			this.DefaultFolderLabel.Location = new System.Drawing.Point(13, 286);
			this.DefaultFolderLabel.Name = "DefaultFolderLabel";
			this.DefaultFolderLabel.Size = new System.Drawing.Size(79, 13);
			this.DefaultFolderLabel.TabIndex = 9;
			this.DefaultFolderLabel.Text = "default folder:";
			// 
			// DefaultFolderTypeRadioGroup
			// 
			this.DefaultFolderTypeRadioGroup.Location = new System.Drawing.Point(12, 303);
			this.DefaultFolderTypeRadioGroup.Name = "DefaultFolderTypeRadioGroup";
			this.DefaultFolderTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.DefaultFolderTypeRadioGroup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.DefaultFolderTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
			this.DefaultFolderTypeRadioGroup.Properties.Appearance.Options.UseFont = true;
			this.DefaultFolderTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.DefaultFolderTypeRadioGroup.Properties.Columns = 1;
			this.DefaultFolderTypeRadioGroup.Size = new System.Drawing.Size(601, 71);
			this.DefaultFolderTypeRadioGroup.TabIndex = 10;
			this.DefaultFolderTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.DefaultFolderTypeRadioGroup_SelectedIndexChanged);
			// 
			// DefaultFolderPathTextEdit
			// 
			this.DefaultFolderPathTextEdit.EditValue = "";
			this.DefaultFolderPathTextEdit.EnterMoveNextControl = true;
			this.DefaultFolderPathTextEdit.Location = new System.Drawing.Point(34, 382);
			this.DefaultFolderPathTextEdit.Name = "DefaultFolderPathTextEdit";
			this.DefaultFolderPathTextEdit.Properties.ReadOnly = true;
			this.DefaultFolderPathTextEdit.Size = new System.Drawing.Size(280, 20);
			this.DefaultFolderPathTextEdit.TabIndex = 12;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(320, 380);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(76, 22);
			this.browseButton.TabIndex = 13;
			this.browseButton.Text = "browse";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// AddGroupView
			// 
			this.AcceptButton = this.btnAddClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(475, 455);
			this.ControlBox = false;
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.DefaultFolderPathTextEdit);
			this.Controls.Add(this.DefaultFolderTypeRadioGroup);
			this.Controls.Add(this.DefaultFolderLabel);
			this.Controls.Add(this.memoNote);
			this.Controls.Add(this.comboType);
			this.Controls.Add(this.editName);
			this.Controls.Add(this.labelGroupNote);
			this.Controls.Add(this.labelGroupType);
			this.Controls.Add(this.labelGroupName);
			this.Controls.Add(this.btnAddClose);
			this.Controls.Add(this.btnAddContinue);
			this.Controls.Add(this.btnClose);
			this.Name = "AddGroupView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Group";
			((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultFolderTypeRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultFolderPathTextEdit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnAddClose;
		private DevExpress.XtraEditors.SimpleButton btnAddContinue;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraEditors.LabelControl labelGroupName;
		private DevExpress.XtraEditors.LabelControl labelGroupType;
		private DevExpress.XtraEditors.LabelControl labelGroupNote;
		private DevExpress.XtraEditors.TextEdit editName;
		private DevExpress.XtraEditors.ComboBoxEdit comboType;
		private DevExpress.XtraEditors.MemoEdit memoNote;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private DevExpress.XtraEditors.RadioGroup DefaultFolderTypeRadioGroup;
		private DevExpress.XtraEditors.LabelControl DefaultFolderLabel;
		private DevExpress.XtraEditors.TextEdit DefaultFolderPathTextEdit;
		private DevExpress.XtraEditors.SimpleButton browseButton;
	}
}
