/*
 * Shows a list of managed users bound to a ListBox and lets the operator add, update or remove
 * entries by an e-mail-shaped user ID. Add and Update wrap a ManageUser in ValidateUserEventArgs
 * and raise ValidateUser. Subscribers fill in Cancel, LoginFail, LoginError and
 * RoleValidationError, and the view turns those into message boxes and a list refresh. Remove asks
 * for confirmation and then raises RemoveUser. The presenter is created on Load, not in the
 * constructor, and ShowData raises UserListUpdated after every rebind.
 */
using Lanvivio.Client.AdminSettings.Platform;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Model.Views;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI.Views
{
	/// <summary>
	/// User Management option view for configuring users for the input process.
	/// </summary>
	public class UserManagementOptionView : UserControl, Interfaces.IUserManagementOptionView
	{
		/// <summary>
		/// Stays null until Load runs, and DataSourceToManagedUsers dereferences it.
		/// </summary>
		private UserManagementPresenter m_presenter = null;
		private MainOptionsPresenter m_mainPresenter;
		/// <summary>
		/// Holds whether the trimmed text box content is a valid e-mail address; enableButtons
		/// recomputes it on each call.
		/// </summary>
		private bool m_userIDChanged;
		private bool isClientIdSecretEnabled;
		/// <summary>
		/// The form's AcceptButton, captured the first time the ID becomes valid and restored when
		/// it becomes invalid again.
		/// </summary>
		private IButtonControl m_defEnterBtn = null;
		private string m_viewTitle;
		private readonly ToolTip _ssoToolTip = new ToolTip
			{InitialDelay = 100, ReshowDelay = 500, ShowAlways = true};

		private System.ComponentModel.IContainer components = null;
		private Label TitleLabel;
		private ListBox listUsers;
		private Label labelUsers;
		private Label labelUserID;
		private TextBox textUserID;
		private Button btnAdd;
		private Button btnRemove;
		private Button btnUpdate;
		private ErrorProvider OptionsErrorProvider;
		private ToolTip tooltipSSOInfo;
		private PictureBox pictureBoxSSOInfo;
		private Label lblHeader;

		public event EventHandler<ValidateUserEventArgs> ValidateUser;
		public event EventHandler<ValidateUserEventArgs> RemoveUser;
		public event EventHandler<EventArgs> UserListUpdated;
		public event EventHandler InvalidSettings;

		/// <summary>
		/// Set at the end of Load; UpdateUIForIAMSwitch touches the info icon only after this is
		/// true.
		/// </summary>
		public bool IsLoaded;
		/// <summary>
		/// Keeps repeated MouseHover events from re-showing the tooltip until MouseLeave resets it.
		/// </summary>
		private bool _ssoToolTipVisible;

		/// <summary>
		/// Initializes the user management view
		/// </summary>
		public UserManagementOptionView(MainOptionsPresenter mainPresenter)
		{
			m_mainPresenter = mainPresenter;

			InitializeComponent();

			TitleLabel.Text = Resources.UserManagement;
			lblHeader.Text = Resources.UMV_Title;
			// These are assigned through the ManageUser type rather than an instance, so every
			// construction of this view overwrites the same shared display strings.
			ManageUser.DMSRoleDisplay = Resources.VUF_DMS_Admin_User_ListValue;
			ManageUser.ClientIdSecretDisplay = Resources.UMV_ClientIDSecretUser;
		}

		/// <summary>
		/// Adds the specified users to the list of managed users.
		/// </summary>
		/// <param name="users"></param>
		public void ShowData(ICollection<ManageUser> users)
		{
			// Clearing DataSource first forces the ListBox to rebind, which matters because
			// DataSourceRefresh passes back the same collection instance that is already bound.
			listUsers.DataSource = null;
			listUsers.DataSource = users;
			listUsers.Refresh();

			// CQ-28613 (4.2.7): New Issue: If user "Remove" or "Update" any "existing user "/role info, 
			// UserList_Hash file is not updated correctly causing it to force ID/PW prompt on next server launch
			UserListUpdated?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// A user with a non-empty Ticket gets a warning and a Cancel action without the
		/// credentials dialog. Otherwise the dialog opens prefilled with the user's client ID and
		/// secret. userAction is set to "OK" or "Cancel", and the returned string is empty on every
		/// path.
		/// </summary>
		public string ShowValidateUserForm(ManageUser user, bool dmsAdminChecked, bool enableDsmCheckBox, out string userAction)
		{
			string errorMsg = string.Empty;
			if (dmsAdminChecked)
				enableDsmCheckBox = true;
            if (!string.IsNullOrEmpty(user.Ticket))
            {
                // 5.17.* GUD users no longer supported for authentication
                CustomMessageBox oldGudUserError = new CustomMessageBox(m_viewTitle, Resources.UMV_OldGUDUserMsg, MessageIcon.Warning, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
                oldGudUserError.ShowDialog(this);
                userAction = DialogResult.Cancel.ToString();

                return errorMsg;
            }

			var dlg = new ValidateExternalAppUser
			{
				ClientId = user.ClientId,
				ClientSecret = user.ClientSecret
			};
			// On Cancel the user object is left unchanged.
			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				DMSAdminChecked = dmsAdminChecked;
				// True only when both values are non-empty; for example, ClientId "abc" with an
				// empty secret gives false.
				user.IsClientIdSecret = !string.IsNullOrEmpty(dlg.ClientId) && !string.IsNullOrEmpty(dlg.ClientSecret);
				userAction = DialogResult.OK.ToString();
                user.ClientId = dlg.ClientId;
                user.ClientSecret = dlg.ClientSecret;
			}
			else
			{
				userAction = DialogResult.Cancel.ToString();
			}
			errorMsg = string.Empty;
			return errorMsg;
		}

		/// <summary>
		/// Returns true only when the Yes/No box closes with DialogResult.OK.
		/// </summary>
		public bool OverrideLogin(string errMsg)
		{
			string msg = $"{errMsg} {Resources.UMV_EndSession}";
			var cancelConfirmBox = new CustomMessageBox(m_viewTitle, msg, MessageIcon.Question, Resources.CMB_YesBtn, Resources.CMB_NoBtn, true);

			if (cancelConfirmBox.ShowDialog(this) == DialogResult.OK)
				return true;

			return false;
		}

		public bool DMSAdminChecked { get; set; }

		public string ViewTitle
		{
			set { m_viewTitle = value; }
		}

		public string ViewName => Resources.UserManagement;

		public Presenters.BaseConfigPresenter Presenter => m_presenter;

		/// <summary>
		/// Empty whenever ValidateEmailAddress or the selection handler has cleared the error on
		/// the text box.
		/// </summary>
		public string ValidationErrors => OptionsErrorProvider.GetError(textUserID);

		private void UserManagementOptionView_Load(object sender, EventArgs e)
		{
			pictureBoxSSOInfo.Visible = false;
			// Created here rather than in the constructor, so members that use m_presenter depend
			// on Load having run.
			m_presenter = new UserManagementPresenter(this, m_mainPresenter);

			// retrieve the user ids to display
			m_userIDChanged = CommonUtilities.IsValidEMail(textUserID.Text.Trim());
			enableButtons();

			IsLoaded = true;
		}

		public void UpdateUIForIAMSwitch()
		{
			if (IsLoaded) pictureBoxSSOInfo.Visible = false;
		}

		/// <summary>
		/// Add is enabled only for a valid e-mail, and the form's Enter key is redirected to Add
		/// while it is. Remove and Update need a list selection.
		/// </summary>
		private void enableButtons()
		{
			m_userIDChanged = CommonUtilities.IsValidEMail(textUserID.Text.Trim());

			btnAdd.Enabled = m_userIDChanged;

			//select add button when user id is valid
			if (m_userIDChanged)
			{
				//save the original default button
				if (m_defEnterBtn == null)
				{
					// Captured only once, so later valid/invalid toggles keep restoring this first
					// value.
					m_defEnterBtn = ParentForm.AcceptButton;
				}
				ParentForm.AcceptButton = btnAdd;
			}
			else
			{
				if (m_defEnterBtn != null)
				{
					ParentForm.AcceptButton = m_defEnterBtn;
				}
			}

			btnRemove.Enabled = listUsers.SelectedIndex != -1;
			btnUpdate.Enabled = listUsers.SelectedIndex != -1;
		}

		/// <summary>
		/// Each read has a side effect: the first user flagged DMSAdminChecked becomes the
		/// presenter's SelectedDMSAdminUser, or null if none is flagged. For users a, b(admin),
		/// c(admin), that is b. This needs ShowData to have bound an ICollection&lt;ManageUser&gt;.
		/// </summary>
		private ICollection<ManageUser> DataSourceToManagedUsers
		{
			get
			{
				//
				// Update the current users from the list displayed in the UI.
				//
				var users = (ICollection<ManageUser>)listUsers.DataSource;

				//
				// Need to check the DMSAdminChecked flag, and update the 
				// Presenter.SelectedDMSAdminUser to the correct value
				//
				var admUser = users.FirstOrDefault(x => x.DMSAdminChecked);

				m_presenter.SelectedDMSAdminUser = admUser != null ? admUser.UserID : null;
				return users;
			}
		}

		/// <summary>
		/// First throws InvalidOperationException when no entry matches, so the validated user must
		/// already be in the list. The entry's admin flag is copied from the event argument before
		/// the list is rebound and the selection cleared.
		/// </summary>
		private void DataSourceRefresh(ICollection<ManageUser> list, ValidateUserEventArgs arg)
		{
			//refresh listbox display	
			var currentUser = list.First(x => (x.UserID == arg.User.UserID));
			currentUser.DMSAdminChecked = arg.User.DMSAdminChecked;

			ShowData(list);
			listUsers.SelectedIndex = -1;
		}

		/// <summary>
		/// Adds the specified user to the list of managed users.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// With no subscriber, the click does nothing.
			if (ValidateUser != null)
			{
				this.Cursor = Cursors.WaitCursor;

				var users = DataSourceToManagedUsers;
				var user = new ManageUser(textUserID.Text);

				// The comparison is exact: case-sensitive and untrimmed, unlike the trimmed e-mail
				// check.
				bool isExistingUser = users.Any(item => item.UserID == textUserID.Text);
				if (isExistingUser)
				{
					// Reuses the list's own object so that subscribers update the displayed entry.
					user = users.First(item => item.UserID == textUserID.Text);
				}

				var arg = new ValidateUserEventArgs(user)
				{
					ExistingUser = isExistingUser
				};

				ValidateUser?.Invoke(sender, arg);
				this.Cursor = Cursors.Default;

				// On Cancel, both the typed text and the list stay as they were.
				if (!arg.Cancel)
				{
					if (arg.LoginFail)
					{
						CustomMessageBox failedLogin = new CustomMessageBox(m_viewTitle, arg.LoginError, MessageIcon.Error, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
						failedLogin.ShowDialog(this);
						// Returns before the refresh and keeps the typed ID in place for another
						// attempt.
						return;
					}

					CheckRoleValidation(arg);

					// The collection is read again so the presenter's admin selection reflects
					// whatever the subscriber changed.
					DataSourceRefresh(DataSourceToManagedUsers, arg);
					textUserID.Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Removes the selected user from the list of managed users.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnRemove_Click(object sender, EventArgs e)
		{
			ManageUser user = listUsers.SelectedItem as ManageUser;
			if (user == null)
			{
				return;
			}

			string msg = string.Format(Resources.UMV_RemoveUser, user.UserID);
			var confirmBox = new CustomMessageBox(m_viewTitle, msg, MessageIcon.Question, Resources.CMB_YesBtn, Resources.CMB_NoBtn, true);

			// Only an explicit Cancel aborts; any other result goes on to removal.
			if (confirmBox.ShowDialog(this) == DialogResult.Cancel)
				return;

			if (RemoveUser != null)
			{
				// The view does not remove the item itself; the list changes only if a subscriber
				// rebinds it.
				RemoveUser(sender, new ValidateUserEventArgs(user));

				listUsers.SelectedIndex = -1;
				textUserID.Text = string.Empty;
			}
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			var user = listUsers.SelectedItem as ManageUser;
			if (user == null || textUserID.Text == null)
			{
				return;
			}

			if (ValidateUser != null)
			{
				this.Cursor = Cursors.WaitCursor;

				//
				// Update the current users from the list displayed in the UI.
				//
				var users = DataSourceToManagedUsers;
				// The selected item is passed, not the typed text, so editing the text box does
				// not rename the user.
				var arg = new ValidateUserEventArgs(user)
				{
					ExistingUser = true
				};

				ValidateUser(sender, arg);
				this.Cursor = Cursors.Default;

				if (!arg.Cancel)
				{
					if (arg.LoginFail)
					{
						CustomMessageBox failedLogin = new CustomMessageBox(m_viewTitle, arg.LoginError, MessageIcon.Error, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
						failedLogin.ShowDialog(this);
						return;
					}

					CheckRoleValidation(arg);
					//
					// Re-evaluate the dataSource to show admin flag match the checkbox
					// after user info is updated.
					//
					DataSourceRefresh(DataSourceToManagedUsers, arg);
					textUserID.Text = string.Empty;
					OptionsErrorProvider.SetError(textUserID, "");
				}
			}
		}

		// Check Role Validation
		private void CheckRoleValidation(ValidateUserEventArgs arg)
		{
			// Only shows a warning; callers go on to refresh the list either way.
			if (!string.IsNullOrEmpty(arg.RoleValidationError))
			{
				CustomMessageBox roleValidationError = new CustomMessageBox(m_viewTitle, arg.RoleValidationError, MessageIcon.Warning, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
				roleValidationError.ShowDialog(this);
			}
		}

		/// <summary>
		/// Updates the form display when a user has been selected from the list.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			ManageUser user = listUsers.SelectedItem as ManageUser;
			if (user != null)
			{
				// Setting Text raises TextChanged, which already runs ValidateEmailAddress before
				// the flag is reset below.
				textUserID.Text = user.UserID;
				m_userIDChanged = false;
				OptionsErrorProvider.SetError(textUserID, "");
			}
			else
			{
				textUserID.Text = string.Empty;
			}

			enableButtons();
		}

		/// <summary>
		/// Validates the email as you are entering it.
		/// </summary>
		private void ValidateEmailAddress()
		{
			// The error icon appears only for non-empty text that fails the e-mail check, so an
			// empty box shows no error.
			enableButtons();

			string validationError = Resources.GARRORIX_UserMngmtInvalidEmailID;

			//Email ID Validation
			if (!m_userIDChanged && !String.IsNullOrEmpty(textUserID.Text))
				OptionsErrorProvider.SetError(textUserID, validationError);
			else
				OptionsErrorProvider.SetError(textUserID, "");
		}

		private void textUserID_TextChanged(object sender, EventArgs e)
		{
			ValidateEmailAddress();
		}

		private void textUserID_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Only Enter or Tab with an invalid ID shows the message box; other keys and valid IDs
			// pass through.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
			{
				//Email ID Validation

				if (!m_userIDChanged)
				{
					CustomMessageBox invalidEmail = new CustomMessageBox(m_viewTitle, Resources.GARRORIX_UserMngmtInvalidEmailID, MessageIcon.Error, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
					invalidEmail.ShowDialog(this);
				}
			}
		}

		private void checkboxSingleSignOn_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void pictureBoxSSOInfo_MouseHover(object sender, EventArgs e)
		{
			if (_ssoToolTipVisible) return;
			// Shown at an offset of 11, 11 pixels inside the picture box.
			tooltipSSOInfo.Show(Resources.UMV_ClientIdSecret_InfoTip, pictureBoxSSOInfo, 11, 11);
			_ssoToolTipVisible = true;
		}

		private void pictureBoxSSOInfo_MouseLeave(object sender, EventArgs e)
		{
			_ssoToolTipVisible = false;
			_ssoToolTip.Hide(this);
			tooltipSSOInfo.Hide(pictureBoxSSOInfo);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the ErrorProvider and the info ToolTip created in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls; Add, Remove and Update start disabled until enableButtons runs on
		/// Load.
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
			this.lblHeader = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSOInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
			this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TitleLabel.Location = new System.Drawing.Point(0, 0);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(603, 37);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.Text = "Options Name";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listUsers
			// 
			this.listUsers.FormattingEnabled = true;
			this.listUsers.ItemHeight = 16;
			this.listUsers.Location = new System.Drawing.Point(50, 111);
			this.listUsers.Name = "listUsers";
			this.listUsers.Size = new System.Drawing.Size(503, 244);
			this.listUsers.TabIndex = 2;
			this.listUsers.SelectedIndexChanged += new System.EventHandler(this.listUsers_SelectedIndexChanged);
			// 
			// labelUsers
			// 
			this.labelUsers.AutoSize = true;
			this.labelUsers.Location = new System.Drawing.Point(47, 91);
			this.labelUsers.Name = "labelUsers";
			this.labelUsers.Size = new System.Drawing.Size(42, 16);
			this.labelUsers.TabIndex = 1;
			this.labelUsers.Text = "Users:";
			// 
			// labelUserID
			// 
			this.labelUserID.AutoSize = true;
			this.labelUserID.Location = new System.Drawing.Point(47, 376);
			this.labelUserID.Name = "labelUserID";
			this.labelUserID.Size = new System.Drawing.Size(48, 16);
			this.labelUserID.TabIndex = 3;
			this.labelUserID.Text = "User ID:";
			// 
			// textUserID
			// 
			this.textUserID.AcceptsReturn = true;
			this.textUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textUserID.Location = new System.Drawing.Point(50, 397);
			this.textUserID.Name = "textUserID";
			this.textUserID.Size = new System.Drawing.Size(403, 22);
			this.textUserID.TabIndex = 4;
			this.textUserID.TextChanged += new System.EventHandler(this.textUserID_TextChanged);
			this.textUserID.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textUserID_PreviewKeyDown);
			// 
			// btnAdd
			// 
			this.btnAdd.Enabled = false;
			this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(231, 245, 255);
			this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(230, 241, 250);
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnAdd.Location = new System.Drawing.Point(50, 438);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(87, 38);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(231, 245, 255);
			this.btnRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(230, 241, 250);
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRemove.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRemove.ForeColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnRemove.Location = new System.Drawing.Point(157, 438);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(87, 38);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Enabled = false;
			this.btnUpdate.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(231, 245, 255);
			this.btnUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(230, 241, 250);
			this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUpdate.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(0, 119, 196);
			this.btnUpdate.Location = new System.Drawing.Point(264, 438);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(87, 38);
			this.btnUpdate.TabIndex = 7;
			this.btnUpdate.Text = "&Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// OptionsErrorProvider
			// 
			this.OptionsErrorProvider.BlinkRate = 0;
			this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.OptionsErrorProvider.ContainerControl = this;
			// 
			// pictureBoxSSOInfo
			// 
			this.pictureBoxSSOInfo.Image = Resources.question_mark_15x15;
			this.pictureBoxSSOInfo.Location = new System.Drawing.Point(482, 397);
			this.pictureBoxSSOInfo.Name = "pictureBoxSSOInfo";
			this.pictureBoxSSOInfo.Size = new System.Drawing.Size(20, 21);
			this.pictureBoxSSOInfo.TabIndex = 9;
			this.pictureBoxSSOInfo.TabStop = false;
			this.pictureBoxSSOInfo.MouseLeave += new System.EventHandler(this.pictureBoxSSOInfo_MouseLeave);
			this.pictureBoxSSOInfo.MouseHover += new System.EventHandler(this.pictureBoxSSOInfo_MouseHover);
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.Location = new System.Drawing.Point(50, 54);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(210, 16);
			this.lblHeader.TabIndex = 10;
			this.lblHeader.Text = "Set up users who will process input files";
			// 
			// UserManagementOptionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.pictureBoxSSOInfo);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.textUserID);
			this.Controls.Add(this.labelUserID);
			this.Controls.Add(this.labelUsers);
			this.Controls.Add(this.listUsers);
			this.Controls.Add(this.TitleLabel);
			this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "UserManagementOptionView";
			this.Size = new System.Drawing.Size(603, 502);
			this.Load += new System.EventHandler(this.UserManagementOptionView_Load);
			((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSOInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
