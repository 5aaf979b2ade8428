using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;
using Resources = Lanvivio.Common.ILResources.ILResources;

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
        /// A context command of the workspace tree, raised as the tree raises it for the
        /// workspace node.
        /// </summary>
        private void TreeCommand(Lanvivio.Client.WSBClientV2.Common.Action command)
        {
            object view = Field(client.Main, "workspaceTreeView1");
            ActionEventArgs action = new ActionEventArgs();
            action.Command = command;
            Delegate handler = (Delegate)view.GetType().GetField("ProcessAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            handler.DynamicInvoke(view, action);
            Application.DoEvents();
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
        /// Export document and folder details to the file the user chooses: the rows are gathered, but the workbook is made by
        /// the spreadsheet library, which refuses without its licence: the export failure is
        /// shown and no workbook is written.
        /// </summary>
        [Fact]
        public void ExportOfDocumentDetailsStopsAtTheSpreadsheetLicence()
        {
            client.Open("Project Atlas");
            string[] before = Directory.GetFiles(client.Folder.Path, "*.xls*", SearchOption.AllDirectories);

            DialogWatcher watcher = new DialogWatcher();
            using (watcher)
            using (DialogWatcher.ChooseFile(Path.Combine(client.Folder.Path, "Document details.xlsx")))
            {
                TreeCommand(Lanvivio.Client.WSBClientV2.Common.Action.ExportDocMetadata);
            }

            Assert.Equal(new[] { Resources.GetString("BulkImport_ExportReportFailedTitle") + ": " + Resources.GetString("BulkImport_ExportFailed") }, watcher.Messages);
            Exception refused = Assert.Throws<TypeInitializationException>(() => ExcelHelper.ExcelHelper.CreateXLSXFile(null, new List<string>(), "Report"));
            Assert.Contains("Aspose.Total.lic", refused.InnerException.Message);
            Assert.Equal(before, Directory.GetFiles(client.Folder.Path, "*.xls*", SearchOption.AllDirectories));
        }

        /// <summary>
        /// Import document and folder updates from a workbook in the export's shape: the workbook
        /// is read through the spreadsheet library, which refuses without its licence, so the
        /// file cannot be loaded, Apply stays off and the document keeps its name and values.
        /// </summary>
        [Fact]
        public void ImportOfDocumentUpdatesStopsAtTheSpreadsheetLicence()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            string regionBefore = Region(Budget(workspace));
            string book = Path.Combine(client.Folder.Path, "Document updates.xlsx");
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("DALVIRIA Report");
                string[][] rows =
                {
                    new[] { Resources.GetString("BulkImport_DocumentFolderId"), Resources.GetString("BulkImport_EntityType"), Resources.GetString("BulkImport_CompleteFolderPath"),
                        Resources.GetString("BulkImport_CurrentDocFolderName"), Resources.GetString("BulkImport_NewDocFolderName"), "Region" },
                    new[] { "3001", "Document", "Financials", "Budget Summary", "Budget Summary 2024", "LATAM" }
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

            TreeCommand(Lanvivio.Client.WSBClientV2.Common.Action.ImportDocMetadata);

            Assert.True(importScreen.Shown);
            Assert.Equal(new[] { Resources.GetString("FileSplit_DataFileUnableToLoad") }, errors);
            Assert.False(finishEnabled);
            Exception refused = Assert.Throws<TypeInitializationException>(() => ExcelHelper.ExcelHelper.IsFilePasswordProtected(book));
            Assert.Contains("Aspose.Total.lic", refused.InnerException.Message);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Equal(regionBefore, Region(Budget(workspace)));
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

            // The tray's watch tells the menus that the user is online, which enables the entry.
            ToolStripMenuItem copy = items[CommandTypes.CopyDocumentWizard];
            Assert.True(SignedInClient.WaitFor(() => copy.Enabled));
            Exception stopped = Record.Exception(() => copy.PerformClick());
            Application.DoEvents();

            FileNotFoundException refused = Assert.IsType<FileNotFoundException>(stopped is TargetInvocationException ? stopped.InnerException : stopped);
            Assert.Contains("Aspose.Total.lic", refused.Message);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is UploadDocumentWizardView);
            Assert.DoesNotContain("copyDocuments", client.Server.Output);
        }
    }
}
