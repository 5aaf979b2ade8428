/*
 * Holds a parsed spreadsheet and the settings of one bulk import (header row, first and last row,
 * and the mapping of platform fields to sheet columns), and exposes them to clients through
 * registered action handlers. Subclasses load the file through the abstract UpdateDataFilePath
 * methods, and GetLanvivioFields builds the list of target fields from configuration. MatchFields
 * then guesses which sheet header feeds each required field, and UpdateMappingFields later
 * replaces that mapping with the user's choice. FilteredDataset cuts the chosen row window out of
 * dataSet.Tables[0]; the preview and ImportResult read that window, while ValidateUserDetails
 * builds a cached result over the whole table that the valid-row, invalid-row and error-report
 * calls share.
 */
using System;
using System.Data;
using System.Text;
using Lanvivio.Common;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.BulkImports.Documents;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractFileSource : AbstractBusinessObject, IImportTask
    {
        #region DataSource Impl

        #region Fields

        /// <summary>
        /// Subtracted from both firstRowToImport and lastRow in FilteredDataset to turn those row
        /// numbers into 1-based positions within dataSet.Tables[0]; with the default 0 the row
        /// numbers are used as positions directly.
        /// </summary>
        public long dsColumnHeaderDifference = 0;
        public long dsFirstColumnDifference = 0;
        private OperationMethod operationMethod;
        private OperationType operationType;
        private ImportObjectTypes importObjectType;
        private String[] excelHeaders;
        private string[] lanvivioFields;
        /// <summary>
        /// Cached validation result built by ValidateUserDetails; GetValidRows and GetInvalidRows
        /// build it on first use when it is null, but AppendErrorsToSourceFile reads it without
        /// building it.
        /// </summary>
        private DataSource.UserImportResults userImportResults = null;
        protected String[] originalExcelHeaders = null;
        /// <summary>
        /// Current mapping of platform fields to sheet headers. MatchFields and UpdateMappingFields
        /// each replace the whole array, and ImportResult, ValidateUserDetails and the field-list
        /// helpers read it.
        /// </summary>
        private MappingField[] mappingFields;
        private string errorCode;

        #endregion Fields

        #region protected Fields

        /// <summary>
        /// Parsed file contents; every method in this class reads or changes Tables[0] only.
        /// </summary>
        protected DataSet dataSet;
        protected string filePath;
        protected string columnIdentifier;
        protected string uniqueExcelField;
        /// <summary>
        /// Row bounds set by the client; FilteredDataset keeps the rows between firstRowToImport
        /// and lastRow after shifting both by dsColumnHeaderDifference.
        /// </summary>
        protected long columnHeaderRow;
        protected long lastRow;
        protected long totalColumns;
        protected long totalRows;
        protected long firstRowToImport;

        #endregion protected Fields

        #region Properties

        /// <summary>
        /// The property setters here only store the value and never call MarkDirty, whereas the
        /// Update methods below do, so a change made through a property is not flagged the way an
        /// Update call is.
        /// </summary>
        public OperationMethod OperationMethod
        {
            get
            {
                return operationMethod;
            }
            set
            {
                operationMethod = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        public OperationType OperationType
        {
            get {  return operationType; }
            set
            {
                if (operationType == value) { return; }
                operationType = value;
            }
        }

        public ImportObjectTypes ImportObjectType
        {
            get { return importObjectType; }
            set
            {
                if (importObjectType == value) { return; }
                importObjectType = value;
            }
        }

        public string FilePath
        {
            get { return filePath; }
            set
            {
                if (filePath == value) { return; }
                filePath = value;
            }
        }

        public String[] Headers
        {
            set { excelHeaders = value; }
            get { return excelHeaders; }
        }

        public long LastRow
        {
            get { return lastRow; }
            set
            {
                if (lastRow == value) { return; }
                lastRow = value;
            }
        }

        public long TotalColumns
        {
            get { return totalColumns; }
            set
            {
                if (totalColumns == value) { return; }
                totalColumns = value;
            }
        }

        public long FirstRowToImport
        {
            get { return firstRowToImport; }
            set
            {
                if (firstRowToImport == value) { return; }
                firstRowToImport = value;
            }
        }

        public long ColumnHeaderRow
        {
            get { return columnHeaderRow; }
            set
            {
                if (columnHeaderRow == value) { return; }
                columnHeaderRow = value;
            }
        }

        public string[] LanvivioFields
        {
            get { return lanvivioFields; }
            set
            {
                lanvivioFields = value;
            }
        }

        public MappingField[] MappingFields
        {
            get { return mappingFields; }
            set
            {
                mappingFields = value;
            }
        }

        public long TotalRows
        {
            get { return totalRows; }
            set
            {
                if (totalRows == value) { return; }
                totalRows = value;
            }
        }

        #endregion Properties

        #region Method

        public abstract WSBResponse UpdateDataFilePath(string filePath);

        public abstract WSBResponse UpdateDataFilePathV2(string filePath);

        public abstract WSBResponse UpdateColumnHeaderRow(long columnHeaderRow);

        /// <summary>
        /// Returns each distinct, non-empty ImportField in mapping order, taken from every mapping
        /// whether or not it is required; MappingFields must be set before the call. Example:
        /// mappings Email→"Mail", Phone→"", Alt→"Mail" give just ["Mail"].
        /// </summary>
        public string[] getRequireImportFields()
        {
            List<string> importFields = new List<string>();
            foreach (MappingField mapping in MappingFields)
            {
                if (!string.IsNullOrEmpty(mapping.ImportField) && !importFields.Contains(mapping.ImportField))
                {
                    importFields.Add(mapping.ImportField);
                }
            }
            return importFields.ToArray();
        }

        /// <summary>
        /// Two passes over the mapping put every header mapped to "Exchange Id" ahead of every
        /// header mapped to "Exchange Name", whatever their order in the array, and a header used
        /// by both fields appears once.
        /// </summary>
        public String[] getWorkspaceFields()
        {
            List<string> workspaceFields = new List<string>();

            foreach (MappingField mf in MappingFields)
            {
                if (mf.ILField == "Exchange Id" && !string.IsNullOrEmpty(mf.ImportField) && !workspaceFields.Contains(mf.ImportField))
                {
                    workspaceFields.Add(mf.ImportField);
                }
            }

            foreach (MappingField mf in MappingFields)
            {
                if (mf.ILField == "Exchange Name" && !string.IsNullOrEmpty(mf.ImportField) && !workspaceFields.Contains(mf.ImportField))
                {
                    workspaceFields.Add(mf.ImportField);
                }
            }

            return workspaceFields.ToArray();
        }

        /// <summary>
        /// Stores the array as given and updates its elements in place, so the caller's
        /// MappingField objects carry the new ErrorCode values. The response is always Success;
        /// missing required fields are reported only through each field's ErrorCode.
        /// </summary>
        public WSBResponse UpdateMappingFields(MappingField[] mappingFields)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            this.MappingFields = mappingFields;
            foreach (MappingField mp in mappingFields)
            {
                // Clearing first means a field that has just been given an ImportField loses any
                // earlier PM_MappingFieldRequired mark.
                mp.ErrorCode = null;

                if (mp.IsRequired && String.IsNullOrEmpty(mp.ImportField) == true)
                {
                        mp.ErrorCode = "PM_MappingFieldRequired";
                }
            }            
            this.MarkDirty();
            return wsbResponse;
        }

        /// <summary>
        /// Function return the results of User import.
        /// </summary>
        /// <returns></returns>
        public IImportBaseResult ImportResult()
        {
            // Stays null, and is returned as null, for any ImportObjectType other than the three
            // branches below.
            AbstractImportBaseResult importResults = null;

            // Groups and users (the participant wizard's Users, also named RegiseredUser) both use
            // ImportResult. The same object is filled differently depending on ImportObjectType.
            if (this.ImportObjectType == ImportObjectTypes.Groups || this.ImportObjectType == ImportObjectTypes.RegiseredUser || this.ImportObjectType == ImportObjectTypes.Users)
            {
                // Groups and user types share one result class; only the populate call differs,
                // and both receive the filtered row window plus the current mapping.
                importResults = new ImportResult();
                importResults.Workspace = this.Workspace;
                importResults.OperationType = operationType;
                (importResults as ImportResult).ImportObjectType = ImportObjectType;
                if (this.ImportObjectType == ImportObjectTypes.Groups)
                    (importResults as ImportResult).PopulateGroups(this.FilteredDataset().Tables[0], this.mappingFields);
                else
                    (importResults as ImportResult).PopulateWorkspaceUser(this.FilteredDataset().Tables[0], this.mappingFields);
                importResults.online();
                importResults.register(this.Id.WorkspaceId);
                return importResults;
            }
            else if (this.ImportObjectType == ImportObjectTypes.Documents)
            {
                importResults = new DocumentImportResults();
                importResults.Workspace = this.Workspace;
                importResults.OperationType = operationType;
                if (dataSet.Tables.Count > 0)
                {
                    // Reads Rows[4], so the header clean-up below runs only when the table has at
                    // least five rows and one column.
                    if (dataSet.Tables[0].Rows.Count > 4 && dataSet.Tables[0].Columns.Count > 0)
                    {
                        // A column whose cell in the fifth row reads the localized status label
                        // (compared in lower case) is removed before the import.
                        if (dataSet.Tables[0].Rows[4][0].ToString().ToLower() == Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_Status").ToLower())
                            dataSet.Tables[0].Columns.Remove(dataSet.Tables[0].Columns[0]);

                        // This check comes after the status removal so that it sees the column
                        // that has shifted into position 0. Example: columns [Status, Reason,
                        // Title] become [Reason, Title] and then [Title]. With the order reversed,
                        // a leading Status column would hide the Reason column.
                        if (dataSet.Tables[0].Rows[4][0].ToString().ToLower() == Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_Reason").ToLower())
                            dataSet.Tables[0].Columns.Remove(dataSet.Tables[0].Columns[0]);
                    }
                    // The header row is fixed at 6 for documents before SetupDataset; what that
                    // does to the headers and data is left to the subclass's implementation.
                    this.UpdateColumnHeaderRow(6);

                    // SetupDataset receives the whole cleaned table, while DataSource below is
                    // given only the filtered row window.
                    importResults.SetupDataset(this.Headers, dataSet.Tables[0]);
                    importResults.DataSource = this.FilteredDataset().Tables[0];
                }
                importResults.online();
                importResults.register(this.Id.WorkspaceId);
                // Marks the result with BulkImport_RequiredFieldsMissing when either the localized
                // folder-id or entity-type column is absent from the filtered data; the check is
                // skipped when DataSource is null.
                if (importResults.DataSource != null && importResults.DataSource.Columns != null && (!importResults.DataSource.Columns.Contains(Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_DocumentFolderId")) ||
                    !importResults.DataSource.Columns.Contains(Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_EntityType"))))
                {
                    importResults.ErrorCode = "BulkImport_RequiredFieldsMissing";
                }
                return importResults;
            }
            else if (this.ImportObjectType == ImportObjectTypes.CustomFields)
            {
                // Custom fields do no header clean-up; the filtered row window is passed unchanged
                // as ImportedData.
                importResults = new CustomFieldsImportResults();
                importResults.Workspace = this.Workspace;
                importResults.ImportedData = this.FilteredDataset().Tables[0];
                importResults.OperationType = operationType;
                importResults.online();
                importResults.register(this.Id.WorkspaceId);
                return importResults;
            }
            return importResults;
        }

        /// <summary>
        /// Base version returns a response with no fields set; subclasses that support sheet
        /// selection override it.
        /// </summary>
        public virtual WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            WSBResponse a = new WSBResponse();
            return a;
        }

        /// <summary>
        /// Writes the field directly, bypassing the property's equality check, and always marks the
        /// object dirty even when the value is unchanged.
        /// </summary>
        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            WSBResponse a = new WSBResponse();
            a.MainResponse = Response.Success;
            this.firstRowToImport = firstRowToImport;
            this.MarkDirty();
            return a;
        }

        /// <summary>
        /// Builds a new one-table DataSet holding the rows of dataSet.Tables[0] that fall in the
        /// import window, and leaves the source table untouched. Preview, document results and
        /// custom-field results all read this copy.
        /// </summary>
        public DataSet FilteredDataset()
        {
            int rowCount = 1;
            DataSet filteredDataSet = new DataSet();
            DataTable dt = new DataTable();
            if (dataSet.Tables.Count > 0)
            {
                foreach (DataColumn dc in dataSet.Tables[0].Columns)
                {
                    // Only name and type are copied, so the new table has the source columns
                    // without constraints, keys or rows.
                    DataColumn dcs = new DataColumn(dc.ColumnName, dc.DataType);
                    dt.Columns.Add(dcs);
                }
            }

            if (dataSet.Tables.Count > 0)
            {
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    // Window test on 1-based row positions. Example: firstRowToImport 7, lastRow
                    // 20 and dsColumnHeaderDifference 5 keep positions 2 to 15, which is 14 rows.
                    // If lastRow is below firstRowToImport, no row is kept.
                    if (rowCount >= (this.firstRowToImport - this.dsColumnHeaderDifference) && rowCount <= this.lastRow - this.dsColumnHeaderDifference)
                    {
                        dt.ImportRow(dr);
                    }
                    ++rowCount;
                }
            }
            // The result always holds exactly one table; it has no columns or rows when the source
            // DataSet has no tables.
            filteredDataSet.Tables.Add(dt);
            return filteredDataSet;
        }

        public WSBResponse UpdateImportLastRow(long importLastRow)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            this.lastRow = importLastRow;
            this.MarkDirty();
            return wsbResponse;
        }

        /// <summary>
        /// Builds the candidate target-field list from a comma-separated configuration value,
        /// dropping fields that do not apply to the workspace's ARC setting or to the current
        /// operation, and optionally appending Japanese-specific user fields.
        /// </summary>
        protected string[] GetLanvivioFields(string languagePreference, IWorkspace currentWorkspace)
        {
            var lanvivioFields = new List<string>();

            string possibleValues;
            // The configuration key is chosen by import type; every type other than Groups and
            // CopyDocumentFields falls back to the user field list.
            if (importObjectType == ImportObjectTypes.Groups)
                possibleValues = BusinessConfiguration.GetConfigurationValue("GroupLanvivioFields");
            else if (importObjectType == ImportObjectTypes.CopyDocumentFields)
                possibleValues = BusinessConfiguration.GetConfigurationValue("CopyDocumentLanvivioFields");
            else
                possibleValues = BusinessConfiguration.GetConfigurationValue("UserLanvivioFields");

            // This flag is true only when a workspace is given and it has ARC
            // turned off. A null workspace counts as not ARC-disabled.
            bool isArcDisabled = currentWorkspace != null && currentWorkspace.ArcEnabled == false;

            // Entries are used exactly as split, so spaces around commas stay part of the field
            // name and must match the literals compared below.
            foreach (string field in possibleValues.Split(new char[] { ',' }))
            {
                // remove fields if ARC-disabled
                if (isArcDisabled)
                {
                    // With ARC off, Groups lose the folder-path and parent/child custom-field
                    // entries, and every other type loses GroupMemberRoles.
                    if (importObjectType == ImportObjectTypes.Groups)
                    {
                        if (field == "GroupDefaultFolderPath" || field == "ChildCustomFieldValue" || field == "ChildCustomField" || field == "ParentCustomFieldValue" || field == "ParentCustomField")
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (field == "GroupMemberRoles")
                        {
                            continue;
                        }
                    }
                }

                // The exchange fields are offered only when OperationMethod is All; for any other
                // method they are dropped entirely.
                if (field == "Exchange Id" || field == "Exchange Name")
                {
                    if (operationMethod == OperationMethod.All)
                    {
                        lanvivioFields.Add(field);
                    }
                }
                else
                {
                    if (field == "Language Preference")
                    {
                        if (OperationType == OperationType.All || OperationType == OperationType.CREATE)
                        {
                            lanvivioFields.Add(field);
                            continue;
                        }
                    }
                    lanvivioFields.Add(field);
                }
            }

            // The extra Japanese fields are added only for the ja-JP preference and only when ARC
            // is not disabled, which includes the case of a null workspace.
            if (languagePreference == "ja-JP" && isArcDisabled == false)
            {
                ILCLogging.HandleLogging("Retrieving Lanvivio JP Fields ");
                string lanvivioJapanFields = string.Empty;

                // Only RegiseredUser reads the JP configuration; for any other type the string
                // stays empty and the failure message below is logged.
                if (importObjectType == ImportObjectTypes.RegiseredUser)
                {
                    lanvivioJapanFields = BusinessConfiguration.GetConfigurationValue("UserLanvivioJPFields");
                }

                if (!String.IsNullOrEmpty(lanvivioJapanFields))
                {
                    string[] lanvivioFieldArray = lanvivioJapanFields.Split(',');

                    if (lanvivioFieldArray != null && lanvivioFieldArray.Length > 0)
                    {
                        lanvivioFields.AddRange(lanvivioFieldArray);
                    }
                    else
                    {
                        ILCLogging.HandleLogging("Lanvivio JP Fields Not Found ", LogMessageType.Error);
                    }
                }
                else
                {
                    ILCLogging.HandleLogging("Retrieving Lanvivio JP Fields Failed ", LogMessageType.Error);
                }
            }

            return lanvivioFields.ToArray();
        }

        /// <summary>
        /// Creates a fresh MappingField for each entry in lanvivioFields and tries to attach a
        /// sheet header to each required one. It does this in five passes that get looser as they
        /// go, and it stores the result as the new mappingFields.
        /// </summary>
        protected void MatchFields()
        {
            List<MappingField> lanvivioFields = new List<MappingField>();
            // Without headers or target fields nothing is built, and the existing mappingFields
            // are kept as they are.
            if (Headers == null || this.lanvivioFields == null)
                return;
            foreach (string lanvivioField in this.lanvivioFields)
            {
                MappingField f = new MappingField();
                f.ILField = lanvivioField;
                f.ImportField = null;
                // Groups require only GroupType and GroupName; all other types use the user rule
                // below. Names are compared case-insensitively.
                if (importObjectType == ImportObjectTypes.Groups)
                {
                    if (String.Compare(f.ILField, "GroupType", true) == 0 ||
                        String.Compare(f.ILField, "GroupName", true) == 0)
                        f.IsRequired = true;
                    else
                        f.IsRequired = false;
                }
                else
                {
                    // Because && binds tighter than ||, the two exchange fields are required only
                    // when OperationMethod is All, while the other listed names are always
                    // required.
                    if (String.Compare(f.ILField, "Organization", true) == 0 ||
                    String.Compare(f.ILField, "Last Name", true) == 0 ||
                     String.Compare(f.ILField, "First Name", true) == 0 ||
                    String.Compare(f.ILField, "EMail", true) == 0 ||
                    String.Compare(f.ILField, "Phone", true) == 0 ||
                    String.Compare(f.ILField, "Exchange Id", true) == 0 && this.OperationMethod == OperationMethod.All ||
                    String.Compare(f.ILField, "Exchange Name", true) == 0 && this.OperationMethod == OperationMethod.All ||
                    String.Compare(f.ILField, "Folder Path", true) == 0)
                        f.IsRequired = true;
                    else
                        f.IsRequired = false;
                }
                lanvivioFields.Add(f);
            }

            // Pass 1: a case-insensitive exact name match, where the first matching header wins.
            // Non-required fields are never matched in any pass, so their ImportField stays null.
            foreach (MappingField lanvivioField in lanvivioFields)
            {
                foreach (String excelField in Headers)
                {
                    if (String.IsNullOrEmpty(lanvivioField.ILField) == false &&
                        String.IsNullOrEmpty(excelField) == false &&
                       String.Compare(lanvivioField.ILField, excelField, true) == 0 && lanvivioField.IsRequired
                        )
                    {
                        lanvivioField.ImportField = excelField;
                        break;
                    }
                }
            }

            // Pass 2, for required fields still unmatched: a current-culture comparison that
            // ignores symbols, so a header such as "E-Mail" matches the field "EMail".
            foreach (MappingField lanvivioField in lanvivioFields)
            {
                if (lanvivioField.ImportField == null && lanvivioField.IsRequired)
                {
                    foreach (String excelField in Headers)
                    {
                        if (String.IsNullOrEmpty(lanvivioField.ILField) == false &&
                            String.IsNullOrEmpty(excelField) == false &&
                            String.Compare(lanvivioField.ILField, excelField, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CompareOptions.IgnoreSymbols) == 0 && lanvivioField.IsRequired
                            )
                        {
                            lanvivioField.ImportField = excelField;
                            break;
                        }
                    }
                }
            }

            // Pass 3: a header matches when any 10-character window of it, in lower case, occurs
            // inside the field name. Example: the header "Organization Name" yields "organizati"
            // at offset 0, which is found in "organization".
            foreach (MappingField lanvivioField in lanvivioFields)
            {
                if (lanvivioField.ImportField == null && lanvivioField.IsRequired)
                {
                    foreach (String excelField in Headers)
                    {
                        bool found = false;
                        // Headers shorter than the window length give no iterations, so they can
                        // never match in this pass or in the two shorter-window passes that
                        // follow.
                        for (int i = 0; i <= excelField.Length - 10; i++)
                        {
                            if (lanvivioField.ILField.ToLower().IndexOf(excelField.ToLower().Substring(i, 10)) >= 0)
                            {
                                lanvivioField.ImportField = excelField;
                                found = true;
                                break;
                            }
                        }

                        if (found)
                            break;
                    }
                }
            }

            // Pass 4 repeats the window search with 5 characters. Example: "Phone Number" yields
            // "phone", which matches the field "Phone".
            foreach (MappingField lanvivioField in lanvivioFields)
            {
                if (lanvivioField.ImportField == null && lanvivioField.IsRequired)
                {
                    foreach (String excelField in Headers)
                    {
                        bool found = false;
                        for (int i = 0; i <= excelField.Length - 5; i++)
                        {
                            if (lanvivioField.ILField.ToLower().IndexOf(excelField.ToLower().Substring(i, 5)) >= 0)
                            {
                                lanvivioField.ImportField = excelField;
                                found = true;
                                break;
                            }
                        }

                        if (found)
                            break;
                    }
                }
            }

            // Pass 5 uses 3-character windows, the loosest test. Matching stays independent per
            // field, so one header can end up assigned to several fields.
            foreach (MappingField lanvivioField in lanvivioFields)
            {
                if (lanvivioField.ImportField == null && lanvivioField.IsRequired)
                {
                    foreach (String excelField in Headers)
                    {
                        bool found = false;
                        for (int i = 0; i <= excelField.Length - 3; i++)
                        {
                            if (lanvivioField.ILField.ToLower().IndexOf(excelField.ToLower().Substring(i, 3)) >= 0)
                            {
                                lanvivioField.ImportField = excelField;
                                found = true;
                                break;
                            }
                        }

                        if (found)
                            break;
                    }
                }
            }

            if (lanvivioFields != null)
            {
                // The new array replaces any previous mapping, including choices made through
                // UpdateMappingFields.
                this.mappingFields = lanvivioFields.ToArray();
            }

            // Required fields still unmatched after all five passes are flagged with
            // PM_MappingFieldRequired; since the objects are new, no other ErrorCode needs
            // clearing.
            foreach (MappingField mp in mappingFields)
            {
                if (mp.IsRequired && String.IsNullOrEmpty(mp.ImportField) == true)
                {
                    mp.ErrorCode = "PM_MappingFieldRequired";
                }
            }
        }

        #endregion Method

        #endregion DataSource Impl

        #region AbstractBusinessObject Impl

        /// <summary>
        /// Copies the header row, headers, path, row bounds, error code, target fields and mapping
        /// into a new FileSourceProxy for this Id.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new FileSourceProxy(Id)
            {
                ColumnHeaderRow = columnHeaderRow,
                Headers = excelHeaders,
                FilePath = filePath,
                LastRow = lastRow,
                TotalColumns = totalColumns,
                TotalRows = totalRows,
                FirstRowToImport = firstRowToImport,
                ErrorCode = ErrorCode,
                LanvivioFields = lanvivioFields,
                MappingFields = MappingFields
            };
        }

        #endregion AbstractBusinessObject Impl

        #region GetPreviewData

        /// <summary>
        /// Returns at most the first 10 rows of the filtered window, or an empty table with no
        /// columns when there is no data.
        /// </summary>
        public DataTable GetPreviewData()
        {
            DataTable datatable = new DataTable();
            if (this.dataSet != null && this.dataSet.Tables.Count > 0)
            {
                DataSet filteredDataSet = this.FilteredDataset();
                if (filteredDataSet != null && filteredDataSet.Tables != null && filteredDataSet.Tables.Count > 0)
                {
                    // Clone copies only the schema, so the rows are added one by one up to the
                    // 10-row cap.
                    datatable = filteredDataSet.Tables[0].Clone();
                    int noOfRecords = filteredDataSet.Tables[0].Rows.Count;
                    if (noOfRecords > 10)
                    {
                        noOfRecords = 10;
                    }
                    for (int j = 0; j < noOfRecords; j++)
                    {
                        datatable.ImportRow(filteredDataSet.Tables[0].Rows[j]);
                    }
                }
            }
            return datatable;
        }

        #endregion GetPreviewData

        #region GetInvalidRows

        /// <summary>
        /// Builds the validation result on first use; after that the cached result is returned
        /// until ValidateUserDetails is called again.
        /// </summary>
        public DataTable GetInvalidRows()
        {
            if (this.userImportResults == null)
                ValidateUserDetails();
            return this.userImportResults.InvalidRows;
        }

        #endregion GetInvalidRows

        #region ValidateUserDetails

        /// <summary>
        /// Validates the whole of dataSet.Tables[0] against the current mapping, not just the
        /// filtered row window, and replaces any cached result on every call. The response is
        /// always Success.
        /// </summary>
        public WSBResponse ValidateUserDetails()
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            this.userImportResults = new DataSource.UserImportResults();
            this.userImportResults.PopulateUserResults(this.dataSet.Tables[0], this.mappingFields);
            return wsbResponse;
        }

        #endregion ValidateUserDetails

        #region GetValidRows

        public DataTable GetValidRows()
        {
            if (this.userImportResults == null)
                ValidateUserDetails();
            return this.userImportResults.ValidRows;
        }

        #endregion GetValidRows

        #region AppendErrorsToSourceFile

        /// <summary>
        /// Requires a cached validation result, so ValidateUserDetails, GetValidRows or
        /// GetInvalidRows must have run first.
        /// </summary>
        public string AppendErrorsToSourceFile()
        {
            return this.userImportResults.GenerateUserErrorsReport();
        }

        #endregion AppendErrorsToSourceFile

        #region AddHandlers

        /// <summary>
        /// Registers each client action type with the method that handles it; each handler receives
        /// the action as an AbstractAction and returns an object.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(UpdateColumnHeaderLineNoAction), HandleUpdateColumnHeaderLineNoAction);
            addHandler(typeof(UpdateImportLastLineAction), this.HandleUpdateImportLastLineAction);
            addHandler(typeof(UpdateFirstRowToImportAction), this.HandleUpdateFirstRowToImportAction);
            addHandler(typeof(UpdateDataFilePathAction), this.HandleUpdateDataFilePathAction);
            addHandler(typeof(UpdateDataFilePathV2Action), this.HandleUpdateDataFilePathV2Action);
            addHandler(typeof(PopulateUserObjectFromDataAction), this.HandlePopulateUserObjectFromDataAction);
            addHandler(typeof(FileSourceUpdatePMMappingFieldsAction), this.HandleFileSourceUpdatePMMappingFieldsAction);
            addHandler(typeof(FileSourceActionGetPreviewData), this.HandleFileSourceActionGetPreviewData);
            addHandler(typeof(GetInvalidRowsAction), this.HandleGetInvalidRowsAction);
            addHandler(typeof(GetValidRowsAction), this.HandleGetValidRowsAction);
            addHandler(typeof(AppendErrorsToSourceFileAction), this.HandleAppendErrorsToSourceFileAction);
            addHandler(typeof(ValidateUserDetailsAction), this.HandleValidateUserDetailsAction);

        }

        /// <summary>
        /// The query handlers return null when the action is not of the expected type, and
        /// otherwise return the requested data.
        /// </summary>
        private object HandleFileSourceActionGetPreviewData(AbstractAction baseAction)
        {
            if (baseAction is FileSourceActionGetPreviewData)
            {
                return this.GetPreviewData();
            }
            return null;
        }

        private object HandleGetInvalidRowsAction(AbstractAction baseAction)
        {
            if (baseAction is GetInvalidRowsAction)
            {
                return this.GetInvalidRows();
            }
            return null;
        }

        private object HandleGetValidRowsAction(AbstractAction baseAction)
        {
            if (baseAction is GetValidRowsAction)
            {
                return this.GetValidRows();
            }
            return null;
        }

        private object HandleValidateUserDetailsAction(AbstractAction baseAction)
        {
            ValidateUserDetailsAction action = baseAction as ValidateUserDetailsAction;
            if (action != null)
            {
                return this.ValidateUserDetails();
            }
            return null;
        }

        private object HandleAppendErrorsToSourceFileAction(AbstractAction baseAction)
        {
            AppendErrorsToSourceFileAction action = baseAction as AppendErrorsToSourceFileAction;
            if (action != null)
            {
                return this.AppendErrorsToSourceFile();
            }
            return null;
        }

        /// <summary>
        /// The response from UpdateMappingFields is discarded and a fresh Success is returned, so
        /// required-field problems show up only in each field's ErrorCode.
        /// </summary>
        private object HandleFileSourceUpdatePMMappingFieldsAction(AbstractAction baseAction)
        {
            WSBResponse wsbResponse = new WSBResponse();
            FileSourceUpdatePMMappingFieldsAction updateAction = baseAction as FileSourceUpdatePMMappingFieldsAction;
            UpdateMappingFields(updateAction.MappingFields);
            wsbResponse.MainResponse = Response.Success;
            return wsbResponse;
        }

        /// <summary>
        /// Does not look at the action; it builds the result from the current import state.
        /// </summary>
        private object HandlePopulateUserObjectFromDataAction(AbstractAction baseAction)
        {
            return this.ImportResult();
        }

        private object HandleUpdateDataFilePathAction(AbstractAction baseAction)
        {
            UpdateDataFilePathAction updateAction = baseAction as UpdateDataFilePathAction;
            WSBResponse responseToClient = new WSBResponse();
            // Failure is the default, so this is what the client gets when the action is not an
            // UpdateDataFilePathAction; the update handlers below follow the same pattern.
            responseToClient.MainResponse = Response.Failure;
            if (updateAction != null)
            {
                responseToClient = UpdateDataFilePath(updateAction.DataSourcePath);
            }
            return responseToClient;
        }

        private object HandleUpdateDataFilePathV2Action(AbstractAction baseAction)
        {
            UpdateDataFilePathV2Action updateAction = baseAction as UpdateDataFilePathV2Action;
            WSBResponse responseToClient = new WSBResponse();
            responseToClient.MainResponse = Response.Failure;
            if (updateAction != null)
            {
                responseToClient = UpdateDataFilePathV2(updateAction.DataSourcePath);
            }
            return responseToClient;
        }

        private object HandleUpdateColumnHeaderLineNoAction(AbstractAction baseAction)
        {
            UpdateColumnHeaderLineNoAction updateAction = baseAction as UpdateColumnHeaderLineNoAction;
            WSBResponse responseToClient = new WSBResponse();
            responseToClient.MainResponse = Response.Failure;
            if (updateAction != null)
            {
                responseToClient = UpdateColumnHeaderRow(updateAction.ColumnHeaderLineNo);
            }
            return responseToClient;
        }

        private object HandleUpdateImportLastLineAction(AbstractAction baseAction)
        {
            UpdateImportLastLineAction updateAction = baseAction as UpdateImportLastLineAction;
            WSBResponse responseToClient = new WSBResponse();
            responseToClient.MainResponse = Response.Failure;
            if (updateAction != null)
            {
                responseToClient = UpdateImportLastRow(updateAction.ImportLastLine);
            }
            return responseToClient;
        }

        private object HandleUpdateFirstRowToImportAction(AbstractAction baseAction)
        {
            UpdateFirstRowToImportAction updateAction = baseAction as UpdateFirstRowToImportAction;
            WSBResponse responseToClient = new WSBResponse();
            responseToClient.MainResponse = Response.Failure;
            if (updateAction != null)
            {
                responseToClient = UpdateFirstRowToImport(updateAction.FirstRowToImport);
            }
            return responseToClient;
        }

        #endregion AddHandlers

        /// <summary>
        /// Replaces the fields the import can be mapped to.
        /// </summary>
        public WSBResponse UpdateLanvivioFields(string[] lanvivioFields)
        {
            // Goes through the property, which stores the array reference as given, and leaves
            // mappingFields untouched, so a later MatchFields call is what rebuilds the mapping
            // from the new list.
            this.LanvivioFields = lanvivioFields;
            MarkDirty(false);
            return new WSBResponse { MainResponse = Response.Success };
        }
    }
}
