/*
 * Asks whether to install the missing .NET Framework: the designer maps Install Now to
 * DialogResult.OK and Remind Me to Cancel, and on Load the title, message and both captions are
 * replaced with localized resource strings.
 */
using System;
using System.Windows.Forms;

namespace Lanvivio.InstallComponents
{
    public partial class PrerequisiteCheckView : Form
    {
        public PrerequisiteCheckView()
        {
            InitializeComponent();           
        }

        private void PrerequisiteCheckView_Load(object sender, EventArgs e)
        {
            InitResources();
        }

        private void InitResources()
        {
            Text = Properties.Resources.ABV_Title;
            lblDescription.Text = Properties.Resources.ConfirmationForDotnetInstallation;
            btnYes.Text = Properties.Resources.MsgBxYes;
            btnNo.Text = Properties.Resources.MsgBxNo;

            btnYes.Focus();
        }

    }
}
