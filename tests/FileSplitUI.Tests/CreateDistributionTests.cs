using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The new-distribution dialog, which hands the name and kind to its presenter.
    /// </summary>
    [Collection("Platform")]
    public class CreateDistributionTests
    {
        private readonly SignedInPlatform platform;

        public CreateDistributionTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void NameAndKindChosenInTheDialogCreateTheDistribution()
        {
            Screen.CreateDistribution("Statements March", 2);

            Assert.NotNull(Fecilitator.Instance.CurrentDistribution);
            Assert.Equal("Statements March", Fecilitator.Instance.CurrentDistribution.Name);
            Assert.Equal(DistributionType.Custom, Fecilitator.Instance.CurrentDistribution.DistributionType);
            Assert.NotNull(Fecilitator.Instance.CurrentDistributionSetting);
        }

        [Fact]
        public void AnEmptyNameKeepsCreateDisabled()
        {
            using (CreateNewDistributionView create = new CreateNewDistributionView())
            {
                create.Show();
                TextEdit name = Screen.Find<TextEdit>(create, "newNameTextEdit");
                name.Text = "Letters";
                Assert.True(Screen.Find<SimpleButton>(create, "createButton").Enabled);

                name.Text = string.Empty;

                Assert.False(Screen.Find<SimpleButton>(create, "createButton").Enabled);
            }
        }
    }
}
