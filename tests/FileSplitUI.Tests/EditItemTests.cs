/*
 * Runs a statements PDF of two recipients (SAT) through the wizard. From the corrections view it
 * opens the edit dialog for each of the first two rows: it changes the first row's file name and
 * group, cancels on the second row, then posts. The wizard pages are stepped in the order Data,
 * Document, Preview. The edit button acts on the grid's chosen row, so focus and selection are
 * both set before each click. The server output after the recorded length must then show the
 * corrected name with the chosen group's permission.
 */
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
        public void TheEditDialogShowsTheItemAndTheNameAndGroupChosenThereArePosted()
        {
            string pdf = Screen.StatementsPdf(client, "SAT", new[] { "Olga", "Pavel" });
            int before = client.Server.Output.Length;
            Screen.Distributions(client, list =>
            {
                // The workspaces are loaded before the wizard runs, as in the other tests here
                // that post through Screen.Create.
                client.ClientManager.GetWorkspaces();
                // The update log offered at the end of the posting is closed without opening it.
                using (MessageWatcher watcher = new MessageWatcher(DialogResult.Cancel))
                {
                    Screen.Create(list, "Statements corrected", 2, wizard =>
                    {
                        wizard.CurrentTemplateFile.FilePath = pdf;
                        Screen.Next(wizard, DistributionStage.Data);
                        Screen.Next(wizard, DistributionStage.Document);
                        CorrectionsControl corrections = Screen.Find<CorrectionsControl>(wizard, "correctionsView1");
                        // The grid view is a private field of CorrectionsControl, read by
                        // reflection. If that field is renamed, GetField returns null and this
                        // line throws.
                        GridView grid = (GridView)typeof(CorrectionsControl).GetField("distribItemsGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(corrections);
                        // Row 0 holds the first recipient, as the file name shown in the dialog
                        // confirms below.
                        grid.FocusedRowHandle = 0;
                        grid.SelectRow(0);
                        SimpleButton edit = Screen.Find<SimpleButton>(corrections, "EditButton");
                        Assert.True(edit.Enabled);

                        using (Screen.When<EditDistributionItem>(dialog =>
                        {
                            TextEdit fileName = Screen.Find<TextEdit>(dialog, "FileNameTextEdit");
                            ComboBoxEdit group = Screen.Find<ComboBoxEdit>(dialog, "GroupNameLookUpEdit");
                            Assert.Equal("Olga", fileName.Text);
                            Assert.Equal("Financials", Screen.Find<TextEdit>(dialog, "FolderNameTextEdit").Text);
                            Assert.Equal("Deal Team", group.Text);
                            fileName.Text = "Olga corrected";
                            // The group is chosen by the index of its exact text, so the saved
                            // group is the one named.
                            group.SelectedIndex = group.FindStringExact("Bidder A");
                            Screen.Find<SimpleButton>(dialog, "saveButton").PerformClick();
                        }))
                        {
                            edit.PerformClick();
                        }

                        // The dialog, opened again for the next item, shows that item.
                        grid.FocusedRowHandle = 1;
                        grid.SelectRow(1);
                        // Opening the dialog again on row 1 shows it takes the new item's values,
                        // not the first item's. Cancelling leaves that item unchanged.
                        using (Screen.When<EditDistributionItem>(dialog =>
                        {
                            Assert.Equal("Pavel", Screen.Find<TextEdit>(dialog, "FileNameTextEdit").Text);
                            Screen.Find<SimpleButton>(dialog, "cancelButton").PerformClick();
                        }))
                        {
                            edit.PerformClick();
                        }

                        Screen.Next(wizard, DistributionStage.Preview);
                        Screen.Find<SimpleButton>(wizard, "startDistributionButton").PerformClick();
                    });
                    // Only one message is expected, the update-log offer, which Cancel declines.
                    // Any other message raises the count and is printed in the failure text.
                    Assert.True(watcher.Messages.Count == 1, string.Join(" | ", watcher.Messages));
                }
            });
            // The corrected name must appear with the permission entry of the group chosen in the
            // dialog.
            Assert.Matches("Document \\d+ Olga corrected in folder 2001 of workspace 101 permissioned to: 8002 SEE", client.Server.Output.Substring(before));
        }
    }
}
