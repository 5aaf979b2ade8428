/*
 * Routes distribution actions to Distribution's own methods and checks the user's input at each
 * stage of four distribution options. Most handlers call LoadDistribution before doing their work;
 * the retrieve-items, update-stage, conflicted-entries and pre-call-check handlers skip that step.
 * Each validator class is static and holds no state. Each takes the data file, the template file
 * or the distribution setting and returns false on the first rule that fails. It records the
 * reason as an error-code string on the object it was given, so the caller can show that code to
 * the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Utilities = Lanvivio.Common.Utilities;
using Platform = Lanvivio.Platform;

namespace PlatformFileSplit.ObjectImpl
{
    #region Distribution States
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region "Action Handlers"
        /// <summary>
        /// Calls LoadDistribution before GetDistributionItems. The retrieve handler below calls
        /// RetrieveDistributionItems without that step.
        /// </summary>
        private object HandleGetDistributionItemsAction(AbstractAction baseAction)
        {
            LoadDistribution();
            return GetDistributionItems();
        }
        private object HandleRetrieveDistributionItemsAction(AbstractAction action)
        {
            return RetrieveDistributionItems();
        }
        private object HandleDoMailMergeAction(AbstractAction baseAction)
        {
            LoadDistribution();
            return DoMailMerge();
        }
        private object HandleCheckStageValidityAction(AbstractAction baseAction)
        {
            LoadDistribution();
            return CheckStageValidity();
        }
        /// <summary>
        /// Expects an UpdateStageAction and passes its DistributionStage straight to UpdateStage.
        /// It does not call LoadDistribution first.
        /// </summary>
        private object HandleUpdateStageAction(AbstractAction baseAction)
        {
            UpdateStageAction action = baseAction as UpdateStageAction;
            return UpdateStage(action.DistributionStage);
        }
        private object HandleDiscardCurrentStageChangesAction(AbstractAction baseAction)
        {
            LoadDistribution();
            return DiscardCurrentStageChanges();
        }
        /// <summary>
        /// Returns the data file source only for a GetDataSourceAction and null for any other
        /// action type. LoadDistribution runs in both cases.
        /// </summary>
        private object HandleGetDataSourceAction(AbstractAction baseAction)
        {
            LoadDistribution();
            if (baseAction is GetDataSourceAction)
                return this.dataFileSource;

            return null;
        }
        /// <summary>
        /// Follows the same pattern as the data-source handler: it loads, then returns the settings
        /// only when the action type matches, and null otherwise.
        /// </summary>
        private object HandleGetDistributionSettingsAction(AbstractAction baseAction)
        {
            LoadDistribution();
            if (baseAction is GetDistributionSettingsAction)
                return this.distributionSettings;

            return null;
        }
        /// <summary>
        /// Loads, then returns the template source only for a GetTemplateSourceAction, and null
        /// otherwise.
        /// </summary>
        private object HandleGetTemplateSourceAction(AbstractAction baseAction)
        {
            LoadDistribution();
            if (baseAction is GetTemplateSourceAction)
                return this.templateFileSource;

            return null;
        }
        private object HandleSaveAsNewAction(AbstractAction baseAction)
        {
            LoadDistribution();
            return this.SaveAsNew();
        }
        /// <summary>
        /// The response defaults to SUCCESS, so an action that is not a DistributionActionRename is
        /// reported as successful even though nothing was renamed. When the cast succeeds, the
        /// response from Rename replaces the default.
        /// </summary>
        private object HandleDistributionRename(AbstractAction baseAction)
        {
            LoadDistribution();
            DistributionActionRename theAction = baseAction as DistributionActionRename;

            // Set default response as success
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.SUCCESS;

            if (theAction != null)
            {
                response = Rename(theAction.NewName);
            }

            return response;
        }
        /// <summary>
        /// Returns null, not an empty result, when the action type does not match. No load happens
        /// first.
        /// </summary>
        private object HandleDistributionGetConflictedEntries(AbstractAction baseAction)
        {
            if (baseAction is DistributionActionGetConflictedEntries)
            {
                return this.GetConflictedIdentifiers();
            }
            return null;
        }
        /// <summary>
        /// Falls back to false when the action type does not match, so the caller always gets a
        /// boolean rather than null.
        /// </summary>
        private object HandleDistributionActionPreCallCheck(AbstractAction baseAction)
        {
            if (baseAction is DistributionActionPreCallCheck)
            {
                return this.PreCallCheck();
            }
            return false;
        }

        #endregion
    }
    #endregion

    #region Distribution Stage Validators

    #region First Distribution Stage Validators

    /// <summary>
    /// Holds the rules for the first distribution option, which save the data locally or for
    /// publishing, one rule set for each stage.
    /// </summary>
    public class FirstDistributionOptionValidator
    {

        /// <summary>
        /// A template with no fields is marked invalid here instead of being rejected at once, so
        /// the combined check below rejects it through !IsValid. A data file whose ValidateDataFile
        /// call returns false is rejected before that check.
        /// </summary>
        internal static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {
            if (templateFileSource != null && (templateFileSource.TemplateFields == null || templateFileSource.TemplateFields.Length == 0))
            {
                templateFileSource.ErrorCode = "FileSplit_TemplateFileNoFields";
                templateFileSource.IsValid = false;
            }            

            if (dataFileSource != null && !dataFileSource.ValidateDataFile())
            {
                return false; 
            }

            // The row rules require header row ≥ 1 and header row < first row to import ≤ last
            // row. For example, header 1, first row 2, last row 50 passes; header 2, first row 2
            // fails; first row 60 with last row 50 fails.
            if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) || templateFileSource == null || string.IsNullOrEmpty(templateFileSource.FilePath) || dataFileSource.ColumnHeaderRow <= 0
                || dataFileSource.LastRow <= 0 || dataFileSource.FirstRowToImport <= 0 || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport 
                || dataFileSource.FirstRowToImport > dataFileSource.LastRow || !templateFileSource.IsValid || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the data entered in the value set stage for the first distibution option
        /// i.e. save the data locally or save the data to publish
        /// </summary>
        internal static bool ValidateValueSetStage(DistributionSetting distributionSetting)
        {
            if (distributionSetting == null)
            {
                return false;
            }

            // Clears earlier codes so a value that is now correct stops showing its old message.
            // Any code set below reflects only this call.
            distributionSetting.WorkspaceIdErrorCode = null;
            distributionSetting.LocalPathErrorCode = null;

            if (string.IsNullOrEmpty(distributionSetting.WorkspaceID))
            {
                distributionSetting.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
                return false;
            }
            if (distributionSetting.IsSaveLocally && string.IsNullOrEmpty(distributionSetting.LocalPath))
            {
                distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
                return false;
            }

            // A readable folder is rejected when its attributes mark it read-only. A folder that
            // cannot be read is rejected too. In both cases LocalPath is cleared, so the user has
            // to pick the folder again.
            if (distributionSetting.IsSaveLocally && !string.IsNullOrEmpty(distributionSetting.LocalPath))
            {
                if (CommonUtilities.HasReadAccess(distributionSetting.LocalPath))
                {
                    Utilities.LongPaths.DirectoryInfo info = new Utilities.LongPaths.DirectoryInfo(distributionSetting.LocalPath);
                    // Compares with ==, so the folder is rejected only when its attributes equal
                    // ReadOnly alone. An attribute value that is negative as an int is rejected
                    // the same way.
                    if (info.Attributes == FileAttributes.ReadOnly || (int)info.Attributes < 0)
                    {
                        distributionSetting.LocalPath = null;
                        distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";

                        return false;
                    }
                }
                else // Cannot read the folder possibly be permission. Hence, prompt the user that they cannot write to that folder.
                {
                    distributionSetting.LocalPath = null;
                    distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    return false;
                }
            }

            #region Validating the length of the message and subject
            // These codes are cleared only here, after the path checks. An earlier return
            // therefore leaves any subject or message code from a previous call in place.
            distributionSetting.SubjectErrorCode = null;
            distributionSetting.MessageErrorCode = null;

            // Looks up the workspace by ID through the current user's context. Lengths are checked
            // only when that workspace exists and has ArcEnabled set to true, and a default
            // subject or message is never checked.
            AbstractWorkspace wrkspace = (AbstractWorkspace)Platform.Context.currentContext.User.getWorkspace(distributionSetting.WorkspaceID);
            if (wrkspace != null && wrkspace.ArcEnabled == true)
            {
                // A subject may be at most AlertSubjectMaxLength characters long: one character
                // more fails, while exactly that length passes. The subject is checked before the
                // message, so at most one of the two codes is set per call.
                if (!distributionSetting.IsDefaultSubject && !string.IsNullOrEmpty(distributionSetting.Subject) && distributionSetting.Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
                {
                    distributionSetting.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
                    return false;
                }
                if (!distributionSetting.IsDefaultMessage && !string.IsNullOrEmpty(distributionSetting.Message) && distributionSetting.Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
                {
                    distributionSetting.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
                    return false;
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Validates the data entered in the match field stage for the first distibution option 
        /// i.e. save the data locally or save the data to publish
        /// </summary>
        /// <param name="templateFields"></param>
        /// <param name="uniqueExcelField"></param>
        internal static bool ValidateMatchFieldStage(ITemplateField[] templateFields, string uniqueExcelField)
        {
            // Passes as soon as any template field's MappedExcelField equals the unique data-file
            // field. The comparison uses == on strings, which is ordinal and case-sensitive, and
            // two nulls also count as equal. A null or empty array fails. Each element is cast to
            // TemplateField, so every entry must be that concrete type.
            if (templateFields != null)
            {
                foreach (ITemplateField templateField in templateFields)
                {
                    if (((TemplateField)templateField).MappedExcelField == uniqueExcelField)
                        return true;
                }
            }
            return false;
        }
    }

    #endregion

    #region Second Distribution Stage Validators

    /// <summary>
    /// Holds the rules for the second distribution option: the created stage and the value-set
    /// stage.
    /// </summary>
    public class SecondDistributionOptionValidator
    {
        /// <summary>
        /// The boolean returned by ValidateDataFile is not used here; any ErrorCode that call sets
        /// on the data file decides instead. Compared with the first option, this check also
        /// requires a ColumnIdentifier and no template DelimiterErrorCode, and it does not inspect
        /// the template's fields.
        /// </summary>
        public static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {            
            if (dataFileSource != null)
            {
                dataFileSource.ValidateDataFile();
            }

            if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) || templateFileSource == null || string.IsNullOrEmpty(templateFileSource.FilePath) || dataFileSource.ColumnHeaderRow <= 0
                || dataFileSource.LastRow <= 0 || templateFileSource.IsValid == false || dataFileSource.FirstRowToImport <= 0 || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport
                || dataFileSource.FirstRowToImport > dataFileSource.LastRow || string.IsNullOrEmpty(dataFileSource.ColumnIdentifier) || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
            {
                return false;
            }

            // Checked after the combined test, which has already ensured that templateFileSource
            // is not null.
            if (!string.IsNullOrEmpty(templateFileSource.DelimiterErrorCode))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same checks as the first option's value-set validator, except that the local
        /// path only has to be non-empty. Its access and attributes are not examined.
        /// </summary>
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
            if (distributionSetting.IsSaveLocally && string.IsNullOrEmpty(distributionSetting.LocalPath))
            {
                distributionSetting.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
                return false;
            }

            #region Validating the length of the message and subject
            distributionSetting.SubjectErrorCode = null;
            distributionSetting.MessageErrorCode = null;

            AbstractWorkspace wrkspace = (AbstractWorkspace)Platform.Context.currentContext.User.getWorkspace(distributionSetting.WorkspaceID);
            if (wrkspace != null && wrkspace.ArcEnabled == true)
            {
                if (!distributionSetting.IsDefaultSubject && !string.IsNullOrEmpty(distributionSetting.Subject) && distributionSetting.Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
                {
                    distributionSetting.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
                    return false;
                }
                if (!distributionSetting.IsDefaultMessage && !string.IsNullOrEmpty(distributionSetting.Message) && distributionSetting.Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
                {
                    distributionSetting.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
                    return false;
                }
            }
            #endregion
            return true;
        }

    }
    #endregion

    #region Third Distribution Stage Validators

    /// <summary>
    /// Holds the value-set rules for the third distribution option, which check only the local
    /// path.
    /// </summary>
    public class ThirdDistributionOptionValidator
    {
        /// <summary>
        /// No workspace ID is required and no subject or message length is checked. The
        /// workspace-ID code is still cleared, so an old workspace error disappears once this stage
        /// passes.
        /// </summary>
        internal static bool ValidateValueSetStage(DistributionSetting distributionSettings)
        {
            if (distributionSettings == null)
            {
                return false;
            }

            distributionSettings.WorkspaceIdErrorCode = null;
            distributionSettings.LocalPathErrorCode = null;

            if (distributionSettings.IsSaveLocally && string.IsNullOrEmpty(distributionSettings.LocalPath))
            {
                distributionSettings.LocalPathErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
                return false;
            }

            // There is no HasReadAccess step here, and LocalPath is kept when the folder is
            // rejected. Only the attribute test decides, using the same exact-ReadOnly-or-negative
            // rule as the first option.
            if (distributionSettings.IsSaveLocally && !string.IsNullOrEmpty(distributionSettings.LocalPath))
            {
                // to check for read only folders.
                Utilities.LongPaths.DirectoryInfo info = new Utilities.LongPaths.DirectoryInfo(distributionSettings.LocalPath);
                if (info.Attributes == FileAttributes.ReadOnly || (int)info.Attributes < 0)
                {
                    distributionSettings.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    return false;
                }
            }
            
            return true;
        }
    }
    #endregion

    #region Fourth Distribution Stage Validators

    /// <summary>
    /// Holds the rules for the fourth distribution option, where each data row names its own
    /// template file inside a folder.
    /// </summary>
    public class FourthDistributionOptionValidator
    {
        /// <summary>
        /// Each row's UniqueExcelField value must match, ignoring case, the name of a file returned
        /// by GetFiles for FolderPath. For example, rows "a.docx" and "B.DOCX" pass against files
        /// A.docx and b.docx, while a row "c.docx" sets
        /// FileSplit_TemplateFolderDataFileFileNotMatch. A missing folder path, unique field, table
        /// or row returns false without setting any code.
        /// </summary>
        internal static bool ValidateCreatedStage(DataFile dataFileSource, TemplateFile templateFileSource)
        {
            if (dataFileSource != null)
            {
                dataFileSource.ValidateDataFile();
            }

            // If template file and data file match count, then it is valid, we don't care column name and count from header file
            if ((templateFileSource != null) && !string.IsNullOrEmpty(templateFileSource.FolderPath) && (dataFileSource != null) && 
                !string.IsNullOrEmpty(dataFileSource.UniqueExcelField) && (dataFileSource.excelDS != null) && (dataFileSource.excelDS.Tables != null) 
                && (dataFileSource.excelDS.Tables.Count > 0) && (dataFileSource.excelDS.Tables[0].Rows != null) && (dataFileSource.excelDS.Tables[0].Rows.Count > 0))
            {
                Utilities.LongPaths.DirectoryInfo directoryInfo = new Utilities.LongPaths.DirectoryInfo(templateFileSource.FolderPath);

                List<string> templateFilePath = new List<string>();

                // Names are de-duplicated with Contains, which is case-sensitive. The row check
                // below compares them ignoring case.
                foreach (Utilities.LongPaths.FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (!templateFilePath.Contains(fileInfo.Name))
                    {
                        templateFilePath.Add(fileInfo.Name);
                    }
                }

                foreach (DataRow row in dataFileSource.excelDS.Tables[0].Rows)
                {
                    // String.Compare is called with ignoreCase set to true. The cell value goes
                    // through ToString, so a DBNull cell becomes an empty string and matches no
                    // file name. The first row without a match stops the loop.
                    if (templateFilePath.Find(delegate(string x) { return String.Compare(x, row[dataFileSource.UniqueExcelField].ToString(), true) == 0; }) == null)
                    {
                        dataFileSource.ErrorCode = "FileSplit_TemplateFolderDataFileFileNotMatch";
                        return false;                        
                    }
                }
            }
            else
            {
                return false;
            }

            // Reached only after every row has matched a file. A folder path may stand in for the
            // template FilePath, and template validity is not checked for this option. The same
            // row-number rules as the other options then apply.
            if (dataFileSource == null || string.IsNullOrEmpty(dataFileSource.FilePath) || templateFileSource == null || (string.IsNullOrEmpty(templateFileSource.FilePath)
                && string.IsNullOrEmpty(templateFileSource.FolderPath)) || dataFileSource.ColumnHeaderRow <= 0 || dataFileSource.LastRow <= 0 || dataFileSource.FirstRowToImport <= 0 
                || dataFileSource.ColumnHeaderRow >= dataFileSource.FirstRowToImport || dataFileSource.FirstRowToImport > dataFileSource.LastRow || !string.IsNullOrEmpty(dataFileSource.ErrorCode))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Requires a workspace ID and applies the same subject and message length limits as the
        /// first two options. It does not look at IsSaveLocally or LocalPath.
        /// </summary>
        internal static bool ValidateValueSetStage(DistributionSetting distributionSettings)
        {
            if (distributionSettings == null)
            {
                return false;
            }
            distributionSettings.WorkspaceIdErrorCode = null;
            distributionSettings.LocalPathErrorCode = null;
            if (string.IsNullOrEmpty(distributionSettings.WorkspaceID))
            {
                distributionSettings.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
                return false;
            }

            #region Validating the length of the message and subject
            distributionSettings.SubjectErrorCode = null;
            distributionSettings.MessageErrorCode = null;

            AbstractWorkspace wrkspace = (AbstractWorkspace)Platform.Context.currentContext.User.getWorkspace(distributionSettings.WorkspaceID);
            if (wrkspace != null && wrkspace.ArcEnabled == true)
            {
                if (!distributionSettings.IsDefaultSubject && !string.IsNullOrEmpty(distributionSettings.Subject) && distributionSettings.Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
                {
                    distributionSettings.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
                    return false;
                }
                if (!distributionSettings.IsDefaultMessage && !string.IsNullOrEmpty(distributionSettings.Message) && distributionSettings.Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
                {
                    distributionSettings.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
                    return false;
                }
            }
            #endregion
            return true;
        }
    }
    #endregion

    #endregion
}
