/*
 * Fills a borderless splash-style about form with localized texts and the running assembly's
 * version when it loads, and closes it when the form surface is clicked.
 */
using System;
using System.Reflection;

namespace Lanvivio.Client.WSBClientV2.About
{
    using DevExpress.XtraEditors;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;

    public partial class AboutView : XtraForm
    {
        public AboutView()
        {
            this.InitializeComponent();
        }

        private void AboutView_Load(object sender, EventArgs e)
        {
            // Sizing the client area to the background image keeps the stretched splash
            // undistorted.
            this.ClientSize = this.BackgroundImage.Size;
            
            this.copyRightLabel.Text = ILResources.GetString("ABV_CopyRight") + " " + ILResources.GetString("ABV_RightsResv") + System.Environment.NewLine;
            this.userAgmntLabel.Text = ILResources.GetString("ABV_EULA") + System.Environment.NewLine;
            this.pdfTranLabel.Text = Properties.Resources.ABV_PDfTran + System.Environment.NewLine + Properties.Resources.ABV_PDfTran2 + System.Environment.NewLine + Properties.Resources.ABV_pdfTranDistrib;

            // Overwrites the designer's default title, choosing the resource key by the file split
            // setting.
            if (CommonUtilities.IsFileSplitEnabled)
            {
                AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilderWithFS");
            }
            else
            {
                AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilder");
            }

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Major, Minor, Build and Revision become format arguments 0 to 3; the resource format
            // decides which of them appear.
            this.wsbVersionLabel.Text = string.Format(ILResources.GetString("ABV_Version"), version.Major, version.Minor, version.Build, version.Revision);
        }

        private void AboutView_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
