using System;
using System.Linq;
using System.Windows.Forms;
using ClientFixture;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Xunit;

namespace Session.Tests
{
    [Collection("Session")]
    public class EndOtherSessionsTests : IDisposable
    {
        private const string Dana = "dana.ilic@example.com";
        private const string DanaPassword = "Delta-2024";

        private readonly SessionServer server;

        public EndOtherSessionsTests(SessionServer server)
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
        /// A user with one session at a time signs in while a session of hers is open on another
        /// computer: the server refuses the logon, the login dialog asks whether to end the other
        /// sessions, and on Yes the sign-in goes on and the other session is over.
        /// </summary>
        [Fact]
        public void SignInEndsTheOtherSessionWhenTheUserAgrees()
        {
            ILAuthenticationService otherComputer = new ILAuthenticationService();
            otherComputer.Url = "http://127.0.0.1:" + server.Port + "/ILCGLServices/ilauthentication";
            AuthenticationReply other = otherComputer.Authentication(new AuthenticationRequest { Username = Dana, Password = DanaPassword, DoNotRememberMe = true });

            int asked = 0;
            string told = null;
            using (DialogWatcher watcher = new DialogWatcher())
            using (LoginPopUp dialog = new LoginPopUp(false, true))
            {
                watcher.Answer<ILWinMessageBox>(box =>
                {
                    // The end-other-sessions question has a Yes button; a box that only tells
                    // something is closed and kept.
                    Button yes = box.Controls.Find("btn1", true).OfType<Button>().FirstOrDefault(b => b.Visible && b.DialogResult == DialogResult.Yes);
                    if (yes == null)
                    {
                        told = box.Controls.Find("memoMessage", true)[0].Text;
                        box.DialogResult = DialogResult.OK;
                        return;
                    }
                    asked++;
                    yes.PerformClick();
                });
                Assert.Equal(DialogResult.OK, SessionServer.ShowLogin(dialog, SessionServer.Enter(Dana, DanaPassword), watcher));
            }

            Assert.Null(told);
            Assert.Equal(1, asked);
            Assert.Equal(Dana, SessionServer.Client.User.Name);
            Assert.Contains("MULTI_LOGON_EXCEPTION", server.Server.Output);
            SessionService sessions = new SessionService();
            sessions.Url = "http://127.0.0.1:" + server.Port + "/x5/SessionService";
            Assert.False(sessions.isAlive(new ilContext { globalSessionID = other.GlobalSessionID }));
        }
    }
}
