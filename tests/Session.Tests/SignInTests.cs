using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientFixture;
using Lanvivio.Client;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Xunit;

namespace Session.Tests
{
    /// <summary>
    /// One program folder and one stand-in server for the whole run: the program reads its
    /// configuration once, so every test talks to the same server. The platform runs in this
    /// process, started as the client's Main starts it.
    /// </summary>
    public sealed class SessionServer : IDisposable
    {
        private readonly string previousFolder;

        public SessionServer()
        {
            Port = ProgramFolder.FreePort();
            Folder = new ProgramFolder(Port);
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder.Path;
            Server = new RunningServer(Port);
        }

        public int Port { get; private set; }

        public ProgramFolder Folder { get; private set; }

        public RunningServer Server { get; private set; }

        public static ClientManager Client
        {
            get { return (ClientManager)AbstractController.m_instance; }
        }

        /// <summary>
        /// The login dialog as the client shows it at start and on re-login: the dialog becomes the
        /// controller's authenticator, the answer fills in the fields and presses Login.
        /// The dialog is cancelled if it is still open after a minute.
        /// </summary>
        public static DialogResult ShowLogin(LoginPopUp dialog, Action<LoginPopUp> answer, DialogWatcher watcher)
        {
            PlatformSetup.StartPlatform();
            Client.SetAuthenticator(dialog);
            watcher.Answer<LoginPopUp>(answer);
            Timer limit = new Timer { Interval = 60000 };
            limit.Tick += (sender, e) => { limit.Stop(); dialog.DialogResult = DialogResult.Cancel; };
            limit.Start();
            try
            {
                return dialog.ShowDialog();
            }
            finally
            {
                limit.Stop();
                limit.Dispose();
            }
        }

        /// <summary>
        /// Fills in the fields and presses Login; in the dialog the client opens at start the
        /// e-mail address goes first (Next), and the identity service's answer brings the password.
        /// </summary>
        public static Action<LoginPopUp> Enter(string userId, string password)
        {
            return dialog =>
            {
                Button login = (Button)dialog.Controls.Find("btnLogin", true)[0];
                dialog.UserID = userId;
                if (dialog.LoginMode == LoginMode.ValidateEmail)
                {
                    login.PerformClick();
                    SignedInClient.WaitFor(() => dialog.LoginMode == LoginMode.LoginWithPassword);
                }
                dialog.Controls.Find("txtPassword", true)[0].Text = password;
                login.PerformClick();
            };
        }

        /// <summary>
        /// Signs the user in through the login dialog as the client does at start.
        /// </summary>
        public static void SignIn(string userId, string password)
        {
            using (DialogWatcher watcher = new DialogWatcher())
            using (LoginPopUp dialog = new LoginPopUp())
            {
                Assert.Equal(DialogResult.OK, ShowLogin(dialog, Enter(userId, password), watcher));
            }
        }

        public void Dispose()
        {
            PlatformSetup.StopPlatform(true);
            Server.Dispose();
            Environment.CurrentDirectory = previousFolder;
            Folder.Dispose();
        }
    }

    [CollectionDefinition("Session")]
    public class SessionCollection : ICollectionFixture<SessionServer>
    {
    }

    [Collection("Session")]
    public class SignInTests : IDisposable
    {
        private const string Ana = "ana.lopez@example.com";
        private const string Ben = "ben.okafor@example.com";

        private readonly SessionServer server;

        public SignInTests(SessionServer server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            if (AbstractController.m_instance != null && SessionServer.Client.User != null)
            {
                SessionServer.Client.LogOut();
            }
        }

        /// <summary>
        /// The dialog the client opens at start asks for the e-mail address, asks the identity
        /// service which sign-in is in use and, on the older one, the password: a wrong one is
        /// refused with a message, the right one signs in.
        /// </summary>
        [Fact]
        public void PasswordSignInFromTheLoginDialog()
        {
            string refused = null;
            bool emailFirst = false;
            bool passwordAsked = false;
            using (DialogWatcher watcher = new DialogWatcher())
            using (LoginPopUp dialog = new LoginPopUp())
            {
                watcher.Answer<ILWinMessageBox>(box =>
                {
                    refused = box.Controls.Find("memoMessage", true)[0].Text;
                    passwordAsked = dialog.LoginMode == LoginMode.LoginWithPassword && dialog.Controls.Find("txtPassword", true)[0].Visible;
                    box.DialogResult = DialogResult.OK;
                    dialog.BeginInvoke(SessionServer.Enter(Ana, "Alpha-2024"), dialog);
                });
                Action<LoginPopUp> wrong = SessionServer.Enter(Ana, "Wrong-2024");
                Assert.Equal(DialogResult.OK, SessionServer.ShowLogin(dialog, d =>
                {
                    emailFirst = d.LoginMode == LoginMode.ValidateEmail && d.Controls.Find("btnLogin", true)[0].Enabled && !d.Controls.Find("txtPassword", true)[0].Visible;
                    wrong(d);
                }, watcher));
            }

            Assert.True(emailFirst);
            Assert.True(passwordAsked);
            Assert.False(string.IsNullOrEmpty(refused));
            Assert.False(CommonUtilities.IsNewIAMAuthServiceAvailable.Value);
            Assert.Equal(Ana, SessionServer.Client.User.Name);
            Assert.Equal(NetWorkStatus.Online, SessionServer.Client.User.NetWorkStatus);
            Assert.Contains("GET /v3/apis/il-iam/authStatus -> 200", server.Server.Output);
            Assert.Contains("GET /services/delta-services/user/partnerIdpId -> 200", server.Server.Output);
            Assert.Contains("POST /ILCGLServices/ilauthentication -> 500", server.Server.Output);
            Assert.Contains("POST /ILCGLServices/ilauthentication -> 200", server.Server.Output);
        }

        /// <summary>
        /// The identity service asks for the second factor; the factor presenter checks the code
        /// and the provider's tokens open the session.
        /// </summary>
        [Fact]
        public void IdentitySignInWithTextMessageCode()
        {
            PlatformSetup.StartPlatform();
            ClientManager client = SessionServer.Client;
            Tuple<string, string, List<List<Tuple<string, string>>>> first = client.DoIAMAuthentication(Ben, "Bravo-2024", string.Empty);
            Assert.Equal("MFA_REQUIRED", first.Item1);
            List<Tuple<string, string>> sms = first.Item3.Single(f => f.Any(p => p.Item1 == "factorType" && p.Item2.ToLowerInvariant() == "sms"));

            // The text message step (factors/{id}/challenge) is a POST without a body; Mono sends
            // it without Content-Length and its listener answers 411, so the dialog's SMS panel
            // cannot be shown here. The code check and the provider call are the presenter's own.
            Tuple<string, string> tokens;
            using (LoginMFAOptions dialog = new LoginMFAOptions(null, sms, null, first.Item2))
            {
                LoginMFAOptionsPresenter presenter = new LoginMFAOptionsPresenter(dialog, null, sms, null, first.Item2);
                // A wrong code is refused in the framework's message box and the dialog stays.
                bool refused = false;
                Timer answer = new Timer { Interval = 200 };
                answer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        answer.Stop();
                        refused = true;
                        box.Close();
                    }
                };
                answer.Start();
                try
                {
                    Assert.True(string.IsNullOrEmpty(presenter.SMSVerify("135790")));
                }
                finally
                {
                    answer.Stop();
                    answer.Dispose();
                }
                Assert.True(refused);
                Assert.Contains("(wrong verification code)", server.Server.Output);
                string proof = presenter.SMSVerify("246810");
                Assert.False(string.IsNullOrEmpty(proof), server.Server.Output);
                tokens = presenter.ProviderCallback(proof);
            }
            Assert.NotNull(tokens);

            Credential cred = new Credential();
            cred.Email = Ben;
            Sessions sessions = new Sessions();
            sessions.iamAccessToken = tokens.Item1;
            sessions.iamRefreshToken = tokens.Item2;
            Assert.Equal(LoginStatus.Success, client.LoginWithSession(cred, sessions).Status);
            Assert.Equal(Ben, client.User.Name);
        }
    }
}
