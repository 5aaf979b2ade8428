using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;
using Resources = Lanvivio.Common.ILResources.ILResources;

[assembly: TestFramework("ClientFixture.LicensedStart", "Permissions.Tests")]
namespace Permissions.Tests
{
    /// <summary>
    /// Document details to and from a workbook, and the copy-document wizard that reads one: the
    /// spreadsheet library they go through is licensed from a file that is not shipped.
    /// </summary>
    [Collection("Client")]
    public class MetadataJobsTests
    {
        private static ImportScreen importScreen;

        private readonly SignedInClient client;

        public MetadataJobsTests(SignedInClient client)
        {
            this.client = client;
            if (importScreen == null)
            {
                // The import dialog hosts a WPF control, which Mono does not run; its presenter
                // is made once, as the main window makes the dialog, and answers every launch.
                importScreen = new ImportScreen();
                new ImportContentMetadataPresenter(importScreen, ImportObjectTypes.Documents);
            }
        }

        /// <summary>
        /// The import document and folder updates dialog: the file chosen and the messages shown.
        /// </summary>
        private sealed class ImportScreen : IImportContentMetadataView
        {
            public Action<ImportScreen> WhileShown;
            public List<string> Errors = new List<string>();
            public bool FinishEnabled;
            public bool Shown;

            public event EventHandler<EventArgs> ProcessAction;

            public bool ShowImportContentMetadataView()
            {
                Shown = true;
                Errors.Clear();
                WhileShown(this);
                return false;
            }

            public void Choose(string path)
            {
                SelectedFile = path;
                CurrentAction = ImportContentMetadatAction.SelectFile;
                ProcessAction(this, EventArgs.Empty);
            }

            public void Apply()
            {
                CurrentAction = ImportContentMetadatAction.ApplyChanges;
                ProcessAction(this, EventArgs.Empty);
            }

            public ImportContentMetadatAction CurrentAction { get; set; }
            public Control ParentForm { get { return null; } }
            public string ErrorMessage { set { Errors.Add(value); } }
            public ImportContentMetadataPresenter Presenter { get { return null; } }
            public void HideView() { }
            public bool EnableFinishButton { set { FinishEnabled = value; } }
            public string ErrorReportPath { set { } }
            public bool ShowError { set { } }
            public string SelectedFile { get; private set; }
            public bool ShowCompletionMessage() { return true; }
            public bool ViewInvokeRequired { get { return false; } }
            public bool ShowWaitWindow { get; set; }
            public object ViewInvoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
            public string StatusMessage { set { } }
            public string StatusMessageTitle { set { } }
            public int ProgressCompleted { set { } }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// A context command of the workspace tree for the workspace node, which is selected: its
        /// entry is enabled for the node, and is clicked.
        /// </summary>
        private void TreeCommand(AvailableActions action)
        {
            object view = Field(client.Main, "workspaceTreeView1");
            DevExpress.XtraTreeList.TreeList tree = (DevExpress.XtraTreeList.TreeList)Field(view, "workspaceTree");
            tree.FocusedNode = null;
            tree.FocusedNode = tree.Nodes.First();
            Application.DoEvents();
            ToolStripMenuItem item = ((Dictionary<AvailableActions, ToolStripMenuItem>)Field(view, "contextItems"))[action];
            Assert.True(SignedInClient.WaitFor(() => item.Enabled), action + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the tree's document-update import with the spreadsheet library licensed.
        /// </summary>
        private void ImportDocumentUpdates()
        {
            Aspose.LicenseFile.Licensed = true;
            try
            {
                TreeCommand(AvailableActions.ImportDocumentUpdates);
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }
        }

        /// <summary>
        /// The cell texts of a sheet's rows, as the spreadsheet shows them.
        /// </summary>
        private static string[][] Rows(string book, string sheetName)
        {
            using (FileStream stream = File.OpenRead(book))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(stream).GetSheet(sheetName);
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r) == null ? new string[0]
                    : Enumerable.Range(0, sheet.GetRow(r).LastCellNum).Select(c => Convert.ToString(sheet.GetRow(r).GetCell(c))).ToArray()).ToArray();
            }
        }

        private static IContent Budget(IWorkspace workspace)
        {
            return workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "Budget Summary");
        }

        private static string Region(IContent content)
        {
            return content.CustomFields.Single(v => v.CustomField.Label == "Region").FieldValue;
        }

        /// <summary>
        /// Export document and folder details to the file the user chooses, behind the
        /// spreadsheet licence check: the workbook holds the snapshot heading, the table header
        /// with the published field, and a row with the path, name and field value of each
        /// folder and document.
        /// </summary>
        [Fact]
        public void ExportOfDocumentDetailsWritesTheirRowsToTheWorkbook()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IContent budget = Budget(workspace);
            string book = Path.Combine(client.Folder.Path, "Document details.xlsx");

            DialogWatcher watcher = new DialogWatcher();
            Aspose.LicenseFile.Licensed = true;
            try
            {
                using (watcher)
                using (DialogWatcher.ChooseFile(book))
                {
                    TreeCommand(AvailableActions.ExportExchangeView);
                }
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }

            Assert.Empty(watcher.Messages);
            string[][] rows = Rows(book, "DALVIRIA Report");
            Assert.Equal(Resources.GetString("BulkImport_DocumentListSnapshot"), rows[0].Single());
            Assert.Equal(new[] { Resources.GetString("BulkImport_ExchangeName"), "Project Atlas" }, rows[2]);
            Assert.Equal(new[] { Resources.GetString("BulkImport_DocumentFolderId"), Resources.GetString("BulkImport_EntityType"), Resources.GetString("BulkImport_CompleteFolderPath"),
                Resources.GetString("BulkImport_CurrentDocFolderName"), Resources.GetString("BulkImport_NewDocFolderName"), "Region" }, rows[5].Take(6));
            string[] budgetRow = rows.Single(r => r.Length > 0 && r[0] == budget.CurrentID);
            Assert.Equal(new[] { "Financials", budget.Name, string.Empty, Region(budget) }, budgetRow.Skip(2).Take(4));
            Assert.Contains(rows, r => r.Length > 3 && r[3] == "Legal");
        }

        /// <summary>
        /// Import document and folder updates from a workbook in the export's shape, behind the
        /// spreadsheet licence check: the workbook is read and validated, Apply commits the new
        /// name and field value of the document, and Update sends them to the server.
        /// </summary>
        [Fact]
        public void ImportOfDocumentUpdatesRenamesTheDocumentAndSetsItsValue()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            Func<IContent> letter = () => ((IFolder)workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "2023 Accounts")).Children.Single(c => c.CurrentID == "3002");
            string name = letter().Name;
            string book = Path.Combine(client.Folder.Path, "Document updates.xlsx");
            WriteDocumentUpdates(book, name, name + " (signed)");
            importScreen.Shown = false;
            bool finishEnabled = true;
            List<string> errors = null;
            importScreen.WhileShown = s =>
            {
                s.Choose(book);
                finishEnabled = s.FinishEnabled;
                errors = s.Errors.ToList();
                s.Apply();
            };

            ImportDocumentUpdates();

            Assert.True(importScreen.Shown);
            Assert.Empty(errors);
            Assert.True(finishEnabled);
            Assert.Empty(importScreen.Errors);
            Assert.Equal(name + " (signed)", letter().Name);
            Assert.Equal(SyncJobStatus.Completed, PermissionJobsTests.Update(client, workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Equal(name + " (signed)", letter().Name);
            Assert.Equal("LATAM", Region(letter()));
        }

        /// <summary>
        /// Writes a workbook in the export's shape that renames document 3002 from name to
        /// newName and sets its Region to LATAM.
        /// </summary>
        private static void WriteDocumentUpdates(string book, string name, string newName)
        {
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("DALVIRIA Report");
                string[][] rows =
                {
                    new[] { Resources.GetString("BulkImport_DocumentFolderId"), Resources.GetString("BulkImport_EntityType"), Resources.GetString("BulkImport_CompleteFolderPath"),
                        Resources.GetString("BulkImport_CurrentDocFolderName"), Resources.GetString("BulkImport_NewDocFolderName"), "Region" },
                    new[] { "3002", "Document", "Financials\\2023 Accounts", name, newName, "LATAM" }
                };
                for (int r = 0; r < rows.Length; r++)
                {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        row.CreateCell(c).SetCellValue(rows[r][c]);
                    }
                }
                using (FileStream stream = File.Create(book))
                {
                    workbook.Write(stream);
                }
            }
        }

        /// <summary>
        /// A workbook that cannot be loaded, chosen after one that could, leaves nothing to apply:
        /// Finish is off and Apply does not commit the earlier workbook's updates.
        /// </summary>
        [Fact]
        public void ApplyAfterAWorkbookThatFailsToLoadCommitsNothing()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            Func<IContent> letter = () => ((IFolder)workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "2023 Accounts")).Children.Single(c => c.CurrentID == "3002");
            string name = letter().Name;
            string book = Path.Combine(client.Folder.Path, "Draft updates.xlsx");
            string empty = Path.Combine(client.Folder.Path, "Empty updates.xlsx");
            WriteDocumentUpdates(book, name, name + " (draft)");
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            using (FileStream stream = File.Create(empty))
            {
                workbook.CreateSheet("DALVIRIA Report");
                workbook.Write(stream);
            }
            bool loaded = false;
            bool finishEnabled = true;
            List<string> errors = null;
            importScreen.WhileShown = s =>
            {
                s.Choose(book);
                loaded = s.FinishEnabled;
                s.Choose(empty);
                finishEnabled = s.FinishEnabled;
                errors = s.Errors.ToList();
                s.Apply();
            };

            ImportDocumentUpdates();

            Assert.True(loaded);
            Assert.NotEmpty(errors);
            Assert.False(finishEnabled);
            Assert.Equal(name, letter().Name);
        }

        /// <summary>
        /// Action › Copy documents, from the workspace list, behind the spreadsheet licence
        /// check: the wizard takes the document to copy and a workbook of workspace ids, folder
        /// paths and a field value, matches its columns, reviews each row with the server (both
        /// folders found) and imports: the document reaches the first folder as an upload and the
        /// second as a copy of it, and both are on the server with the field value.
        /// </summary>
        [Fact]
        public void CopyDocumentWizardCopiesTheDocumentToEachFolderOfTheWorkbook()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            string letter = Path.Combine(client.Folder.Path, "Engagement letter.txt");
            File.WriteAllText(letter, "Engagement terms for the Atlas sale");
            string book = Path.Combine(client.Folder.Path, "Copy targets.xlsx");
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Targets");
                string[][] rows = { new[] { "Exchange Id", "Folder Path", "Region" }, new[] { "101", "Financials", "APAC" }, new[] { "101", "Legal", "APAC" } };
                for (int r = 0; r < rows.Length; r++)
                {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        row.CreateCell(c).SetCellValue(rows[r][c]);
                    }
                }
                using (FileStream stream = File.Create(book))
                {
                    workbook.Write(stream);
                }
            }

            object menu = Field(client.Main, "menuView1");
            ToolStripMenuItem copy = ((Dictionary<CommandTypes, ToolStripMenuItem>)Field(menu, "menuItems"))[CommandTypes.CopyDocumentWizard];
            Assert.True(SignedInClient.WaitFor(() => copy.Enabled));
            Exception failure = null;
            UIReviewResult[] reviewed = null;
            DialogWatcher watcher = new DialogWatcher().Answer<UploadDocumentWizardView>(wizard =>
            {
                try
                {
                    Button next = wizard.Controls.Find("nextButton", true).OfType<Button>().Single();
                    Button import = wizard.Controls.Find("importButton", true).OfType<Button>().Single();
                    foreach (string file in new[] { letter, book })
                    {
                        Control search = ((Control)wizard.CurrentTab).Controls.Find("editbtnSearch", true)[0];
                        using (DialogWatcher.ChooseFile(file))
                        {
                            search.Controls.OfType<Button>().Single().PerformClick();
                        }
                        Assert.True(SignedInClient.WaitFor(() => next.Enabled), file + " is not taken");
                        next.PerformClick();
                    }
                    Assert.True(SignedInClient.WaitFor(() => next.Enabled), "the columns are not matched");
                    next.PerformClick();
                    Assert.True(SignedInClient.WaitFor(() => import.Enabled), "no row is found");
                    reviewed = ((ReviewResultsView)wizard.CurrentTab).ReviewResults;
                    import.PerformClick();
                }
                catch (Exception ex)
                {
                    failure = ex;
                    wizard.Close();
                }
            });
            Aspose.LicenseFile.Licensed = true;
            try
            {
                using (watcher)
                {
                    copy.PerformClick();
                    Application.DoEvents();
                }
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }

            Assert.Null(failure);
            Assert.Empty(watcher.Messages);
            Assert.Equal(new[] { "Financials", "Legal" }, reviewed.Select(r => r.FolderPath));
            Assert.All(reviewed, r => Assert.True(r.Result, r.Comment));
            Assert.True(SignedInClient.WaitFor(() => client.Server.Output.Contains("copied from document")), client.Server.Output);
            string uploaded = System.Text.RegularExpressions.Regex.Match(client.Server.Output, "Document (\\d+) Engagement letter in folder 2001 of workspace 101 ").Groups[1].Value;
            Assert.Contains("Engagement letter in folder 2003 of workspace 101 copied from document " + uploaded + " of workspace 101", client.Server.Output);
            // The copies' update job ends a moment after the server holds them, and it reads the
            // workspace too; the workspace is read again until it shows both.
            Assert.True(SignedInClient.WaitFor(() => workspace.RetrieveWorkspaceFromServer() == Response.Success
                && new[] { "Financials", "Legal" }.All(folder => (workspace.getTopLevelFolders() ?? new IFolder[0]).Where(f => f.Name == folder).SelectMany(f => f.Children ?? new IContent[0])
                    .Any(c => c.Name == "Engagement letter" && Region(c) == "APAC"))), client.Server.Output);
        }

        /// <summary>
        /// Action › Copy documents, from the workspace list: the wizard's import step licenses
        /// the spreadsheet library as the wizard is made; without the licence file that fails,
        /// so the wizard never opens and nothing is copied.
        /// </summary>
        [Fact]
        public void CopyDocumentWizardStopsAtTheSpreadsheetLicence()
        {
            object menu = Field(client.Main, "menuView1");
            Dictionary<CommandTypes, ToolStripMenuItem> items = (Dictionary<CommandTypes, ToolStripMenuItem>)Field(menu, "menuItems");
            items[CommandTypes.RefreshWorkspaceList].PerformClick();
            Application.DoEvents();
            int before = client.Server.Output.Length;

            // The tray's watch tells the menus that the user is online, which enables the entry.
            ToolStripMenuItem copy = items[CommandTypes.CopyDocumentWizard];
            Assert.True(SignedInClient.WaitFor(() => copy.Enabled));
            Exception stopped = Record.Exception(() => copy.PerformClick());
            Application.DoEvents();

            FileNotFoundException refused = Assert.IsType<FileNotFoundException>(stopped is TargetInvocationException ? stopped.InnerException : stopped);
            Assert.Contains("Aspose.Total.lic", refused.Message);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is UploadDocumentWizardView);
            Assert.DoesNotContain("copyDocuments", client.Server.Output.Substring(before));
        }
    }
}
