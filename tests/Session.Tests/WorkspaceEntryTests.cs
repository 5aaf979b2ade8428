using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientFixture;
using Lanvivio.Client;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.ClientCommon.Authentication;
using Lanvivio.Client.WSBClientV2.OpenWorkspace;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Xunit;

namespace Session.Tests
{
    /// <summary>
    /// Entering workspaces that ask for something first (an agreement page, a one-time
    /// password), in the one main window of the run.
    /// </summary>
    public partial class ApplicationTests
    {
        private const string Borealis = "Project Borealis";

        /// <summary>
        /// Opens the workspace as a double-click in the workspace list does; the agreement dialog
        /// is answered with the given button. Returns whether the open went on.
        /// </summary>
        private static bool Open(IWorkspace workspace, string button, out string shown)
        {
            string text = null;
            WorkspaceEventArgs e = new WorkspaceEventArgs(workspace);
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<AcceptAgreeForm>(form =>
                {
                    text = form.Controls.Find("labelWorkspace", true)[0].Text;
                    ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                });
                OpenWorkspacePresenter.OnOpenWorkspace(null, e);
                Application.DoEvents();
            }
            shown = text;
            return !e.Cancel;
        }

        private static IWorkspace Find(string name)
        {
            return SessionServer.Client.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == name);
        }

        [Fact]
        public void DecliningTheAgreementKeepsTheWorkspaceClosed()
        {
            IWorkspace workspace = Find(Borealis);
            Assert.True(workspace.NeedToAcceptWorkspaceAgreement(), server.Server.Output);

            string shown;
            Assert.False(Open(workspace, "btnCancel", out shown));

            Assert.Contains(Borealis, shown);
            Assert.NotSame(workspace, CommonData.Instance().CurrentWorkspace);
            Assert.True(workspace.NeedToAcceptWorkspaceAgreement());
        }

        /// <summary>
        /// A secured workspace (security level 2) is entered only with the user's one-time
        /// password: the entry state asks for it, the tray shows the factor dialog and its code
        /// opens the entry.
        /// </summary>
        [Fact]
        public void SecuredWorkspaceIsEnteredWithTheOneTimePassword()
        {
            SessionServer.Client.LogOut();
            ClientManager client = SessionServer.Client;
            Tuple<string, string, List<List<Tuple<string, string>>>> first = client.DoIAMAuthentication("ben.okafor@example.com", "Bravo-2024", string.Empty);
            List<Tuple<string, string>> sms = first.Item3.Single(f => f.Any(p => p.Item1 == "factorType" && p.Item2.ToLowerInvariant() == "sms"));
            Tuple<string, string> tokens;
            using (LoginMFAOptions dialog = new LoginMFAOptions(null, sms, null, first.Item2))
            {
                LoginMFAOptionsPresenter presenter = new LoginMFAOptionsPresenter(dialog, null, sms, null, first.Item2);
                tokens = presenter.ProviderCallback(presenter.SMSVerify("246810"));
            }
            Credential cred = new Credential();
            cred.Email = "ben.okafor@example.com";
            Sessions sessions = new Sessions();
            sessions.iamAccessToken = tokens.Item1;
            sessions.iamRefreshToken = tokens.Item2;
            Assert.Equal(LoginStatus.Success, client.LoginWithSession(cred, sessions).Status);

            IWorkspace workspace = Find("Harbour Review");
            int shown = 0;
            bool passwordAsked = false;
            string refused = null;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<ILWinMessageBox>(box =>
                {
                    refused = box.Controls.Find("memoMessage", true)[0].Text;
                    box.DialogResult = DialogResult.OK;
                });
                watcher.Answer<AuthenticationView>(form =>
                {
                    // A wrong code first; a third dialog means the right one was refused too.
                    if (++shown > 2)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    passwordAsked = form.Controls.Find("PasswordGroup", true)[0].Visible;
                    form.Controls.Find("PassWordTextBox", true)[0].Text = shown == 1 ? "135790" : "246810";
                    // Pressed once this answer has returned, so the refusal's message box is answered too.
                    form.BeginInvoke((Action)((Button)form.Controls.Find("AccessButton", true)[0]).PerformClick);
                });
                workspace.GetMultiFactorEntry();
                Assert.Empty(watcher.Messages);
            }

            Assert.Equal(2, shown);
            Assert.True(passwordAsked);
            Assert.Equal("Invalid password. The code you entered is not valid. Try Again!", refused);
            Assert.Contains("(wrong one-time password)", server.Server.Output);
            Assert.True(workspace.IsExchange2FAValidated(), server.Server.Output);

            client.LogOut();
            SessionServer.SignIn("ana.lopez@example.com", "Alpha-2024");
        }
    }
}
