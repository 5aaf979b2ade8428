using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ClientFixture;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Client.SystemTray;
using Lanvivio.Client.WSBClientV2;
using Lanvivio.Client.WSBClientV2.About;
using Lanvivio.Client.WSBClientV2.OfflineMode;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Session.Tests
{
    /// <summary>
    /// The main window as the client's Main opens it after sign-in.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public MainWindow()
        {
            SessionServer.SignIn("ana.lopez@example.com", "Alpha-2024");
            Main = new MainForm();
            Main.SystemTray.Connected = true;
            Main.Show();
            Application.DoEvents();
        }

        public MainForm Main { get; private set; }

        /// <summary>
        /// Chooses the command in the window's menu bar, as the user does; tells whether it was
        /// enabled (a disabled entry does nothing).
        /// </summary>
        public bool Click(CommandTypes command)
        {
            ToolStripMenuItem item = Item(command);
            bool enabled = item.Enabled;
            item.PerformClick();
            Application.DoEvents();
            return enabled;
        }

        public ToolStripMenuItem Item(CommandTypes command)
        {
            MenuStrip menu = Main.Controls.Find("menuView1", true)[0].Controls.OfType<MenuStrip>().Single();
            return Items(menu.Items).Single(i => command.Equals(i.Tag));
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem inner in Items(item.DropDownItems))
                {
                    yield return inner;
                }
            }
        }

        public void Dispose()
        {
            if (!Main.IsDisposed)
            {
                Main.Dispose();
            }
            if (AbstractController.m_instance != null && SessionServer.Client.User != null)
            {
                SessionServer.Client.LogOut();
            }
        }
    }

    /// <summary>
    /// Exit closes the window and the platform, so it runs after the other steps on the window.
    /// </summary>
    public class ExitLastOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name.StartsWith("Exit", StringComparison.Ordinal)).ThenBy(t => t.TestMethod.Method.Name);
        }
    }

    [Collection("Session")]
    [TestCaseOrderer("Session.Tests.ExitLastOrderer", "Session.Tests")]
    public partial class ApplicationTests : IClassFixture<MainWindow>
    {
        private readonly SessionServer server;
        private readonly MainWindow window;

        public ApplicationTests(SessionServer server, MainWindow window)
        {
            this.server = server;
            this.window = window;
        }

        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            List<string> texts = new List<string>();
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<AboutView>(about =>
                {
                    texts.AddRange(new[] { "AppTitleLabel", "wsbVersionLabel" }.Select(n => about.Controls.Find(n, true)[0].Text));
                    about.Close();
                });
                window.Click(CommandTypes.AboutWorkspaceBuilder);
            }

            Assert.Equal(2, texts.Count);
            Assert.False(string.IsNullOrEmpty(texts[0]));
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.Major.ToString(), texts[1]);
        }

        [Fact]
        public void SkinMenuChangesTheSkinOfTheWindows()
        {
            window.Click(CommandTypes.SkinItemBlack);

            Assert.Equal("Black", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
        }

        [Fact]
        public void ComputerViewHidesAndShowsTheLocalFilePane()
        {
            Control pane = window.Main.Controls.Find("localFileSystemView1", true)[0];
            bool shown = pane.Visible;

            window.Click(CommandTypes.ShowComputerView);
            Assert.NotEqual(shown, pane.Visible);

            window.Click(CommandTypes.ShowComputerView);
            Assert.Equal(shown, pane.Visible);
        }

        /// <summary>
        /// The support date the server sent is kept in a file for runs where the server sends
        /// none, and reads back as it was written.
        /// </summary>
        [Fact]
        public void CachedServerMessageReadsBackAsWritten()
        {
            OfflineModeViewPresenter presenter = ((OfflineModeView)window.Main.Controls.Find("offlineModeView1", true)[0]).Presenter;
            string folder = Path.Combine(server.Folder.Path, "messages-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            Assert.True(presenter.SaveToDatFile("ServerMessages", folder, "September 2019"));
            Assert.Equal("September 2019", presenter.ReadDatFile(Path.Combine(folder, "ServerMessages.dat")));
        }

        /// <summary>
        /// Help › Send error log packs the log folder into a zip in the temp folder and tells the
        /// user where it is.
        /// </summary>
        [Fact]
        public void SendErrorLogPacksTheLogFilesIntoAZip()
        {
            string[] before = Directory.GetFiles(Path.GetTempPath(), "*.zip");
            bool told = false;
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += (sender, e) =>
            {
                // The framework's own message box.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    answer.Stop();
                    told = true;
                    box.Close();
                }
            };
            answer.Start();
            try
            {
                window.Click(CommandTypes.SendErrorLog);
            }
            finally
            {
                answer.Stop();
                answer.Dispose();
            }

            Assert.True(told);
            string zip = Directory.GetFiles(Path.GetTempPath(), "*.zip").Except(before).Single();
            try
            {
                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zip))
                {
                    Assert.NotEmpty(archive.Entries);
                }
            }
            finally
            {
                File.Delete(zip);
            }
        }

        /// <summary>
        /// After the session was lost the offline view's reconnect asks for the password again and
        /// the window is connected once more.
        /// </summary>
        [Fact]
        public void ReconnectSignsInAgainAndConnectsTheWindow()
        {
            SessionServer.Client.LogOut();
            window.Main.SystemTray.Connected = false;
            bool reLogin = false;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<LoginPopUp>(dialog =>
                {
                    reLogin = dialog.LoginMode == LoginMode.LoginWithPassword;
                    SessionServer.Enter("ana.lopez@example.com", "Alpha-2024")(dialog);
                });
                CommonData.Instance().RaiseReconnect(this, EventArgs.Empty);
            }

            Assert.True(reLogin);
            Assert.True(window.Main.SystemTray.Connected);
            Assert.Equal(NetWorkStatus.Online, SessionServer.Client.User.NetWorkStatus);
        }

        /// <summary>
        /// A re-login prompt asked for from a background thread is shown on the window's thread,
        /// and a successful sign-in is reported back to the asking thread.
        /// </summary>
        [Fact]
        public void ReLoginPromptFromABackgroundThreadReportsTheSignIn()
        {
            SessionServer.Client.LogOut();
            bool signedIn = false;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<LoginPopUp>(SessionServer.Enter("ana.lopez@example.com", "Alpha-2024"));
                System.Threading.Thread worker = new System.Threading.Thread(() => signedIn = window.Main.SystemTray.ShowLoginPopupWindow(false, "ana.lopez@example.com"));
                worker.Start();
                DateTime limit = DateTime.Now.AddMinutes(1);
                while (!worker.Join(50) && DateTime.Now < limit)
                {
                    Application.DoEvents();
                }
            }

            Assert.True(signedIn);
            Assert.Equal(NetWorkStatus.Online, SessionServer.Client.User.NetWorkStatus);
        }

        /// <summary>
        /// The session is ended on the server: the window's next call brings the tray's re-login
        /// prompt, which asks the signed-in user for the password only, and the call goes on.
        /// </summary>
        [Fact]
        public void EndedSessionIsResumedWithThePasswordFromThePrompt()
        {
            SessionService sessions = new SessionService();
            sessions.Url = "http://127.0.0.1:" + server.Port + "/x5/SessionService";
            ilContext session = new ilContext { globalSessionID = SessionServer.Client.GetGlobalSessionId() };
            sessions.userLogoff(session);
            Assert.True(window.Item(CommandTypes.RefreshWorkspaceList).Enabled);
            bool passwordOnly = false;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<LoginPopUp>(dialog =>
                {
                    passwordOnly = dialog.LoginMode == LoginMode.LoginWithPassword && ((TextBox)dialog.Controls.Find("txtUserId", true)[0]).ReadOnly;
                    dialog.Controls.Find("txtPassword", true)[0].Text = "Alpha-2024";
                    ((Button)dialog.Controls.Find("btnLogin", true)[0]).PerformClick();
                });
                window.Click(CommandTypes.RefreshWorkspaceList);
            }

            Assert.True(passwordOnly);
            Assert.Contains("(403 1-1-3-1 Session expired", server.Server.Output);
            Assert.True(sessions.isAlive(new ilContext { globalSessionID = SessionServer.Client.GetGlobalSessionId() }));
            Assert.Equal(NetWorkStatus.Online, SessionServer.Client.User.NetWorkStatus);
        }

        /// <summary>
        /// Help's items open the help file beside the program and the getting-started and contact
        /// pages on the server with the system's program. Mono here starts none (the attempt is
        /// logged); the items run without a message or the log-out prompt, and the pages they name
        /// are the server's.
        /// </summary>
        [Fact]
        public void HelpItemsOpenTheHelpFileAndTheServersPages()
        {
            // In a test domain Mono's web service client puts the web configuration system in place,
            // which reads no appSettings; the program keeps its own (ValnoRelV3.exe.config).
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object web = system.GetValue(null);
            system.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            try
            {
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    foreach (CommandTypes help in new[] { CommandTypes.WorkspaceBuilderHelp, CommandTypes.GettingStarted, CommandTypes.GettingStartedArc, CommandTypes.ContactLanviVioSupport })
                    {
                        Assert.True(window.Item(help).Enabled, help.ToString());
                        window.Click(help);
                    }
                    Assert.Empty(watcher.Messages);
                }

                Assert.True(File.Exists(Path.Combine(ProgramFolder.BinFolder, string.Format(ConfigurationManager.AppSettings["HelpFileName"], "EN"))));
                foreach (string link in new[] { "GettingStartedLinkArc", "GettingStartedLink5X", "ContactsLink" })
                {
                    using (WebClient browser = new WebClient())
                    {
                        Assert.Contains("<h1>", browser.DownloadString("http://127.0.0.1:" + server.Port + new Uri(ConfigurationManager.AppSettings[link]).AbsolutePath));
                    }
                }
            }
            finally
            {
                system.SetValue(null, web);
            }
        }

        /// <summary>
        /// Exit with "log out" ends the session on the server and stops the platform.
        /// </summary>
        [Fact]
        public void ExitLogsOutAndStopsThePlatform()
        {
            using (DialogWatcher watcher = new DialogWatcher())
            {
                // The tray's own logout options form (ClientCommon has one of the same name).
                Type options = typeof(WSBSystemTrayView).Assembly.GetType("WSBCommunicationAdapter.LogoutOptionsForm", true);
                Action<Form> logOut = form => form.DialogResult = DialogResult.Yes;
                typeof(DialogWatcher).GetMethod("Answer").MakeGenericMethod(options).Invoke(watcher, new object[] { logOut });
                window.Click(CommandTypes.ExitWorkspaceBuilder);
            }

            Assert.Contains("POST /services/logon [DELETE] -> 200", server.Server.Output);
            Assert.Null(AbstractController.m_instance);
        }
    }
}
