/*
 * Drives the create-distribution dialog from the list's context menu. The first test creates a
 * distribution through Screen.Create and saves it as a draft from inside the wizard callback. It
 * then checks the returned object and its row in the list. The second test opens the dialog with
 * nothing chosen and checks that the create button follows whether the name box holds text.
 */
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Create distribution in the list's context menu, whose dialog hands the name and kind to its
    /// presenter before the wizard opens for the new distribution.
    /// </summary>
    [Collection("Client")]
    public class CreateDistributionTests
    {
        private readonly SignedInClient client;

        public CreateDistributionTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void NameAndKindChosenInTheDialogCreateTheDistributionTheWizardOpensFor()
        {
            Screen.Distributions(client, list =>
            {
                // The kind passed as 2 comes back as DistributionType.Custom, as the assertion
                // below checks.
                IDistribution created = Screen.Create(list, "Statements March", 2, wizard =>
                {
                    Assert.Equal("Statements March", wizard.CurrentDistribution.Name);
                    Screen.Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });

                Assert.Equal(DistributionType.Custom, created.DistributionType);
                // The row only reads DRAFT if the save-as-draft click inside the callback stored
                // the distribution.
                Assert.Equal(DistributionStatus.DRAFT, Screen.Row(list, "Statements March").DistributionStatus);
            });
        }

        [Fact]
        public void AnEmptyNameKeepsCreateDisabled()
        {
            Screen.Distributions(client, list =>
            {
                Screen.ChooseNothing(list);
                // The handler is set up before the menu click that opens the dialog, and it closes
                // the dialog itself when done.
                using (Screen.When<CreateNewDistributionView>(create =>
                {
                    TextEdit name = Screen.Find<TextEdit>(create, "newNameTextEdit");
                    // A name is set first, so the disabled state asserted after clearing it comes
                    // from the empty text and not from the dialog's opening state.
                    name.Text = "Letters";
                    Assert.True(Screen.Find<SimpleButton>(create, "createButton").Enabled);

                    name.Text = string.Empty;

                    Assert.False(Screen.Find<SimpleButton>(create, "createButton").Enabled);
                    create.Close();
                }))
                {
                    Screen.ClickMenu(list, "newDistribContextItem");
                }
            });
        }
    }
}
