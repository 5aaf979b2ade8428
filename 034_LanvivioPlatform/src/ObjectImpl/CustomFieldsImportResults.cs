/*
 * Validates and then applies a bulk import of custom field definitions held as rows of an
 * 11-column table in ImportedData. The two import jobs are built with a reference to this object;
 * ProcessValidationJob and ProcessCommitStageJob route to ValidateCustomFieldsImportedData and
 * CommitCustomFieldsImportedData. Validation checks the headers, appends a status column and a
 * comments column, and walks each row cell by cell in column order. It collects error text per row
 * and, if any row fails, writes an error report whose path goes into ErrorReportPath. Commit walks
 * the rows again, finding or creating a parent field and an optional child field tied to one
 * parent option, then sets their type, options, default and flags. Both passes report through
 * CurrentJob and use the localized labels and type names defined here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Translates raw custom fields data into business objects used
    /// internally for analysis etc. before committing results
    /// </summary>
    [Serializable]
    public class CustomFieldsImportResults : AbstractImportBaseResult, ICustomFieldsImportResults
    {
        #region Constants

        /// <summary>
        /// Localized texts, read once per instance when it is constructed. Data type cells, toggle
        /// cells and header names are all compared against these resource strings, so an import
        /// file must use the same language's words as the running resources.
        /// </summary>
        public readonly string CF_DATATYPES_STRING = ILResources.GetString("BulkImportCFs_DataTypeStrings");

        public readonly string CF_DATATYPES_DATE = ILResources.GetString("BulkImportCFs_DataTypeDate");

        public readonly string CF_DATATYPES_OPTIONS = ILResources.GetString("BulkImportCFs_DataTypeOptions");

        public readonly string CF_DATATYPES_NUMERIC = ILResources.GetString("BulkImportCFs_DataTypeNumeric");

        public readonly string CF_TOGGLE_YES = ILResources.GetString("BulkImportCFs_ToggleValueYes");

        public readonly string CF_TOGGLE_NO = ILResources.GetString("BulkImportCFs_ToggleValueNo");

        #endregion

        /// <summary>
        /// Field type used to look up and create definitions during commit. It starts as Exchange
        /// and is changed through the CustomFieldType setter, SetCustomFieldsType, or the set-type
        /// action handled below.
        /// </summary>
        private CustomFieldType customFieldType = CustomFieldType.Exchange;
        /// <summary>
        /// Job that receives progress and failure status. The validate and commit passes call
        /// UpdateStatus on it without a null check, so it has to be assigned before either pass
        /// runs.
        /// </summary>
        private AbstractJob currentJob = null;

        #region ActionHandler accessors

        /// <summary>
        /// Registers the set-type action handler on top of the handlers the base class adds, so a
        /// CustomFieldsImportResultsSetCustomFieldsType action sent to this object reaches
        /// HandleCustomFieldsImportResultsSetCustomFieldsType.
        /// </summary>
        protected override void addHandlers()
        {
            //if we add some more action handlers, we have to take care of their reverse action.
            base.addHandlers();
            this.addHandler(typeof(CustomFieldsImportResultsSetCustomFieldsType), HandleCustomFieldsImportResultsSetCustomFieldsType);
        }

        /// <summary>
        /// Applies the field type carried by the action. If the action is of some other type, the
        /// `as` cast yields null and nothing changes; the handler returns null in both cases.
        /// </summary>
        private object HandleCustomFieldsImportResultsSetCustomFieldsType(AbstractAction baseAction)
        {
            CustomFieldsImportResultsSetCustomFieldsType action = baseAction as CustomFieldsImportResultsSetCustomFieldsType;

            if (action != null)
            {
                this.SetCustomFieldsType(action.FieldType);
            }
            return null;
        }

        #endregion

        #region properties

        /// <summary>
        /// Set by whoever starts a pass; ValidateColumnHeaders uses a null value to choose between
        /// reporting through the job and throwing.
        /// </summary>
        public AbstractJob CurrentJob
        {
            get { return currentJob; }
            set { currentJob = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Commit changes if validation passed successfully.
        /// </summary>
        public override WSBResponse CommitChanges()
        {
            // Reports success without touching ImportedData or the workspace; the field
            // definitions are changed by CommitCustomFieldsImportedData when the commit job runs.
            return new WSBResponse() { MainResponse = Response.Success };
        }

        /// <summary>
        /// Cancel changes if validation throws any type of failure.
        /// </summary>
        public override WSBResponse CancelChanges()
        {
            // Reports success without undoing anything; commit only updates fields that validation
            // marked as Updated or creates new ones.
            return new WSBResponse() { MainResponse = Response.Success };
        }

        /// <summary>
        /// This method perform The validation Job.
        /// </summary>
        /// <returns></returns>
        public override IJob GetValidateImportJob()
        {
            // The job holds this object and its workspace. It is brought online and registered
            // under the workspace id before Process is called, and is returned to the caller
            // afterwards.
            ValidateCustomFieldsImportJob job = new ValidateCustomFieldsImportJob() { CustomFieldsImportResult = this, Workspace = this.Workspace };
            job.online();
            job.register(Workspace.Id.WorkspaceId);
            job.Process();
            return job;
        }

        /// <summary>
        /// Entry point called for the validation stage; all of the work is in
        /// ValidateCustomFieldsImportedData.
        /// </summary>
        public override void ProcessValidationJob()
        {
            ValidateCustomFieldsImportedData();
        }

        public override void ProcessCommitStageJob()
        {
            CommitCustomFieldsImportedData();
        }

        /// <summary>
        /// Same sequence as GetValidateImportJob, but with the commit job type: online, register
        /// under the workspace id, Process, then return the job.
        /// </summary>
        public override IJob GetCommitImportJob()
        {
            CommitCustomFieldsImportJob job = new CommitCustomFieldsImportJob() { CustomFieldsImportResult = this, Workspace = this.Workspace };
            job.online();
            job.register(Workspace.Id.WorkspaceId);
            job.Process();
            return job;
        }


        /// <summary>
        /// This method converts input string data type to DataTypes value
        /// </summary>
        /// <param name="dataType"></param>
        public DataTypes GetDataTypesEnum(string dataType)
        {
            // Exact, case-sensitive match against the four localized type names. Text that matches
            // none of them falls back to STRING, so during commit an unknown type silently becomes
            // a string field. For example, a cell equal to CF_DATATYPES_OPTIONS maps to LIST and
            // one equal to CF_DATATYPES_DATE maps to DateList.
            DataTypes dataTypes = DataTypes.STRING;

            if (CF_DATATYPES_STRING == dataType)
            {
                dataTypes = DataTypes.STRING;
            }
            else if (CF_DATATYPES_NUMERIC == dataType)
            {
                dataTypes = DataTypes.NUMBER;
            }
            else if (CF_DATATYPES_OPTIONS == dataType)
            {
                dataTypes = DataTypes.LIST;
            }
            else if (CF_DATATYPES_DATE == dataType)
            {
                dataTypes = DataTypes.DateList;
            }
            return dataTypes;
        }

        /// <summary>
        /// Case-insensitive comparison. It returns true only when the text equals the localized yes
        /// word; the no word and any other text both give false. Validation replaces blank toggle
        /// cells with the no word before commit reads them.
        /// </summary>
        public bool GetToggleValue(string toggleValue)
        {
            bool isToggleValue = false;

            if (CF_TOGGLE_YES.ToLower() == toggleValue.ToLower())
            {
                isToggleValue = true;
            }
            else if (CF_TOGGLE_NO.ToLower() == toggleValue.ToLower())
            {
                isToggleValue = false;
            }
            return isToggleValue;
        }

        /// <summary>
        /// This method Commit the Custom Fields Import data.
        /// </summary>
        public void CommitCustomFieldsImportedData()
        {
            // Progress starts at 0 and is only set again to 100 at the end; nothing is reported
            // per row.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, ProcessingStatus.InProgress, null);

            // parentCF and childCF are reset for every row, so each row describes at most one
            // parent field and at most one child field.
            foreach (DataRow userRecord in this.ImportedData.Rows)
            {
                CustomField parentCF = null;
                CustomField childCF = null;
                // Cells are handled in table order, and later branches use the parentCF and
                // childCF that earlier columns set in the same row. This is why the fixed order
                // enforced by ValidateColumnHeaders matters. The status and comments columns added
                // during validation match no branch and are ignored.
                foreach (DataColumn column in this.ImportedData.Columns)
                {
                    #region FIND Parent Custom Field
                    if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFLabel"))
                    {
                        if (userRecord[column] != null)
                        {
                            // Looks the parent up by its trimmed label within the current
                            // CustomFieldType.
                            parentCF = (CustomField)Workspace.FindParentCustomField(userRecord[column].ToString().Trim(), CustomFieldType);
                            if (parentCF != null)
                            {
                                // An existing parent is only changed when it carries the Updated
                                // status. Otherwise the break leaves the column loop, so none of
                                // this row's later cells are applied, neither to the parent nor to
                                // any child.
                                if (!parentCF.hasStatus(ChangeStatus.Updated))
                                {
                                    //Dont update Custom Field unless successfully validated
                                    parentCF = null;
                                    break;
                                }
                            }
                            else
                            {
                                //create new field definition.
                                parentCF = (CustomField)Workspace.CreateFieldDefinition(null, null, CustomFieldType);
                                // A new parent is created with no parent field and no option
                                // value, then given the row's trimmed label.
                                parentCF.UpdateCustomFieldLabel(userRecord[column].ToString().Trim());
                            }
                        }
                    }
                    #endregion
                    #region Custom Field Data Types
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFDataType"))
                    {
                        // Blank cells leave the type unchanged. Unrecognised text is stored as
                        // STRING through GetDataTypesEnum.
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            if (parentCF != null)
                                parentCF.UpdateCustomFieldDataType(GetDataTypesEnum(userRecord[column].ToString().Trim()));
                        }
                    }
                    #endregion
                    #region Custom Field Options
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFOption"))
                    {
                        //Add Options if Data Type is LOV
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            // Adds the cell as a single option, without splitting on commas,
                            // unlike the child options column. The LIST check sees the type set by
                            // the data type column earlier in the same row, or the stored type of
                            // an existing parent.
                            if ((parentCF != null) && (parentCF.DataType == DataTypes.LIST))
                                parentCF.AddOptionValue(userRecord[column].ToString().Trim());
                        }
                    }
                    #endregion
                    #region Parent Custom Field default value
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentDefaultValue"))
                    {
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            if (parentCF != null)
                            {
                                //If Parent Custom Field is date 
                                if (parentCF.DataType == DataTypes.DateList)
                                {
                                    // For a date parent, the localized Day or Month word, matched
                                    // case-insensitively, sets a relative default type instead of
                                    // a literal value. Any other text is stored as the literal
                                    // default.
                                    if (userRecord[column].ToString().Trim().ToLower() == (ILResources.GetEnumString(CustomFieldDefaultValueDateType.Day)).ToLower())
                                    {
                                        parentCF.UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType.Day);
                                    }
                                    else if (userRecord[column].ToString().Trim().ToLower() == (ILResources.GetEnumString(CustomFieldDefaultValueDateType.Month)).ToLower())
                                    {
                                        parentCF.UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType.Month);
                                    }
                                    else
                                    {
                                        parentCF.UpdateCustomFieldDefaultValue(userRecord[column].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    //For other datatypes.
                                    parentCF.UpdateCustomFieldDefaultValue(userRecord[column].ToString().Trim());
                                }
                            }
                        }
                    }
                    #endregion
                    #region CHILD Custom Field
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFLabel"))
                    {
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            //Child Custom Field should be created only parent Custom Field's datatype is Option
                            if ((parentCF != null) && (parentCF.DataType == DataTypes.LIST))
                            {
                                // A child is looked up under the parent by its label and by the
                                // row's parent option value, so the same child label under two
                                // different options gives two separate fields.
                                childCF = (CustomField)parentCF.FindChildCustomField(userRecord[column].ToString().Trim(),
                                        userRecord[ILResources.GetString("BulkImportCFs_ParentCFOption")].ToString().Trim());
                                // The rules match the parent's: an existing child without Updated
                                // status ends processing of the row through the break. A missing
                                // child is created under parentCF for that option and then
                                // labelled.
                                if (childCF != null)
                                {
                                    if (!childCF.hasStatus(ChangeStatus.Updated))
                                    {
                                        //Dont update Custom Field unless successfully validated
                                        childCF = null;
                                        break;
                                    }
                                }
                                else
                                {
                                    //create new Field Definition
                                    childCF = (CustomField)Workspace.CreateFieldDefinition(parentCF, userRecord[ILResources.GetString("BulkImportCFs_ParentCFOption")].ToString().Trim(), CustomFieldType);
                                    childCF.UpdateCustomFieldLabel(userRecord[column].ToString().Trim());
                                }
                            }
                        }
                    }
                    #endregion
                    #region Known Defect
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFDataType"))
                    {
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            // Uses the same mapping as the parent type, with STRING as the
                            // fallback.
                            if (childCF != null)
                                childCF.UpdateCustomFieldDataType(GetDataTypesEnum(userRecord[column].ToString().Trim()));
                        }
                    }
                    #endregion
                    #region Child Custom Field Options
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFOptions"))
                    {
                        //Add Options if CF type is LOV
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            // Options are only applied when a child was found or created; the
                            // child's own data type is not checked here.
                            if (childCF != null)
                            {
                                // The pieces are trimmed, so "a, b" adds "a" and "b".
                                // Validation splits the same way.
                                string[] options = userRecord[column].ToString().Trim().Split(',');
                                foreach (string optionVal in options)
                                {
                                    childCF.AddOptionValue(optionVal.Trim());
                                }
                            }
                        }
                    }
                    #endregion
                    #region Required 
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_Required"))
                    {
                        if (userRecord[column] != null)
                        {
                            // The flag goes to the parent only when the row has no child and its
                            // parent option cell is blank; otherwise it goes to the child, if any.
                            // For example, parent "Region" with a blank option, no child and "Yes"
                            // sets Region as required. Option "East" with no child label updates
                            // neither field.
                            if ((parentCF != null) && (childCF == null) && (String.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ParentCFOption")].ToString().Trim())))
                                parentCF.UpdateCustomFieldRequired(GetToggleValue(userRecord[column].ToString().Trim()));
                            else if (childCF != null)
                                childCF.UpdateCustomFieldRequired(GetToggleValue(userRecord[column].ToString().Trim()));
                        }
                    }
                    #endregion
                    #region Read only 
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ReadOnly"))
                    {
                        if (userRecord[column] != null)
                        {
                            // Same parent-or-child routing as Required.
                            if ((parentCF != null) && (childCF == null) && (String.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ParentCFOption")].ToString().Trim())))
                                parentCF.UpdateCustomFieldReadOnly(GetToggleValue(userRecord[column].ToString().Trim()));
                            else if (childCF != null)
                                childCF.UpdateCustomFieldReadOnly(GetToggleValue(userRecord[column].ToString().Trim()));
                        }
                    }
                    #endregion
                    #region Enabled 
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_Enabled"))
                    {
                        if (userRecord[column] != null)
                        {
                            // Same parent-or-child routing as Required, applied to the active
                            // flag.
                            if ((parentCF != null) && (childCF == null) && (String.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ParentCFOption")].ToString().Trim())))
                                parentCF.UpdateCustomFieldActive(GetToggleValue(userRecord[column].ToString().Trim()));
                            else if (childCF != null)
                                childCF.UpdateCustomFieldActive(GetToggleValue(userRecord[column].ToString().Trim()));

                        }
                    }
                    #endregion
                    #region Child Custom Field default value
                    else if ((column.ColumnName == ILResources.GetString("BulkImportCFs_ChildDefaultValue"))
                        && (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim())))
                    {
                        // This branch is only entered for a non-blank cell, because that test is
                        // part of the else-if condition. A blank child default therefore matches
                        // no branch and leaves the child untouched.
                        if (childCF != null)
                        {
                            //in case custom field is Date then default value for child can be day or month
                            if (childCF.DataType == DataTypes.DateList)
                            {
                                // Day and Month words are handled the same way as in the parent
                                // default value column.
                                if (userRecord[column].ToString().Trim().ToLower() == ILResources.GetEnumString(CustomFieldDefaultValueDateType.Day).ToLower())
                                {
                                    childCF.UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType.Day);
                                }
                                else if (userRecord[column].ToString().Trim().ToLower() == ILResources.GetEnumString(CustomFieldDefaultValueDateType.Month).ToLower())
                                {
                                    childCF.UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType.Month);
                                }
                                else
                                {
                                    childCF.UpdateCustomFieldDefaultValue(userRecord[column].ToString().Trim());
                                }
                            }
                            else
                            {
                                //for all other datatypes
                                childCF.UpdateCustomFieldDefaultValue(userRecord[column].ToString().Trim());
                            }
                        }
                    }
                    #endregion
                }
            }

            // Marks the job complete; the pass does not count or report individual rows.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed, null);
        }


        /// <summary>
        /// This method validates the column headers of the imported data
        /// </summary>
        /// <returns>If all column headers are as expected, return true, else report an error and return false.</returns>
        public bool ValidateColumnHeaders()
        {
            bool isValid = true;

            // Requires exactly 11 columns with these trimmed names in this order. Because of the
            // count, the check has to run before ValidateCustomFieldsImportedData appends its two
            // status columns to the same table.
            if ((ImportedData.Columns != null)
                && ImportedData.Columns.Count == 11
                && (ImportedData.Columns[0].ToString().Trim() == ILResources.GetString("BulkImportCFs_ParentCFLabel"))
                && (ImportedData.Columns[1].ToString().Trim() == ILResources.GetString("BulkImportCFs_ParentCFDataType"))
                && (ImportedData.Columns[2].ToString().Trim() == ILResources.GetString("BulkImportCFs_ParentCFOption"))
                && (ImportedData.Columns[3].ToString().Trim() == ILResources.GetString("BulkImportCFs_ParentDefaultValue"))
                && (ImportedData.Columns[4].ToString().Trim() == ILResources.GetString("BulkImportCFs_ChildCFLabel"))
                && (ImportedData.Columns[5].ToString().Trim() == ILResources.GetString("BulkImportCFs_ChildCFDataType"))
                && (ImportedData.Columns[6].ToString().Trim() == ILResources.GetString("BulkImportCFs_ChildCFOptions"))
                && (ImportedData.Columns[7].ToString().Trim() == ILResources.GetString("BulkImportCFs_Required"))
                && (ImportedData.Columns[8].ToString().Trim() == ILResources.GetString("BulkImportCFs_ReadOnly"))
                && (ImportedData.Columns[9].ToString().Trim() == ILResources.GetString("BulkImportCFs_Enabled"))
                && (ImportedData.Columns[10].ToString().Trim() == ILResources.GetString("BulkImportCFs_ChildDefaultValue"))
                )
            {
                isValid = true;
            }
            else
            {
                isValid = false;
                // With a job, the failure is recorded on it at progress 1 with the header error
                // key and false is returned. Without a job, an exception carrying the same error
                // key is thrown instead.
                if (CurrentJob != null)
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, "BulkImportCFs_InvalidColumnHeaders");
                }
                else
                {
                    WSBCommunicationException ex = new WSBCommunicationException("Invalie Column Headers");
                    ex.ErrorCode = "BulkImportCFs_InvalidColumnHeaders";
                    throw ex;
                }
            }

            return isValid;
        }

        /// <summary>
        /// This method validates Custom Field Label Value
        /// </summary>        
        public WSBResponse ValidateLabelName(string labelName)
        {
            // Checks run in order and the first failure sets the error code: missing label, then
            // too long, then a forbidden character or forbidden substring.
            WSBResponse validationResponse = new WSBResponse();
            validationResponse.MainResponse = Response.Success;

            if (string.IsNullOrEmpty(labelName))
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_LabelRequired";
            }
            else if (labelName.Length > CustomFieldLabelValidation.Length)
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_LabelMaxLength";
            }
            else if ((labelName.IndexOfAny(CustomFieldLabelValidation.NotAllowedChars) >= 0)
                        || (labelName.IndexOf(CustomFieldLabelValidation.NotAllowedStr) >= 0)
                    )
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_LabelInvalidChars";
            }
            return validationResponse;
        }

        /// <summary>
        /// This method validates Data Type Value.
        /// </summary>
        public WSBResponse ValidateDataType(string dataType)
        {
            // The four localized type names are the only accepted values; the match is exact and
            // case-sensitive, and an empty value fails as well.
            WSBResponse validationResponse = new WSBResponse();
            List<string> AcceptableDataTypes = new List<string>();
            AcceptableDataTypes.Add(this.CF_DATATYPES_STRING);
            AcceptableDataTypes.Add(this.CF_DATATYPES_DATE);
            AcceptableDataTypes.Add(this.CF_DATATYPES_OPTIONS);
            AcceptableDataTypes.Add(this.CF_DATATYPES_NUMERIC);

            if (string.IsNullOrEmpty(dataType) || (!AcceptableDataTypes.Contains(dataType)))
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_InvalidDataType";
            }
            return validationResponse;
        }

        /// <summary>
        /// This method validates Option Value. This validation is called only when Option value is provided.
        /// </summary>
        public WSBResponse ValidateOptionValue(string optionValue)
        {
            WSBResponse validationResponse = new WSBResponse();
            validationResponse.MainResponse = Response.Success;

            // Checks length first, then forbidden characters and two forbidden substrings. The
            // value is taken as given; callers decide whether it is trimmed.
            if (optionValue.Length > CustomFieldOptionaValueValidation.Length)
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_OptionValueMaxLength";
            }
            else if ((optionValue.IndexOfAny(CustomFieldOptionaValueValidation.NotAllowedChars) >= 0)
                        || (optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr) >= 0)
                        || (optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr2) >= 0))
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_OptionValueInvalidChars";
            }

            return validationResponse;
        }

        /// <summary>
        /// This method validate each option value from option value list.
        /// </summary>
        /// <param name="optionValues"></param>
        /// <returns></returns>
        public WSBResponse ValidateOptionValues(string optionValues)
        {
            WSBResponse validationResponse = new WSBResponse();
            // Pieces are not trimmed here, so in "red, blue" the second piece " blue" is checked
            // with its leading space, which counts toward the length limit. The first failing
            // piece's response is returned; if none fails, the last piece's response is returned.
            string[] optionItems = optionValues.Split(',');

            foreach (string item in optionItems)
            {
                validationResponse = ValidateOptionValue(item);
                if (validationResponse.MainResponse == Response.Failure)
                {
                    break;
                }
            }
            return validationResponse;
        }

        /// <summary>
        /// Validate Default Value String DataType
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private WSBResponse ValidateDefualtValueString(string defaultValue)
        {
            WSBResponse validationResponse = new WSBResponse();

            // An empty default passes; only text longer than the configured limit fails.
            if (!string.IsNullOrEmpty(defaultValue) && (defaultValue.Length > CustomFieldDefaultValueStringValidation.Length))
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_ExceededMaxLength";
            }
            return validationResponse;
        }

        /// <summary>
        /// This method validates Numeric Default Value.
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private WSBResponse ValidateDefualtValueNumeric(string defaultValue)
        {
            WSBResponse validationResponse = new WSBResponse();

            try
            {
                if (!string.IsNullOrEmpty(defaultValue))
                {
                    Convert.ToDouble(defaultValue);
                }
            }
            catch (Exception) //System.OverflowException
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_InvalidNumber";
            }

            return validationResponse;
        }

        /// <summary>
        /// This method validates Date Default Value
        /// </summary>
        private WSBResponse ValidateDefualtValueDate(string defaultValue)
        {
            WSBResponse validationResponse = new WSBResponse();

            // The localized Day and Month words, compared case-insensitively, are accepted without
            // parsing because they stand for relative defaults.
            try
            {
                //validate value if CF datatype is Select from a list of dates
                if (!string.IsNullOrEmpty(defaultValue) &&
                    (!defaultValue.ToLower().Equals(ILResources.GetEnumString(CustomFieldDefaultValueDateType.Day).ToLower())
                    && !defaultValue.ToLower().Equals(ILResources.GetEnumString(CustomFieldDefaultValueDateType.Month).ToLower())))
                {
                    // The "d" format is the culture's short date pattern, so the date layout that
                    // is accepted changes with the thread culture.
                    DateTime.ParseExact(defaultValue, "d",
                    System.Threading.Thread.CurrentThread.CurrentCulture);
                }
            }
            catch (Exception Ex)
            {
                // The failure is logged as a warning with the value and the culture, which shows
                // which pattern the value was tested against.
                ILCException.HandleException(new WSBCommunicationException("DateTimeValue:  " + defaultValue + " Culture: " + System.Threading.Thread.CurrentThread.CurrentCulture.ToString(), Ex), LogMessageType.Warning);
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_InvalidDateTime";
            }

            return validationResponse;
        }

        /// <summary>
        /// This method validates whether custom field required value is either "yes" or "no"
        /// </summary>
        private WSBResponse ValidateCustomFieldToggleValue(string toggleValue)
        {
            WSBResponse validationResponse = new WSBResponse();
            List<string> toggleValues = new List<string>();
            toggleValues.Add(this.CF_TOGGLE_YES.ToLower());
            toggleValues.Add(this.CF_TOGGLE_NO.ToLower());

            // Case-insensitive comparison with the localized yes and no words. Empty text fails,
            // so a whitespace-only cell fails once the caller has trimmed it.
            if (string.IsNullOrEmpty(toggleValue) || (!toggleValues.Contains(toggleValue.ToLower())))
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_InvalidToggleValue";
            }

            return validationResponse;
        }

        /// <summary>
        /// This method validate custom field Default-Value.
        /// </summary>
        private WSBResponse ValidateDefaultValue(string defaultValue, string dataType)
        {
            WSBResponse validationResponse = new WSBResponse();
            // Dispatches on the localized type name. For the options type, only the single value's
            // format is checked here; whether it is one of the listed options is checked by
            // ValidateDefaultListValue. An unknown type fails with CF_InvalidDataType.
            if (CF_DATATYPES_STRING == dataType)
            {
                validationResponse = ValidateDefualtValueString(defaultValue);
            }
            else if (CF_DATATYPES_NUMERIC == dataType)
            {
                validationResponse = ValidateDefualtValueNumeric(defaultValue);
            }
            else if (CF_DATATYPES_OPTIONS == dataType)
            {
                validationResponse = ValidateOptionValue(defaultValue);
            }
            else if (CF_DATATYPES_DATE == dataType)
            {
                validationResponse = ValidateDefualtValueDate(defaultValue);
            }
            else
            {
                validationResponse.MainResponse = Response.Failure;
                validationResponse.ErrorCode = "CF_InvalidDataType";
            }
            return validationResponse;
        }

        /// <summary>
        /// This method validates for child Default Value which is valid option value.
        /// </summary>
        private WSBResponse ValidateDefaultListValue(string defaultValue, string optionValuesCSVString)
        {
            WSBResponse validationResponse = new WSBResponse();

            //it is valid if default value is not provided for custom field.
            if (String.IsNullOrEmpty(defaultValue))
            {
                // No default means nothing to match against the options.
                return validationResponse;
            }

            if (!String.IsNullOrEmpty(optionValuesCSVString))
            {
                List<string> optionValuesList = new List<string>();
                // Each option is trimmed before the comparison, but the default is compared
                // exactly as passed, and the match is case-sensitive. With options "white, blue,
                // green", the default "blue" matches " blue" after trimming, while "Blue" fails.
                optionValuesList.AddRange(optionValuesCSVString.Split(','));

                if (optionValuesList != null && optionValuesList.Count > 0)
                {
                    foreach (string optionValue in optionValuesList)
                    {
                        //Need to compare trimmed values if seperate by comma and space, For eg option value list <white, blue, green>
                        if (!string.IsNullOrEmpty(optionValue) && (optionValue.Trim() == defaultValue))
                        {
                            return validationResponse;
                        }
                    }
                }
            }

            // Reached when the option list is empty or when no option equals the default.
            validationResponse.MainResponse = Response.Failure;
            validationResponse.ErrorCode = "CF_OptionDefaultValueNotExists";
            return validationResponse;
        }


        /// <summary>
        /// This method Validate Imported data based on Business logic.
        /// Records with invalid data are marked as failed and an error report is generated.
        /// </summary>
        public void ValidateCustomFieldsImportedData()
        {
            #region Initializations
            // Reporting starts here without a null check, so CurrentJob must already be set.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, ProcessingStatus.InProgress, null);

            // Cleared so that only a report generated by this run is left in ErrorReportPath.
            this.ErrorReportPath = null;
            bool isErrors = false;
            bool validationStatus = false;
            // validationStatus reflects the most recent parent label, data type or option check,
            // and it gates the child checks later in the row. parentForChildCfValidation collects,
            // case-insensitively, the labels of parent-only rows. A child row passes only if its
            // parent label was collected from an earlier row, so a parent has to appear in the
            // file before its children.
            List<string> parentForChildCfValidation = new List<String>();
            #endregion

            #region Validate Colum Headers of Document
            // On a header failure, ValidateColumnHeaders has already set the job to Failed, so the
            // pass stops without adding columns or writing a report.
            if (!ValidateColumnHeaders())
            {
                return;
            }
            #endregion

            #region Add status and comment columns
            DataColumn status = new DataColumn("ILDIMPORTSTATUS");
            DataColumn comment = new DataColumn("ILDIMPORTCOMMENTS");
            // The columns are added only if they are absent, so a table that already has them
            // reuses them. Their names match none of the branches below.
            if (!this.ImportedData.Columns.Contains("ILDIMPORTSTATUS"))
            {
                this.ImportedData.Columns.Add(status);
            }
            if (!this.ImportedData.Columns.Contains("ILDIMPORTCOMMENTS"))
            {
                this.ImportedData.Columns.Add(comment);
            }
            #endregion

            #region Validation of Imported CSV
            // Errors are accumulated as text in each row's comments cell; the row's status is
            // derived from that cell once all its columns have been visited.
            foreach (DataRow userRecord in this.ImportedData.Rows)
            {
                foreach (DataColumn column in this.ImportedData.Columns)
                {
                    #region SUBSET OF Parent Custom Field
                    if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFLabel"))
                    {
                        if (userRecord[column] != null)
                        {
                            // The parent label check sets validationStatus either way, so each row
                            // starts its child checks from its own parent label result.
                            WSBResponse labelValidationResponse = ValidateLabelName(userRecord[column].ToString().Trim());
                            if (labelValidationResponse.MainResponse == Response.Failure)
                            {
                                //do not validate further even for error for parent cf    
                                validationStatus = false;
                                // The comments cell starts as DBNull, whose text is empty. Each
                                // message is combined with the existing text by
                                // AddImportStatusComment and written back to the cell.
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(labelValidationResponse.ErrorCode), string.Empty);
                            }
                            else
                            {
                                validationStatus = true;
                            }
                        }
                    }
                    #endregion
                    #region Custom Field Data Types
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFDataType"))
                    {
                        if (userRecord[column] != null)
                        {
                            //do not validate further even for error for datatype validation
                            WSBResponse dataTypeValidationResponse = ValidateDataType(userRecord[column].ToString().Trim());
                            if (dataTypeValidationResponse.MainResponse == Response.Failure)
                            {
                                validationStatus = false;
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(dataTypeValidationResponse.ErrorCode), string.Empty);
                            }
                            else
                            {
                                validationStatus = true;
                            }
                        }
                    }
                    #endregion
                    #region Custom Field Options
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentCFOption"))
                    {
                        //Options if Data Type is LOV
                        if (userRecord[column] != null)
                        {
                            WSBResponse optionListValidationResponse = ValidateOptionValue(userRecord[column].ToString().Trim());
                            if (optionListValidationResponse.MainResponse == Response.Failure)
                            {
                                validationStatus = false;
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(optionListValidationResponse.ErrorCode), string.Empty);
                            }
                            else if ((userRecord[ILResources.GetString("BulkImportCFs_ParentCFDataType")].ToString().Trim() != CF_DATATYPES_OPTIONS) && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                            {
                                //Error if data is present in options even when datatype is not of list type
                                validationStatus = false;
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImportCFs_InvalidDataTypeForCFOptions"), string.Empty);
                            }
                            else
                            {

                                validationStatus = true;
                            }
                        }
                    }
                    #endregion
                    #region Parent Default Value
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ParentDefaultValue"))
                    {
                        if (userRecord[column] != null)
                        {
                            //Validate only when datatype for parent cf is valid dropdown value
                            WSBResponse dataTypeValidationResponse = ValidateDataType(userRecord[ILResources.GetString("BulkImportCFs_ParentCFDataType")].ToString().Trim());
                            // The default is only checked against a valid parent type, so a bad
                            // type produces one error instead of two. A failed default adds a
                            // comment but leaves validationStatus unchanged.
                            if (dataTypeValidationResponse.MainResponse == Response.Success)
                            {
                                //do not validate further even for error for parent Default value
                                WSBResponse parentDefaultValidationResponse = ValidateDefaultValue(userRecord[column].ToString().Trim(), userRecord[ILResources.GetString("BulkImportCFs_ParentCFDataType")].ToString().Trim());
                                if (parentDefaultValidationResponse.MainResponse == Response.Failure)
                                {
                                    userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(parentDefaultValidationResponse.ErrorCode),
                                        string.Empty);
                                }
                            }
                        }
                    }
                    #endregion
                    #region Child Custom Field
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFLabel"))
                    {
                        // Child checks run only when the last parent check passed and a child
                        // label is present.
                        if (userRecord[column] != null && validationStatus && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            WSBResponse labelValidationResponse = ValidateLabelName(userRecord[column].ToString().Trim());
                            if (labelValidationResponse.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(labelValidationResponse.ErrorCode), string.Empty);
                            }
                            else if (userRecord[ILResources.GetString("BulkImportCFs_ParentCFDataType")].ToString().Trim() != CF_DATATYPES_OPTIONS)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImportCFs_InvalidParentDataTypeForChild"),
                                    string.Empty);
                                // The break skips the rest of this row's columns, so its toggle
                                // cells are not filled with the no word. The row's status still
                                // comes from its comments.
                                break;
                            }
                            else if (!parentForChildCfValidation.Any(s => s.Equals(userRecord[ILResources.GetString("BulkImportCFs_ParentCFLabel")].ToString().Trim(), StringComparison.OrdinalIgnoreCase)))
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImportCFs_InvalidChildDataWithoutParent"), string.Empty);
                                // Raised when no earlier parent-only row, matched
                                // case-insensitively, had this row's parent label; the break ends
                                // the row's checks in the same way as above.
                                break;
                            }
                        }
                    }
                    #endregion
                    #region Known Defect
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFDataType"))
                    {
                        // Only the text of the child's type is checked here; any conflict with its
                        // options or default is caught under the child default value column.
                        if (userRecord[column] != null && validationStatus && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            //do not validate further even for error for child datatype validation
                            WSBResponse dataTypeValidationResponse = ValidateDataType(userRecord[column].ToString().Trim());
                            if (dataTypeValidationResponse.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(dataTypeValidationResponse.ErrorCode),
                                    string.Empty);
                            }
                        }
                    }
                    #endregion
                    #region Child Custom Field Options
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildCFOptions"))
                    {
                        //Options if Data Type is LOV
                        if (userRecord[column] != null && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                        {
                            // Each comma-separated piece is checked untrimmed through
                            // ValidateOptionValues, while commit trims the pieces before adding
                            // them.
                            WSBResponse optionListValidationResponse = ValidateOptionValues(userRecord[column].ToString().Trim());
                            if (optionListValidationResponse.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(optionListValidationResponse.ErrorCode), string.Empty);
                            }
                        }
                    }
                    #endregion
                    #region isRequired 
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_Required"))
                    {
                        //Update 'Required':No if 'Required' field is received as blank
                        if (userRecord[column] != null && userRecord[column].ToString() != string.Empty)
                        {
                            // The test for emptiness uses the untrimmed text, so a whitespace-only
                            // cell reaches the toggle check and fails there once it is trimmed.
                            WSBResponse toggleValueValidation = ValidateCustomFieldToggleValue(userRecord[column].ToString().Trim());

                            if (toggleValueValidation.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(toggleValueValidation.ErrorCode), string.Empty);
                            }
                        }
                        else
                        {
                            // A blank cell is rewritten in the table to the no word, so commit
                            // reads it as false and the error report shows "No" rather than an
                            // empty cell.
                            userRecord[column] = this.CF_TOGGLE_NO;
                        }
                    }
                    #endregion
                    #region isReadOnly 
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ReadOnly"))
                    {
                        //Update 'Read Only':No if 'Read Only' field is received as blank
                        if (userRecord[column] != null && userRecord[column].ToString() != string.Empty)
                        {
                            WSBResponse toggleValueValidation = ValidateCustomFieldToggleValue(userRecord[column].ToString().Trim());

                            if (toggleValueValidation.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(toggleValueValidation.ErrorCode), string.Empty);
                            }
                        }
                        else
                        {
                            userRecord[column] = this.CF_TOGGLE_NO;
                        }
                    }
                    #endregion
                    #region isEnabled
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_Enabled"))
                    {
                        //Update 'Enabled':No if 'Enabled' field is received as blank
                        if (userRecord[column] != null && userRecord[column].ToString() != string.Empty)
                        {
                            WSBResponse toggleValueValidation = ValidateCustomFieldToggleValue(userRecord[column].ToString().Trim());

                            if (toggleValueValidation.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(toggleValueValidation.ErrorCode), string.Empty);
                            }
                        }
                        else
                        {
                            userRecord[column] = this.CF_TOGGLE_NO;
                        }
                    }
                    #endregion
                    #region Default Value
                    else if (column.ColumnName == ILResources.GetString("BulkImportCFs_ChildDefaultValue")
                        && userRecord[column] != null && validationStatus
                        && !string.IsNullOrEmpty(userRecord[column].ToString().Trim()))
                    {
                        //Default Field value.
                        //Ignore Data Type validation if option values validation fails
                        WSBResponse dataTypeValidationResponse = ValidateDataType(userRecord[ILResources.GetString("BulkImportCFs_ChildCFDataType")].ToString().Trim());
                        // The child default is checked only against a valid child type. For an
                        // options child it must also be one of the child's own listed options.
                        if (dataTypeValidationResponse.MainResponse == Response.Success)
                        {
                            WSBResponse defaultValidationResponse = ValidateDefaultValue(userRecord[column].ToString().Trim(), userRecord[ILResources.GetString("BulkImportCFs_ChildCFDataType")].ToString().Trim());
                            if (defaultValidationResponse.MainResponse == Response.Failure)
                            {
                                userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(defaultValidationResponse.ErrorCode),
                                    string.Empty);
                            }
                            else if (userRecord[ILResources.GetString("BulkImportCFs_ChildCFDataType")].ToString().Trim() == CF_DATATYPES_OPTIONS)
                            {
                                defaultValidationResponse = ValidateDefaultListValue(userRecord[column].ToString().Trim(), userRecord[ILResources.GetString("BulkImportCFs_ChildCFOptions")].ToString().Trim());
                                if (defaultValidationResponse.MainResponse == Response.Failure)
                                {
                                    userRecord["ILDIMPORTCOMMENTS"] = AddImportStatusComment(userRecord["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(defaultValidationResponse.ErrorCode),
                                        string.Empty);
                                }
                            }
                        }
                    }
                    #endregion

                    //Add Parent Custom Fields for validation in Child Custom Field, skip internal cf with null parent field
                    if (validationStatus &&
                        string.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ChildCFLabel")].ToString().Trim()) &&
                        string.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ChildCFDataType")].ToString().Trim()) &&
                        string.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ChildCFOptions")].ToString().Trim()) &&
                        string.IsNullOrEmpty(userRecord[ILResources.GetString("BulkImportCFs_ChildDefaultValue")].ToString().Trim()))
                    {
                        // This check runs after every column of the row, not once per row. It only
                        // adds rows with all four child cells blank, and the case-insensitive Any
                        // test keeps the same label from being listed twice.
                        if (!parentForChildCfValidation.Any(s => s.Equals(userRecord[ILResources.GetString("BulkImportCFs_ParentCFLabel")].ToString().Trim(), StringComparison.OrdinalIgnoreCase)))
                        {
                            parentForChildCfValidation.Add(userRecord[ILResources.GetString("BulkImportCFs_ParentCFLabel")].ToString().Trim());
                        }
                    }

                }
                // A row succeeds only if its comments cell is empty after trimming; every failure
                // message therefore also marks the row as failed.
                if (String.IsNullOrEmpty(userRecord["ILDIMPORTCOMMENTS"].ToString().Trim()))
                {
                    userRecord["ILDIMPORTSTATUS"] = ILResources.GetString("BulkImport_SuccessStatus");
                }
                else
                {
                    userRecord["ILDIMPORTSTATUS"] = ILResources.GetString("BulkImport_FailedStatus");
                    isErrors = true;
                }
            }
            #endregion

            #region Wrap Up
            // When any row failed, the report is written and its path stored before the job is set
            // to Failed at progress 1. In both branches MarkDirty runs before the final status is
            // set.
            if (isErrors)
            {
                //Generate the report and put it in the data store
                this.ErrorReportPath = GenerateErrorReport();
                MarkDirty();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, "BulkImportCFs_InvalidData");
            }
            else
            {
                MarkDirty();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed, null);
            }
            #endregion
        }

        /// <summary>
        /// Generates an error report based off of the erroneous data. The error report
        /// will be generated in the format of the data used to initial the import.
        /// </summary>
        /// <returns>Returns the path to the error report.</returns>
        internal string GenerateErrorReport()
        {
            StreamWriter writer;
            string errorReportPath = string.Empty;
            try
            {
                // The report goes into the user's sync report folder when that folder is set and
                // exists. Otherwise the same file name is placed in the user's application data
                // path.
                UserPreferences userPreference = Context.currentContext.User.RetrieveUserOption();
                if (userPreference != null && userPreference.General != null && userPreference.General.SynchReportPath != null && LongPaths.Directory.Exists(userPreference.General.SynchReportPath))
                {
                    errorReportPath = userPreference.General.SynchReportPath;
                    //Get Result File name
                    //CommonUtilities.RemoveInvalidCharactersFromWorkspaceName is used to replace invalid charecters with underscore.
                    errorReportPath += "\\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.Workspace.DisplayName) + " " + ILResources.GetString("BulkImports_CustomFieldsReport") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                }
                else
                {
                    // The file name combines the sanitized workspace name, the localized report
                    // label and the current local time. Slashes and colons in the time are
                    // replaced with dots so they are not treated as path separators.
                    string userProfileName = Context.currentContext.User.Name;
                    //CommonUtilities.RemoveInvalidCharactersFromWorkspaceName is used to replace invalid charecters with underscore.
                    errorReportPath = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.Workspace.DisplayName) + " " + ILResources.GetString("BulkImports_CustomFieldsReport") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";

                    errorReportPath = PersistenceHelper.PersistenceHelper.GetAppDataPath(userProfileName, errorReportPath);
                }

                // Both the directory branch and the application data branch pass through the same
                // CommonUtilities path check before the file is opened.
                errorReportPath = CommonUtilities.VerifyFilePathForMSProducts(errorReportPath, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.Workspace.DisplayName));

                //Create a stream writer to write out the erroneus data to a file of the user's specification.
                writer = LongPaths.File.CreateStreamWriter(errorReportPath, false, new System.Text.UTF32Encoding());
                //Write out the header from the original import SO they can make updates to the datafile and re-import.

                //foreach column in the datatable: ILDIMPORTSTATUS ILDIMPORTCOMMENTS
                foreach (DataColumn column in this.ImportedData.Columns)
                {
                    if (column != null)
                    {
                        // The file is opened for overwrite with UTF-32 encoding, and every cell is
                        // followed by a tab. Despite the .csv name, the content is tab-separated.
                        // The internal status and comments column names are replaced by localized
                        // headers.
                        if (column.ColumnName.ToString() == "ILDIMPORTSTATUS")
                        {
                            writer.Write(ILResources.GetString("BulkImport_Status") + "\t");
                        }
                        else if (column.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                        {
                            writer.Write(ILResources.GetString("BulkImport_Reason") + "\t");
                        }
                        else
                        {
                            writer.Write(column.ColumnName.ToString() + "\t");
                        }

                    }
                }
                //Write out a carraige return
                writer.WriteLine("");

                //Write out the data from this object's import file which has the errors.
                //ImportedData == datatable
                foreach (DataRow record in this.ImportedData.Rows)
                {
                    // Every row is written, including rows that passed, with the values as they
                    // stood after validation, such as blank toggles already replaced by the no
                    // word.
                    foreach (DataColumn column in this.ImportedData.Columns)
                    {
                        //Original data.
                        writer.Write(record[column].ToString() + "\t");
                    }
                    writer.WriteLine("");
                }

                //Close the stream writer.
                writer.Close();
            }
            catch (Exception ex)
            {
                // Any exception while building the path or writing the file is logged and handled
                // here instead of propagating.
                ILCLogging.HandleLogging("Exception raised in DocumentImportResults.GenerateErrorReport()", LogMessageType.Info, LogMessagePriority.High);
                ILCException.HandleException(ex);
            }
            // Returns whatever path was computed before any failure, or the empty string if the
            // failure happened before a path was assigned.
            return errorReportPath;
        }

        protected override AbstractProxy createProxy()
        {
            // The proxy is built from this object's Id and also carries its current ErrorCode.
            return new CustomFieldsImportResultsProxy(Id) { ErrorCode = this.ErrorCode };
        }


        /// <summary>
        /// Read during commit for parent lookup and for creating new definitions; the setter writes
        /// the same field as SetCustomFieldsType.
        /// </summary>
        public CustomFieldType CustomFieldType
        {
            get
            {
                return this.customFieldType;
            }
            set
            {
                this.customFieldType = value;
            }
        }

        /// <summary>
        /// Target of the set-type action handler; it has the same effect as assigning the
        /// CustomFieldType property.
        /// </summary>
        public void SetCustomFieldsType(CustomFieldType customFieldType)
        {
            this.customFieldType = customFieldType;
        }

        #endregion
    }
}
