namespace ParticipantManager.Views
{
    partial class AddParticipantView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddParticipantView));
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddContinue = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.AlphabetLastNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.SortLastNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlphabetFirstNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.SortFirstNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlphabetFirstNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AlphabetLastNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SortFirstNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SortLastNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.comboLang = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelLang = new DevExpress.XtraEditors.LabelControl();
            this.btnLookup = new DevExpress.XtraEditors.SimpleButton();
            this.labelEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelLName = new DevExpress.XtraEditors.LabelControl();
            this.labelFName = new DevExpress.XtraEditors.LabelControl();
            this.labelOrg = new DevExpress.XtraEditors.LabelControl();
            this.editPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelRole = new DevExpress.XtraEditors.LabelControl();
            this.labelPhone = new DevExpress.XtraEditors.LabelControl();
            this.editEMail = new DevExpress.XtraEditors.TextEdit();
            this.PlaceholderUserCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.checkKey = new DevExpress.XtraEditors.CheckEdit();
            this.editFName = new DevExpress.XtraEditors.TextEdit();
            this.comboRole = new DevExpress.XtraEditors.ComboBoxEdit();
            this.editLName = new DevExpress.XtraEditors.TextEdit();
            this.editOrg = new DevExpress.XtraEditors.TextEdit();
            this.MemberRolegroupList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnRemoveGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddGroup = new DevExpress.XtraEditors.SimpleButton();
            this.imglistMembersOf = new DevExpress.XtraEditors.ImageListBoxControl();
            this.iUIWorkspaceUserGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.imagesGroupTypes = new DevExpress.Utils.ImageCollection(this.components);
            this.LabelMemberRole = new DevExpress.XtraEditors.LabelControl();
            this.labelMemGrps = new DevExpress.XtraEditors.LabelControl();
            this.imglistAllGroups = new DevExpress.XtraEditors.ImageListBoxControl();
            this.labelWrkspcGrps = new DevExpress.XtraEditors.LabelControl();
            this.iUIParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetFirstNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetLastNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortFirstNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortLastNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editEMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderUserCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRole.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemberRolegroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imglistMembersOf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIWorkspaceUserGroupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroupTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imglistAllGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Controls.Add(this.btnAddClose);
            this.panelControl1.Controls.Add(this.btnAddContinue);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 410);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(906, 32);
            this.panelControl1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(785, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(108, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Cancel";
            // 
            // btnAddClose
            // 
            this.btnAddClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAddClose.Enabled = false;
            this.btnAddClose.Location = new System.Drawing.Point(637, 4);
            this.btnAddClose.Name = "btnAddClose";
            this.btnAddClose.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnAddClose.Size = new System.Drawing.Size(143, 23);
            this.btnAddClose.TabIndex = 1;
            this.btnAddClose.Text = "Add && Close";
            this.btnAddClose.Click += new System.EventHandler(this.btnAddClose_Click);
            // 
            // btnAddContinue
            // 
            this.btnAddContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddContinue.Enabled = false;
            this.btnAddContinue.Location = new System.Drawing.Point(501, 4);
            this.btnAddContinue.Name = "btnAddContinue";
            this.btnAddContinue.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddContinue.Size = new System.Drawing.Size(132, 23);
            this.btnAddContinue.TabIndex = 0;
            this.btnAddContinue.Text = "Add && Continue";
            this.btnAddContinue.Click += new System.EventHandler(this.btnAddContinue_Click);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.AlphabetLastNameLabel);
            this.splitContainerControl1.Panel1.Controls.Add(this.SortLastNameLabel);
            this.splitContainerControl1.Panel1.Controls.Add(this.AlphabetFirstNameLabel);
            this.splitContainerControl1.Panel1.Controls.Add(this.SortFirstNameLabel);
            this.splitContainerControl1.Panel1.Controls.Add(this.AlphabetFirstNameTextEdit);
            this.splitContainerControl1.Panel1.Controls.Add(this.AlphabetLastNameTextEdit);
            this.splitContainerControl1.Panel1.Controls.Add(this.SortFirstNameTextEdit);
            this.splitContainerControl1.Panel1.Controls.Add(this.SortLastNameTextEdit);
            this.splitContainerControl1.Panel1.Controls.Add(this.comboLang);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelLang);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnLookup);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelEmail);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelLName);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelFName);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelOrg);
            this.splitContainerControl1.Panel1.Controls.Add(this.editPhone);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelRole);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelPhone);
            this.splitContainerControl1.Panel1.Controls.Add(this.editEMail);
            this.splitContainerControl1.Panel1.Controls.Add(this.PlaceholderUserCheckEdit);
            this.splitContainerControl1.Panel1.Controls.Add(this.checkKey);
            this.splitContainerControl1.Panel1.Controls.Add(this.editFName);
            this.splitContainerControl1.Panel1.Controls.Add(this.comboRole);
            this.splitContainerControl1.Panel1.Controls.Add(this.editLName);
            this.splitContainerControl1.Panel1.Controls.Add(this.editOrg);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.MemberRolegroupList);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnRemoveGroup);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnAddGroup);
            this.splitContainerControl1.Panel2.Controls.Add(this.imglistMembersOf);
            this.splitContainerControl1.Panel2.Controls.Add(this.LabelMemberRole);
            this.splitContainerControl1.Panel2.Controls.Add(this.labelMemGrps);
            this.splitContainerControl1.Panel2.Controls.Add(this.imglistAllGroups);
            this.splitContainerControl1.Panel2.Controls.Add(this.labelWrkspcGrps);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(906, 410);
            this.splitContainerControl1.SplitterPosition = 356;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // AlphabetLastNameLabel
            // 
            this.AlphabetLastNameLabel.Location = new System.Drawing.Point(10, 353);
            this.AlphabetLastNameLabel.Name = "AlphabetLastNameLabel";
            this.AlphabetLastNameLabel.Size = new System.Drawing.Size(100, 13);
            this.AlphabetLastNameLabel.TabIndex = 19;
            this.AlphabetLastNameLabel.Text = "Alphabet Last Name:";
            // 
            // SortLastNameLabel
            // 
            this.SortLastNameLabel.Location = new System.Drawing.Point(31, 294);
            this.SortLastNameLabel.Name = "SortLastNameLabel";
            this.SortLastNameLabel.Size = new System.Drawing.Size(77, 13);
            this.SortLastNameLabel.TabIndex = 19;
            this.SortLastNameLabel.Text = "Last Name Sort:";
            // 
            // AlphabetFirstNameLabel
            // 
            this.AlphabetFirstNameLabel.Location = new System.Drawing.Point(9, 324);
            this.AlphabetFirstNameLabel.Name = "AlphabetFirstNameLabel";
            this.AlphabetFirstNameLabel.Size = new System.Drawing.Size(101, 13);
            this.AlphabetFirstNameLabel.TabIndex = 18;
            this.AlphabetFirstNameLabel.Text = "Alphabet First Name:";
            // 
            // SortFirstNameLabel
            // 
            this.SortFirstNameLabel.Location = new System.Drawing.Point(28, 267);
            this.SortFirstNameLabel.Name = "SortFirstNameLabel";
            this.SortFirstNameLabel.Size = new System.Drawing.Size(78, 13);
            this.SortFirstNameLabel.TabIndex = 18;
            this.SortFirstNameLabel.Text = "First Name Sort:";
            // 
            // AlphabetFirstNameTextEdit
            // 
            this.AlphabetFirstNameTextEdit.Location = new System.Drawing.Point(119, 321);
            this.AlphabetFirstNameTextEdit.Name = "AlphabetFirstNameTextEdit";
            this.AlphabetFirstNameTextEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.AlphabetFirstNameTextEdit.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.AlphabetFirstNameTextEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.AlphabetFirstNameTextEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.AlphabetFirstNameTextEdit.Properties.MaxLength = 29;
            this.AlphabetFirstNameTextEdit.Size = new System.Drawing.Size(170, 20);
            this.AlphabetFirstNameTextEdit.TabIndex = 11;
            // 
            // AlphabetLastNameTextEdit
            // 
            this.AlphabetLastNameTextEdit.Location = new System.Drawing.Point(119, 350);
            this.AlphabetLastNameTextEdit.Name = "AlphabetLastNameTextEdit";
            this.AlphabetLastNameTextEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.AlphabetLastNameTextEdit.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.AlphabetLastNameTextEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.AlphabetLastNameTextEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.AlphabetLastNameTextEdit.Properties.MaxLength = 29;
            this.AlphabetLastNameTextEdit.Size = new System.Drawing.Size(170, 20);
            this.AlphabetLastNameTextEdit.TabIndex = 12;
            // 
            // SortFirstNameTextEdit
            // 
            this.SortFirstNameTextEdit.Location = new System.Drawing.Point(119, 264);
            this.SortFirstNameTextEdit.Name = "SortFirstNameTextEdit";
            this.SortFirstNameTextEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.SortFirstNameTextEdit.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.SortFirstNameTextEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.SortFirstNameTextEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.SortFirstNameTextEdit.Properties.MaxLength = 29;
            this.SortFirstNameTextEdit.Size = new System.Drawing.Size(170, 20);
            this.SortFirstNameTextEdit.TabIndex = 9;
            // 
            // SortLastNameTextEdit
            // 
            this.SortLastNameTextEdit.Location = new System.Drawing.Point(119, 291);
            this.SortLastNameTextEdit.Name = "SortLastNameTextEdit";
            this.SortLastNameTextEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.SortLastNameTextEdit.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.SortLastNameTextEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.SortLastNameTextEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.SortLastNameTextEdit.Properties.MaxLength = 29;
            this.SortLastNameTextEdit.Size = new System.Drawing.Size(170, 20);
            this.SortLastNameTextEdit.TabIndex = 10;
            // 
            // comboLang
            // 
            this.comboLang.Location = new System.Drawing.Point(119, 183);
            this.comboLang.Name = "comboLang";
            this.comboLang.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboLang.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboLang.Size = new System.Drawing.Size(170, 20);
            this.comboLang.TabIndex = 7;
            // 
            // labelLang
            // 
            this.labelLang.Location = new System.Drawing.Point(25, 186);
            this.labelLang.Name = "labelLang";
            this.labelLang.Size = new System.Drawing.Size(51, 13);
            this.labelLang.TabIndex = 14;
            this.labelLang.Text = "Language:";
            // 
            // btnLookup
            // 
            this.btnLookup.Enabled = false;
            this.btnLookup.Location = new System.Drawing.Point(295, 15);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(50, 23);
            this.btnLookup.TabIndex = 1;
            this.btnLookup.Text = "Search";
            this.btnLookup.Click += new System.EventHandler(this.btnLookup_Click);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(25, 20);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(54, 13);
            this.labelEmail.TabIndex = 8;
            this.labelEmail.Text = "E-Mail (ID):";
            // 
            // labelLName
            // 
            this.labelLName.Location = new System.Drawing.Point(25, 76);
            this.labelLName.Name = "labelLName";
            this.labelLName.Size = new System.Drawing.Size(54, 13);
            this.labelLName.TabIndex = 10;
            this.labelLName.Text = "Last Name:";
            // 
            // labelFName
            // 
            this.labelFName.Location = new System.Drawing.Point(25, 49);
            this.labelFName.Name = "labelFName";
            this.labelFName.Size = new System.Drawing.Size(55, 13);
            this.labelFName.TabIndex = 9;
            this.labelFName.Text = "First Name:";
            // 
            // labelOrg
            // 
            this.labelOrg.Location = new System.Drawing.Point(25, 132);
            this.labelOrg.Name = "labelOrg";
            this.labelOrg.Size = new System.Drawing.Size(65, 13);
            this.labelOrg.TabIndex = 12;
            this.labelOrg.Text = "Organization:";
            // 
            // editPhone
            // 
            this.editPhone.EditValue = "";
            this.editPhone.Location = new System.Drawing.Point(119, 101);
            this.editPhone.Name = "editPhone";
            this.editPhone.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.editPhone.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.editPhone.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editPhone.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editPhone.Properties.MaxLength = 50;
            this.editPhone.Size = new System.Drawing.Size(170, 20);
            this.editPhone.TabIndex = 4;
            this.editPhone.Validating += new System.ComponentModel.CancelEventHandler(this.editPhone_Validating);
            // 
            // labelRole
            // 
            this.labelRole.Location = new System.Drawing.Point(25, 159);
            this.labelRole.Name = "labelRole";
            this.labelRole.Size = new System.Drawing.Size(25, 13);
            this.labelRole.TabIndex = 13;
            this.labelRole.Text = "Role:";
            // 
            // labelPhone
            // 
            this.labelPhone.Location = new System.Drawing.Point(25, 104);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(34, 13);
            this.labelPhone.TabIndex = 11;
            this.labelPhone.Text = "Phone:";
            // 
            // editEMail
            // 
            this.editEMail.Location = new System.Drawing.Point(119, 17);
            this.editEMail.Name = "editEMail";
            this.editEMail.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.editEMail.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.editEMail.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editEMail.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editEMail.Properties.MaxLength = 100;
            this.editEMail.Size = new System.Drawing.Size(170, 20);
            this.editEMail.TabIndex = 0;
            this.editEMail.Validating += new System.ComponentModel.CancelEventHandler(this.editEMail_Validating);
            this.editEMail.EditValueChanged += new System.EventHandler(this.editEMail_EditValueChanged);
            // 
            // PlaceholderUserCheckEdit
            // 
            this.PlaceholderUserCheckEdit.Location = new System.Drawing.Point(117, 236);
            this.PlaceholderUserCheckEdit.Name = "PlaceholderUserCheckEdit";
            this.PlaceholderUserCheckEdit.Properties.Caption = "placeholder user";
            this.PlaceholderUserCheckEdit.Size = new System.Drawing.Size(228, 19);
            this.PlaceholderUserCheckEdit.TabIndex = 8;
            this.PlaceholderUserCheckEdit.CheckedChanged += new System.EventHandler(this.PlaceholderUserCheckEdit_CheckedChanged);
            // 
            // checkKey
            // 
            this.checkKey.Enabled = false;
            this.checkKey.Location = new System.Drawing.Point(117, 210);
            this.checkKey.Name = "checkKey";
            this.checkKey.Properties.Caption = "Key Contact";
            this.checkKey.Size = new System.Drawing.Size(228, 19);
            this.checkKey.TabIndex = 8;
            this.checkKey.CheckedChanged += new System.EventHandler(this.checkKey_CheckedChanged);
            // 
            // editFName
            // 
            this.editFName.Location = new System.Drawing.Point(119, 46);
            this.editFName.Name = "editFName";
            this.editFName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.editFName.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.editFName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editFName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editFName.Properties.MaxLength = 29;
            this.editFName.Size = new System.Drawing.Size(170, 20);
            this.editFName.TabIndex = 2;
            this.editFName.Validating += new System.ComponentModel.CancelEventHandler(this.edit_Validating);
            this.editFName.EditValueChanged += new System.EventHandler(this.editValueChanged);
            // 
            // comboRole
            // 
            this.comboRole.Location = new System.Drawing.Point(119, 156);
            this.comboRole.Name = "comboRole";
            this.comboRole.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboRole.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboRole.Size = new System.Drawing.Size(170, 20);
            this.comboRole.TabIndex = 6;
            this.comboRole.SelectedIndexChanged += new System.EventHandler(this.comboRole_SelectedIndexChanged);
            // 
            // editLName
            // 
            this.editLName.Location = new System.Drawing.Point(119, 73);
            this.editLName.Name = "editLName";
            this.editLName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.editLName.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.editLName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editLName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editLName.Properties.MaxLength = 29;
            this.editLName.Size = new System.Drawing.Size(170, 20);
            this.editLName.TabIndex = 3;
            this.editLName.Validating += new System.ComponentModel.CancelEventHandler(this.edit_Validating);
            this.editLName.EditValueChanged += new System.EventHandler(this.editValueChanged);
            // 
            // editOrg
            // 
            this.editOrg.Location = new System.Drawing.Point(119, 129);
            this.editOrg.Name = "editOrg";
            this.editOrg.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.editOrg.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Gray;
            this.editOrg.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editOrg.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editOrg.Properties.MaxLength = 48;
            this.editOrg.Size = new System.Drawing.Size(170, 20);
            this.editOrg.TabIndex = 5;
            this.editOrg.Validating += new System.ComponentModel.CancelEventHandler(this.editOrg_Validating);
            this.editOrg.EditValueChanged += new System.EventHandler(this.org_ValueChanged);
            // 
            // MemberRolegroupList
            // 
            this.MemberRolegroupList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.MemberRolegroupList.CheckOnClick = true;
            this.MemberRolegroupList.Location = new System.Drawing.Point(384, 22);
            this.MemberRolegroupList.Name = "MemberRolegroupList";
            this.MemberRolegroupList.Size = new System.Drawing.Size(148, 374);
            this.MemberRolegroupList.TabIndex = 21;
            this.MemberRolegroupList.SelectedIndexChanged += new System.EventHandler(this.MemberRolegroupList_SelectedIndexChanged);
            this.MemberRolegroupList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.MemberRolegroupList_ItemCheck);
            // 
            // btnRemoveGroup
            // 
            this.btnRemoveGroup.Enabled = false;
            this.btnRemoveGroup.Location = new System.Drawing.Point(179, 128);
            this.btnRemoveGroup.Name = "btnRemoveGroup";
            this.btnRemoveGroup.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveGroup.TabIndex = 20;
            this.btnRemoveGroup.Text = "<";
            this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Enabled = false;
            this.btnAddGroup.Location = new System.Drawing.Point(178, 96);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(30, 23);
            this.btnAddGroup.TabIndex = 18;
            this.btnAddGroup.Text = ">";
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // imglistMembersOf
            // 
            this.imglistMembersOf.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.imglistMembersOf.DataSource = this.iUIWorkspaceUserGroupBindingSource;
            this.imglistMembersOf.DisplayMember = "GroupName";
            this.imglistMembersOf.ImageIndexMember = "GroupType";
            this.imglistMembersOf.ImageList = this.imagesGroupTypes;
            this.imglistMembersOf.Location = new System.Drawing.Point(219, 22);
            this.imglistMembersOf.Name = "imglistMembersOf";
            this.imglistMembersOf.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.imglistMembersOf.Size = new System.Drawing.Size(159, 374);
            this.imglistMembersOf.TabIndex = 0;
            this.imglistMembersOf.SelectedIndexChanged += new System.EventHandler(this.imglistMembersOf_SelectedIndexChanged);
            // 
            // iUIWorkspaceUserGroupBindingSource
            // 
            this.iUIWorkspaceUserGroupBindingSource.DataSource = typeof(ParticipantManager.Presenters.IUIWorkspaceUserGroup);
            // 
            // imagesGroupTypes
            // 
            this.imagesGroupTypes.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesGroupTypes.ImageStream")));
            // 
            // LabelMemberRole
            // 
            this.LabelMemberRole.Location = new System.Drawing.Point(391, 5);
            this.LabelMemberRole.Name = "LabelMemberRole";
            this.LabelMemberRole.Size = new System.Drawing.Size(98, 13);
            this.LabelMemberRole.TabIndex = 5;
            this.LabelMemberRole.Text = "Group Member Role:";
            // 
            // labelMemGrps
            // 
            this.labelMemGrps.Location = new System.Drawing.Point(219, 5);
            this.labelMemGrps.Name = "labelMemGrps";
            this.labelMemGrps.Size = new System.Drawing.Size(91, 13);
            this.labelMemGrps.TabIndex = 5;
            this.labelMemGrps.Text = "Member of groups:";
            // 
            // imglistAllGroups
            // 
            this.imglistAllGroups.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.imglistAllGroups.DataSource = this.iUIWorkspaceUserGroupBindingSource;
            this.imglistAllGroups.DisplayMember = "GroupName";
            this.imglistAllGroups.ImageIndexMember = "GroupType";
            this.imglistAllGroups.ImageList = this.imagesGroupTypes;
            this.imglistAllGroups.Location = new System.Drawing.Point(8, 22);
            this.imglistAllGroups.Name = "imglistAllGroups";
            this.imglistAllGroups.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.imglistAllGroups.Size = new System.Drawing.Size(159, 374);
            this.imglistAllGroups.TabIndex = 15;
            this.imglistAllGroups.SelectedIndexChanged += new System.EventHandler(this.imglistAllGroups_SelectedIndexChanged);
            // 
            // labelWrkspcGrps
            // 
            this.labelWrkspcGrps.Location = new System.Drawing.Point(8, 5);
            this.labelWrkspcGrps.Name = "labelWrkspcGrps";
            this.labelWrkspcGrps.Size = new System.Drawing.Size(93, 13);
            this.labelWrkspcGrps.TabIndex = 4;
            this.labelWrkspcGrps.Text = "Workspace groups:";
            // 
            // iUIParticipantBindingSource
            // 
            this.iUIParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.IUIParticipant);
            // 
            // AddParticipantView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 442);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(914, 450);
            this.Name = "AddParticipantView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Participant";
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetFirstNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetLastNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortFirstNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortLastNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editEMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderUserCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRole.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemberRolegroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imglistMembersOf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIWorkspaceUserGroupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroupTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imglistAllGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnAddClose;
        private DevExpress.XtraEditors.SimpleButton btnAddContinue;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.LabelControl labelEmail;
        private DevExpress.XtraEditors.LabelControl labelLName;
        private DevExpress.XtraEditors.LabelControl labelFName;
        private DevExpress.XtraEditors.LabelControl labelOrg;
        private DevExpress.XtraEditors.TextEdit editPhone;
        private DevExpress.XtraEditors.LabelControl labelRole;
        private DevExpress.XtraEditors.LabelControl labelPhone;
        private DevExpress.XtraEditors.TextEdit editEMail;
        private DevExpress.XtraEditors.CheckEdit checkKey;
        private DevExpress.XtraEditors.TextEdit editFName;
        private DevExpress.XtraEditors.ComboBoxEdit comboRole;
        private DevExpress.XtraEditors.TextEdit editLName;
        private DevExpress.XtraEditors.TextEdit editOrg;
        private DevExpress.XtraEditors.ImageListBoxControl imglistAllGroups;
        private DevExpress.XtraEditors.LabelControl labelWrkspcGrps;
        private DevExpress.XtraEditors.ImageListBoxControl imglistMembersOf;
        private DevExpress.XtraEditors.LabelControl labelMemGrps;
        private DevExpress.XtraEditors.SimpleButton btnRemoveGroup;
        private DevExpress.XtraEditors.SimpleButton btnAddGroup;
        private System.Windows.Forms.BindingSource iUIParticipantBindingSource;
        private System.Windows.Forms.BindingSource iUIWorkspaceUserGroupBindingSource;
        private DevExpress.Utils.ImageCollection imagesGroupTypes;
        private DevExpress.XtraEditors.SimpleButton btnLookup;
        private DevExpress.XtraEditors.ComboBoxEdit comboLang;
        private DevExpress.XtraEditors.LabelControl labelLang;
        private DevExpress.XtraEditors.LabelControl SortLastNameLabel;
        private DevExpress.XtraEditors.LabelControl SortFirstNameLabel;
        private DevExpress.XtraEditors.TextEdit SortFirstNameTextEdit;
        private DevExpress.XtraEditors.TextEdit SortLastNameTextEdit;
        private DevExpress.XtraEditors.LabelControl AlphabetLastNameLabel;
        private DevExpress.XtraEditors.LabelControl AlphabetFirstNameLabel;
        private DevExpress.XtraEditors.TextEdit AlphabetFirstNameTextEdit;
        private DevExpress.XtraEditors.TextEdit AlphabetLastNameTextEdit;
        private DevExpress.XtraEditors.CheckedListBoxControl MemberRolegroupList;
        private DevExpress.XtraEditors.LabelControl LabelMemberRole;
        private DevExpress.XtraEditors.CheckEdit PlaceholderUserCheckEdit;
    }
}
