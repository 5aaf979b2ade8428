/*
 * Marks a posted distribution's exchange as needing a freeze rollback and the posting as left
 * unfrozen. It then reopens the distributions screen and checks the prompts, the settings write
 * and the freeze state that follow. The finally block unfreezes through the communicator and
 * clears the user's rollback entry and the posting flag. It then resets the workspace settings, so
 * later tests on the shared client start unfrozen.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Freezing the exchange that the latest posting left unfrozen, offered as the distributions
    /// screen opens, when the user agrees.
    /// </summary>
    [Collection("Client")]
    public class FreezeExchangeTests
    {
        private readonly SignedInClient client;

        public FreezeExchangeTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void AgreeingToFreezeTheExchangeLeftUnfrozenFreezesIt()
        {
            IDistribution posted = null;
            Screen.Distributions(client, list => posted = Screen.Post(client, list, "Statements left unfrozen", "Mara", "Nils"));
            // As a posting on a frozen exchange leaves it when it stops before freezing it again.
            IWorkspace exchange = client.ClientManager.GetWorkspaces().Single(workspace => workspace.getName() == "Project Atlas");
            // The rollback flag on the workspace and the unfrozen flag on the posting together set
            // up the state the screen checks as it opens.
            exchange.SetFreezeIndexRollbackRequired(true);
            posted.IsUnfreezedCheck = true;
            int before = client.Server.Output.Length;
            try
            {
                using (MessageWatcher watcher = new MessageWatcher())
                {
                    // The callback is empty: opening the screen alone raises the prompts, which
                    // the watcher answers.
                    Screen.Distributions(client, list => { });

                    // Exactly two messages must come up while the screen opens.
                    Assert.Equal(2, watcher.Messages.Count);
                }
                // Agreeing clears the unfrozen flag on the posting itself.
                Assert.False(posted.IsUnfreezedCheck);
                Assert.Contains("POST /services/workspaces/workspaceSettings [PUT] -> 200", client.Server.Output.Substring(before));
                // Reset so that isFreezeIndex reads the state again after the settings write
                // above.
                exchange.ResetWorkSpaceSettingLoad();
                Assert.Equal(Response.Success, exchange.isFreezeIndex());
            }
            finally
            {
                // The communicator is a private field of the SynchronizationManager singleton,
                // reached by reflection so the test can unfreeze the exchange directly.
                ICommunicator communicator = (ICommunicator)typeof(SynchronizationManager).GetField("ArcCommunicator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SynchronizationManager.Instance);
                communicator.FreezUnFreezIndex("101", FREEZEUNFREEZEINDEX.UNFREEZE);
                // Clears the rollback entry the user holds for that exchange, so it does not carry
                // into the next test.
                client.ClientManager.User.RemoveIsRollbackRequiredFromDictionary("101");
                posted.IsUnfreezedCheck = false;
                exchange.ResetWorkSpaceSettingLoad();
            }
        }
    }
}
