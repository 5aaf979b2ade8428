using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Permissions held back at posting (the settings tab's "assign permissions on execution"
    /// turned off) and given later from the distributions list.
    /// </summary>
    [Collection("Platform")]
    public class PermissionActivationTests
    {
        private readonly SignedInPlatform platform;

        public PermissionActivationTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        [Fact]
        public void ActivatingHeldBackPermissionsGivesTheGroupItsDocument()
        {
            platform.ClientManager.GetWorkspaces();
            string pdf = Screen.WritePdf(platform.Folder.Path, "Cover letter", Screen.Delimiter + "?Rosa_URL?101,2001,GRP.PRV.8001,SEE,,,,SAT\nStatement for Rosa");
            Screen.CreateDistribution("Statements permitted later", 2);
            IDistribution posted = Fecilitator.Instance.CurrentDistribution;
            int posting = platform.Server.Output.Length;
            using (MessageWatcher watcher = new MessageWatcher(DialogResult.Cancel))
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                Screen.ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    posted.GetDistributionSettings().UpdateAssignPermissionsOnExecution(false);
                    Screen.Next(wizard, DistributionStage.Data);
                    Screen.Next(wizard, DistributionStage.Document);
                    Screen.Next(wizard, DistributionStage.Preview);
                    Screen.Find<SimpleButton>(wizard, "startDistributionButton").PerformClick();
                });
            }
            Assert.Matches("Document \\d+ Rosa in folder 2001 of workspace 101 permissioned to: \r?\n", platform.Server.Output.Substring(posting));

            using (MainScreen main = new MainScreen())
            using (MessageWatcher watcher = new MessageWatcher())
            {
                main.Show();
                Application.DoEvents();
                DistributionsView list = Screen.Find<DistributionsView>(main, "distributionsView1");
                Screen.Choose(list, "Statements permitted later");
                int before = platform.Server.Output.Length;

                Screen.ClickMenu(list, "ActivatePermissionsContextItem");

                Assert.True(Screen.WaitFor(() => posted.GetDistributionItems()[0].Status == DistributionItemStatus.PermissionsActivated), posted.GetDistributionItems()[0].Status.ToString());
                Assert.Single(Regex.Matches(platform.Server.Output.Substring(before), "POST /services/workspaces/permissions \\[PUT\\] -> 200"));
            }
        }
    }
}
