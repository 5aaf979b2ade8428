using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI.Views
{
    partial class UserManagementOptionView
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

        #region Form Designed

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.listUsers = new System.Windows.Forms.ListBox();
            this.labelUsers = new System.Windows.Forms.Label();
            this.labelUserID = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tooltipSSOInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxSSOInfo = new System.Windows.Forms.PictureBox();
            this.checkboxSingleSignOn = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSOInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Location = new System.Drawing.Point(33, 9);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(534, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listUsers
            // 
            this.listUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listUsers.FormattingEnabled = true;
            this.listUsers.ItemHeight = 20;
            this.listUsers.Location = new System.Drawing.Point(64, 94);
            this.listUsers.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listUsers.Name = "listUsers";
            this.listUsers.Size = new System.Drawing.Size(470, 144);
            this.listUsers.TabIndex = 2;
            this.listUsers.SelectedIndexChanged += new System.EventHandler(this.listUsers_SelectedIndexChanged);
            // 
            // labelUsers
            // 
            this.labelUsers.AutoSize = true;
            this.labelUsers.Location = new System.Drawing.Point(60, 69);
            this.labelUsers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUsers.Name = "labelUsers";
            this.labelUsers.Size = new System.Drawing.Size(55, 20);
            this.labelUsers.TabIndex = 1;
            this.labelUsers.Text = "Users:";
            // 
            // labelUserID
            // 
            this.labelUserID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelUserID.AutoSize = true;
            this.labelUserID.Location = new System.Drawing.Point(64, 263);
            this.labelUserID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserID.Name = "labelUserID";
            this.labelUserID.Size = new System.Drawing.Size(68, 20);
            this.labelUserID.TabIndex = 3;
            this.labelUserID.Text = "User ID:";
            // 
            // textUserID
            // 
            this.textUserID.AcceptsReturn = true;
            this.textUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textUserID.Location = new System.Drawing.Point(69, 288);
            this.textUserID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(466, 26);
            this.textUserID.TabIndex = 4;
            this.textUserID.TextChanged += new System.EventHandler(this.textUserID_TextChanged);
            this.textUserID.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textUserID_PreviewKeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(69, 375);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(112, 35);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(190, 375);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(112, 35);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(312, 375);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(112, 35);
            this.btnUpdate.TabIndex = 7;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // pictureBoxSSOInfo
            // 
            this.pictureBoxSSOInfo.Image = global::Lanvivio.ConfigManagerUI.Properties.Resources.question_mark_15x15;
            this.pictureBoxSSOInfo.Location = new System.Drawing.Point(504, 335);
            this.pictureBoxSSOInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBoxSSOInfo.Name = "pictureBoxSSOInfo";
            this.pictureBoxSSOInfo.Size = new System.Drawing.Size(28, 26);
            this.pictureBoxSSOInfo.TabIndex = 9;
            this.pictureBoxSSOInfo.TabStop = false;
            this.pictureBoxSSOInfo.MouseLeave += new System.EventHandler(this.pictureBoxSSOInfo_MouseLeave);
            this.pictureBoxSSOInfo.MouseHover += new System.EventHandler(this.pictureBoxSSOInfo_MouseHover);
            // 
            // checkboxSingleSignOn
            // 
            this.checkboxSingleSignOn.AutoSize = true;
            this.checkboxSingleSignOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxSingleSignOn.Location = new System.Drawing.Point(69, 335);
            this.checkboxSingleSignOn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkboxSingleSignOn.Name = "checkboxSingleSignOn";
            this.checkboxSingleSignOn.Size = new System.Drawing.Size(333, 24);
            this.checkboxSingleSignOn.TabIndex = 10;
            this.checkboxSingleSignOn.Text = "Use Client ID / Secret for authentication";
            this.checkboxSingleSignOn.UseVisualStyleBackColor = true;
            this.checkboxSingleSignOn.CheckedChanged += new System.EventHandler(this.checkboxSingleSignOn_CheckedChanged);
            // 
            // UserManagementOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkboxSingleSignOn);
            this.Controls.Add(this.pictureBoxSSOInfo);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.textUserID);
            this.Controls.Add(this.labelUserID);
            this.Controls.Add(this.labelUsers);
            this.Controls.Add(this.listUsers);
            this.Controls.Add(this.TitleLabel);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UserManagementOptionView";
            this.Size = new System.Drawing.Size(600, 423);
            this.Load += new System.EventHandler(this.UserManagementOptionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSOInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Class Members

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.ListBox listUsers;
        private System.Windows.Forms.Label labelUsers;
        private System.Windows.Forms.Label labelUserID;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.ToolTip tooltipSSOInfo;
        private System.Windows.Forms.PictureBox pictureBoxSSOInfo;
        private System.Windows.Forms.CheckBox checkboxSingleSignOn;

        #endregion

        #region IUserManagementOptionView Members

        #region General Members
        public string ViewName { get { return Lanvivio.ConfigManagerUI.Properties.Resources.UserManagement; } }

        public ConfigManagerUI.Presenters.BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            get { return OptionsErrorProvider.GetError(textUserID); }
        }
        #endregion

        #region Methods

        public void ShowData(ICollection<ManageUser> users)
        {
            listUsers.DataSource = null;
            listUsers.DataSource = users;
            listUsers.Refresh();

            if (UserListUpdated != null)
            {
                UserListUpdated(this, new EventArgs());
            }
        }

        public string ShowValidateUserForm(ManageUser user, bool dmsAdminChecked, bool enableDsmCheckBox, out string userAction)
        {
            string password = string.Empty;
            if (dmsAdminChecked) { enableDsmCheckBox = true; }

            if (MainForm.isNewIAMAuthService == true)
            {
                //if user has ticket(ticket!=null)/login with old GUD then opens a message box which will notify user to delete old user before creating new
                if (!String.IsNullOrEmpty(user.Ticket))
                {
                    MessageBox.Show(Properties.Resources.UMV_OldGUDUserMsg, m_viewTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    userAction = DialogResult.Cancel.ToString();
                    return password; //exit creation flow
                }

                var eaUserDialog = new ValidateExternalAppUser() { ClientId = user.ClientId, ClientSecret = user.ClientSecret };
                if (DialogResult.OK == eaUserDialog.ShowDialog(this))
                {
                    DMSAdminChecked = dmsAdminChecked;
                    user.IsClientIdSecret = (!string.IsNullOrEmpty(eaUserDialog.ClientId) && !string.IsNullOrEmpty(eaUserDialog.ClientSecret));
                    userAction = DialogResult.OK.ToString();
                    user.ClientId = eaUserDialog.ClientId;
                    user.ClientSecret = eaUserDialog.ClientSecret;
                }
                else
                {
                    //the user wants to cancel so we will stop the current ValidateOptions loop
                    userAction = DialogResult.Cancel.ToString();
                }
                password = string.Empty;
            }
            else
            {
                if (!checkboxSingleSignOn.Checked)
                {
                    var validateUserDialog = new ValidateUserForm()
                                                 {
                                                     UserID = user.UserID,
                                                     DMSAdminUserChecked = dmsAdminChecked,
                                                     DMSAdminUserCheckBoxEnabled = enableDsmCheckBox,
                                                     IsSSOEnabled = false
                                                 };
                    if (DialogResult.OK == validateUserDialog.ShowDialog(this))
                    {
                        DMSAdminChecked = validateUserDialog.DMSAdminUserChecked;
                        user.IsClientIdSecret = false;

                        userAction = DialogResult.OK.ToString();

                        // Success
                        password = validateUserDialog.Password;
                    }
                    else
                    {
                        // the user wants to cancel so we will stop the current ValidateOptions loop
                        userAction = DialogResult.Cancel.ToString();
                        checkboxSingleSignOn.Checked = false;
                        password = validateUserDialog.Password;
                    }

                }
                else
                {
                    var eaUserDialog = new ValidateExternalAppUser()
                    {
                        ClientId = user.ClientId,
                        ClientSecret = user.ClientSecret
                    };
                    if (DialogResult.OK == eaUserDialog.ShowDialog(this))
                    {
                        DMSAdminChecked = dmsAdminChecked;
                        user.IsClientIdSecret = (!string.IsNullOrEmpty(eaUserDialog.ClientId) && !string.IsNullOrEmpty(eaUserDialog.ClientSecret));
                        userAction = DialogResult.OK.ToString();
                        user.ClientId = eaUserDialog.ClientId;
                        user.ClientSecret = eaUserDialog.ClientSecret;
                    }
                    else
                    {
                        //the user wants to cancel so we will stop the current ValidateOptions loop
                        userAction = DialogResult.Cancel.ToString();
                        checkboxSingleSignOn.Checked = user.IsClientIdSecretPresent;
                    }
                    password = string.Empty;
                }

            }
            return password;
        }
        public bool DMSAdminChecked { get; set; }

        public bool OverrideLogin(string errMsg)
        {
            string message = string.Format("{0} {1}", errMsg, Properties.Resources.UMV_EndSession);

            if (DialogResult.Yes == MessageBox.Show(this, message, m_viewTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        public string ViewTitle
        {
            set { m_viewTitle = value; }
        }
        #endregion

        #endregion
    }
}
