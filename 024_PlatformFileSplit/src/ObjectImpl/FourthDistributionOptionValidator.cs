/*
 * Validates two wizard steps for the folder-based option. The criteria step checks that each data
 * row's unique field names a file in the template folder and that the row range is well formed.
 * The distribution step checks the workspace choice and, for ARC-enabled workspaces, the alert
 * lengths. Both methods write error codes onto the objects passed in.
 */
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Word = Aspose.Words;
using Aspose.Words;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using DistributionSetting = Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Affected screens are: The third option in the FileSplit Wizard.
    /// Validate the Excel Columns, Default Template document, # of files etc.
    /// THERE IS NO DATABASE operation for this option.
    /// </summary>
    public class FourthDistributionOptionValidator  
    {
        #region Internal Methods to execute on teh Steps

        // Created Stage = CRITERIA STEP.
        internal static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {
			// The return value is ignored here; the data file is judged later by its ErrorCode and
			// row fields.
			if (dataFileSource != null)
				dataFileSource.ValidateDataFile();

	        // Without both a template folder and a unique field name, the step fails before any
	        // other check.
	        if (templateFileSource != null && !string.IsNullOrEmpty(templateFileSource.FolderPath)
				&& dataFileSource != null  && !string.IsNullOrEmpty(dataFileSource.UniqueExcelField))
	        {
		        if (dataFileSource.excelDS != null && dataFileSource.excelDS.Tables != null && dataFileSource.excelDS.Tables.Count > 0
					&& dataFileSource.excelDS.Tables[0].Rows != null && dataFileSource.excelDS.Tables[0].Rows.Count > 0)
		        {
			        var dirInfo = new DirectoryInfo(templateFileSource.FolderPath);
			        var filesName = new List<string>();
			        foreach (var file in dirInfo.GetFiles())
			        {
				        if (!filesName.Contains(file.Name))
					        filesName.Add(file.Name);
			        }
			        // Each row of the first table must hold an exact file name from the folder.
			        // The comparison is case-sensitive, so "A.docx" does not match a file named
			        // "a.docx". The first miss sets the mismatch code and stops.
			        foreach (DataRow row in dataFileSource.excelDS.Tables[0].Rows)
			        {
				        if (!filesName.Contains(row[dataFileSource.UniqueExcelField].ToString()))
				        {
					        dataFileSource.ErrorCode = "FileSplit_TemplateFolderDataFileFileNotMatch";
					        return false;
				        }
			        }
				}
				else
					return false;
	        }
	        else
				return false;

			// The row range must still hold after the match, with all values positive and header
			// row < first row ≤ last row. For example, header 1, first 2, last 10 passes, while
			// header 2, first 2 fails.
			if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) ||
				templateFileSource == null || (string.IsNullOrEmpty(templateFileSource.FilePath) && string.IsNullOrEmpty(templateFileSource.FolderPath)) ||
				dataFileSource.ColumnHeaderRow <= 0 || dataFileSource.LastRow <= 0 ||
				dataFileSource.FirstRowToImport <= 0 || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport ||
				dataFileSource.FirstRowToImport > dataFileSource.LastRow || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
		    {
			    return false;
		    }

            return true;
        }

        // ValueSet Stage = DISTRIBTUION STEP . Validate workspace / group / file share etc.
        internal static bool ValidateValueSetStage(DistributionSetting distributionSettings)
        {
            if (distributionSettings == null)
            {
                return false;
            }

            // Clearing the old codes first keeps a setting that now passes from showing a stale
            // error.
            distributionSettings.WorkspaceIdErrorCode = null;
            distributionSettings.LocalPathErrorCode = null;

	        if (string.IsNullOrEmpty(distributionSettings.WorkspaceID))
	        {
		        distributionSettings.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
		        return false;
	        }


            // These codes are cleared only after the workspace check, so a return on a missing
            // workspace leaves any earlier subject or message codes in place.
            distributionSettings.SubjectErrorCode = null;
            distributionSettings.MessageErrorCode = null;

	        var currentWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(distributionSettings.WorkspaceID);

		    // A default or empty subject or message is not length-checked. A custom one longer
		    // than the alert maximum fails, with the subject checked first.
		    if (currentWorkspace != null && currentWorkspace.ArcEnabled) //Only validate alert subject/message for ARC enabled workspaces
		    {
			    if (!distributionSettings.IsDefaultSubject && !string.IsNullOrEmpty(distributionSettings.Subject) &&
			        distributionSettings.Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
			    {
				    distributionSettings.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
				    return false;
			    }

			    if (!distributionSettings.IsDefaultMessage && !string.IsNullOrEmpty(distributionSettings.Message) &&
			        distributionSettings.Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
			    {
				    distributionSettings.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
				    return false;
			    }
		    }

            return true;
        }

        #endregion
    }
}
