using System;
using System.Linq;
using Lanvivio.Client;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using Xunit;
using ClientFixture;

namespace PlatformJobs.Tests
{
    /// <summary>
    /// The platform program (PrivoNo) hosts the SessionManager for clients over Remoting; a
    /// client reaches it by port, signs in with a password and works through the same proxies.
    /// </summary>
    [Collection("PrivoNo")]
    public class RemotingJobsTests
    {
        /// <summary>
        /// Hands the credential to the login handler as the login form does on submit.
        /// </summary>
        private class Authenticator : IAuthenticator
        {
            public LoginHandler Handler;

            public void Login(LoginHandler handler, bool endSession, string fingerPrint)
            {
                Handler = handler;
            }
        }

        [Fact]
        public void PrivoNoServesSignInAndTheWorkspaceListToAClient()
        {
            int serverPort = ProgramFolder.FreePort();
            int platformPort = ProgramFolder.FreePort();
            string previousFolder = Environment.CurrentDirectory;
            using (ProgramFolder folder = new ProgramFolder(serverPort))
            using (RunningProgram server = new RunningProgram("ContentServer.exe", serverPort.ToString(), ProgramFolder.BinFolder, serverPort))
            using (RunningProgram privoNo = new RunningProgram("PrivoNo.exe", platformPort.ToString(), folder.Path, platformPort))
            {
                // Its port opens before the session manager is published, which the program says.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => privoNo.Output.Contains("listening for request"), 60000), privoNo.Output);
                Environment.CurrentDirectory = folder.Path;
                AbstractSessionManager sessionManager = (AbstractSessionManager)Activator.GetObject(typeof(AbstractSessionManager), "tcp://127.0.0.1:" + platformPort + "/SessionManager");
                Authenticator authenticator = new Authenticator();
                ClientManager clientManager = new ClientManager(new DirtyObjectsConsumer(), authenticator, sessionManager);
                AbstractController.m_instance = clientManager;
                try
                {

                    Credential wrong = new Credential();
                    wrong.Email = SessionJobsTests.UserEmail;
                    wrong.Password = "Wrong-2024";
                    LoginException refused = Assert.IsType<LoginException>(Record.Exception(() => authenticator.Handler(wrong, false, null)));
                    Assert.Equal("IL_3_001_004", refused.ErrorCode);

                    Credential cred = new Credential();
                    cred.Email = SessionJobsTests.UserEmail;
                    cred.Password = SessionJobsTests.UserPassword;
                    Assert.Equal(LoginStatus.Success, authenticator.Handler(cred, false, null).Status);
                    Assert.True(NetWorkStatus.Online == clientManager.User.NetWorkStatus, server.Output + privoNo.Output);

                    string[] names = clientManager.RefreshUserRootItems().OfType<IWorkspace>().Select(w => w.DisplayName).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { "Project Atlas", "Project Borealis" }, names);

                    Assert.True(clientManager.LogOut());
                }
                finally
                {
                    clientManager.shutdownPlatform();
                    AbstractController.m_instance = null;
                    Environment.CurrentDirectory = previousFolder;
                }
            }
        }
    }
}
