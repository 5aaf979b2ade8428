namespace Lanvivio.Client.WSBClientV2.About
{
    using DevExpress.XtraEditors;
    using XtraForm = DevExpress.XtraEditors.XtraForm;
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.ILResources;

    using Properties;



    public partial class AboutView : XtraForm
    {
        public AboutView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so it replaces the designer's placeholder texts
        /// such as "Label1" before the form is shown.
        /// </summary>
        private void AboutView_Load(object sender, EventArgs e)
        {
            this.copyRightLabel.Text = ILResources.GetString("ABV_CopyRight") + " " + ILResources.GetString("ABV_RightsResv") + Environment.NewLine;
            this.userAgmntLabel.Text = ILResources.GetString("ABV_EULA") + Environment.NewLine;

            this.pdfTranLabel.Text = Resources.ABV_PDfTran + Environment.NewLine + Resources.ABV_PDfTran2 + Environment.NewLine + Resources.ABV_pdfTranDistrib;

            // The title depends on whether file splitting is enabled; the two resource keys differ
            // only by the WithFS suffix.
            if (CommonUtilities.IsFileSplitEnabled)
            {
                this.AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilderWithFS");
            }
            else
            {
                this.AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilder");
            }

            Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // All four version parts are passed, and the resource format string decides which of
            // them appear; a format of {0}.{1} would show only major and minor.
            this.wsbVersionLabel.Text = string.Format(ILResources.GetString("ABV_Version"), appVersion.Major, appVersion.Minor, appVersion.Build, appVersion.Revision);
        }

        private void AboutView_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
