using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// The reports form, whose presenter lists the system codes that can be exported.
    /// </summary>
    [Collection("Client")]
    public class ReportsTests
    {
        private readonly SignedInClient client;

        public ReportsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void TheReportsFormListsTheCodesToExport()
        {
            using (ReportsView reports = new ReportsView())
            {
                Screen.ShowModal(reports, form =>
                {
                    Assert.True(Screen.Find<ImageListBoxControl>(reports, "iLstDBCodes").Items.Count > 0);
                });
            }
        }
    }
}
