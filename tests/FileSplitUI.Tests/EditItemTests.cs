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

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Correcting one recipient's document in the dialog the corrections view of the wizard opens.
    /// </summary>
    [Collection("Platform")]
    public class EditItemTests
    {
        private readonly SignedInPlatform platform;

        public EditItemTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Renames the document in the next edit dialog that opens and saves it.
        /// </summary>
        private static Timer RenameInEditDialog(string fileName)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                EditDistributionItem edit = Application.OpenForms.OfType<EditDistributionItem>().FirstOrDefault(f => f.Visible);
                if (edit != null)
                {
                    timer.Stop();
                    edit.CurrentItem.FileName = fileName;
                    Screen.Find<SimpleButton>(edit, "saveButton").PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void SavingTheEditDialogRenamesTheRecipientsDocument()
        {
            string pdf = Screen.WritePdf(platform.Folder.Path, Screen.Delimiter + "?Olga_URL?DONOTUPLOAD\nStatement for Olga");
            Screen.CreateDistribution("Statements corrected", 2);

            using (MessageWatcher watcher = new MessageWatcher())
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Screen.Next(wizard, DistributionStage.Data);
                    Screen.Next(wizard, DistributionStage.Document);
                    CorrectionsControl corrections = Screen.Find<CorrectionsControl>(wizard, "correctionsView1");
                    GridView grid = (GridView)typeof(CorrectionsControl).GetField("distribItemsGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(corrections);
                    grid.FocusedRowHandle = 0;
                    grid.SelectRow(0);

                    using (RenameInEditDialog("Olga corrected"))
                    {
                        Screen.Find<SimpleButton>(corrections, "EditButton").PerformClick();
                    }

                    Assert.Equal("Olga corrected", Fecilitator.Instance.CurrentDistribution.GetDistributionItems()[0].FileName);
                    Assert.Empty(watcher.Messages);
                });
            }
        }
    }
}
