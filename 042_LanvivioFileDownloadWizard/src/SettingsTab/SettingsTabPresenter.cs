/*
 * Runs the wizard's download settings tab. The constructor loads the current job's file download
 * options into the view, forcing fixed values for one client id. GoNext writes the options edited
 * in the view back to the job. If the job rejects them with a DownloadWizardException, GoNext
 * shows a stop message box and returns false.
 */
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.SettingsTab
{
    public class SettingsTabPresenter : BaseWizPresenter
    {
        public SettingsTabPresenter(IWizView view)
            : base(view)
        {
            FileDownloadOptions fDownloadOptions;
            fDownloadOptions = CommonWizData.GetInstance().CurDownloadJob.GetFileDownloadOptions();

            // The match ignores case, so "ILC-C" also applies the preset. Earlier values are
            // overwritten, and the view still receives null if the job had no options.
            if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                if (fDownloadOptions != null)
                {
                    fDownloadOptions.FileOrganizationOptions = DownloadFileOrganizationOptions.SkipSystemFolders;
                    fDownloadOptions.FileOverwriteOptions = DownloadFileOverwriteOptions.DoNotDownload;
                    fDownloadOptions.DownloadComments = false;
                    fDownloadOptions.FileIndexOptions = DownloadFileIndexOptions.IgnoreIndex;
                    fDownloadOptions.FileErrorOptions = DownloadFileErrorOptions.IgnoreAndMoveToNextFile;
                }
            }

            ((ISettingsTab)View).DownloadOptions = fDownloadOptions;
        }

        public override bool GoNext()
        {
            bool isValidate = true;

            FileDownloadOptions dcd = ((ISettingsTab)View).DownloadOptions;

            try
            {
                // Only DownloadWizardException is caught here; any other exception reaches the
                // caller.
                CommonWizData.GetInstance().CurDownloadJob.SetFileDownloadOptions(dcd);
            }
            catch (DownloadWizardException dex)
            {
                ILWinMessageBox.Show(View as System.Windows.Forms.Control,
                    ILResources.GetString(dex.ErrorCode),
                    Resources.DW_ILDownloadWizard,
                     System.Windows.Forms.MessageBoxButtons.OK,
                     System.Windows.Forms.MessageBoxIcon.Stop);

                isValidate = false;
            }

            return isValidate;
        }
    }
}
