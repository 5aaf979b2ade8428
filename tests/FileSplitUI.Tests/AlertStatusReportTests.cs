using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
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
        public void ForADraftWithNoPostedDocumentsTheReportSaysNoAlertsHaveBeenSent()
        {
            string pdf = Screen.WritePdf(platform.Folder.Path, Screen.Delimiter + "?Carol_URL?DONOTUPLOAD\nStatement for Carol");
            Screen.CreateDistribution("Statements July", 2);
            IDistribution draft = Fecilitator.Instance.CurrentDistribution;
            using (MessageWatcher watcher = new MessageWatcher())
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });
            }
            // The draft is the one chosen in the distributions list.
            Fecilitator.Instance.CurrentDistribution = draft;

            using (MessageWatcher watcher = new MessageWatcher())
            using (DocumentAlertStatusReportView report = new DocumentAlertStatusReportView())
            {
                Application.DoEvents();

                Assert.True(report.isAlertDataNotFound);
                Assert.Contains(ILResources.GetString("FileSplit_NoAlertsHaveBeenSent"), Assert.Single(watcher.Messages));
            }
        }
    }
}
