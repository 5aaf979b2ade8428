using System.Linq;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.Utilities;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// View › ViewDistributions, the file split screen with the list of the user's distributions,
    /// on the workspace list and inside an exchange.
    /// </summary>
    [Collection("Client")]
    public class DistributionsListTests
    {
        private readonly SignedInClient client;

        public DistributionsListTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void ViewDistributionsListsTheSavedDistributionsWithTheirStatus()
        {
            int before = client.Server.Output.Length;
            Screen.Distributions(client, list => Screen.SaveDraft(client, list, "Statements June"));
            // The workspace list is refreshed from the server as the screen opens.
            Assert.Contains("/ILCGLServices/workspaces [GET]", client.Server.Output.Substring(before));

            client.Open("Project Atlas");
            Screen.Distributions(client, list =>
                Assert.Equal(DistributionStatus.DRAFT, Screen.Row(list, "Statements June").DistributionStatus));
        }
    }
}
