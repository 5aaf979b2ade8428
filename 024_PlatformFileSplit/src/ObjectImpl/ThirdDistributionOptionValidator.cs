using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using System.IO;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using DistributionSetting = Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Affected screens are: The third option in the FileSplit Wizard.
    /// Validate the Excel Columns, Template documents, # of files etc.
    /// THERE IS NO BO / Database operation for this option.
    /// </summary>
    public class ThirdDistributionOptionValidator
    {
        #region Internal Methods to execute on the Steps
        // ValueSet Stage = DISTRIBTUION STEP . Validate workspace / group / file share etc.
        internal static bool ValidateValueSetStage(DistributionSetting distributionSettings)
        {
            if (distributionSettings == null)
            {
                return false;
            }

			distributionSettings.WorkspaceIdErrorCode = null;
			distributionSettings.LocalPathErrorCode = null;

			// Unlike the other options, no workspace is required, and alert text is not checked.
			if (distributionSettings.IsSaveLocally && string.IsNullOrEmpty(distributionSettings.LocalPath))
			{
				distributionSettings.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
				return false;
			}
            if (distributionSettings.IsSaveLocally && !string.IsNullOrEmpty(distributionSettings.LocalPath))
            {
				var fileInfos = new DirectoryInfo(distributionSettings.LocalPath);
				// Rejects a folder whose attributes are exactly ReadOnly, or negative. The path is
				// kept, unlike in the first option, and no read-access check is made.
				if ((fileInfos.Attributes == FileAttributes.ReadOnly) || fileInfos.Attributes < 0)
				{
					distributionSettings.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
					return false;
				}
			}

            return true;
        }
        #endregion
    }
}
