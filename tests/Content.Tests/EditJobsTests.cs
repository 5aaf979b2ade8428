/*
 * Exercises staged edits to an open workspace through the client's own UI. Each test opens a
 * workspace by name and makes one kind of change: drop, paste, rename, move, delete, effective
 * date, copy, replace, indexing or ownership. It then checks that the local model already shows
 * the change, runs Update, and checks the workspace it gets back. Steps.Update takes the workspace
 * by ref, so folder and item handles taken before it are looked up again afterwards. Dialogs
 * raised by a command are handled inside a Steps.Watch scope, where Answer fills a given view
 * type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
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
        /// <summary>
        /// One fixture instance is shared by every test in the "Client" collection, and xUnit runs
        /// those tests one at a time, so window, selection and clipboard state carry over from test
        /// to test.
        /// </summary>
        private readonly SignedInClient client;

        /// <summary>
        /// xUnit builds this class anew for each test and passes in the shared collection fixture.
        /// </summary>
        public EditJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void FilesDroppedFromDiskAreUploadedOnUpdate()
        {
            // Looking the workspace up by name means each test sees what the server holds now,
            // including edits sent by tests that ran before it.
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // The random suffix gives each run its own folder under the client's folder, so a
            // rerun never meets a file left at the same path.
            string local = Path.Combine(client.Folder.Path, "disk-" + Path.GetRandomFileName());
            Directory.CreateDirectory(local);
            string file = Path.Combine(local, "Lease Schedule.txt");
            File.WriteAllText(file, "Warehouse lease: 10 years from 2021.");
            IFolder financials = Steps.TopFolder(workspace, "Financials");
            // Drop stages the file under Financials with the given name; only Update sends it.
            Steps.Drop(client, financials, file, "Lease Schedule");

            // Update must end Completed, and it replaces the workspace variable, which is why
            // Financials is fetched again below instead of reusing the stale financials handle.
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            // Only the start of the name is compared, so any suffix on the uploaded item's name
            // still matches.
            Assert.Contains(Steps.TopFolder(workspace, "Financials").Children, c => c.Name.StartsWith("Lease Schedule"));
        }

        [Fact]
        public void FilesOnTheClipboardArePastedIntoAFolderAndUploadedOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // The file sits alone in a random folder, so its path is unique while its name stays
            // exactly "Site Notes.txt", the name the paste check compares against.
            string file = Path.Combine(client.Folder.Path, "clip-" + Path.GetRandomFileName(), "Site Notes.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "Site visit: roof repaired in 2023.");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            // Another program offers the file on the clipboard as a file list.
            ProcessStartInfo start = new ProcessStartInfo("sh", "-c 'exec xclip -quiet -selection clipboard -t text/uri-list >/dev/null'");
            // Shell execution must be off for standard input to be redirected; the file list is
            // written through that input.
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            // The clipboard process keeps serving the selection while it runs, so it must stay
            // alive through the paste and is only ended in the finally.
            using (Process clipboard = Process.Start(start))
            {
                // A uri-list carries one file URI per line; AbsoluteUri escapes the path, so "Site
                // Notes.txt" is written as Site%20Notes.txt.
                clipboard.StandardInput.WriteLine(new Uri(file).AbsoluteUri);
                // Closing the input ends what the process reads, and only then does it offer the
                // list on the clipboard.
                clipboard.StandardInput.Close();
                try
                {
                    // Pasting before the clipboard reports content would find nothing to paste.
                    Assert.True(SignedInClient.WaitFor(() => Clipboard.ContainsText()), "no file list on the clipboard");
                    // Legal selected in the tree is the paste target.
                    Steps.Tree(client, "Legal");
                    using (Steps.Watch())
                    {
                        Steps.Menu(client, CommandTypes.Paste);
                        // The pasted child shows up in the local folder asynchronously, so the
                        // test polls inside the watch scope, where any dialog raised meanwhile is
                        // handled.
                        Assert.True(SignedInClient.WaitFor(() => legal.Children.Any(c => c.Name == "Site Notes.txt")));
                    }
                }
                finally
                {
                    // Killing the process in finally keeps it from outliving a failed assertion.
                    clipboard.Kill();
                }
            }
            // Choosing Legal again rebuilds the grid, so the pasted file's row can be found.
            Steps.Tree(client, "Legal");
            Assert.NotNull(Steps.Row(client, "Site Notes.txt"));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            // The display type the server reports follows the .txt extension of the pasted file.
            Assert.Equal("Text Document", Steps.TopFolder(workspace, "Legal").Children.Single(c => c.Name.StartsWith("Site Notes")).DisplayType);
        }

        [Fact]
        public void RenamedDocumentKeepsItsNewNameOnTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder financials = Steps.TopFolder(workspace, "Financials");
            IContent budget = Steps.Child(financials, "Budget Summary");
            // Selecting the folder as its own item fills the details grid with its contents; row 0
            // is expected to be Budget Summary, which the assert below confirms through the shared
            // selection.
            Steps.Select(financials, financials);
            // The grid is reached through private fields of the main window, by name.
            GridView grid = (GridView)Steps.Field(Steps.Field(client.Main, "workspaceDetailsView1"), "detailGridView");
            grid.ClearSelection();
            grid.FocusedRowHandle = 0;
            grid.SelectRow(0);
            // Pumping messages lets the grid's selection handlers update the shared selection
            // before it is read.
            Application.DoEvents();
            Assert.Same(budget, CommonData.Instance().SelectedItems.Single());
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.Cut);
                // The command leaves an in-place editor on the focused row; typing the new name
                // into it and pressing Enter commits the rename.
                grid.ActiveEditor.Text = "Budget 2024";
                SignedInClient.Press((Control)grid.ActiveEditor, Keys.Enter);
            }
            // The editor being gone shows that the edit ended instead of staying open.
            Assert.Null(grid.ActiveEditor);
            // The same object stays selected, so the rename changed the item in place rather than
            // replacing it.
            Assert.Same(budget, CommonData.Instance().SelectedItems.Single());
            Assert.Equal("Budget 2024", budget.Name);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Financials"), "Budget 2024"));
        }

        [Fact]
        public void DocumentDraggedOntoAnotherFolderIsMovedOnTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // Child returns IContent, and 2023 Accounts is a subfolder, so it is cast to IFolder.
            IFolder accounts = (IFolder)Steps.Child(Steps.TopFolder(workspace, "Financials"), "2023 Accounts");
            IContent letter = Steps.Child(accounts, "Audit Letter");
            // Selecting the workspace root puts the details view at root level, where the Legal
            // row is listed as a drop target.
            Steps.Select(workspace, workspace);
            // The event is built to match what a drag onto a folder row raises: Move, with the
            // dragged letter as the drop request and the Legal row as the target.
            ActionEventArgs move = new ActionEventArgs();
            move.Command = Lanvivio.Client.WSBClientV2.Common.Action.Move;
            move.IsWorkspaceMove = true;
            move.DropRequest = new DropRequest(new List<IBusinessObject> { letter });
            move.ContentItem = Steps.Row(client, "Legal");
            using (Steps.Watch())
            {
                // The event goes straight to the details view's action handler, with no real mouse
                // drag.
                Steps.Details(client, move);
            }
            // The move shows locally before Update sends it.
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Audit Letter"));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Audit Letter"));
        }

        [Fact]
        public void DeletedDocumentIsGoneFromTheServerAndUndeleteKeepsAnother()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            // When NewFolder opens the create-item dialog, Answer types the name and clicks
            // create.
            using (Steps.Watch().Answer<Lanvivio.Client.WSBClientV2.Common.NewItem.CreateItemView>(view =>
            {
                view.Controls.Find("newItemTextEdit", true)[0].Text = "Side Letters";
                ((Button)view.Controls.Find("createItemButton", true)[0]).PerformClick();
            }))
            {
                Steps.Select(legal, legal);
                Steps.Menu(client, CommandTypes.NewFolder);
            }
            // This first Update gives Side Letters a server copy for the delete and undelete below
            // to act on; legal is then re-read from the new workspace.
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            legal = Steps.TopFolder(workspace, "Legal");
            IContent nda = Steps.Child(legal, "NDA Template");
            IContent side = Steps.Child(legal, "Side Letters");

            // Both items are marked for deletion, and DoNotDelete then clears the mark on Side
            // Letters, so only NDA Template stays marked.
            Steps.Select(legal, nda);
            Steps.Menu(client, CommandTypes.Delete);
            Steps.Select(legal, side);
            Steps.Menu(client, CommandTypes.Delete);
            Steps.Select(legal, side);
            Steps.Menu(client, CommandTypes.DoNotDelete);
            Assert.True(nda.hasStatus(ChangeStatus.Deleted));
            Assert.False(side.hasStatus(ChangeStatus.Deleted));

            // View › Show items to be deleted, unticked, leaves the deleted document out of the
            // list; ticked again, it is listed.
            ToolStripMenuItem showDeleted = Steps.Item(client, CommandTypes.ShowItemsToBeDeleted);
            // The option is expected to start ticked; this test ticks it again at the end so that
            // holds next time.
            Assert.True(showDeleted.Checked);
            // The menu command toggles the tick, and choosing the tree folder again rebuilds the
            // list under the new setting.
            Steps.Menu(client, CommandTypes.ShowItemsToBeDeleted);
            Steps.Tree(client, "Legal");
            Assert.False(showDeleted.Checked);
            Assert.Null(Steps.Row(client, "NDA Template"));
            Assert.NotNull(Steps.Row(client, "Side Letters"));
            // The second toggle restores the ticked state the next run starts from.
            Steps.Menu(client, CommandTypes.ShowItemsToBeDeleted);
            Steps.Tree(client, "Legal");
            Assert.True(showDeleted.Checked);
            Assert.NotNull(Steps.Row(client, "NDA Template"));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            // The sent delete removes NDA Template on the server, while the undeleted folder
            // survives.
            Assert.Null(Steps.Child(Steps.TopFolder(workspace, "Legal"), "NDA Template"));
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Legal"), "Side Letters"));
        }

        [Fact]
        public void EffectiveDateSetInTheDetailsGridIsKeptByTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            IFolder terms = Steps.TopFolder(workspace, "Term Sheets");
            IContent terms1 = Steps.Child(terms, "Indicative Terms");
            // Selecting the folder fills the grid so Row can find the document's UI item; the
            // document itself is selected afterwards.
            Steps.Select(terms, terms);
            UIContentItem row = Steps.Row(client, "Indicative Terms");
            Steps.Select(terms, terms1);
            // The event matches what the grid raises when an effective date cell is edited on that
            // row.
            ActionEventArgs date = new ActionEventArgs();
            date.Command = Lanvivio.Client.WSBClientV2.Common.Action.UpdateEffectiveDate;
            date.ContentItem = row;
            date.EffectiveDate = new DateTime(2024, 6, 30);
            Assert.NotNull(date.ContentItem);
            // The workspace must answer Success here, or the date edit below is not expected to
            // take.
            Assert.Equal(Response.Success, workspace.IsEffectiveDateEnabled());
            using (Steps.Watch())
            {
                Steps.Details(client, date);
            }
            // EffectiveDate is nullable and may carry a time, so only its Date part is compared.
            Assert.Equal(new DateTime(2024, 6, 30), terms1.EffectiveDate.Value.Date);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.Equal(new DateTime(2024, 6, 30), Steps.Child(Steps.TopFolder(workspace, "Term Sheets"), "Indicative Terms").EffectiveDate.Value.Date);
        }

        [Fact]
        public void CopiedFolderIsPastedIntoAnotherFolderWithItsSubfoldersOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // With Financials selected in the tree, Copy takes that folder as the thing to paste.
            Steps.Tree(client, "Financials");
            Steps.Menu(client, CommandTypes.Copy);
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            Steps.Tree(client, "Legal");
            using (Steps.Watch())
            {
                // Paste with Legal selected puts the copy inside Legal.
                Steps.Menu(client, CommandTypes.Paste);
            }
            Assert.NotNull(Steps.Row(client, "Financials"));
            IFolder copy = (IFolder)Steps.Child(legal, "Financials");
            // The copy is expected to carry the subfolder 2023 Accounts but not the document
            // Budget Summary.
            Assert.NotNull(Steps.Child(copy, "2023 Accounts"));
            Assert.Null(Steps.Child(copy, "Budget Summary"));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            copy = (IFolder)Steps.Child(Steps.TopFolder(workspace, "Legal"), "Financials");
            Assert.NotNull(Steps.Child(copy, "2023 Accounts"));
            // The source folder keeps its subfolder, so this was a copy and not a move.
            Assert.NotNull(Steps.Child(Steps.TopFolder(workspace, "Financials"), "2023 Accounts"));
        }

        [Fact]
        public void ReplacedDocumentGetsTheChosenFileAsItsNewVersionOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // Audit Letter can sit in a top folder or one level below, since the move test above
            // carries it into Legal, so both levels are searched and First takes the first folder
            // holding it.
            IFolder folder = workspace.getTopLevelFolders().Concat(workspace.getTopLevelFolders().SelectMany(f => f.Children.OfType<IFolder>())).First(f => Steps.Child(f, "Audit Letter") != null);
            // The new file keeps the document's name but has a .csv extension, so the new
            // version's type differs from the old one.
            string file = Path.Combine(client.Folder.Path, "signed-" + Path.GetRandomFileName(), "Audit Letter.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // File.WriteAllText writes UTF-8 without a byte order mark, so the file is 13 + 19 =
            // 32 bytes, the size checked after Update.
            File.WriteAllText(file, "year,opinion\n2023,true and fair\n");
            Steps.Select(folder, folder);
            WorkspaceDetailsView details = (WorkspaceDetailsView)Steps.Field(client.Main, "workspaceDetailsView1");
            GridView grid = (GridView)Steps.Field(details, "detailGridView");
            // The grid row handle is the one whose row object is Audit Letter's UI item; Single
            // fails if there is none or more than one.
            int row = Enumerable.Range(0, grid.RowCount).Single(i => grid.GetRow(i) == Steps.Row(client, "Audit Letter"));
            grid.ClearSelection();
            grid.FocusedRowHandle = row;
            grid.SelectRow(row);
            Application.DoEvents();
            // The Replace item must be enabled for this selection before the call.
            Assert.True(((DevExpress.XtraBars.BarItem)Steps.Field(details, "replaceDocumentContextItem")).Enabled, "Replace document is disabled");
            using (Steps.Watch())
            using (Steps.ChooseFile(file))
            {
                // The choose-file scope supplies the CSV path to the file chooser this call opens.
                details.EditPubSettings(true);
                Application.DoEvents();
            }
            // The replacement is only staged here, marked Replaced.
            Assert.True(Steps.Child(folder, "Audit Letter").hasStatus(ChangeStatus.Replaced));

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            // The reloaded workspace is searched at both levels again, and Single requires exactly
            // one folder holding the document.
            IDocument replaced = (IDocument)workspace.getTopLevelFolders().Concat(workspace.getTopLevelFolders().SelectMany(f => f.Children.OfType<IFolder>())).Select(f => Steps.Child(f, "Audit Letter")).Single(c => c != null);
            // The version number is compared as the string "2".
            Assert.Equal("2", replaced.VersionNumber);
            Assert.Equal(new FileInfo(file).Length, replaced.Size);
            Assert.Equal("CSV File", replaced.DisplayType);
        }

        [Fact]
        public void UnindexedFolderIsKeptWithoutIndexAndIndexedAgainByTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // Legal is both the scope and the selection, so NewFolder creates Board Packs inside
            // it.
            Steps.Select(Steps.TopFolder(workspace, "Legal"), Steps.TopFolder(workspace, "Legal"));
            using (Steps.Watch().Answer<Lanvivio.Client.WSBClientV2.Common.NewItem.CreateItemView>(view =>
            {
                view.Controls.Find("newItemTextEdit", true)[0].Text = "Board Packs";
                ((Button)view.Controls.Find("createItemButton", true)[0]).PerformClick();
            }))
            {
                Steps.Menu(client, CommandTypes.NewFolder);
            }
            // Choosing Legal from the root level is the selection the index commands act on.
            Steps.Select(workspace, Steps.TopFolder(workspace, "Legal"));
            using (Steps.Watch())
            {
                // DoNotIndex clears the index of Legal and of everything under it.
                Steps.Menu(client, CommandTypes.DoNotIndexFolderandContents);
            }
            Assert.False(Steps.TopFolder(workspace, "Legal").Indexer.IsIndexed);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            Assert.False(legal.Indexer.IsIndexed);
            // An unindexed folder shows its bare name, and every child's index is the empty
            // string.
            Assert.Equal("Legal", legal.DisplayName);
            Assert.All(legal.Children, c => Assert.Equal(string.Empty, c.Indexer.Index));

            // Indexed again, the folder takes the number after the last indexed one, and its
            // documents and subfolder are numbered under it.
            Steps.Select(workspace, legal);
            using (Steps.Watch())
            {
                // Indexing is assigned locally at once; the assert below reads it before Update.
                Steps.Menu(client, CommandTypes.IndexFolderandContents);
            }
            Assert.Equal("2.0", Steps.TopFolder(workspace, "Legal").Indexer.Index);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            legal = Steps.TopFolder(workspace, "Legal");
            // After Update the index becomes part of the display name, giving "2.0 Legal".
            Assert.Equal("2.0 Legal", legal.DisplayName);
            // Documents and the Board Packs subfolder are numbered under the folder's "2." prefix.
            Assert.All(legal.Children.OfType<IDocument>(), d => Assert.StartsWith("2.", d.Indexer.Index));
            Assert.StartsWith("2.", Steps.Child(legal, "Board Packs").Indexer.Index);
        }

        /// <summary>
        /// Edit doc settings, opened twice on the same dialog: first an effective date and an
        /// owning group, then an owning person, each kept by the server after Update.
        /// </summary>
        [Fact]
        public void GroupAndThenPersonChosenAsOwnerInTheDocumentSettingsAreKeptByTheServer()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            IFolder terms = Steps.TopFolder(workspace, "Term Sheets");
            Steps.Select(terms, terms);
            ActionEventArgs settings = new ActionEventArgs();
            settings.Command = Lanvivio.Client.WSBClientV2.Common.Action.EditPublicationSettings;
            // The settings action carries the document's grid row as its data.
            settings.Data = new List<UIContentItem> { Steps.Row(client, "Indicative Terms") };
            // A Select with the same data first sets the details view's selection, which enables
            // the settings context item checked next.
            Steps.Details(client, new ActionEventArgs { Command = Lanvivio.Client.WSBClientV2.Common.Action.Select, Data = settings.Data });
            Assert.True(((DevExpress.XtraBars.BarItem)Steps.Field(Steps.Field(client.Main, "workspaceDetailsView1"), "editPubSettingsContextItem")).Enabled);
            // Answer sets the date, sets owner type to group and picks the first group, then
            // confirms with OK.
            using (Steps.Watch().Answer<DocumentSettingsView>(view =>
            {
                ((DevExpress.XtraEditors.DateEdit)Steps.Field(view, "effectiveDateEdit")).EditValue = new DateTime(2024, 9, 30);
                ((DevExpress.XtraEditors.ComboBoxEdit)Steps.Field(view, "OwnerTypeImageComboBoxEdit")).SelectedIndex = (int)DocumentOwnershipType.Group;
                ((DevExpress.XtraEditors.ComboBoxEdit)Steps.Field(view, "GroupOwnerImageComboEdit")).SelectedIndex = 0;
                ((Button)Steps.Field(view, "okButton")).PerformClick();
            }))
            {
                Steps.Details(client, settings);
            }
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            terms = Steps.TopFolder(workspace, "Term Sheets");
            IDocument terms1 = (IDocument)Steps.Child(terms, "Indicative Terms");
            Assert.Equal(DocumentOwnershipType.Group, terms1.OwnershipType);
            Assert.Equal("Lenders", terms1.OwningGroup.DisplayName);
            Assert.Equal(new DateTime(2024, 9, 30), terms1.EffectiveDate.Value.Date);

            // Update replaced the workspace, so the folder is selected again and the row
            // re-fetched, giving the action a row for the current item.
            Steps.Select(terms, terms);
            settings.Data = new List<UIContentItem> { Steps.Row(client, "Indicative Terms") };
            // What the dialog shows on opening is captured inside the callback and asserted after
            // it closes.
            string shown = null;
            using (Steps.Watch().Answer<DocumentSettingsView>(view =>
            {
                DevExpress.XtraEditors.ComboBoxEdit type = (DevExpress.XtraEditors.ComboBoxEdit)Steps.Field(view, "OwnerTypeImageComboBoxEdit");
                DevExpress.XtraEditors.ComboBoxEdit group = (DevExpress.XtraEditors.ComboBoxEdit)Steps.Field(view, "GroupOwnerImageComboEdit");
                // The captured text is built as type visible, type index, group visible, group
                // text, separated by spaces.
                shown = type.Visible + " " + type.SelectedIndex + " " + group.Visible + " " + group.Text;
                type.SelectedIndex = (int)DocumentOwnershipType.Person;
                ((DevExpress.XtraEditors.ComboBoxEdit)Steps.Field(view, "UserOwnerImageComboEdit")).SelectedIndex = 0;
                ((Button)Steps.Field(view, "okButton")).PerformClick();
            }))
            {
                Steps.Details(client, settings);
            }
            // Index 1 is the Group value set in the first pass, and the visible group combo shows
            // the saved group, so the dialog loads the saved ownership.
            Assert.Equal("True 1 True Lenders", shown);
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            terms1 = (IDocument)Steps.Child(Steps.TopFolder(workspace, "Term Sheets"), "Indicative Terms");
            Assert.Equal(DocumentOwnershipType.Person, terms1.OwnershipType);
            // The first user in the owner list is expected to be the signed-in user, matched by
            // email.
            Assert.Equal(SignedInClient.UserEmail, terms1.OwningUser.UserDetails.EmailId);
        }
    }
}
