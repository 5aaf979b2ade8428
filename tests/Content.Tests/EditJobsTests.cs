using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Content.Tests
{
    /// <summary>
    /// The edits of the content of an open workspace: each is staged, and File › Update sends it.
    /// </summary>
    [Collection("Client")]
    public class EditJobsTests
    {
        private readonly SignedInClient client;

        public EditJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void FilesDroppedFromDiskAreUploadedOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            string local = Path.Combine(client.Folder.Path, "disk-" + Path.GetRandomFileName());
            Directory.CreateDirectory(local);
            string file = Path.Combine(local, "Lease Schedule.txt");
            File.WriteAllText(file, "Warehouse lease: 10 years from 2021.");
            IFolder financials = Steps.TopFolder(workspace, "Financials");
            Steps.Select(financials, financials);
            ActionEventArgs drop = new ActionEventArgs();
            drop.Command = Lanvivio.Client.WSBClientV2.Common.Action.CreateFromDeskTop;
            drop.FileSystemContent = new List<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> { new Lanvivio.Common.Utilities.LongPaths.FileInfo(file) };
            using (Steps.Watch())
            {
                Steps.Details(client, drop);
                Assert.True(SignedInClient.WaitFor(() => financials.Children.Any(c => c.Name.StartsWith("Lease Schedule"))));
            }

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.Contains(Steps.TopFolder(workspace, "Financials").Children, c => c.Name.StartsWith("Lease Schedule"));
        }

        [Fact]
        public void RenamedDocumentKeepsItsNewNameOnTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder financials = Steps.TopFolder(workspace, "Financials");
            IContent budget = Steps.Child(financials, "Budget Summary");
            Steps.Select(financials, financials);
            GridView grid = (GridView)Steps.Field(Steps.Field(client.Main, "workspaceDetailsView1"), "detailGridView");
            grid.ClearSelection();
            grid.FocusedRowHandle = 0;
            grid.SelectRow(0);
            Application.DoEvents();
            Assert.Same(budget, CommonData.Instance().SelectedItems.Single());
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.Cut);
                grid.ActiveEditor.Text = "Budget 2024";
                grid.CloseEditor();
                Application.DoEvents();
            }
            Assert.Equal("Budget 2024", budget.Name);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Financials"), "Budget 2024"));
        }

        [Fact]
        public void DocumentDraggedOntoAnotherFolderIsMovedOnTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder accounts = (IFolder)Steps.Child(Steps.TopFolder(workspace, "Financials"), "2023 Accounts");
            IContent letter = Steps.Child(accounts, "Audit Letter");
            Steps.Select(workspace, workspace);
            ActionEventArgs move = new ActionEventArgs();
            move.Command = Lanvivio.Client.WSBClientV2.Common.Action.Move;
            move.IsWorkspaceMove = true;
            move.DropRequest = new DropRequest(new List<IBusinessObject> { letter });
            move.ContentItem = Steps.Row(client, "Legal");
            using (Steps.Watch())
            {
                Steps.Details(client, move);
            }
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Audit Letter"));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Audit Letter"));
        }

        [Fact]
        public void DeletedDocumentIsGoneFromTheServerAndUndeleteKeepsAnother()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            using (Steps.Watch().Answer<Lanvivio.Client.WSBClientV2.Common.NewItem.CreateItemView>(view =>
            {
                view.Controls.Find("newItemTextEdit", true)[0].Text = "Side Letters";
                ((Button)view.Controls.Find("createItemButton", true)[0]).PerformClick();
            }))
            {
                Steps.Select(legal, legal);
                Steps.Menu(client, CommandTypes.NewFolder);
            }
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            legal = Steps.TopFolder(workspace, "Legal");
            IContent nda = Steps.Child(legal, "NDA Template");
            IContent side = Steps.Child(legal, "Side Letters");

            Steps.Select(legal, nda);
            Steps.Menu(client, CommandTypes.Delete);
            Steps.Select(legal, side);
            Steps.Menu(client, CommandTypes.Delete);
            Steps.Select(legal, side);
            Steps.Menu(client, CommandTypes.DoNotDelete);
            Assert.True(nda.hasStatus(ChangeStatus.Deleted));
            Assert.False(side.hasStatus(ChangeStatus.Deleted));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.Null(Steps.Child(Steps.TopFolder(workspace, "Legal"), "NDA Template"));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Side Letters"));
        }

        [Fact]
        public void EffectiveDateSetInTheDetailsGridIsKeptByTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            IFolder terms = Steps.TopFolder(workspace, "Term Sheets");
            IContent terms1 = Steps.Child(terms, "Indicative Terms");
            Steps.Select(terms, terms);
            UIContentItem row = Steps.Row(client, "Indicative Terms");
            Steps.Select(terms, terms1);
            ActionEventArgs date = new ActionEventArgs();
            date.Command = Lanvivio.Client.WSBClientV2.Common.Action.UpdateEffectiveDate;
            date.ContentItem = row;
            date.EffectiveDate = new DateTime(2024, 6, 30);
            Assert.NotNull(date.ContentItem);
            Assert.Equal(Response.Success, workspace.IsEffectiveDateEnabled());
            using (Steps.Watch())
            {
                Steps.Details(client, date);
            }
            Assert.Equal(new DateTime(2024, 6, 30), terms1.EffectiveDate.Value.Date);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.Equal(new DateTime(2024, 6, 30), Steps.Child(Steps.TopFolder(workspace, "Term Sheets"), "Indicative Terms").EffectiveDate.Value.Date);
        }
    }
}
