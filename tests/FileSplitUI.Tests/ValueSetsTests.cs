using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Settings › Local setting one of the distributions screen: the local settings form, whose
    /// list keeps the value sets the user has saved.
    /// </summary>
    [Collection("Client")]
    public class ValueSetsTests
    {
        private readonly SignedInClient client;

        public ValueSetsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void NewAddsAValueSetToTheList()
        {
            Screen.Distributions(client, list =>
            {
                Assert.True(((BarItem)typeof(DistributionsView).GetField("SetingOptionOne", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Enabled);
                using (MessageWatcher watcher = new MessageWatcher())
                using (Screen.When<LocalSettings>(settings =>
                {
                    ValueSetListView sets = Screen.Find<ValueSetListView>(settings, "valueSetListView1");
                    ImageListBoxControl names = Screen.Find<ImageListBoxControl>(sets, "valueSetsListBox");
                    int before = names.Items.Count;

                    Screen.Find<SimpleButton>(sets, "newButton").PerformClick();

                    Assert.True(Screen.WaitFor(() => names.Items.Count == before + 1), string.Join(" | ", watcher.Messages) + " " + names.Items.Count + " before " + before);
                    settings.Close();
                }))
                {
                    typeof(DistributionsView).GetMethod("SetingOptionOne_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, null });
                }
            });
        }
    }
}
