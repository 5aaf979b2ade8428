using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.SystemTray;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBUpdater;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.BulkPrintForm;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.MainWizard;
using Lanvivio.FileDownloadWizard.PrintWizard;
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
            MessageLoop.Install();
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
        /// own thread when one ends, which is when it shows its notice counting the job's steps
        /// done, every one of them here.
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
                Thread.Sleep(3000);
                job.addToQueue();

                Assert.True(WaitFor(() => ended.Count > 0));
                Thread.Sleep(1500);
                Application.DoEvents();
                Assert.Equal(job.Id.Index, ended.Single().Id.Index);
                Assert.Equal(SyncJobStatus.Completed, (SyncJobStatus)ended.Single().DisplayStatus);
                Form balloon = Application.OpenForms.Cast<Form>().Last(f => f.GetType().FullName == "System.Windows.Forms.NotifyIcon+BalloonWindow");
                Assert.StartsWith("1 of 1 items done", Field<string>(balloon, "text"));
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
            MainMenu.Choose(CommandTypes.Download, workspace, financials);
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
                Assert.True(WaitFor(() => next.Enabled && Directory.GetFiles(target, "*Budget Summary*", SearchOption.AllDirectories).Length > 0));
                string[] downloaded = Directory.GetFiles(target, "*", SearchOption.AllDirectories);
                string budget = downloaded.SingleOrDefault(f => Path.GetFileName(f).Contains("Budget Summary"));
                Assert.True(budget != null, "downloaded: " + string.Join(" | ", downloaded) + " status: " + string.Join(" | ", Find<ListView>(wizard, "listDetails").Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)))));
                Assert.Equal("Atlas Holdings budget summary", File.ReadAllLines(budget)[0]);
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

        /// <summary>
        /// The courier client's settings page shows its own path box, which the user may type in;
        /// the typed path is the one the job takes.
        /// </summary>
        [Fact]
        public void TheCourierSettingsPageKeepsTheTypedDownloadPath()
        {
            ConnectionParameters.GetClientId();
            string clientId = ConnectionParameters.ClientId;
            IDownloadJob job = CommonWizData.GetInstance().CurDownloadJob;
            try
            {
                ConnectionParameters.ClientId = "ilc-c";
                CommonWizData.GetInstance().CurDownloadJob = platform.ClientManager.User.GetDownloadJob();
                using (Lanvivio.FileDownloadWizard.SettingsTab.SettingsTab tab = new Lanvivio.FileDownloadWizard.SettingsTab.SettingsTab())
                {
                    string typed = Path.Combine(platform.Folder.Path, "courier");
                    Find<TextBox>(tab, "textSaveDownloadILC").Text = typed;
                    Assert.Equal(typed, tab.DownloadOptions.DownloadPath);
                }
            }
            finally
            {
                ConnectionParameters.ClientId = clientId;
                CommonWizData.GetInstance().CurDownloadJob = job;
            }
        }

        /// <summary>
        /// File › Print with a folder selected: the print wizard lists the folder's documents,
        /// the print list takes them, and Print downloads them for printing and hands each file
        /// to the system's print handler. Mono has no file-type print handler, so every document
        /// fails with "This file type cannot be printed."; the job then ends failed, the progress
        /// window closes and the completion screen says so.
        /// </summary>
        [Fact]
        public void PrintTheSelectedFolderAsFarAsMonoPrints()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
            IFolder financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");

            MessageWatcher watcher = new MessageWatcher();
            MainMenu.Choose(CommandTypes.Print, workspace, financials);
            PrintWizard wizard = Application.OpenForms.OfType<PrintWizard>().Single();
            List<string> printList = new List<string>();
            List<string> progressTitles = new List<string>();
            List<string> printed = new List<string>();
            string completion = null;
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 200 };
            try
            {
                Button launch = Find<Button>(wizard, "btnLaunchPrint");
                ListView targets = Find<ListView>(wizard, "listTarget");
                Assert.True(WaitFor(() => targets.Items.Count > 0 && launch.Enabled), "items " + targets.Items.Count + " launch " + launch.Enabled + " msgs " + string.Join(" | ", watcher.Messages));
                Assert.Contains(targets.Items.Cast<ListViewItem>(), i => i.SubItems[5].Text == "Budget Summary");

                // The print list, the progress and the completion screens are modal; they are
                // answered from the message loop each of them runs. Clicks are posted so that
                // they run after the tick returns: Mono does not tick a timer again while its
                // handler is still running.
                bool printClicked = false;
                Stopwatch elapsed = Stopwatch.StartNew();
                driver.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // A screen that never gets its answer is closed after a while, so that
                        // the click that opened it returns.
                        if (elapsed.Elapsed > TimeSpan.FromSeconds(90) && (form is BulkPrintForm || form is PrintProgressForm || form is PrintCompleteForm))
                        {
                            form.BeginInvoke((Action)(() => form.Close()));
                            continue;
                        }
                        if (form is BulkPrintForm && !printClicked)
                        {
                            ListView list = Find<ListView>(form, "ilPrintListView");
                            Button print = Find<Button>(form, "btnPrint");
                            if (list.Items.Count >= 2 && print.Enabled)
                            {
                                printClicked = true;
                                printList.AddRange(list.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)));
                                form.BeginInvoke((Action)(() => print.PerformClick()));
                            }
                        }
                        else if (form is PrintProgressForm)
                        {
                            if (!progressTitles.Contains(form.Text))
                            {
                                progressTitles.Add(form.Text);
                            }
                            IPrintJob job = Field<IPrintJob>(((PrintProgressForm)form).Presenter, "m_printJob");
                            if (job != null && printed.Count == 0)
                            {
                                IBulkJobDocumentEntry[] documents = ((IBulkOperationJob)job).GetBulkJobEntries().SelectMany(entry => entry.Documents).ToArray();
                                if (documents.All(d => d.Status == BulkOperationStatus.Completed || d.Status == BulkOperationStatus.Failed))
                                {
                                    printed.AddRange(documents.Select(d => d.Document.Name + ": " + d.Status + " " + d.Comment));
                                }
                            }
                        }
                        else if (form is PrintCompleteForm && completion == null)
                        {
                            completion = Find<Label>(form, "labelStatus").Text;
                            Button close = Find<Button>(form, "btnClose");
                            form.BeginInvoke((Action)(() => close.PerformClick()));
                        }
                    }
                };
                driver.Start();
                launch.PerformClick();
                Assert.True(WaitFor(() => completion != null), "progress " + string.Join(",", progressTitles) + " printed " + string.Join(" | ", printed));

                Assert.Contains("Budget Summary", printList);
                Assert.Contains("Audit Letter", printList);
                Assert.Equal(2, progressTitles.Count);
                string refused = Lanvivio.Common.ILResources.ILResources.GetString("DW_FileTypeNotSupported");
                Assert.Equal(new[] { "Audit Letter: Failed " + refused, "Budget Summary: Failed " + refused }, printed.OrderBy(p => p));
                Assert.Equal("Print Failed", completion);
            }
            finally
            {
                driver.Stop();
                driver.Dispose();
                if (!wizard.IsDisposed)
                {
                    wizard.ExitWizard();
                }
                watcher.Dispose();
            }
        }

        /// <summary>
        /// Stop on the progress window asks first; answered No, the window stays open over the
        /// job it shows.
        /// </summary>
        [Fact]
        public void StopAnsweredNoKeepsTheProgressWindowOpen()
        {
            PrintProgressForm form = new PrintProgressForm();
            Button stop = Find<Button>(form, "btnStop");
            MessageWatcher watcher = new MessageWatcher(DialogResult.No);
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 200 };
            int ticks = 0;
            bool openAfterNo = false;
            driver.Tick += (sender, e) =>
            {
                if (++ticks == 2)
                {
                    form.BeginInvoke((Action)(() => stop.PerformClick()));
                }
                else if (ticks == 15)
                {
                    openAfterNo = form.Visible;
                    form.BeginInvoke((Action)(() => form.Close()));
                }
            };
            driver.Start();
            try
            {
                form.ShowForm(null, true);
            }
            finally
            {
                driver.Stop();
                driver.Dispose();
                watcher.Dispose();
                form.Dispose();
            }
            Assert.Single(watcher.Messages);
            Assert.True(openAfterNo);
        }

        /// <summary>
        /// Sorted by the index column, an index goes before the indexes under it, and equal
        /// indexes tie.
        /// </summary>
        [Fact]
        public void TheIndexColumnSortsAnIndexBeforeTheIndexesUnderIt()
        {
            using (var list = new Lanvivio.FileDownloadWizard.Common.DownloadTargetList())
            {
                System.Collections.IComparer sorter = list.ListViewItemSorter;
                sorter.GetType().GetProperty("Column").SetValue(sorter, 4);
                Func<string, ListViewItem> row = index => new ListViewItem(new[] { "", "", "", "", index, "" });
                Assert.True(sorter.Compare(row("1.2"), row("1.2.1")) < 0);
                Assert.True(sorter.Compare(row("1.2.1"), row("1.2")) > 0);
                Assert.Equal(0, sorter.Compare(row("1.2"), row("1.2")));
            }
        }
    }

    /// <summary>
    /// The main window's menu, held for the session as the main window holds it; its commands act
    /// on the open workspace and the items selected in the tree.
    /// </summary>
    public static class MainMenu
    {
        private static Form host;
        private static MenuView view;

        public static void Choose(CommandTypes command, IWorkspace workspace, params IBusinessObject[] selection)
        {
            if (view == null)
            {
                host = new Form();
                view = new MenuView();
                view.Dock = DockStyle.Top;
                host.Controls.Add(view);
                host.Show();
            }
            if (CommonData.Instance().CurrentWorkspace != workspace)
            {
                CommonData.Instance().RaiseOpenWorkspace(host, new WorkspaceEventArgs(workspace));
            }
            CommonData.Instance().UpdateSelections(selection.ToList(), workspace, UserGesture.After);
            Application.DoEvents();
            ToolStripMenuItem item = ((Dictionary<CommandTypes, ToolStripMenuItem>)typeof(MenuView).GetField("menuItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view))[command];
            Assert.True(item.Enabled, command + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }
    }

    /// <summary>
    /// The screens run on the main thread's message loop, as under Application.Run: what their
    /// background workers and watchers post comes back to that thread.
    /// </summary>
    public static class MessageLoop
    {
        public static void Install()
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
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
