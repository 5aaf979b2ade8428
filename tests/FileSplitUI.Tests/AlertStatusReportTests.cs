using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The document alert status report of the distribution chosen in the list.
    /// </summary>
    [Collection("Platform")]
    public class AlertStatusReportTests
    {
        private readonly SignedInPlatform platform;

        public AlertStatusReportTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void ForADistributionNotYetPostedTheReportSaysNoAlertsWereSent()
        {
            string pdf = Screen.WritePdf(platform.Folder.Path, Screen.Delimiter + "?Carol_URL?DONOTUPLOAD\nStatement for Carol");
            Screen.CreateDistribution("Statements July", 2);
            using (MessageWatcher watcher = new MessageWatcher())
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });
            }
            Assert.Equal("Statements July", Fecilitator.Instance.CurrentDistribution.Name);

            using (MessageWatcher watcher = new MessageWatcher())
            using (DocumentAlertStatusReportView report = new DocumentAlertStatusReportView())
            {
                Application.DoEvents();

                Assert.True(report.isAlertDataNotFound);
                Assert.Single(watcher.Messages);
            }
        }
    }
}
