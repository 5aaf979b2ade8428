using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Permissions held back at posting (the settings tab's "assign permissions on execution"
    /// turned off) and given later from the distributions list.
    /// </summary>
    [Collection("Client")]
    public class PermissionActivationTests
    {
        private readonly SignedInClient client;

        public PermissionActivationTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// The list offers the item only for a posting left Pending with items whose permissions
        /// are delayed, a state nothing in this version sets (see the README): the item's action is
        /// run as its click runs it.
        /// </summary>
        [Fact]
        public void ActivatingHeldBackPermissionsGivesTheGroupItsDocument()
        {
            int posting = client.Server.Output.Length;
            int before = 0;
            Screen.Distributions(client, list =>
            {
                string pdf = Screen.WritePdf(client.Folder.Path, "Cover letter", Screen.Delimiter + "?Rosa_URL?101,2001,GRP.PRV.8001,SEE,,,,SAT\nStatement for Rosa");
                IDistribution posted = Screen.Post(client, list, "Statements permitted later", pdf,
                    wizard => Fecilitator.Instance.CurrentDistribution.GetDistributionSettings().UpdateAssignPermissionsOnExecution(false));
                Assert.Matches("Document \\d+ Rosa in folder 2001 of workspace 101 permissioned to: \r?\n", client.Server.Output.Substring(posting));
                Screen.Choose(list, "Statements permitted later");
                before = client.Server.Output.Length;

                using (MessageWatcher watcher = new MessageWatcher())
                {
                    typeof(DistributionsView).GetMethod("ActivatePermissionsContextItem_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, null });
                }

                Assert.True(Screen.WaitFor(() => posted.GetDistributionItems()[0].Status == DistributionItemStatus.PermissionsActivated), posted.GetDistributionItems()[0].Status.ToString());
            });
            Assert.Single(Regex.Matches(client.Server.Output.Substring(before), "POST /services/workspaces/permissions \\[PUT\\] -> 200"));
        }
    }
}
