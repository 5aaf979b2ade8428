/*
 * Runs the login dialog's presenter end to end against a ClientManager and the platform
 * communicators in this process. These talk to a content server that is started as a separate
 * process once for the test class. The fixture sets the working directory, forces a class
 * constructor that loads error codes, starts the server under mono and polls its port. Each test
 * then wires a presenter, session manager, communicators and ClientManager around a scripted view
 * and drives it by raising the view's events. The view turns the presenter's callbacks into
 * recorded errors, a result and two wait handles that the tests block on. The validation tests use
 * only the presenter, with no server.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Lanvivio.Client;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.X5.CommunicationManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>
    /// The login dialog's presenter against the ClientManager over the platform in process, joined
    /// as PlatformSetup.StartPlatform joins them: password sign-in through the X5 login
    /// communicator, data through the Arc communicator, against the stand-in content server on the
    /// configured port.
    /// </summary>
    public class LoginTests : IClassFixture<LoginTests.Server>, IDisposable
    {
        /// <summary>
        /// xUnit creates this once for the test class and disposes it after the last test.
        /// </summary>
        public class Server : IDisposable
        {
            private const int Port = 8642;
            private readonly Process server;
            private readonly string previousFolder;

            public Server()
            {
                // BaseDirectory is the test output folder. The server is started from there with
                // the same working directory.
                string programFolder = AppDomain.CurrentDomain.BaseDirectory;
                previousFolder = Environment.CurrentDirectory;
                Environment.CurrentDirectory = programFolder;

                // The server error codes the sign-in compares with are read from the appSettings
                // first, as a program has them from its start.
                RuntimeHelpers.RunClassConstructor(typeof(MessageErrorCode).TypeHandle);

                // The port is passed as the server's only argument.
                server = Process.Start(new ProcessStartInfo("mono", "ContentServer.exe " + Port)
                {
                    WorkingDirectory = programFolder,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                });
                // This polls until the port accepts a TCP connection, sleeping 100 ms after each
                // refusal. After 100 tries, about ten seconds of sleeping, the constructor returns
                // whether or not the server answered.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", Port))
                        {
                            // The break leaves the loop once a connection succeeds, and the using
                            // block closes that probe connection.
                            break;
                        }
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }

            public void Dispose()
            {
                // Process.Kill throws InvalidOperationException on a process that has already
                // exited, hence the check.
                if (!server.HasExited)
                {
                    server.Kill();
                }
                server.Dispose();
                // This undoes the directory change made in the constructor, for the rest of the
                // test run.
                Environment.CurrentDirectory = previousFolder;
            }
        }

        /// <summary>
        /// The successful sign-in test expects the user's Name to equal this value exactly.
        /// </summary>
        private const string UserId = "ana.lopez@example.com";

        /// <summary>
        /// Taking the fixture makes xUnit start the server before any test of this class. The
        /// instance itself is not kept.
        /// </summary>
        public LoginTests(Server server)
        {
        }

        /// <summary>
        /// The view becomes the ClientManager's authenticator, which hands the ClientManager's login
        /// handler to the presenter.
        /// </summary>
        private static void StartClient(LoginView view)
        {
            // The presenter is created first and not stored. It has to be attached to the view's
            // events before anything raises them, since raising an event with no handler throws.
            new LoginPopUpPresenter(view);
            // The session manager is given the X5 communicator type. The login communicator set on
            // the next line is also an X5Communicator.
            SessionManager sessionManager = new SessionManager(typeof(X5Communicator));
            SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());
            SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
            // The static instance is read by the assertions and closed in Dispose. xUnit builds a
            // new test class instance per test, so every test starts with a new ClientManager.
            AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(), view, sessionManager);
        }

        public void Dispose()
        {
            AbstractController.CloseInstance();
        }

        [Fact]
        public void RightPasswordLogsTheUserIn()
        {
            LoginView view = new LoginView { UserID = UserId, Password = "Alpha-2024" };
            StartClient(view);

            view.SubmitAndWait();

            // Every error callback of the view sets Error, so a null here means none of them ran.
            Assert.Null(view.Error);
            Assert.Equal(LoginPopUpPresenter.eLoginResult.OK, view.LoginResult);
            Assert.Equal(UserId, AbstractController.m_instance.User.Name);
            Assert.Equal(NetWorkStatus.Online, AbstractController.m_instance.User.NetWorkStatus);
        }

        [Fact]
        public void CancellingARunningLoginLeavesTheUserLoggedOut()
        {
            LoginView view = new LoginView { UserID = UserId, Password = "Alpha-2024" };
            StartClient(view);

            // Cancel is raised on the test thread right after DoLogin returns.
            view.SubmitCancelAndWait();

            // A cancelled login must leave the result at its NONE default, or set it back to NONE.
            Assert.Equal(LoginPopUpPresenter.eLoginResult.NONE, view.LoginResult);
        }

        [Fact]
        public void WrongPasswordShowsTheLoginError()
        {
            LoginView view = new LoginView { UserID = UserId, Password = "Wrong-2024" };
            StartClient(view);

            view.SubmitAndWait();

            // The message shows the result and the error text when the assertion fails.
            Assert.False(string.IsNullOrEmpty(view.Error), "Login result " + view.LoginResult + ", error \"" + view.Error + "\"");
            Assert.Equal(LoginPopUpPresenter.eLoginResult.NONE, view.LoginResult);
            // A rejected sign-in must leave the ClientManager with no user.
            Assert.Null(AbstractController.m_instance.User);
        }

        /// <summary>
        /// The login dialog as its presenter sees it: the user's entries, and what the presenter
        /// shows back.
        /// </summary>
        internal class LoginView : ILoginPopUp, IAuthenticator
        {
            /// <summary>
            /// This is set by the LoginResult setter or by ShowLoginEexception, and stays set. Each
            /// test uses a new view, so no reset is needed.
            /// </summary>
            private readonly ManualResetEvent done = new ManualResetEvent(false);
            /// <summary>
            /// This is set only when the presenter re-enables the controls; disabling calls leave
            /// it unset.
            /// </summary>
            private readonly ManualResetEvent enabled = new ManualResetEvent(false);

            public string Password { get; set; }
            public string Error { get; private set; }
            public string UserIdError { get; private set; }

            public event EventHandler<LoginCredEventArgs> InitLogin;
            public event EventHandler<EventArgs> LoginLoad;
            public event EventHandler<StatusEventArgs> ValidateSaveProxySettings;
            public event EventHandler<EventArgs> DoLogin;
            public event EventHandler<EventArgs> DoInitialLogin;
            public event EventHandler<EventArgs> Cancel;
            public event EventHandler<EventArgs> LanguageSelected;
            public event EventHandler<StatusEventArgs> ValidateLoginFields;
            public event EventHandler<StatusEventArgs> ValidateInitialEmail;

            /// <summary>
            /// This repackages the handler and the end-session flag as LoginCredEventArgs and
            /// passes them to the presenter through InitLogin.
            /// </summary>
            public void Login(LoginHandler handler, bool endSession, string fingerPrint)
            {
                LoginCredEventArgs args = new LoginCredEventArgs();
                args.Handler = handler;
                args.EndSession = endSession;
                InitLogin(this, args);
            }

            /// <summary>
            /// Checks the entries as the login button does.
            /// </summary>
            public bool Validate()
            {
                // Status starts as true, so the result is false only if a handler sets it to
                // false.
                StatusEventArgs status = new StatusEventArgs(true);
                ValidateLoginFields(this, status);
                return status.Status;
            }

            /// <summary>
            /// Presses login and waits until the presenter shows the result: the login result, or
            /// the login error.
            /// </summary>
            public void SubmitAndWait()
            {
                Assert.True(Validate());
                DoLogin(this, EventArgs.Empty);
                // The wait is limited to 60 seconds, and Assert.True fails the test on timeout
                // instead of hanging.
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
            }

            /// <summary>
            /// Presses login, then cancel while the login runs, and waits until the presenter
            /// enables the controls again.
            /// </summary>
            public void SubmitCancelAndWait()
            {
                Assert.True(Validate());
                DoLogin(this, EventArgs.Empty);
                Cancel(this, EventArgs.Empty);
                // This waits for the controls to be enabled, not for done. LoginResult is then
                // read as it stands.
                Assert.True(enabled.WaitOne(TimeSpan.FromSeconds(60)));
            }

            public void EnableLoginControls(bool enable)
            {
                if (enable)
                {
                    enabled.Set();
                }
            }

            /// <summary>
            /// This records the message and also releases SubmitAndWait, so a failed login ends the
            /// wait just as a result does.
            /// </summary>
            public void ShowLoginEexception(bool showMessagebox, string msg)
            {
                Error = msg;
                done.Set();
            }

            public void ShowUserIDError(string toolTip, string error)
            {
                // The user-id error is kept apart from Error, so the validation tests can check it
                // on its own.
                UserIdError = error;
            }

            public void ShowPasswordError(string toolTip, string error)
            {
                // This records the error without releasing done. Only ShowLoginEexception and the
                // LoginResult setter release it.
                Error = error;
            }

            public void ShowLogin() { }
            public void InitLoginForm(bool allowRememberMe, bool isRememberMe, bool proxyAuthRequired) { }
            public void UpdateProxyOptionsVisibility() { }
            public bool ShowOverrideLogin(string msg) { return false; }
            public bool ShowEULAForm() { return false; }
            /// <summary>
            /// The error code is recorded in Error without releasing the wait.
            /// </summary>
            public void ShowLoginError(string errorCode) { Error = errorCode; }
            public bool ShowMultiLoginError() { return false; }
            public NewUserForm ShowNewUserForm(UserProfileData userProf, Country[] countries, ChallengeQuestion[] questions) { return null; }
            public void SetLanguages(string[] languages, string defLanguage) { }
            public void SetCulture(string culture) { }
            public void ShowAutoProxyError(string toolTip, string error) { Error = error; }
            public void ShowManualProxyError(string toolTip, string error) { Error = error; }
            public void ShowManualPortError(string toolTip, string error) { Error = error; }
            public void ShowProxyIDError(string toolTip, string error) { Error = error; }
            public void ShowProxyPasswordError(string toolTip, string error) { Error = error; }
            public bool IsWebViewLogin { get; set; }
            public Sessions GetSSOSessions() { return new Sessions(); }
            public void ConnectWithSSO() { }
            public void AuthViaCentralLoginPage() { }
            public void HideShowPassword(bool enable) { }
            public void UpdateViewForWebLogin() { }

            public LoginMode LoginMode { get; set; }
            /// <summary>
            /// The field starts at NONE, so a test in which the presenter never sets a result still
            /// reads NONE.
            /// </summary>
            private LoginPopUpPresenter.eLoginResult loginResult = LoginPopUpPresenter.eLoginResult.NONE;

            public LoginPopUpPresenter.eLoginResult LoginResult
            {
                get { return loginResult; }
                set
                {
                    loginResult = value;
                    // Any assignment releases the wait, NONE included.
                    done.Set();
                }
            }
            public string UserID { get; set; }
            /// <summary>
            /// The presenter reads the password through this property, which returns the Password
            /// entered for the test.
            /// </summary>
            public string UserPassword { get { return Password; } }
            public bool RememberMe { get; set; }
            public string ProxyURL { get; set; }
            public bool UseProxyURL { get; set; }
            public bool UseIESettings { get; set; }
            public bool ProxyAuthenticated { get; set; }
            public bool ProxyUnAuthenticated { get; set; }
            public string ProxyText { get; set; }
            public string ProxyPort { get; set; }
            public bool ManualProxy { get; set; }
            public bool BasicProxy { get; set; }
            public bool NTLMProxy { get; set; }
            /// <summary>
            /// ProxyID starts empty rather than null.
            /// </summary>
            public string ProxyID { get; set; } = string.Empty;
            public string ProxyPassword { get { return string.Empty; } }
            public UserLanguage SelectedLanguage { get { return UserLanguage.English; } }
            public string DeviceFingerPrint { get { return string.Empty; } }
            public bool ForceRememberMe { set { } }
        }
    }

    /// <summary>
    /// Entries the login presenter refuses itself, before anything is sent.
    /// </summary>
    public class LoginValidationTests
    {
        [Fact]
        public void EmptyUserIdIsRefusedBeforeAnyLogin()
        {
            LoginTests.LoginView view = new LoginTests.LoginView { UserID = string.Empty, Password = "Alpha-2024" };
            // The presenter must be attached to the view's events before Validate raises
            // ValidateLoginFields.
            new LoginPopUpPresenter(view);

            // Both the false result and a user-id error message are required.
            Assert.False(view.Validate());
            Assert.False(string.IsNullOrEmpty(view.UserIdError));
        }

        [Fact]
        public void UserIdThatIsNoEmailAddressIsRefusedBeforeAnyLogin()
        {
            // This value has no @ and no domain part, so validation must refuse it as an email
            // address.
            LoginTests.LoginView view = new LoginTests.LoginView { UserID = "ana.lopez", Password = "Alpha-2024" };
            new LoginPopUpPresenter(view);

            Assert.False(view.Validate());
            Assert.False(string.IsNullOrEmpty(view.UserIdError));
        }
    }
}
