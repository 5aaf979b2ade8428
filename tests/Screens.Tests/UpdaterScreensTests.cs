/*
 * Drives the update queue window through controls found by name, while pumping the WinForms
 * message loop so the window's own pollers and handlers run. The test first builds two staged jobs
 * through the workspace proxies and records each job's index. One is in Project Borealis, with a
 * new folder and a dropped file; the other is in Project Atlas, with a file added to Legal. It
 * then opens the window and submits the Atlas job, then the Borealis job, checking tabs, summary
 * panels and button states along the way. Finally it reloads the workspace from the server to
 * confirm the upload.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.WSBUpdater;
using Lanvivio.Client.WSBUpdater.UpdatePermission;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The update queue window: the jobs that File › Update staged, the toolbar that submits them,
    /// and the details and permission panes of the selected job.
    /// </summary>
    [Collection("Platform")]
    public class UpdaterScreensTests
    {
        private readonly SignedInPlatform platform;

        public UpdaterScreensTests(SignedInPlatform platform)
        {
            this.platform = platform;
            // Called before any form is shown in the test.
            MessageLoop.Install();
        }

        /// <summary>
        /// Searches all descendants and takes the first match. It throws if no control has the
        /// name, and the cast throws if the type differs.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Lets the window's pollers run until the condition holds or a minute has passed.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            // 600 rounds of 100 ms give the one-minute limit. DoEvents runs before each check so
            // pending UI work can update the controls being tested.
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

        [Fact]
        public void QueueAndRunAWorkspaceUpdate()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            // Loads the top-level folders before a new folder is created in the workspace.
            workspace.getTopLevelFolders();
            string file = Path.Combine(platform.Folder.Path, "Board Minutes.txt");
            File.WriteAllText(file, "Minutes of the board meeting of 4 June.\r\n");
            // Creates the folder at the workspace root; MainResponse carries the overall result.
            Assert.Equal(Response.Success, workspace.CreateContent("Board Papers", CreateContentType.Folder, workspace, ContentLocation.Into, workspace.Indexed, false).MainResponse);
            IFolder folder = workspace.getTopLevelFolders().Single(f => f.Name == "Board Papers");
            // Item3 of the returned tuple must be true for the drop to count.
            Assert.True(workspace.CreateContentWithDragAndDrop(new[] { file }, folder, ContentLocation.Into, false, false).Item3);
            // File › Update stages the changes as a job in the queue.
            Assert.Equal(Response.Success, workspace.UpdateWorkspace());
            // Picks the one job in the user's list still Staged for this workspace. Its Id.Index
            // finds the same job among the grid rows later.
            long staged = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged).Id.Index;
            // A document added to a folder with group permissions turns alerts on for Atlas' update.
            IWorkspace atlas = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
            Assert.True(atlas.CreateContentWithDragAndDrop(new[] { file }, atlas.getTopLevelFolders().Single(f => f.Name == "Legal"), ContentLocation.Into, false, false).Item3);
            Assert.Equal(Response.Success, atlas.UpdateWorkspace());
            long alerting = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == atlas.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged).Id.Index;

            WSBSyncQueueForm form = WSBSyncQueueForm.showForm();
            try
            {
                GridView jobs = (GridView)Find<GridControl>(form, "gridJobs").MainView;
                SimpleButton submit = Find<SimpleButton>(form, "btnSubmit");
                // Scans the grid's current rows on every call and returns null while the job's row
                // is not yet there.
                Func<IWorkspace, long, ISyncJob> job = (w, index) => Enumerable.Range(0, jobs.RowCount).Select(i => jobs.GetRow(i) as ISyncJob).FirstOrDefault(j => j != null && j.WorkspaceID == w.WorkSpaceID && j.Id.Index == index);
                Func<ISyncJob> row = () => job(workspace, staged);
                DevExpress.XtraTab.XtraTabControl tabs = Find<DevExpress.XtraTab.XtraTabControl>(form, "xtraTabDetails");
                DevExpress.XtraTab.XtraTabPage options = tabs.TabPages.Single(p => p.Name == "OptionsTabPage");
                UpdatePermissionView permissions = Find<UpdatePermissionView>(options, "updatePermissionView1");

                // The job with alerts on has the Options tab.
                Assert.True(WaitFor(() => job(atlas, alerting) != null));
                // The Options tab is expected only after this row has focus.
                jobs.FocusedRowHandle = Enumerable.Range(0, jobs.RowCount).First(i => jobs.GetRow(i) == job(atlas, alerting));
                Assert.True(WaitFor(() => ((TabControl)tabs).TabPages.Contains(options)));
                // Submits the focused Atlas job first; the Borealis job must still be Staged
                // afterwards.
                submit.PerformClick();
                Assert.True(WaitFor(() => (SyncJobStatus)job(atlas, alerting).DisplayStatus == SyncJobStatus.Completed));

                Assert.True(WaitFor(() => row() != null && (SyncJobStatus)row().DisplayStatus == SyncJobStatus.Staged));
                int handle = Enumerable.Range(0, jobs.RowCount).First(i => jobs.GetRow(i) == row());
                jobs.FocusedRowHandle = handle;
                // With the staged Borealis row focused, Submit becomes enabled, the permission
                // view is enabled and Cancel stays disabled.
                Assert.True(WaitFor(() => submit.Enabled));
                Assert.True(permissions.Enabled);
                Assert.False(Find<SimpleButton>(form, "btnCancel").Enabled);
                // With no conversion options and no alerts the job has no Options tab.
                Assert.DoesNotContain(options, ((TabControl)tabs).TabPages.Cast<TabPage>());
                // Switching to the summary tab should show the staged panel for a job that has not
                // run yet.
                tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "xtraTabPgSummary");
                Assert.True(WaitFor(() => Find<Control>(form, "panelSumStaged").Visible));

                submit.PerformClick();

                Assert.True(WaitFor(() => (SyncJobStatus)row().DisplayStatus == SyncJobStatus.Completed));
                Assert.True(WaitFor(() => Find<Control>(form, "panelSumCompleted").Visible));
                Control completed = Find<Control>(form, "labelCompleted");
                // The expected label uses the job's command count, so it matches however many
                // commands the update produced.
                string uploadedSteps = string.Format("Uploaded ({0} items)", row().getCommandProxyList().Length);
                // The result of this wait is ignored; if the text never matches, the Assert.Equal
                // below reports the actual text.
                WaitFor(() => completed.Text == uploadedSteps);
                Assert.Equal(uploadedSteps, completed.Text);
                // After completion, neither Submit nor the permission view is enabled.
                Assert.False(submit.Enabled);
                Assert.False(permissions.Enabled);
            }
            finally
            {
                // The form is closed even if an assert above failed.
                form.Close();
            }

            // Finding the folder and document after reloading from the server shows the upload
            // reached the server. The document's name carries no .txt extension.
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder uploaded = workspace.getTopLevelFolders().Single(f => f.Name == "Board Papers");
            Assert.Equal("Board Minutes", uploaded.Children.OfType<IDocument>().Single().Name);
        }
    }
}
