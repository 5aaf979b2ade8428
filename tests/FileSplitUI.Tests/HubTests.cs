using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// What the context menu of the distributions list does with a posted distribution.
    /// </summary>
    [Collection("Platform")]
    public class HubTests
    {
        private readonly SignedInPlatform platform;

        public HubTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        /// <summary>Confirms the action and declines to open its log.</summary>
        private static DialogResult ConfirmButNoLog(string message)
        {
            return message.Contains(" log") ? DialogResult.Cancel : DialogResult.OK;
        }

        [Fact]
        public void RollingBackAPostingDeletesItsDocumentsFromTheWorkspace()
        {
            IDistribution posted = Screen.Post(platform, "Statements rolled back", "Elena", "Farid");
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher(ConfirmButNoLog))
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements rolled back");
                int before = platform.Server.Output.Length;

                Screen.ClickMenu(list, "rollbackDistribContextItem");

                Assert.Equal(DistributionStatus.ROLLED_BACK, posted.Status);
                Assert.Equal(2, Regex.Matches(platform.Server.Output.Substring(before), "POST /services/workspaces/documents \\[DELETE\\] -> 200").Count);
            }
        }

        [Fact]
        public void RenamingInTheListRenamesTheDistribution()
        {
            IDistribution created = Screen.SaveDraft(platform, "Statements to rename");
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements to rename");

                Screen.ClickMenu(list, "renameDistribContextItem");
                GridView grid = Screen.Grid(list);
                grid.SetRowCellValue(grid.FocusedRowHandle, grid.Columns["Name"], "  Statements renamed ");
                Application.DoEvents();

                Assert.Equal("Statements renamed", created.Name);
                Assert.Contains(list.Data, distribution => distribution.Name == "Statements renamed");
                Assert.DoesNotContain(list.Data, distribution => distribution.Name == "Statements to rename");
            }
        }

        [Fact]
        public void TheAlertStatusReportOfAPostingListsTheAlertOfEachDocument()
        {
            IDistribution posted = Screen.Post(platform, "Statements reported", "Ines", "Jonas");
            Fecilitator.Instance.CurrentDistribution = posted;

            using (MessageWatcher watcher = new MessageWatcher())
            using (DocumentAlertStatusReportView report = new DocumentAlertStatusReportView())
            {
                Application.DoEvents();

                Assert.False(report.isAlertDataNotFound);
                Assert.Equal(new[] { "Ines", "Jonas" }, report.Data.Select(row => Path.GetFileNameWithoutExtension(row.DocumentName)).Distinct().OrderBy(name => name).ToArray());
                Assert.All(report.Data, row => Assert.False(string.IsNullOrEmpty(row.AlertRecipientEmailId)));
                Assert.Empty(watcher.Messages);
                Assert.Contains("/workspaces/documents/alertsStatus", platform.Server.Output);
            }
        }
    }
}
