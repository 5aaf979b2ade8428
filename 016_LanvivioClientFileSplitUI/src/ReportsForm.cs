/*
 * A dialog hosting a reports view and an Exit button; the constructor swaps the designer's texts
 * for localized resource strings.
 */
using System;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI
{
    public partial class Reports : XtraForm
    {
        public Reports()
        {
            InitializeComponent();

            this.Text = Resources.RV_Title;
            btnExit.Text = Resources.RV_Exit;

        }

        private void reportsView1_Load(object sender, EventArgs e)
        {

        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Hiding instead of closing leaves the form undisposed, so it can be shown again.
            Hide();
        }

    }
}
