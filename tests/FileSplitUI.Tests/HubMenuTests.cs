using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Deleting a distribution and saving it as a new one from the context menu of the list.
    /// </summary>
    [Collection("Platform")]
    public class HubMenuTests
    {
        private readonly SignedInPlatform platform;

        public HubMenuTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        private string DistributionsFolder
        {
            get { return Directory.GetDirectories(platform.Folder.Path, "Distributions", SearchOption.AllDirectories).Single(); }
        }

        [Fact]
        public void DeletingInTheListRemovesTheDistributionAndItsStoredFile()
        {
            Screen.SaveDraft(platform, "Statements to delete");
            Assert.True(File.Exists(Path.Combine(DistributionsFolder, "Statements to delete.dat")));
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements to delete");

                Screen.ClickMenu(list, "deleteDistribContextItem");

                Assert.DoesNotContain(list.Data, distribution => distribution.Name == "Statements to delete");
                Assert.False(File.Exists(Path.Combine(DistributionsFolder, "Statements to delete.dat")));
            }
        }

        [Fact]
        public void SavingAsNewListsACopyBesideTheDistribution()
        {
            Screen.SaveDraft(platform, "Statements to copy");
            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements to copy");

                Screen.ClickMenu(list, "saveAsNewContextItem");

                Assert.Contains(list.Data, distribution => distribution.Name == "Statements to copy");
                Assert.Contains(list.Data, distribution => distribution.Name == "Copy of Statements to copy");
                Assert.True(File.Exists(Path.Combine(DistributionsFolder, "Copy of Statements to copy.dat")));
            }
        }
    }
}
