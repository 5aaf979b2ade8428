using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Alerts held back at posting (SAD) and sent later from the distributions list.
    /// </summary>
    [Collection("Platform")]
    public class AlertActivationTests
    {
        private readonly SignedInPlatform platform;

        public AlertActivationTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void ActivatingHeldBackAlertsSendsThemToEachGroup()
        {
            int posting = platform.Server.Output.Length;
            IDistribution posted = Screen.Post(platform, "Statements alerted later", "SAD", new[] { "Kofi", "Lena" });
            int before = platform.Server.Output.Length;
            Assert.DoesNotContain("NEW_DOCUMENT_ALERT", platform.Server.Output.Substring(posting));
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements alerted later");

                Screen.ClickMenu(list, "activateAlertsContextItem");

                Assert.True(Screen.WaitFor(() => posted.GetDistributionItems().All(item => item.Status == DistributionItemStatus.SUCCESSFUL_ALERT_ACTIVATION)),
                    string.Join(" | ", posted.GetDistributionItems().Select(item => item.Status)));
                Assert.Equal(2, Regex.Matches(platform.Server.Output.Substring(before), "NEW_DOCUMENT_ALERT in workspace 101 on 1 document\\(s\\) to 1 group\\(s\\)").Count);
            }
        }

        [Fact]
        public void ActivatingAlertsAgainDoesNotAlertTheGroupsTwice()
        {
            IDistribution posted = Screen.Post(platform, "Statements alerted once", "SAD", new[] { "Ugo" });
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements alerted once");
                Screen.ClickMenu(list, "activateAlertsContextItem");
                Assert.True(Screen.WaitFor(() => posted.Status == DistributionStatus.ALERT_ACTIVE), posted.Status.ToString());
                int before = platform.Server.Output.Length;

                Screen.Choose(list, "Statements alerted once");
                Screen.ClickMenu(list, "activateAlertsContextItem");

                Assert.True(Screen.WaitFor(() => posted.Status == DistributionStatus.ALERT_ACTIVE), posted.Status.ToString());
                Assert.Equal(DistributionItemStatus.SUCCESSFUL_ALERT_ACTIVATION, posted.GetDistributionItems()[0].Status);
                Assert.DoesNotContain("NEW_DOCUMENT_ALERT", platform.Server.Output.Substring(before));
            }
        }
    }
}
