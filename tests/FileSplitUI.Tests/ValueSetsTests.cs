using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The local settings form, whose list keeps the value sets the user has saved.
    /// </summary>
    [Collection("Platform")]
    public class ValueSetsTests
    {
        private readonly SignedInPlatform platform;

        public ValueSetsTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void NewAddsAValueSetToTheList()
        {
            using (MessageWatcher watcher = new MessageWatcher())
            using (LocalSettings settings = new LocalSettings(SettingOption.One))
            {
                settings.Show();
                Application.DoEvents();
                ValueSetListView list = Screen.Find<ValueSetListView>(settings, "valueSetListView1");
                ImageListBoxControl sets = Screen.Find<ImageListBoxControl>(list, "valueSetsListBox");
                int before = sets.Items.Count;

                Screen.Find<SimpleButton>(list, "newButton").PerformClick();

                Assert.True(Screen.WaitFor(() => sets.Items.Count == before + 1), string.Join(" | ", watcher.Messages) + " " + sets.Items.Count + " before " + before);
            }
        }
    }
}
