using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using System.IO;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using DistributionSetting = Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Affected screens are: The first option in the FileSplit Wizard.
    /// Validate the Excel Columns, Template documents, # of files etc.
    /// THERE IS NO BO / Database operation for this option.
    /// </summary>
    public class FirstDistributionOptionValidator
    {
        #region Internal Methods to execute on teh Steps

        // Created Stage = CRITERIA STEP.
        internal static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {
            // A template without fields is flagged on the template itself but does not return yet,
            // so the data file is still validated and both error codes can reach the screen.
            if (templateFileSource != null && (templateFileSource.TemplateFields == null || templateFileSource.TemplateFields.Length == 0))
            {
                templateFileSource.ErrorCode = "FileSplit_TemplateFileNoFields";
			    templateFileSource.IsValid = false;
            }

            // Stops early when the data file reports itself invalid. Its own error code is left
            // for the screen.
            if (dataFileSource != null && !dataFileSource.ValidateDataFile())
            {
				return false;
            }

		    // Row numbers must satisfy 0 < ColumnHeaderRow < FirstRowToImport <= LastRow. For
		    // example, header 1, first row 2 and last row 50 pass, while header 2 with first row 2
		    // fails. An error code already set on the data file also fails the stage.
		    if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) ||
			    templateFileSource == null || string.IsNullOrEmpty(templateFileSource.FilePath) ||
			    dataFileSource.ColumnHeaderRow <= 0 || dataFileSource.LastRow <= 0 ||
			    dataFileSource.FirstRowToImport <= 0 || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport ||
			    dataFileSource.FirstRowToImport > dataFileSource.LastRow || !templateFileSource.IsValid || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
            {
                return false;
            }

            return true;
        }

        // ValueSet Stage = DISTRIBTUION STEP . Validate workspace / group / file share etc.
        internal static bool ValidateValueSetStage(DistributionSetting distributionSetting)
        {
            if (distributionSetting == null)
            {
                return false;
            }

			// Earlier workspace and path errors are cleared first, so a setting that now passes
			// shows no stale message.
			distributionSetting.WorkspaceIdErrorCode = null;
			distributionSetting.LocalPathErrorCode = null;

			if (string.IsNullOrEmpty(distributionSetting.WorkspaceID))
			{
				distributionSetting.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
				return false;
			}

			// Saving locally needs a folder. A path is checked only when local saving is on.
			if (distributionSetting.IsSaveLocally && string.IsNullOrEmpty(distributionSetting.LocalPath))
			{
				distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
				return false;
			}

			if (distributionSetting.IsSaveLocally && !string.IsNullOrEmpty(distributionSetting.LocalPath))
			{
				// check User have permission to the folder or not
				if (CommonUtilities.HasReadAccess(distributionSetting.LocalPath))
				{
					// Account has Read permission on that folder, check for Read-only
					var fileInfos = new DirectoryInfo(distributionSetting.LocalPath);
					// The read-only test compares against the whole attribute set. A folder with
					// ReadOnly plus other flags does not match and passes. A negative value is
					// treated as an unreadable folder.
					if (fileInfos.Attributes == FileAttributes.ReadOnly || fileInfos.Attributes < 0)
					{
						// The rejected path is cleared so it cannot be reused by a later step.
						distributionSetting.LocalPath = null;
						distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
						return false;
					}
				}
				else
				{
					// no Read permission, it is Read-only
					distributionSetting.LocalPath = null;
					distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
					return false;
				}
			}

            // Subject and message errors are reset only after the workspace and path checks pass.
            // An earlier return leaves old subject and message codes in place.
            distributionSetting.SubjectErrorCode = null;
            distributionSetting.MessageErrorCode = null;

	        var currentWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(distributionSetting.WorkspaceID);

			// The alert text limits apply only when the workspace is found and has ArcEnabled set.
			// An unknown workspace ID skips them.
			if (currentWorkspace != null && currentWorkspace.ArcEnabled) //Only validate alert subject/message for ARC enabled workspaces
	        {
				// A default subject, or an empty one, is never length-checked. Only custom text
				// longer than the limit fails.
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
        #region Match-Failure  & Report Generation

        // Match the search field in the template files with the Excel sheet.
        // We really just need a Unique Excel field to Template Field match.
        // Then the tool can do the job. 
        internal static bool ValidateMatchFieldStage(ITemplateField[] templateFields, string uniqueExcelField)
        {
            // Passes when at least one template field is mapped to the unique Excel column. A null
            // array or no match fails.
            if (templateFields != null)
            {
                foreach (var templateField in templateFields)
                {
                    if (((TemplateField)templateField).MappedExcelField == uniqueExcelField)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

    }
}
