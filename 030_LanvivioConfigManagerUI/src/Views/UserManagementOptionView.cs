/*
 * A user control that keeps a list of user IDs and lets the user add, update or remove entries. It
 * hands itself to a UserManagementPresenter created at load time and raises ValidateUser and
 * RemoveUser for listeners, then reads the results back from the event args (Cancel, LoginFail,
 * LoginError, RoleValidationError). Typing in the ID box drives email validation, which enables
 * Add and swaps the parent form's accept button. The client ID / secret checkbox and its info icon
 * are shown only while MainForm.isNewIAMAuthService is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class UserManagementOptionView : UserControl, IUserManagementOptionView
    {
        /// <summary>
        /// Raised by both Add and Update; handlers answer through the args, which the click
        /// handlers inspect once the call returns.
        /// </summary>
        public event EventHandler<ValidateUserEventArgs> ValidateUser;
        public event EventHandler<ValidateUserEventArgs> RemoveUser;
        /// <summary>
        /// Raised by ShowData after every rebinding of the list.
        /// </summary>
        public event EventHandler<EventArgs> UserListUpdated;

        /// <summary>
        /// Invalid Settings event.
        /// </summary>
        public event EventHandler InvalidSettings;
        #region Private Class Members

        private UserManagementPresenter m_presenter;      // Presenter
        private MainOptionsPresenter m_mainPresenter;      // Parent's Presenter
        /// <summary>
        /// Holds whether the trimmed ID text is a valid email, not whether it changed;
        /// enableButtons recomputes it on every call.
        /// </summary>
        private bool m_userIDChanged;                      // To indicate if the UserID was changed
        private bool isClientIdSecretEnabled;              // To enable inital SSO checkbox to true/false
        /// <summary>
        /// Captured once, the first time a valid email is typed, so the form's original accept
        /// button can be put back when the text becomes invalid.
        /// </summary>
        private IButtonControl m_defEnterBtn;              // Keep ref. to the default Enter button in the form
        private string m_viewTitle;                        // Keep ref. to the form title

        // The public flag for preventing data get cleared in tabpage dispose event.
        public bool IsLoaded = false;
        #endregion

        #region Class Constructors

        /// <summary>
        /// The display strings are set through the ManageUser type, so they are shared by every
        /// ManageUser item the list shows.
        /// </summary>
        public UserManagementOptionView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            // Must run before TitleLabel is used, since it creates the label.
            InitializeComponent();
            TitleLabel.Text = Properties.Resources.UMV_Title;
            ManageUser.DMSRoleDisplay = Properties.Resources.VUF_DMS_Admin_User_ListValue;
            ManageUser.ClientIdSecretDisplay =
                Properties.Resources.UMV_ClientIDSecretUser;
        }

        #endregion

        #region Private Events

        /// <summary>
        /// The presenter is built here rather than in the constructor, so members that use
        /// m_presenter, such as DataSourceToManagedUsers, only work after Load.
        /// </summary>
        private void UserManagementOptionView_Load(object sender, EventArgs e)
        {
            if (MainForm.isNewIAMAuthService == true)
            {
                this.checkboxSingleSignOn.Visible = false;
                this.pictureBoxSSOInfo.Visible = false;
            }
            else
            {
                this.checkboxSingleSignOn.Visible = true;
                this.pictureBoxSSOInfo.Visible = true;
            }

            m_presenter = new UserManagementPresenter(this, m_mainPresenter);
            m_userIDChanged = CommonUtilities.IsValidEMail(textUserID.Text.Trim());
            enableButtons();
            // Set last; until then UpdateUIForIAMSwitch does nothing, because this handler applies
            // the same visibility itself.
            IsLoaded = true;
        }

        /// <summary>
        /// this method fixes the current view based on flag value without
        /// performing userlist update(and relogin) again
        /// </summary>
        public void UpdateUIForIAMSwitch()
        {
            if (IsLoaded)
            {
                if (MainForm.isNewIAMAuthService == true)
                {
                    this.checkboxSingleSignOn.Visible = false;
                    this.pictureBoxSSOInfo.Visible = false;
                }
                else
                {
                    this.checkboxSingleSignOn.Visible = true;
                    this.pictureBoxSSOInfo.Visible = true;
                }
            }
        }

        /// <summary>
        /// Enable/Disable the Add Button based on the email validation.
        /// Attach/Detach the Default Enter button based on the email validation
        /// </summary>
        private void enableButtons()
        {
            // Example: typing a valid address makes Add the form's accept button, so Enter adds
            // the user; clearing the text restores the saved button. ParentForm is dereferenced,
            // so the control must be hosted on a form.
            m_userIDChanged = CommonUtilities.IsValidEMail(textUserID.Text.Trim());
            btnAdd.Enabled = m_userIDChanged;
            if (m_userIDChanged)
            {
                if (m_defEnterBtn == null)
                {
                    m_defEnterBtn = ParentForm.AcceptButton;
                }
                ParentForm.AcceptButton = btnAdd;
            }
            else
            {
                if (m_defEnterBtn != null)
                    ParentForm.AcceptButton = m_defEnterBtn;
            }
            // Remove and Update depend only on a list selection, not on the typed text.
            btnRemove.Enabled = (listUsers.SelectedIndex == -1) ? false : true;
            btnUpdate.Enabled = (listUsers.SelectedIndex == -1) ? false : true;
        }

        /// <summary>
        /// Besides returning the bound list, this getter records the first item with
        /// DMSAdminChecked in the presenter's SelectedDMSAdminUser, or null if none. The cast needs
        /// the DataSource to be an ICollection&lt;ManageUser&gt;, as ShowData binds it.
        /// </summary>
        private ICollection<ManageUser> DataSourceToManagedUsers
        {
            get
            {
                var result = (ICollection<ManageUser>)listUsers.DataSource;
                var dmsAdmin = result.FirstOrDefault(x => x.DMSAdminChecked);
                m_presenter.SelectedDMSAdminUser = dmsAdmin != null ? dmsAdmin.UserID : null;
                return result;
            }
        }
        /// <summary>
        /// First throws InvalidOperationException if no listed item has the UserID of arg.User.
        /// </summary>
        private void DataSourceRefresh(ICollection<ManageUser> list, ValidateUserEventArgs arg)
        {
            // pass the DMS Admin choice back to the ManageUser item for the datasource
            list.First(x => x.UserID == arg.User.UserID).DMSAdminChecked = arg.User.DMSAdminChecked;
            ShowData(list);
            // Clears the selection that rebinding leaves, so Remove and Update are not left on a
            // stale item.
            listUsers.SelectedIndex = -1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (ValidateUser != null)
            {
                this.Cursor = Cursors.WaitCursor;
                // Reading the property here also updates the presenter's admin selection before
                // the event is raised.
                var managedUsers = DataSourceToManagedUsers;
                ManageUser user = new ManageUser(textUserID.Text);
                // This is an exact, case-sensitive match on the untrimmed text. When the ID is
                // already listed, the matching listed item is sent with ExistingUser set instead of
                // a new user.
                var exists = managedUsers.Any(item => item.UserID == textUserID.Text);
                if (exists)
                {
                    user = managedUsers.First(item => item.UserID == textUserID.Text);
                }

                var eventArgs = new ValidateUserEventArgs(user);
                eventArgs.ExistingUser = exists;
                ValidateUser(sender, eventArgs);

                this.Cursor = Cursors.Default;
                // On Cancel nothing changes and the typed text stays; on a login failure the error
                // is shown and the text stays too.
                if (!eventArgs.Cancel)
                {
                    if (eventArgs.LoginFail)
                    {
                        MessageBox.Show(this, eventArgs.LoginError, m_viewTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    CheckRoleValidation(eventArgs);
                    // The data source is read again rather than reusing managedUsers, so it uses
                    // whatever list is bound after the handler ran and recomputes the presenter's
                    // admin selection.
                    DataSourceRefresh(DataSourceToManagedUsers, eventArgs);
                    textUserID.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The view never edits the list contents here; after confirmation it only raises
        /// RemoveUser and then clears the selection and text.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            ManageUser user = listUsers.SelectedItem as ManageUser;
            if (user == null)
            {
                return;
            }

            string message = string.Format(Properties.Resources.UMV_RemoveUser, user.UserID);
            if (DialogResult.No == MessageBox.Show(this, message,
                m_viewTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }

            if (RemoveUser != null)
            {
                RemoveUser(sender, new ValidateUserEventArgs(user));
                listUsers.SelectedIndex = -1;
                textUserID.Text = string.Empty;
                // The checkbox is only reset while it is visible, i.e. when isNewIAMAuthService is
                // false.
                if (MainForm.isNewIAMAuthService == false)
                {
                    this.checkboxSingleSignOn.Checked = false;
                }
            }
        }

        /// <summary>
        /// Update sends the selected list item, not the typed text, and always marks it as an
        /// existing user.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ManageUser user = listUsers.SelectedItem as ManageUser;
            if (user == null || textUserID.Text == null)
            {
                return;
            }

            if (ValidateUser != null)
            {
                this.Cursor = Cursors.WaitCursor;
                // The value is not used below; reading it records the current admin user in the
                // presenter before the event.
                var managedUsers = DataSourceToManagedUsers;
                var eventArgs = new ValidateUserEventArgs(user);
                eventArgs.ExistingUser = true;
                ValidateUser(sender, eventArgs);

                this.Cursor = Cursors.Default;
                if (!eventArgs.Cancel)
                {
                    if (eventArgs.LoginFail)
                    {
                        MessageBox.Show(this, eventArgs.LoginError, m_viewTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    CheckRoleValidation(eventArgs);
                    DataSourceRefresh(DataSourceToManagedUsers, eventArgs);
                    textUserID.Text = string.Empty;
                    // Clears any email error left from typing before the list is refreshed.
                    OptionsErrorProvider.SetError(textUserID, "");
                }
            }

        }

        /// <summary>
        /// Only a warning; the list is still refreshed after it is shown.
        /// </summary>
        private void CheckRoleValidation(ValidateUserEventArgs arg)
        {
            if (!string.IsNullOrEmpty(arg.RoleValidationError))
            {
                MessageBox.Show(this, arg.RoleValidationError, m_viewTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// when list of user manually selected via UI, checkbox data
        /// should be in sync with selected users current permission
        /// </summary>
        private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManageUser selectedUser = listUsers.SelectedItem as ManageUser;
            if (selectedUser != null)
            {
                if (MainForm.isNewIAMAuthService == false)
                {
                    this.checkboxSingleSignOn.Checked = selectedUser.IsClientIdSecret;
                }
                // Setting the text fires TextChanged, which re-runs the email validation.
                textUserID.Text = selectedUser.UserID;
                m_userIDChanged = false;
                OptionsErrorProvider.SetError(textUserID, "");
            }
            else
            {
                textUserID.Text = string.Empty;
            }
            // enableButtons recomputes m_userIDChanged from the text just set, so the false
            // assigned above lasts only until this call.
            enableButtons();
        }

        /// <summary>
        /// Both add and update button depends on the manual email input
        /// which triggers email validation check to toggle the button state
        /// </summary>
        private void ValidateEmailAddress()
        {
            enableButtons();
            var errMsg = Properties.Resources.GARRORIX_UserMngmtInvalidEmailID;
            // Example: "abc" shows the invalid-email error, an empty box shows none, and a valid
            // address clears it.
            if (!m_userIDChanged && !string.IsNullOrEmpty(textUserID.Text))
            {
                this.OptionsErrorProvider.SetError(textUserID, errMsg);
            }
            else
            {
                this.OptionsErrorProvider.SetError(textUserID, string.Empty);
            }
        }

        private void textUserID_TextChanged(object sender, EventArgs e)
        {
            ValidateEmailAddress();
        }

        private void textUserID_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The message is shown but the key is not suppressed, so focus still moves on Tab.
            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab))
            {
                if (!m_userIDChanged)
                {
                    MessageBox.Show(Lanvivio.ConfigManagerUI.Properties.Resources.GARRORIX_UserMngmtInvalidEmailID);
                }
            }
        }

        #endregion
        /// <summary>
        /// Assigning Checked its current value raises no further CheckedChanged, so the assignments
        /// below do not loop.
        /// </summary>
        private void checkboxSingleSignOn_CheckedChanged(object sender, EventArgs e)
        {
            if (MainForm.isNewIAMAuthService == false)
            {
                if (this.checkboxSingleSignOn.Checked == true)                {
                    this.checkboxSingleSignOn.Checked = true;
                    // Checking the box with no ID typed flags the ID box with an error.
                    if (string.IsNullOrEmpty(this.textUserID.Text))
                    {
                        this.OptionsErrorProvider.SetError(this.textUserID,
                       Properties.Resources.UMV_ValidEmailError);
                    }
                }
                else
                {
                    // On uncheck, the typed text is kept only when it exactly matches a listed
                    // user ID; otherwise it is cleared.
                    var managedUsers = DataSourceToManagedUsers;
                    var exists = managedUsers.Any(item => item.UserID == textUserID.Text);
                    if (!exists)
                    {
                        textUserID.Text = string.Empty;
                    }
                    this.checkboxSingleSignOn.Checked = false;
                }
            }
        }
        /// <summary>
        /// Keeps MouseHover from showing the tooltip again while the pointer stays on the icon;
        /// MouseLeave resets it.
        /// </summary>
        private bool _ssoToolTipVisible = false;
        private void pictureBoxSSOInfo_MouseHover(object sender, EventArgs e)
        {
            if (_ssoToolTipVisible) { return; }
            // The tooltip is placed 11 pixels right and down from the icon's top-left corner.
            this.tooltipSSOInfo.Show(Properties.Resources.UMV_ClientIdSecret_InfoTip, pictureBoxSSOInfo, 11, 11);
            _ssoToolTipVisible = true;
        }

        private void pictureBoxSSOInfo_MouseLeave(object sender, EventArgs e)
        {
            //In case you want the tooltip to stay until the mouse leaves the picture box
            _ssoToolTipVisible = false;
            this.tooltipSSOInfo.Hide(pictureBoxSSOInfo);
        }
    }
}
