using System.Diagnostics;
using System.Text;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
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

        /// <summary>
        /// The window as the program starts it: the server says the older sign-in is in use, so the
        /// page offers the password and the client id/secret; each is refused once with a wrong
        /// value and then validated with the server, and the users are saved with what they use.
        /// </summary>
        [Fact]
        public void ServiceUsersAreValidatedInTheWindowByPasswordAndByClientSecret()
        {
            StringBuilder console = new StringBuilder();
            using (Process window = program.StartWindow(console))
            {
                try
                {
                    // The tree opens on its first page; user management is the second.
                    ExecutionOptionsTests.Click("Configuration Options", 80, 32);
                    ExecutionOptionsTests.Xdotool("key Down");
                    Enter("User ID:", "ana.lopez@example.com");
                    Validate("Password:", "Wrong-2024", true);
                    Validate("Password:", "Alpha-2024", false);
                    ExecutionOptionsTests.Click("Use Client ID / Secret for authentication", 5, 8);
                    Enter("User ID:", ServiceUser);
                    Validate("Client ID:", "northbridge-sync\t" + "wrong-secret", true);
                    Validate("Client ID:", "northbridge-sync\t" + "n0rthbr1dge-s3cret", false);
                    ExecutionOptionsTests.Click("Apply", 10, 10);
                    ExecutionOptionsTests.Click("Close", 10, 10);
                    Assert.True(window.WaitForExit(60000));
                }
                finally
                {
                    if (!window.HasExited)
                    {
                        window.Kill();
                    }
                }
            }

            UserManagement users = program.StoredByWindow<UserManagement>();
            CSAUser ana = users.GetUserByID("ana.lopez@example.com");
            Assert.False(ana.IsClientIdSecretUser);
            Assert.False(string.IsNullOrEmpty(ana.Ticket));
            Assert.Equal("northbridge-sync", users.GetUserByID(ServiceUser).ClientId);
            string log = program.ServerOutput;
            Assert.Contains("GET /v3/apis/il-iam/authStatus -> 200", log);
            Assert.Contains("POST /ILCGLServices/ilauthentication -> 500", log);
            Assert.Contains("POST /ILCGLServices/ilauthentication -> 200", log);
            Assert.Contains("POST /services/logon [DELETE] -> 200", log);
            Assert.Contains("POST /v3/apis/il-iam/oauth/token -> 401", log);
            Assert.Contains("POST /v3/apis/il-iam/oauth/token -> 200", log);
            Assert.DoesNotContain("There is an error in XML document", console.ToString());
        }

        /// <summary>
        /// Clicks into the field below the label and types the text.
        /// </summary>
        private static void Enter(string label, string text)
        {
            ExecutionOptionsTests.Click(label, 20, 22);
            ExecutionOptionsTests.Xdotool("type --delay 30 \"" + text + "\"");
        }

        /// <summary>
        /// Presses Add, types the credentials into the dialog it opens (a tab moves to the next
        /// field) and presses Validate; a refusal is shown in a message box, which is closed.
        /// </summary>
        private static void Validate(string firstField, string credentials, bool refused)
        {
            ExecutionOptionsTests.Click("&Add", 10, 10);
            string[] fields = credentials.Split('\t');
            Enter(firstField, fields[0]);
            for (int i = 1; i < fields.Length; i++)
            {
                ExecutionOptionsTests.Xdotool("key Tab");
                ExecutionOptionsTests.Xdotool("type --delay 30 \"" + fields[i] + "\"");
            }
            ExecutionOptionsTests.Click("Validate", 10, 10);
            if (refused)
            {
                ExecutionOptionsTests.Click("Configuration Manager", 10, 10);
                ExecutionOptionsTests.Xdotool("key Return");
            }
        }
    }
}
