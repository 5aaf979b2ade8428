/*
 * Saves a draft, then either deletes it or saves it as new through the list's context menu. Each
 * test checks the list data and the .dat file stored under the distribution's name. The stored
 * files are found by searching the client's folder tree for the single Distributions directory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Deleting a distribution and saving it as a new one from the context menu of the list.
    /// </summary>
    [Collection("Client")]
    public class HubMenuTests
    {
        private readonly SignedInClient client;

        public HubMenuTests(SignedInClient client)
        {
            this.client = client;
        }

        private string DistributionsFolder
        {
            // Single throws if no such directory exists or if there are several, so this is read
            // only after a draft has been saved.
            get { return Directory.GetDirectories(client.Folder.Path, "Distributions", SearchOption.AllDirectories).Single(); }
        }

        [Fact]
        public void DeletingInTheListRemovesTheDistributionAndItsStoredFile()
        {
            Screen.Distributions(client, list =>
            {
                Screen.SaveDraft(client, list, "Statements to delete");
                Assert.True(File.Exists(Path.Combine(DistributionsFolder, "Statements to delete.dat")));
                Screen.Choose(list, "Statements to delete");

                // Any message the delete raises is answered by the watcher so the click can
                // return.
                using (MessageWatcher watcher = new MessageWatcher())
                {
                    Screen.ClickMenu(list, "deleteDistribContextItem");
                }

                Assert.DoesNotContain(list.Data, distribution => distribution.Name == "Statements to delete");
                // Deleting must remove the stored file as well as the list entry.
                Assert.False(File.Exists(Path.Combine(DistributionsFolder, "Statements to delete.dat")));
            });
        }

        [Fact]
        public void SavingAsNewListsACopyBesideTheDistribution()
        {
            Screen.Distributions(client, list =>
            {
                Screen.SaveDraft(client, list, "Statements to copy");
                Screen.Choose(list, "Statements to copy");

                Screen.ClickMenu(list, "saveAsNewContextItem");

                Assert.Contains(list.Data, distribution => distribution.Name == "Statements to copy");
                // The copy takes the original's name with a "Copy of " prefix, and the original
                // stays listed.
                Assert.Contains(list.Data, distribution => distribution.Name == "Copy of Statements to copy");
                Assert.True(File.Exists(Path.Combine(DistributionsFolder, "Copy of Statements to copy.dat")));
            });
        }
    }
}
