using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Correcting one recipient's document in the dialog the corrections view of the wizard opens.
    /// </summary>
    [Collection("Client")]
    public class EditItemTests
    {
        private readonly SignedInClient client;

        public EditItemTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void SavingTheEditDialogRenamesTheRecipientsDocument()
        {
            string pdf = Screen.WritePdf(client.Folder.Path, Screen.Delimiter + "?Olga_URL?DONOTUPLOAD\nStatement for Olga");
            Screen.Distributions(client, list =>
            {
                Screen.SaveDraft(client, list, "Statements corrected");

                using (MessageWatcher watcher = new MessageWatcher())
                {
                    Screen.Edit(list, "Statements corrected", wizard =>
                    {
                        wizard.CurrentTemplateFile.FilePath = pdf;
                        Screen.Next(wizard, DistributionStage.Data);
                        Screen.Next(wizard, DistributionStage.Document);
                        CorrectionsControl corrections = Screen.Find<CorrectionsControl>(wizard, "correctionsView1");
                        GridView grid = (GridView)typeof(CorrectionsControl).GetField("distribItemsGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(corrections);
                        grid.FocusedRowHandle = 0;
                        grid.SelectRow(0);

                        using (Screen.When<EditDistributionItem>(edit =>
                        {
                            edit.CurrentItem.FileName = "Olga corrected";
                            Screen.Find<SimpleButton>(edit, "saveButton").PerformClick();
                        }))
                        {
                            Screen.Find<SimpleButton>(corrections, "EditButton").PerformClick();
                        }

                        Assert.Equal("Olga corrected", Fecilitator.Instance.CurrentDistribution.GetDistributionItems()[0].FileName);
                        Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                    });
                    Assert.Empty(watcher.Messages);
                }
            });
        }
    }
}
