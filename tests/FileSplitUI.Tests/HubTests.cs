/*
 * Tests the list's context menu on distributions in posted, rolled back, interrupted and draft
 * states. Each test builds its distribution through Screen helpers inside Screen.Distributions,
 * then acts through ClickMenu. It then checks the row's status, whether the menu item is still
 * offered, and the server output after a length taken just before the action. The
 * interrupted-posting theory fakes a stopped run in two steps. It posts some of the documents
 * under another name, then rewrites the stored draft's status to Processing by reflection.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// What the context menu of the distributions list offers and does in the states a posting,
    /// a rollback and a draft leave a distribution in.
    /// </summary>
    [Collection("Client")]
    public class HubTests
    {
        private readonly SignedInClient client;

        public HubTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>Confirms the action and declines to open its log.</summary>
        private static DialogResult ConfirmButNoLog(string message)
        {
            // The leading space matters. A text containing " log" gets Cancel and every other text
            // gets OK, so a word such as "catalog" does not trigger Cancel.
            return message.Contains(" log") ? DialogResult.Cancel : DialogResult.OK;
        }

        [Fact]
        public void RollingBackAPostingDeletesItsDocumentsFromTheWorkspace()
        {
            int before = 0;
            Screen.Distributions(client, list =>
            {
                Screen.Post(client, list, "Statements rolled back", "Elena", "Farid");
                Screen.Choose(list, "Statements rolled back");
                // Taken after posting, so the DELETE count below covers only the rollback.
                before = client.Server.Output.Length;

                using (MessageWatcher watcher = new MessageWatcher(ConfirmButNoLog))
                {
                    Screen.ClickMenu(list, "rollbackDistribContextItem");
                    Assert.Contains(watcher.Messages, message => message.Contains("Rollback completed"));
                }

                Assert.Equal(DistributionStatus.ROLLED_BACK, Screen.Row(list, "Statements rolled back").DistributionStatus);
                // A rolled-back distribution is no longer offered for rollback.
                Assert.False(Screen.Offered(list, "rollbackDistribContextItem"));
            });
            // One DELETE per posted document, and the posting had two recipients.
            Assert.Equal(2, Regex.Matches(client.Server.Output.Substring(before), "POST /services/workspaces/documents \\[DELETE\\] -> 200").Count);
        }

        /// <summary>
        /// A posting whose run stopped (the client closed while it ran) is stored as Processing;
        /// resuming it posts the documents the run had not posted, alerts each document once and
        /// completes it. The run stopped after its first document, or after its last one before
        /// the alerts went.
        /// </summary>
        [Theory]
        [InlineData("Statements interrupted", "Gita", "Hugo", 1)]
        [InlineData("Statements interrupted before alerts", "Ivan", "Jules", 2)]
        public void ResumingAnInterruptedPostingPostsTheRestAlertsEachDocumentOnceAndCompletesIt(string name, string first, string second, int postedBeforeStop)
        {
            // The PDF holds one statement for each of the two names.
            string pdf = Screen.StatementsPdf(client, "SAT", new[] { first, second });
            int before = 0;
            Screen.Distributions(client, list =>
            {
                client.ClientManager.GetWorkspaces();
                IDistribution posting;
                // Every prompt raised while the draft is built is answered No.
                using (MessageWatcher watcher = new MessageWatcher(DialogResult.No))
                {
                    posting = Screen.Create(list, name, 2, wizard =>
                    {
                        wizard.CurrentTemplateFile.FilePath = pdf;
                        Screen.Next(wizard, DistributionStage.Data);
                        Screen.Next(wizard, DistributionStage.Document);
                        Screen.Next(wizard, DistributionStage.Preview);
                        Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                    });
                }
                // The run stores the posting as Processing before it uploads anything; here it
                // stopped once it had posted the first document, or both, before any alert went (a
                // posting of those statements alone, with no alert, puts the same documents there).
                Screen.Post(client, list, name + " posted part", "SAF", new[] { first, second }.Take(postedBeforeStop));
                // The draft is fetched from the object registry by id. Its Status is set through
                // reflection and it is saved again, so it is stored as Processing.
                AbstractBusinessObject stored = ObjectRegistry.getInstance().find(posting.Id);
                stored.GetType().GetProperty("Status").SetValue(stored, DistributionStatus.Processing);
                stored.GetType().GetMethod("SaveAsDraft").Invoke(stored, new object[] { false });
                // The list is told to refresh its posting rows, so the chosen row reflects the
                // rewritten status.
                list.CurrentAction = Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.RefreshPostingList;
                Screen.Choose(list, name);
                // Taken just before the resume, so the alert count at the end covers only what the
                // resume sends.
                before = client.Server.Output.Length;

                using (MessageWatcher watcher = new MessageWatcher())
                {
                    Screen.ClickMenu(list, "resumePostingExecutionContextItem");
                }

                Assert.Equal(DistributionStatus.Completed, Screen.Row(list, name).DistributionStatus);
                // Once completed, the posting is no longer offered for resuming.
                Assert.False(Screen.Offered(list, "resumePostingExecutionContextItem"));
                Screen.Choose(list, name);
                using (MessageWatcher watcher = new MessageWatcher())
                using (Screen.When<DocumentAlertStatusReportView>(report =>
                {
                    // Distinct and OrderBy compare the set of documents however many alert rows
                    // each has. The first name sorts before the second in both cases of the
                    // theory.
                    Assert.Equal(new[] { first, second }, report.Data.Select(row => Path.GetFileNameWithoutExtension(row.DocumentName)).Distinct().OrderBy(document => document).ToArray());
                    // Each document and recipient pair must appear once. A document alerted twice
                    // to the same address would make the distinct count smaller than the row
                    // count.
                    Assert.Equal(report.Data.Count(), report.Data.Select(row => row.DocumentName + " " + row.AlertRecipientEmailId).Distinct().Count());
                    report.Close();
                }))
                {
                    Screen.ClickMenu(list, "alertStatusReportContextItem");
                    // No message box comes up, because the report view opens instead.
                    Assert.Empty(watcher.Messages);
                }
            });
            // Each document is on the stand-in once, and each got one alert.
            Assert.Single(Regex.Matches(client.Server.Output, "Document \\d+ " + first + " in folder 2001 of workspace 101 permissioned to: 8001 SEE"));
            Assert.Single(Regex.Matches(client.Server.Output, "Document \\d+ " + second + " in folder 2001 of workspace 101 permissioned to: 8002 SEE"));
            // Counted from the offset: two alerts, one per document, all from the resume, since
            // the partial posting sent none.
            Assert.Equal(2, Regex.Matches(client.Server.Output.Substring(before), "Alert \\d+ NEW_DOCUMENT_ALERT in workspace 101 on 1 document").Count);
        }

        [Fact]
        public void RenamingInTheListRenamesTheDistribution()
        {
            Screen.Distributions(client, list =>
            {
                IDistribution created = Screen.SaveDraft(client, list, "Statements to rename");
                Screen.Choose(list, "Statements to rename");

                Screen.ClickMenu(list, "renameDistribContextItem");
                GridView grid = Screen.Grid(list);
                // The name is typed with spaces around it, and the assertion below shows they are
                // trimmed when stored.
                grid.SetRowCellValue(grid.FocusedRowHandle, grid.Columns["Name"], "  Statements renamed ");
                // Lets the grid's pending handling of the changed value run before the name is
                // read.
                Application.DoEvents();

                Assert.Equal("Statements renamed", created.Name);
                Assert.Contains(list.Data, distribution => distribution.Name == "Statements renamed");
                Assert.DoesNotContain(list.Data, distribution => distribution.Name == "Statements to rename");
            });
        }

        /// <summary>
        /// The report lists the alert of each document, and Export writes its rows to the
        /// workbook the user names.
        /// </summary>
        [Fact]
        public void TheAlertStatusReportOfAPostingListsTheAlertOfEachDocument()
        {
            // The workbook path is handed to the save dialog through ReportsExportTests.SaveAs.
            string book = Path.Combine(client.Folder.Path, "Alert status.xlsx");
            string[] shown = null;
            Screen.Distributions(client, list =>
            {
                Screen.Post(client, list, "Statements reported", "Ines", "Jonas");
                Screen.Choose(list, "Statements reported");

                using (MessageWatcher watcher = new MessageWatcher())
                using (Screen.When<DocumentAlertStatusReportView>(report =>
                {
                    Assert.Equal(new[] { "Ines", "Jonas" }, report.Data.Select(row => Path.GetFileNameWithoutExtension(row.DocumentName)).Distinct().OrderBy(name => name).ToArray());
                    Assert.All(report.Data, row => Assert.False(string.IsNullOrEmpty(row.AlertRecipientEmailId)));
                    // Rows are captured as "document|address" so the exported sheet can be matched
                    // against them after the view closes.
                    shown = report.Data.Select(row => row.DocumentName + "|" + row.AlertRecipientEmailId).ToArray();
                    SimpleButton export = Screen.Find<SimpleButton>(report, "ExportButton");
                    Assert.True(export.Enabled);
                    using (ReportsExportTests.SaveAs(book))
                    {
                        export.PerformClick();
                    }
                    report.Close();
                }))
                {
                    Screen.ClickMenu(list, "alertStatusReportContextItem");
                    Assert.Empty(watcher.Messages);
                }
            });
            // The report's rows were fetched through this server route.
            Assert.Contains("/workspaces/documents/alertsStatus", client.Server.Output);
            using (FileStream stream = File.OpenRead(book))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(stream).GetSheetAt(0);
                // LastRowNum is zero-based and row 0 is skipped as the header, so it equals the
                // number of data rows. For example, two exported rows give LastRowNum 2.
                Assert.Equal(shown.Length, sheet.LastRowNum);
                // Each shown row must match some sheet row that holds both its document name and
                // its address as cell strings. Intersect drops duplicates, so a count of 2 means
                // both were found.
                Assert.All(shown, row => Assert.Contains(Enumerable.Range(1, sheet.LastRowNum), r =>
                    sheet.GetRow(r).Cells.Select(c => c.StringCellValue).Intersect(row.Split('|')).Count() == 2));
            }
        }
    }
}
