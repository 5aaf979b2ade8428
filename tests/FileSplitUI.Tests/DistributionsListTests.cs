using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The distributions list of the file split main screen, filled by its presenter from the
    /// distributions the user has saved.
    /// </summary>
    [Collection("Platform")]
    public class DistributionsListTests
    {
        private readonly SignedInPlatform platform;

        public DistributionsListTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void ADistributionSavedAsDraftIsListedWithItsStatus()
        {
            string pdf = Screen.WritePdf(platform.Folder.Path, Screen.Delimiter + "?Alice_URL?DONOTUPLOAD\nStatement for Alice");
            Screen.CreateDistribution("Statements June", 2);
            using (MessageWatcher watcher = new MessageWatcher())
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                DialogResult saved = Screen.ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });
                Assert.Equal(DialogResult.OK, saved);
            }

            using (MainScreen main = new MainScreen())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");

                Assert.Contains(list.Data, distribution => distribution.Name == "Statements June" && distribution.DistributionStatus == DistributionStatus.DRAFT);
            }
        }
    }
}
