/*
 * Posts a distribution with alerts not requested (SAF) and checks that asking for its alert status
 * report brings up one message box holding the localized no-alerts text.
 */
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Common.ILResources;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The document alert status report of the distribution chosen in the list.
    /// </summary>
    [Collection("Client")]
    public class AlertStatusReportTests
    {
        private readonly SignedInClient client;

        public AlertStatusReportTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void ForAPostingThatSentNoAlertsTheReportSaysNoAlertsHaveBeenSent()
        {
            Screen.Distributions(client, list =>
            {
                Screen.Post(client, list, "Statements not alerted", "SAF", new[] { "Carol" });
                Screen.Choose(list, "Statements not alerted");

                using (MessageWatcher watcher = new MessageWatcher())
                {
                    Screen.ClickMenu(list, "alertStatusReportContextItem");

                    // Assert.Single also fails when the click raised no message or several, and it
                    // hands back the one message for the Contains check.
                    Assert.Contains(ILResources.GetString("FileSplit_NoAlertsHaveBeenSent"), Assert.Single(watcher.Messages));
                }
            });
        }
    }
}
