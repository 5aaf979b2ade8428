using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.SystemTray;
using Lanvivio.Client.WSBUpdater;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.MainWizard;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The tray icon as the main window creates it: its menu, its notices when an update job
    /// ends, and the download wizard that it and the File › Download menu open.
    /// </summary>
    [Collection("Platform")]
    public class TrayAndDownloadWizardTests
    {
        private readonly SignedInPlatform platform;

        public TrayAndDownloadWizardTests(SignedInPlatform platform)
        {
            this.platform = platform;
            TrayScreen.Open();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        private static bool WaitFor(Func<bool> condition)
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

        private static ToolStripMenuItem MenuItem(string name)
        {
            return Field<ToolStripMenuItem>(TrayScreen.View, name);
        }

        /// <summary>
        /// Opens the tray menu as a right click on the icon does.
        /// </summary>
        private static ContextMenuStrip OpenMenu()
        {
            ContextMenuStrip menu = Field<NotifyIcon>(TrayScreen.View, "notifyIcon1").ContextMenuStrip;
            menu.Show(0, 0);
            Application.DoEvents();
            return menu;
        }

        [Fact]
        public void TheTrayMenuFollowsTheConnectionAndOpensTheUpdateQueue()
        {
            TrayScreen.View.Connected = false;
            ContextMenuStrip menu = OpenMenu();
            Assert.False(MenuItem("menuItemWSBQueue").Enabled);
            Assert.True(MenuItem("menuItemLogOn").Visible);
            Assert.False(MenuItem("menuItemLogOff").Visible);
            menu.Close();

            TrayScreen.View.Connected = true;
            menu = OpenMenu();
            Assert.True(MenuItem("menuItemWSBQueue").Enabled);
            Assert.True(MenuItem("menuItemShowDW").Enabled);
            Assert.True(MenuItem("menuItemLogOff").Visible);
            Assert.False(MenuItem("menuItemLogOn").Visible);
            MenuItem("menuItemWSBQueue").PerformClick();
            menu.Close();

            WSBSyncQueueForm queue = Application.OpenForms.OfType<WSBSyncQueueForm>().Single();
            Assert.True(queue.Visible);
            queue.Close();
        }

        /// <summary>
        /// While the main window runs, the tray watches the user's update jobs and is told on its
        /// own thread when one ends, which is when it shows its notice. (The notice carries the
        /// job's step count and is left out while the job lists no steps, as jobs here do once
        /// they have run.)
        /// </summary>
        [Fact]
        public void TheTrayIsToldWhenAnUpdateJobEnds()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            workspace.getTopLevelFolders();
            List<ISyncJob> ended = new List<ISyncJob>();
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            EventHandler<Lanvivio.Client.BaseUI.JobSelectArgs> onEnded = (o, e) =>
            {
                Assert.Equal(uiThread, Thread.CurrentThread.ManagedThreadId);
                ended.Add(e.SelectedJob);
            };
            TrayScreen.View.Presenter.StartStopNotifyThread(true);
            CommonData.Instance().SyncJobComplete += onEnded;
            try
            {
                Assert.Equal(Response.Success, workspace.CreateContent("Security Package", CreateContentType.Folder, workspace, ContentLocation.Into, workspace.Indexed, false).MainResponse);
                Assert.Equal(Response.Success, workspace.UpdateWorkspace());
                ISyncJob job = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
                // The staged job is seen by the watch before it is submitted, as it is while the
                // user looks at the queue.
                Thread.Sleep(1500);
                job.addToQueue();

                Assert.True(WaitFor(() => ended.Count > 0));
                Thread.Sleep(1500);
                Application.DoEvents();
                Assert.Equal(job.Id.Index, ended.Single().Id.Index);
                Assert.Equal(SyncJobStatus.Completed, (SyncJobStatus)ended.Single().DisplayStatus);
            }
            finally
            {
                CommonData.Instance().SyncJobComplete -= onEnded;
                TrayScreen.View.Presenter.StartStopNotifyThread(false);
            }
        }

        /// <summary>
        /// File › Download with a folder selected: the wizard lists the folder's documents, takes
        /// the download folder and downloads them there.
        /// </summary>
        [Fact]
        public void DownloadTheSelectedFolderToALocalFolderThroughTheWizard()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
            IFolder financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            string target = Path.Combine(platform.Folder.Path, "downloads-" + Path.GetRandomFileName());
            Directory.CreateDirectory(target);

            MessageWatcher watcher = new MessageWatcher();
            CommonData.Instance().RaiseShowDownloadWizard(this, new SelectedPubEventArgs(new List<IBusinessObject> { financials }, workspace));
            MainWizard wizard = Application.OpenForms.OfType<MainWizard>().Single();
            try
            {
                Button next = Find<Button>(wizard, "btnNext");
                ListView targets = Find<ListView>(wizard, "listTarget");
                Assert.True(WaitFor(() => targets.Items.Count > 0 && next.Enabled), "items " + targets.Items.Count + " next " + next.Enabled + " msgs " + string.Join(" | ", watcher.Messages));
                Assert.Contains(targets.Items.Cast<ListViewItem>(), i => i.SubItems[5].Text == "Budget Summary");

                next.PerformClick();
                Find<TextBox>(wizard, "textSaveDownload").Text = target;
                next.PerformClick();

                Find<Button>(wizard, "btnStart").PerformClick();
                Assert.True(WaitFor(() => next.Enabled));
                Assert.Equal("Atlas Holdings budget summary", File.ReadAllLines(Directory.GetFiles(target, "Budget Summary*", SearchOption.AllDirectories).Single())[0]);
                next.PerformClick();
            }
            finally
            {
                if (!wizard.IsDisposed)
                {
                    wizard.ExitWizard();
                }
                watcher.Dispose();
            }
        }
    }

    /// <summary>
    /// The one tray icon of the session, created as the main window creates it; it is taken down
    /// when the session ends, before the program exits.
    /// </summary>
    public static class TrayScreen
    {
        public static WSBSystemTrayView View { get; private set; }

        public static void Open()
        {
            if (View == null)
            {
                View = new WSBSystemTrayView();
                View.EnableMenu = true;
                View.Connected = true;
                View.ShowSystemTrayIcon = true;
            }
        }

        public static void Close()
        {
            if (View != null)
            {
                View.ShowSystemTrayIcon = false;
                View.Dispose();
                View = null;
            }
        }
    }
}
