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
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The distribution wizard the program opens from the list: its steps hand the chosen files,
    /// the stage moves and the start of the posting to its presenter.
    /// </summary>
    [Collection("Client")]
    public class WizardTests
    {
        private readonly SignedInClient client;

        public WizardTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void EditingADraftSplitsItsPdfIntoOneDocumentPerRecipientAndSavesIt()
        {
            string pdf = Screen.WritePdf(client.Folder.Path,
                "Cover letter",
                Screen.Delimiter + "?Alice_URL?DONOTUPLOAD\nStatement for Alice",
                "Alice, page two",
                Screen.Delimiter + "?Bob_URL?DONOTUPLOAD\nStatement for Bob");
            Screen.Distributions(client, list =>
            {
                Screen.SaveDraft(client, list, "Statements April");

                using (MessageWatcher watcher = new MessageWatcher(DialogResult.No))
                {
                    Screen.Edit(list, "Statements April", wizard =>
                    {
                        wizard.CurrentTemplateFile.FilePath = pdf;
                        Screen.Next(wizard, DistributionStage.Data);
                        Screen.Next(wizard, DistributionStage.Document);
                        Assert.Equal(new[] { "Alice", "Bob" }, wizard.DistributionItems.Select(item => item.ModifiedFileName).ToArray());
                        Screen.Next(wizard, DistributionStage.Preview);
                        PreviewControl preview = Screen.Find<PreviewControl>(wizard, "previewControl");
                        Assert.Equal(2, preview.Data.Count);
                        Assert.All(preview.Data, item => Assert.True(File.Exists(item.GeneratedFilePath), item.GeneratedFilePath));
                        Assert.NotNull(preview.PDFDocument);

                        Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                    });
                }

                Assert.Equal(DistributionStage.Preview, Screen.Row(list, "Statements April").Stage);
            });
        }

        [Fact]
        public void WithoutATemplateTheWizardDoesNotGoOn()
        {
            Screen.Distributions(client, list =>
                Screen.Create(list, "Statements without file", 2, wizard =>
                {
                    Assert.False(Screen.Find<SimpleButton>(wizard, "nextButton").Enabled);
                    Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                }));
        }

        [Fact]
        public void StartingThePostingUploadsEachRecipientsDocumentWithItsGroupsPermissionAndAlertsTheGroup()
        {
            int before = client.Server.Output.Length;
            Screen.Distributions(client, list =>
            {
                IDistribution posted = Screen.Post(client, list, "Statements posted", "Carmen", "Dmitri");

                Assert.Equal(DistributionStatus.Completed, Screen.Row(list, "Statements posted").DistributionStatus);
                Assert.All(posted.GetDistributionItems(), item => Assert.Equal(DistributionItemStatus.SUCCESS, item.Status));
            });
            string server = client.Server.Output.Substring(before);
            Assert.Matches("Document \\d+ Carmen in folder 2001 of workspace 101 permissioned to: 8001 SEE", server);
            Assert.Matches("Document \\d+ Dmitri in folder 2001 of workspace 101 permissioned to: 8002 SEE", server);
            Assert.Equal(2, Regex.Matches(server, "NEW_DOCUMENT_ALERT in workspace 101 on 1 document\\(s\\) to 1 group\\(s\\)").Count);
        }
    }
}
