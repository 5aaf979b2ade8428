using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.SharePointCommunicator.Common;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.SharePointSiteView;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The My SharePoint tab that the main window shows when ShowSharePointView is set: the sites
    /// of the configured site collection with their document libraries, and their documents
    /// dropped on the open workspace's contents.
    /// </summary>
    [Collection("Platform")]
    public class SharePointTabTests
    {
        private const string SitePlanText = "Warehouse site plan: loading bays 1-6, cold store, office block.";

        private readonly SignedInPlatform platform;

        public SharePointTabTests(SignedInPlatform platform)
        {
            this.platform = platform;
            MessageLoop.Install();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static List<ListItem> GridItems(SPSiteView view)
        {
            return ((IEnumerable<ListItem>)Field<GridControl>(view, "detailGrid").DataSource).ToList();
        }

        private static UIContentItem Row(WorkspaceDetailsView details, string title)
        {
            GridView grid = Field<GridView>(details, "detailGridView");
            return Enumerable.Range(0, grid.RowCount).Select(i => grid.GetRow(i) as UIContentItem).FirstOrDefault(r => r != null && r.Title == title);
        }

        /// <summary>
        /// The tab lists the site of the collection and, for the focused site, its sub-site and
        /// its document library with the library's folders and documents, which the grid draws
        /// with their file type's icon. A document of the library dropped on a folder of the
        /// workspace is copied down and added to the folder, and Update sends it to the server,
        /// which then hands out the SharePoint file's content.
        /// </summary>
        [Fact]
        public void BrowseASiteLibraryAndDropADocumentIntoAWorkspaceFolder()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            workspace.getTopLevelFolders();
            using (Form main = new Form())
            {
                // The local views tab and the workspace contents, as the main window lays them out.
                main.Size = new Size(1000, 600);
                SPSiteView sharePoint = new SPSiteView();
                WorkspaceDetailsView details = new WorkspaceDetailsView();
                sharePoint.Dock = DockStyle.Bottom;
                sharePoint.Height = 250;
                details.Dock = DockStyle.Fill;
                main.Controls.Add(details);
                main.Controls.Add(sharePoint);
                main.Show();
                CommonData.Instance().RaiseOpenWorkspace(main, new WorkspaceEventArgs(workspace));
                CommonData.Instance().UpdateSelections(new List<IBusinessObject> { workspace }, workspace, UserGesture.Into);
                Application.DoEvents();

                // A click on the site in the tree lists its contents.
                DevExpress.XtraTreeList.TreeList sites = Field<DevExpress.XtraTreeList.TreeList>(sharePoint, "SiteFoldersTree");
                ListItem site = (ListItem)sites.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single().GetValue(Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sharePoint, "colObject"));
                Assert.Equal("Deal Team", site.FileName);
                Assert.True(site.IsSite);
                sites.FocusedNode = null;
                sites.FocusedNode = sites.Nodes[0];
                Application.DoEvents();
                List<ListItem> siteItems = GridItems(sharePoint);
                Assert.Equal(new[] { "Valuation", "Documents" }, siteItems.Select(i => i.FileName));
                ListItem library = siteItems[1];
                Assert.Equal(new[] { "Drafts" }, library.Folders.Select(i => i.FileName));
                Assert.Equal(new[] { "Draft Memo.txt" }, library.Folders[0].Documents.Select(i => i.FileName));
                ListItem sitePlan = library.Documents.Single();
                Assert.Equal("Site Plan.txt", sitePlan.FileName);
                Assert.Equal("Assumptions.csv", siteItems[0].Folders.Single().Documents.Single().FileName);

                // A click on the library lists its folder and document, and the grid draws them.
                Exception drawError = null;
                System.Threading.ThreadExceptionEventHandler drawFailed = (sender, e) => drawError = e.Exception;
                Application.ThreadException += drawFailed;
                sites.FocusedNode = sites.Nodes[0].Nodes[1];
                Field<GridControl>(sharePoint, "detailGrid").Refresh();
                Application.DoEvents();
                Application.ThreadException -= drawFailed;
                Assert.Null(drawError);
                Assert.Equal(new[] { "Drafts", "Site Plan.txt" }, GridItems(sharePoint).Select(i => i.FileName));

                // The drag of both grid rows carries the items in a drop request; each is copied
                // down on its own request to the server.
                ActionEventArgs drop = new ActionEventArgs();
                drop.Command = Lanvivio.Client.WSBClientV2.Common.Action.Move;
                drop.DropRequest = new DropRequest();
                drop.DropRequest.SiteContent = new List<ListItem> { library.Folders[0], sitePlan };
                drop.ContentItem = Row(details, "Term Sheets");
                Assert.NotNull(drop.ContentItem);
                using (new MessageWatcher())
                {
                    Delegate handler = Field<Delegate>(details, "ProcessAction");
                    handler.DynamicInvoke(details, drop);
                    Application.DoEvents();
                }
                Assert.Equal(SitePlanText, System.IO.File.ReadAllText(drop.DropRequest.DownloadedSiteContent.Last()));
                IFolder terms = workspace.getTopLevelFolders().Single(f => f.Name == "Term Sheets");
                Assert.Equal(new[] { "Drafts", "Indicative Terms", "Site Plan.txt" }, terms.Children.Select(c => c.Name).OrderBy(n => n));
            }

            Assert.Equal(Response.Success, workspace.UpdateWorkspace());
            ISyncJob job = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
            job.addToQueue();
            SyncJobStatus status = SyncJobStatus.Ready;
            for (int i = 0; i < 600 && status != SyncJobStatus.Completed && status != SyncJobStatus.Failed && status != SyncJobStatus.PartiallyCompleted; i++)
            {
                System.Threading.Thread.Sleep(100);
                status = (SyncJobStatus)platform.ClientManager.User.getSyncJobProxyList().Single(j => j.Id.Index == job.Id.Index).DisplayStatus;
            }
            Assert.Equal(SyncJobStatus.Completed, status);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder sent = workspace.getTopLevelFolders().Single(f => f.Name == "Term Sheets");
            Assert.Equal(new[] { "Drafts", "Indicative Terms", "Site Plan" }, sent.Children.Select(c => c.Name).OrderBy(n => n));

            // The server's copy downloads as the SharePoint file.
            workspace.PreCallCheckForDownload();
            IDownloadDocumentResponse download = workspace.InitializeDocumentDownload(sent.Children.OfType<IDocument>().Single(d => d.Name == "Site Plan"));
            Assert.True(platform.ClientManager.User.DownloadSingleDocument(download, System.IO.Path.Combine(platform.Folder.Path, "sharepoint-download")));
            for (int i = 0; i < 600 && download.Status != ProcessingStatus.Completed && download.Status != ProcessingStatus.Failed; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(ProcessingStatus.Completed, download.Status);
            Assert.Equal(SitePlanText, System.IO.File.ReadAllText(download.DownloadPath));
        }
    }
}
