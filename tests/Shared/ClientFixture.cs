using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2;
using Lanvivio.Client.WSBClientV2.OpenWorkspace;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientFixture
{
    /// <summary>
    /// Answers the dialogs the screens open while a step runs. Each open form of the given type
    /// is handed to the answer once; message boxes are kept and closed with OK.
    /// </summary>
    public sealed class DialogWatcher : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public DialogWatcher()
        {
            Messages = new List<string>();
            timer.Interval = 200;
            timer.Tick += OnTick;
            timer.Start();
        }

        public List<string> Messages { get; private set; }

        public DialogWatcher Answer<T>(Action<T> answer) where T : Form
        {
            answers[typeof(T)] = form => answer((T)form);
            return this;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // A form that shows the wait cursor is still loading, as a user sees; it is answered
            // on a later tick.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Cursor != Cursors.WaitCursor && !answered.Contains(f)).ToList())
            {
                Action<Form> answer;
                if (form is ILMessageBox)
                {
                    answered.Add(form);
                    Control[] memo = form.Controls.Find("memoMessage", true);
                    Messages.Add(form.Text + ": " + (memo.Length > 0 ? memo[0].Text : string.Empty));
                    form.DialogResult = DialogResult.OK;
                }
                else if (answers.TryGetValue(form.GetType(), out answer))
                {
                    answered.Add(form);
                    answer(form);
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        /// <summary>
        /// Answers the next file or folder dialog with the given path.
        /// </summary>
        public static IDisposable ChooseFile(string file)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (form != null)
                {
                    timer.Stop();
                    FolderBrowserDialog folders = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) as FolderBrowserDialog;
                    if (folders != null)
                    {
                        folders.SelectedPath = file;
                        ((Button)typeof(FolderBrowserDialog).GetField("okButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(folders)).PerformClick();
                        return;
                    }
                    FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }
    }

    /// <summary>
    /// The client as it runs after sign-in: the platform in this process, signed in against the
    /// stand-in content server (run for the whole collection), and the main window with its
    /// presenters.
    /// </summary>
    public sealed class SignedInClient : IDisposable
    {
        public const string UserEmail = "ana.lopez@example.com";
        public const string UserPassword = "Alpha-2024";

        private readonly string previousFolder;

        public SignedInClient()
        {
            Port = ProgramFolder.FreePort();
            Folder = new ProgramFolder(Port);
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder.Path;
            AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer());
            Server = new RunningServer(Port);
            Tuple<string, string, List<List<Tuple<string, string>>>> authentication = ClientManager.DoIAMAuthentication(UserEmail, UserPassword, string.Empty);
            Tuple<string, string> tokens = ClientManager.DoIAMProviderCallback(CommonUtilities.IAM_ProviderId, authentication.Item2);
            Credential cred = new Credential();
            cred.Email = UserEmail;
            Sessions sessions = new Sessions();
            sessions.iamAccessToken = tokens.Item1;
            sessions.iamRefreshToken = tokens.Item2;
            LoginResponse response = ClientManager.LoginWithSession(cred, sessions);
            Assert.Equal(LoginStatus.Success, response.Status);

            Main = new MainForm();
            Main.Show();
            Application.DoEvents();
        }

        public int Port { get; private set; }

        public ProgramFolder Folder { get; private set; }

        public RunningServer Server { get; private set; }

        public MainForm Main { get; private set; }

        public ClientManager ClientManager
        {
            get { return (ClientManager)AbstractController.m_instance; }
        }

        /// <summary>
        /// Opens the workspace as a double-click in the workspace list does, and lets the screens
        /// show it.
        /// </summary>
        public IWorkspace Open(string name)
        {
            IWorkspace workspace = ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == name);
            WorkspaceEventArgs e = new WorkspaceEventArgs(workspace);
            OpenWorkspacePresenter.OnOpenWorkspace(this, e);
            Assert.False(e.Cancel, Server.Output);
            Application.DoEvents();
            Assert.Same(workspace, CommonData.Instance().CurrentWorkspace);
            return workspace;
        }

        /// <summary>
        /// Presses a key in the focused control as the message loop hands it on: the window's
        /// dialog keys first, then the control's own key handling.
        /// </summary>
        public static void Press(Control control, Keys key)
        {
            Message down = Message.Create(control.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref down))
            {
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { down });
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Lets the screens run until the condition holds or a minute has passed.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600; i++)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            // The tray icon is not a control of the main window; a balloon it still shows must be
            // closed while the display is there.
            Main.SystemTray.ShowSystemTrayIcon = false;
            Application.DoEvents();
            ((IDisposable)Main.SystemTray).Dispose();
            Main.Dispose();
            AbstractController.CloseInstance();
            Lanvivio.Platform.SynchronizationManager.StopInstance();
            Server.Dispose();
            Environment.CurrentDirectory = previousFolder;
            Folder.Dispose();
        }
    }

    [CollectionDefinition("Client")]
    public class ClientCollection : ICollectionFixture<SignedInClient>
    {
    }
}
