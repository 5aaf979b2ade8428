using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The distribution wizard run as the program shows it: a modal form whose steps hand the
    /// chosen files, the stage moves and the start of the posting to its presenter.
    /// </summary>
    [Collection("Platform")]
    public class WizardTests
    {
        private readonly SignedInPlatform platform;

        public WizardTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        private string StatementsPdf(string target)
        {
            return Screen.WritePdf(platform.Folder.Path,
                "Cover letter",
                Screen.Delimiter + "?Alice_URL?" + target.Replace("{group}", "8001") + "\nStatement for Alice",
                "Alice, page two",
                Screen.Delimiter + "?Bob_URL?" + target.Replace("{group}", "8002") + "\nStatement for Bob");
        }

        [Fact]
        public void APdfWithADelimiterLinePerRecipientIsSplitIntoOneDocumentEach()
        {
            string pdf = StatementsPdf("DONOTUPLOAD");
            Screen.CreateDistribution("Statements April", 2);

            using (MessageWatcher watcher = new MessageWatcher(DialogResult.No))
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    SimpleButton next = Screen.Find<SimpleButton>(wizard, "nextButton");
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Assert.True(next.Enabled, string.Join(" | ", watcher.Messages));
                    next.PerformClick();
                    next.PerformClick();

                    Assert.Equal(DistributionStage.Document, wizard.CurrentDistribution.Stage);
                    Assert.Equal(new[] { "Alice", "Bob" }, wizard.DistributionItems.Select(item => item.ModifiedFileName).ToArray());

                    next.PerformClick();

                    Assert.Equal(DistributionStage.Preview, wizard.CurrentDistribution.Stage);
                    PreviewControl preview = Screen.Find<PreviewControl>(wizard, "previewControl");
                    Assert.Equal(2, preview.Data.Count);
                    Assert.All(preview.Data, item => Assert.True(File.Exists(item.GeneratedFilePath), item.GeneratedFilePath));
                    Assert.NotNull(preview.PDFDocument);
                });
            }
        }

        [Fact]
        public void WithoutATemplateTheWizardDoesNotGoOn()
        {
            Screen.CreateDistribution("Statements without file", 2);

            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    Assert.False(Screen.Find<SimpleButton>(wizard, "nextButton").Enabled);
                });
            }
        }

        [Fact]
        public void StartingThePostingUploadsEachRecipientsDocumentWithItsGroupsPermissionAndAlertsTheGroup()
        {
            int before = platform.Server.Output.Length;
            IDistribution posted = Screen.Post(platform, "Statements posted", "Carmen", "Dmitri");

            Assert.Equal(DistributionStatus.Completed, posted.Status);
            Assert.All(posted.GetDistributionItems(), item => Assert.Equal(DistributionItemStatus.SUCCESS, item.Status));
            string server = platform.Server.Output.Substring(before);
            Assert.Matches("Document \\d+ Carmen in folder 2001 of workspace 101 permissioned to: 8001 SEE", server);
            Assert.Matches("Document \\d+ Dmitri in folder 2001 of workspace 101 permissioned to: 8002 SEE", server);
            Assert.Equal(2, Regex.Matches(server, "NEW_DOCUMENT_ALERT in workspace 101 on 1 document\\(s\\) to 1 group\\(s\\)").Count);
        }
    }
}
