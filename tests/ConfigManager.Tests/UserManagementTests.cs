using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// The service user page: a user is validated with the content server through the platform,
    /// and only a validated user is kept.
    /// </summary>
    [Collection("Settings program")]
    public class UserManagementTests
    {
        private const string ServiceUser = "sync.service@example.com";
        private readonly SettingsProgram program;

        public UserManagementTests(SettingsProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void ApiUserIsValidatedWithTheServerAndSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            UserManagementPage page = new UserManagementPage { ClientId = "northbridge-sync", ClientSecret = "n0rthbr1dge-s3cret" };
            page.Presenter = new UserManagementPresenter(page, main);

            ValidateUserEventArgs validated = page.Validate(ServiceUser);

            Assert.False(validated.LoginFail, validated.LoginError);
            Assert.Contains(page.Users, u => u.UserID == ServiceUser);
            Assert.True(window.Apply(page.Presenter).Status);
            CSAUser stored = program.Stored<UserManagement>().GetUserByID(ServiceUser);
            Assert.True(stored.IsClientIdSecretUser);
            Assert.Equal("northbridge-sync", stored.ClientId);
        }

        [Fact]
        public void WrongClientSecretIsRefusedAndTheUserIsNotAdded()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            UserManagementPage page = new UserManagementPage { ClientId = "northbridge-sync", ClientSecret = "wrong-secret" };
            page.Presenter = new UserManagementPresenter(page, main);

            ValidateUserEventArgs refused = page.Validate("ben.okafor@example.com");

            Assert.True(refused.LoginFail);
            Assert.False(string.IsNullOrEmpty(refused.LoginError));
            Assert.DoesNotContain(page.Users, u => u.UserID == "ben.okafor@example.com");
        }
    }

    /// <summary>
    /// The page with the identity service in use: adding a user opens the API user dialog, where
    /// the client id and secret are entered and Validate is pressed.
    /// </summary>
    internal sealed class UserManagementPage : Page, IUserManagementOptionView
    {
        public event EventHandler<ValidateUserEventArgs> ValidateUser;
        public event EventHandler<ValidateUserEventArgs> RemoveUser;

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public ICollection<ManageUser> Users { get; private set; }

        public void ShowData(ICollection<ManageUser> users)
        {
            Users = users;
        }

        public string ShowValidateUserForm(ManageUser user, bool dmsAdminChecked, bool enableDmsCheckBox, out string userAction)
        {
            user.IsClientIdSecret = true;
            user.ClientId = ClientId;
            user.ClientSecret = ClientSecret;
            userAction = DialogResult.OK.ToString();
            return string.Empty;
        }

        public string ViewTitle
        {
            set { }
        }

        public bool OverrideLogin(string errMsg)
        {
            return false;
        }

        public bool DMSAdminChecked { get; set; }

        public ValidateUserEventArgs Validate(string userId)
        {
            ValidateUserEventArgs args = new ValidateUserEventArgs(new ManageUser(userId));
            ValidateUser(this, args);
            return args;
        }
    }
}
