using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform;
using Xunit;

namespace PlatformJobs.Tests
{
    /// <summary>
    /// Content staged in an open workspace (a new folder, a file dropped into it) goes to the
    /// server on Update, and the file comes back unchanged when it is downloaded.
    /// </summary>
    [Collection("Platform")]
    public class ContentJobsTests
    {
        private readonly PlatformInProcess platform;

        public ContentJobsTests(PlatformInProcess platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// File › Update as the toolbar presenter calls it, which stages the changes as a job;
        /// the update queue window then adds the staged job to the queue, and the job runs until
        /// it ends.
        /// </summary>
        public static SyncJobStatus Update(IUser user, IWorkspace workspace)
        {
            Assert.Equal(Response.Success, workspace.UpdateWorkspace());
            ISyncJob job = user.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
            job.addToQueue();
            SyncJobStatus status = SyncJobStatus.Ready;
            for (int i = 0; i < 600 && status != SyncJobStatus.Completed && status != SyncJobStatus.Failed && status != SyncJobStatus.PartiallyCompleted && status != SyncJobStatus.Cancelled; i++)
            {
                Thread.Sleep(100);
                status = (SyncJobStatus)user.getSyncJobProxyList().Single(j => j.Id.Index == job.Id.Index).DisplayStatus;
            }
            return status;
        }

        /// <summary>
        /// Download of one document as the details view starts it and the download manager
        /// carries it out; returns the downloaded file.
        /// </summary>
        public static string Download(IUser user, IWorkspace workspace, IDocument document, string folderPath)
        {
            workspace.PreCallCheckForDownload();
            if (!workspace.IsExchange2FAValidated())
            {
                workspace.AcceptWorkspaceAgreement();
                workspace.GetMultiFactorEntry();
            }
            IDownloadDocumentResponse response = workspace.InitializeDocumentDownload(document);
            Assert.True(user.DownloadSingleDocument(response, folderPath));
            for (int i = 0; i < 600 && response.Status != ProcessingStatus.Completed && response.Status != ProcessingStatus.Failed; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(ProcessingStatus.Completed, response.Status);
            return response.DownloadPath;
        }

        [Fact]
        public void NewFolderAndUploadedFileReachTheServerOnUpdateAndDownloadUnchanged()
        {
            string localFolder = Path.Combine(platform.Folder.Path, "local-" + Path.GetRandomFileName());
            Directory.CreateDirectory(localFolder);
            string file = Path.Combine(localFolder, "Site Visit Notes.txt");
            byte[] bytes = Encoding.UTF8.GetBytes("Site visit on 3 May: warehouse in good order.\r\n");
            File.WriteAllBytes(file, bytes);

            using (RunningProgram server = platform.StartServer())
            {
                Assert.NotNull(SessionJobsTests.LogIn(platform.ClientManager, SessionJobsTests.UserEmail, SessionJobsTests.UserPassword));
                IWorkspace workspace = WorkspaceJobsTests.FindWorkspace(platform, "Project Atlas");
                WorkspaceJobsTests.Open(workspace);

                WSBResponse created = workspace.CreateContent("Due Diligence", CreateContentType.Folder, workspace, ContentLocation.Into, workspace.Indexed, false);
                Assert.Equal(Response.Success, created.MainResponse);
                IFolder folder = workspace.getTopLevelFolders().Single(f => f.Name == "Due Diligence");
                Tuple<IBusinessObject[], bool, bool> dropped = workspace.CreateContentWithDragAndDrop(new[] { file }, folder, ContentLocation.Into, false, false);
                Assert.True(dropped.Item3);
                Assert.Equal(SyncJobStatus.Completed, Update(platform.ClientManager.User, workspace));

                Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
                IFolder uploadedFolder = workspace.getTopLevelFolders().SingleOrDefault(f => f.Name == "Due Diligence");
                Assert.True(uploadedFolder != null, server.Output);
                IDocument uploaded = uploadedFolder.Children.OfType<IDocument>().Single();
                Assert.Equal("Site Visit Notes", uploaded.Name);

                string downloaded = Download(platform.ClientManager.User, workspace, uploaded, Path.Combine(platform.Folder.Path, "downloads"));
                Assert.Equal(bytes, File.ReadAllBytes(downloaded));
            }
        }

        /// <summary>
        /// Upload details saved with a staged job: the alert text written for one group goes with
        /// the job's uploads.
        /// </summary>
        [Fact]
        public void AlertTextForAGroupSavedWithTheJobGoesWithItsUploads()
        {
            string file = Path.Combine(platform.Folder.Path, "Tax Memo " + Path.GetRandomFileName() + ".txt");
            File.WriteAllText(file, "Tax position reviewed.\r\n");

            using (RunningProgram server = platform.StartServer())
            {
                Assert.NotNull(SessionJobsTests.LogIn(platform.ClientManager, SessionJobsTests.UserEmail, SessionJobsTests.UserPassword));
                IWorkspace workspace = WorkspaceJobsTests.FindWorkspace(platform, "Project Atlas");
                WorkspaceJobsTests.Open(workspace);
                IFolder financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
                Assert.True(workspace.CreateContentWithDragAndDrop(new[] { file }, financials, ContentLocation.Into, false, false).Item3);
                Assert.Equal(Response.Success, workspace.UpdateWorkspace());
                ISyncJob job = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
                IWorkspaceUserGroup dealTeam = workspace.GetWorkspaceGroups(false).Single(g => g.GroupDetails.GroupName == "Deal Team");
                SyncJobActionSaveSyncJobDetails save = new SyncJobActionSaveSyncJobDetails(job.Id);
                save.WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody> { { dealTeam, new CustomAlertBody { AlertSubject = "Tax memo", AlertNote = "Please review." } } };

                platform.ClientManager.invoke(save);

                SyncJob staged = (SyncJob)ObjectRegistry.getInstance().find(job.Id);
                CustomAlertBody body = staged.createDocumentCommands.Single().WSGroupAlerts.Values.Single();
                job.remove();
                Assert.Equal("Tax memo", body.AlertSubject);
            }
        }
    }
}
