using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using DistributionSetting = Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Affected screens are: The first option in the FileSplit Wizard.
    /// Validate the Excel Columns, Default Template document, # of files etc.
    /// THERE IS NO DATABASE operation for this option.
    /// </summary>
    public class SecondDistributionOptionValidator 
    {
        #region Internal Methods to execute on teh Steps

        // Created Stage = CRITERIA STEP.
        public static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {
			// ValidateDataFile is called only when a data file is given; a null data file fails
			// the check below and returns false.
			if (dataFileSource != null)
				dataFileSource.ValidateDataFile();

		    // Besides the shared row-order rules, this option requires a column identifier.
		    if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) || templateFileSource == null 
				|| string.IsNullOrEmpty(templateFileSource.FilePath) 
			    || dataFileSource.ColumnHeaderRow <= 0 || dataFileSource.LastRow <= 0
				|| !templateFileSource.IsValid || dataFileSource.FirstRowToImport <= 0 
			    || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport || dataFileSource.FirstRowToImport > dataFileSource.LastRow 
				|| string.IsNullOrEmpty(dataFileSource.ColumnIdentifier) || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
            {
                return false;
            }

			// A delimiter error on the template fails the stage on its own, even when every other
			// rule passes.
			if (!string.IsNullOrEmpty(templateFileSource.DelimiterErrorCode))
				return false;

            return true;
        }

        // ValueSet Stage = DISTRIBTUION STEP . Validate workspace / group / file share etc.
        internal static bool ValidateValueSetStage(DistributionSetting distributionSetting)
        {
            if (distributionSetting == null)
            {
                return false;
            }

			distributionSetting.WorkspaceIdErrorCode = null;
			distributionSetting.LocalPathErrorCode = null;

			if (string.IsNullOrEmpty(distributionSetting.WorkspaceID))
			{
				distributionSetting.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
				return false;
			}

			// Only the presence of a local path is checked here. Its access rights are not.
			if (distributionSetting.IsSaveLocally && string.IsNullOrEmpty(distributionSetting.LocalPath))
			{
				distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
				return false;
			}

            distributionSetting.SubjectErrorCode = null;
            distributionSetting.MessageErrorCode = null;

	        var currentWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(distributionSetting.WorkspaceID);

		    if (currentWorkspace != null && currentWorkspace.ArcEnabled) //Only validate alert subject/message for ARC enabled workspaces
		    {
			    if (!distributionSetting.IsDefaultSubject && !string.IsNullOrEmpty(distributionSetting.Subject) &&
			        distributionSetting.Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
			    {
				    distributionSetting.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
				    return false;
			    }

			    if (!distributionSetting.IsDefaultMessage && !string.IsNullOrEmpty(distributionSetting.Message) &&
			        distributionSetting.Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
			    {
				    distributionSetting.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
				    return false;
			    }
		    }

            return true;
        }

        #endregion
    }
}
