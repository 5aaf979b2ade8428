/*
 * Posts a distribution with its alerts held back (SAD), then sends them through the list's
 * activate-alerts menu item and checks the result on the distribution, its items and the server
 * output. The server output is shared by every test on the client, so each check reads only the
 * part written after a length recorded beforehand. The click is wrapped in a MessageWatcher so any
 * message box it raises is answered and does not block the test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Alerts held back at posting (SAD) and sent later from the distributions list.
    /// </summary>
    [Collection("Client")]
    public class AlertActivationTests
    {
        private readonly SignedInClient client;

        public AlertActivationTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void ActivatingHeldBackAlertsSendsThemToEachGroupOnce()
        {
            // Length taken before posting, so the check that no alert went covers only this
            // posting's output.
            int posting = client.Server.Output.Length;
            int before = 0;
            Screen.Distributions(client, list =>
            {
                IDistribution posted = Screen.Post(client, list, "Statements alerted later", "SAD", new[] { "Kofi", "Lena" });
                Assert.DoesNotContain("NEW_DOCUMENT_ALERT", client.Server.Output.Substring(posting));
                Screen.Choose(list, "Statements alerted later");
                // Taken after posting and choosing, so the count at the end covers only what
                // activation sends.
                before = client.Server.Output.Length;

                using (MessageWatcher watcher = new MessageWatcher())
                {
                    Screen.ClickMenu(list, "activateAlertsContextItem");
                }

                // Polled because the statuses may change after the click returns. The failure text
                // lists every item's status.
                Assert.True(Screen.WaitFor(() => posted.GetDistributionItems().All(item => item.Status == DistributionItemStatus.SUCCESSFUL_ALERT_ACTIVATION)),
                    string.Join(" | ", posted.GetDistributionItems().Select(item => item.Status)));
                Assert.True(Screen.WaitFor(() => posted.Status == DistributionStatus.ALERT_ACTIVE), posted.Status.ToString());
                // Once sent, the alerts are not offered again.
                Screen.Choose(list, "Statements alerted later");
                Assert.False(Screen.Offered(list, "activateAlertsContextItem"));
            });
            // Each alert line must name one document and one group, so the two recipients give
            // exactly two lines. An alert sent twice or to both groups at once changes the count.
            Assert.Equal(2, Regex.Matches(client.Server.Output.Substring(before), "NEW_DOCUMENT_ALERT in workspace 101 on 1 document\\(s\\) to 1 group\\(s\\)").Count);
        }
    }
}
