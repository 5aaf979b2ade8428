using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.Utilities;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// View › ViewDistributions, the file split screen with the list of the user's distributions,
    /// on the workspace list and inside an exchange.
    /// </summary>
    [Collection("Client")]
    public class DistributionsListTests
    {
        private readonly SignedInClient client;

        public DistributionsListTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void ViewDistributionsListsTheSavedDistributionsWithTheirStatus()
        {
            int before = client.Server.Output.Length;
            Screen.Distributions(client, list => Screen.SaveDraft(client, list, "Statements June"));
            // The workspace list is refreshed from the server as the screen opens.
            Assert.Contains("/ILCGLServices/workspaces [GET]", client.Server.Output.Substring(before));

            client.Open("Project Atlas");
            Screen.Distributions(client, list =>
                Assert.Equal(DistributionStatus.DRAFT, Screen.Row(list, "Statements June").DistributionStatus));
        }

        /// <summary>
        /// Export in the details of a posting, with the Excel 97-2003 type chosen, writes the
        /// shown rows to that workbook.
        /// </summary>
        [Fact]
        public void TheDetailsOfAPostingExportToAnExcel97Workbook()
        {
            string book = Path.Combine(client.Folder.Path, "Details.xls");
            Screen.Distributions(client, list =>
            {
                Screen.Post(client, list, "Statements detailed", "Olga", "Pavel");
                Screen.Choose(list, "Statements detailed");
                DistributionDetailsView details = Screen.Find<DistributionDetailsView>(list.FindForm(), "distributionDetailsView1");
                using (ReportsExportTests.SaveAs(book, 1))
                {
                    Screen.Find<SimpleButton>(details, "ExportButton").PerformClick();
                }
            });
            using (FileStream stream = File.OpenRead(book))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "Olga", "Pavel" }, Enumerable.Range(1, sheet.LastRowNum).Select(r => sheet.GetRow(r).GetCell(0).StringCellValue));
            }
        }

        /// <summary>
        /// A details view that has been disposed no longer follows the list: the distribution
        /// chosen afterwards is shown only by the screen's own details view.
        /// </summary>
        [Fact]
        public void ADisposedDetailsViewNoLongerFollowsTheChosenDistribution()
        {
            DistributionDetailsView disposed = new DistributionDetailsView();
            disposed.Dispose();
            Screen.Distributions(client, list =>
            {
                Screen.SaveDraft(client, list, "Statements July");
                Screen.Choose(list, "Statements July");
            });
            Assert.Null(disposed.Data);
        }
    }
}
