using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Freezing the exchange that the latest posting left unfrozen, when the user agrees.
    /// </summary>
    [Collection("Platform")]
    public class FreezeExchangeTests
    {
        private readonly SignedInPlatform platform;

        public FreezeExchangeTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void AgreeingToFreezeTheExchangeLeftUnfrozenFreezesIt()
        {
            IDistribution posted = Screen.Post(platform, "Statements left unfrozen", "Mara", "Nils");
            // As a posting on a frozen exchange leaves it when it stops before freezing it again.
            IWorkspace exchange = platform.ClientManager.GetWorkspaces().Single(workspace => workspace.getName() == "Project Atlas");
            exchange.SetFreezeIndexRollbackRequired(true);
            posted.IsUnfreezedCheck = true;
            try
            {
                using (MainScreen main = new MainScreen())
                using (MessageWatcher watcher = new MessageWatcher())
                {
                    main.Show();
                    Application.DoEvents();
                    DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");

                    list.CurrentAction = DistributionAction.ValidateAndShowUnFreezeMessage;

                    Assert.Equal(2, watcher.Messages.Count);
                    Assert.False(posted.IsUnfreezedCheck);
                    exchange.ResetWorkSpaceSettingLoad();
                    Assert.Equal(Response.Success, exchange.isFreezeIndex());
                }
            }
            finally
            {
                ICommunicator communicator = (ICommunicator)typeof(SynchronizationManager).GetField("ArcCommunicator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SynchronizationManager.Instance);
                communicator.FreezUnFreezIndex("101", FREEZEUNFREEZEINDEX.UNFREEZE);
                platform.ClientManager.User.RemoveIsRollbackRequiredFromDictionary("101");
                exchange.ResetWorkSpaceSettingLoad();
            }
        }
    }
}
