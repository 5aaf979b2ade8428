/*
 * Validates a bulk edit of existing documents and folders held in DataSource, where each row names
 * a content item by id and may give it a new name and custom-field values. ProcessValidationJob
 * reads each row's cells in column order and calls the Validate methods, which fill the shared
 * tempParsedData for that row. It writes errors into the ILDIMPORTCOMMENTS and ILDIMPORTSTATUS
 * columns and stores one ParsedData per content id in dictionary. If any row failed, a
 * tab-separated report of the whole table is written and the job ends needing resubmission.
 * ProcessCommitStageJob later applies dictionary's renames and custom-field values, then clears
 * it, so validation must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.BulkImports.Documents;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using ExcelHelper;
using Microsoft.VisualBasic.FileIO;
using System.Text;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl.BulkImports.Documents
{
	[Serializable]
    public class DocumentImportResults : AbstractImportBaseResult
	{
        /// <summary>
        /// Data for the row being validated. The Validate methods write into it, and it is copied
        /// into dictionary when the row ends, so it is replaced with a fresh value at the start of
        /// every row.
        /// </summary>
        private ParsedData tempParsedData;
        /// <summary>
        /// Maps the content id text to its parsed data. The first row for an id is stored and later
        /// rows with the same id are validated but not stored. It is set to null after commit.
        /// </summary>
        private Dictionary<string, ParsedData> dictionary;

        /// <summary>
        /// Being a struct, it is copied when added to dictionary, but cfValues is a reference, so
        /// the stored copy and tempParsedData share the same value map.
        /// </summary>
        private struct ParsedData
        {
            public AbstractContent content;
            public string newName;
            public Dictionary<string, string> cfValues;
            /// <summary>
            /// The last parent custom field matched in the current row; child-field lookups search
            /// under it together with parentCFValue.
            /// </summary>
            public CustomField parentCF;
            public string parentCFValue;
        }

        protected override AbstractProxy createProxy()
        {
            // The proxy carries this result's Id and its current ErrorCode.
            return new ImportBaseResultProxy(Id) { ErrorCode = this.ErrorCode};
        }

		/// <summary>
		/// Returns Success whatever the job does; the job's outcome is reported through the job,
		/// not through this return value.
		/// </summary>
		public WSBResponse CommitChanges()
		{
			WSBResponse wsbResponse = default(WSBResponse);
			wsbResponse.MainResponse = Response.Success;
            CommitImportJob job = new CommitImportJob();
            job.ImportResults = this;
			job.online();
			job.register(base.Id.WorkspaceId);
            // Set before Process so that status updates made through CurrentJob while processing
            // go to this job.
            this.CurrentJob = job;
            job.Process();
			return wsbResponse;
		}

        private OperationType operation;
		public OperationType Operation
		{
            get
            {
				return this.operation;
            }
            set
            {
                if (this.operation == value)
                {
                    return;
                }
				this.operation = value;
            }
		}

		private MappingField[] mappingFields;
		public MappingField[] MappingFields
		{
			get
			{
				return this.mappingFields;
			}
			set
			{
				this.mappingFields = value;
			}
		}

		/// <summary>
		/// Set to true by validation when any row fails; this class never sets it back to false.
		/// </summary>
		private bool isAnyError;

		public bool IsAnyError
		{
			get
            {
				return this.isAnyError;
            }
				set
			{
				this.isAnyError = value;
			}
		}

		public override void ProcessValidationJob()
		{
            // The resource text has {1} and {2} slots for the current row and the total, so the
            // tenth of 40 rows shows 10 and 40.
            CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_Validating").Replace("{1}", "1").Replace("{2}", this.DataSource.Rows.Count.ToString()), 1, 0, null, null);
            dictionary = new Dictionary<string, ParsedData>();
            int order = 2;
            for (int i = 2; i < this.DataSource.Columns.Count-2; i++)
            {
                this.DataSource.Columns[i].SetOrdinal(order++);
            }

            // Declared outside the row loop. An empty cell reads as DBNull, whose text is empty,
            // so each column present in the table overwrites its value on every row.
            string parsedId = string.Empty;
            string parsedEntityType = string.Empty;
            string parsedCompletePath = string.Empty;
            string parsedCurrentName = string.Empty;
            string parsedNewName = string.Empty;
            string parsedCFName = string.Empty;
            string parsedCFValue = string.Empty;
            string parsedCFId = string.Empty;
            string parsedChildCFParentName = string.Empty;
            string parsedChildCFID = string.Empty;

            // Custom-field columns are validated only when custom fields are both enabled and
            // server-published for the workspace.
            bool isCustomFieldsEnabled = false;
            if(Workspace != null && Workspace.IsCustomFieldEnabled && Workspace.IsCustomFieldStatusServerPublished)
            {
                isCustomFieldsEnabled = true;
            }

            int counter = 1;
            foreach (DataRow dr in this.DataSource.Rows)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_Validating").Replace("{1}", counter++.ToString()).Replace("{2}", this.DataSource.Rows.Count.ToString()), 1, 0, null, null);
                tempParsedData = new ParsedData();
                tempParsedData.cfValues = new Dictionary<string, string>();
                foreach (DataColumn dc in this.DataSource.Columns)
                {
                    // Columns are matched by their localized header text, so the table's headers
                    // must equal the current resource strings.
                    if (dc.ColumnName == ILResources.GetString("BulkImport_DocumentFolderId"))
                    {
                        if (dr[dc] != null)
                        {
                            parsedId = dr[dc].ToString().Trim();
                        }

                        // Besides returning an error text, ValidateContentId stores the found
                        // content in tempParsedData, which commit later needs.
                        dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateContentId(parsedId, parsedEntityType), string.Empty);
                    }
                    else if (dc.ColumnName == ILResources.GetString("BulkImport_EntityType"))
                    {
                        if (dr[dc] != null)
                        {
                            parsedEntityType = dr[dc].ToString().Trim();
                        }
                    }
                    else if (dc.ColumnName == ILResources.GetString("BulkImport_CompleteFolderPath"))
                    {
                        if (dr[dc] != null)
                        {
                            parsedCompletePath = dr[dc].ToString().Trim();
                        }
                    }
                    else if (dc.ColumnName == ILResources.GetString("BulkImport_CurrentDocFolderName"))
                    {
                        if (dr[dc] != null)
                        {
                            parsedCurrentName = dr[dc].ToString().Trim();
                        }
                    }
                    else if (dc.ColumnName == ILResources.GetString("BulkImport_NewDocFolderName"))
                    {
                        if (dr[dc] != null)
                        {
                            parsedNewName = dr[dc].ToString().Trim();
                            tempParsedData.newName = parsedNewName;
                        }
                            // An empty new name means no rename, so it is not validated.
                            if (!string.IsNullOrEmpty(parsedNewName))
                            {
                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateNewContentName(parsedNewName, parsedEntityType), string.Empty);
                            }
                    }
                    else if (dc.ColumnName != "ILDIMPORTSTATUS" && dc.ColumnName != "ILDIMPORTCOMMENTS" && parsedEntityType.Trim().ToLower() != "folder")
                    {
                        if (dr[dc] != null && isCustomFieldsEnabled)
                        {

                            parsedCFValue = dr[dc].ToString().Trim();
                            parsedCFName = dc.ColumnName;
                            // A child column's header is the BulkImport_ChildCF text followed by
                            // the parent field's name, and its cell holds name:value pairs. Errors
                            // are prefixed with the parent name and a colon.
                            if (parsedCFName.StartsWith(ILResources.GetString("BulkImport_ChildCF")))
                            {
                                parsedChildCFParentName = parsedCFName.Replace(ILResources.GetString("BulkImport_ChildCF"), "").Trim();
                                // Child lookups use tempParsedData.parentCF, which only a parent
                                // custom-field column earlier in the same row sets.
                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateChildCFValues(parsedChildCFParentName, parsedCFValue), parsedChildCFParentName + ":");
                            }
                            else
                            {
                                dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment(dr["ILDIMPORTCOMMENTS"].ToString(), ValidateParentCFValue(parsedCFName, parsedCFValue, out parsedCFId), parsedCFName + ":");
                            }
                        }
                    }
                }

                // A row succeeds only when no comment text has been added to it.
                if (string.IsNullOrEmpty(dr["ILDIMPORTCOMMENTS"].ToString().Trim()))
                {
                    dr["ILDIMPORTSTATUS"] = ILResources.GetString("BulkImport_SuccessStatus");
                }
                else
                {
                    dr["ILDIMPORTSTATUS"] = ILResources.GetString("BulkImport_FailedStatus");
                    this.IsAnyError = true;
                }

                // Failed rows are stored too; commit skips entries whose content was never found.
                if (!dictionary.ContainsKey(parsedId))
                {
                    dictionary.Add(parsedId, tempParsedData);
                }
            }

            if (this.IsAnyError)
            {
                // The report path is kept in ErrorReportPath, and progress is set to 100 with
                // ErrorNeedResubmission.
                ErrorReportPath = GenerateErrorReport();
                CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_Validating").Replace("{1}", this.DataSource.Rows.Count.ToString()).Replace("{2}", this.DataSource.Rows.Count.ToString()), 100, ProcessingStatus.ErrorNeedResubmission, null, null);
                return;
            }

            CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_Validating").Replace("{1}", this.DataSource.Rows.Count.ToString()).Replace("{2}", this.DataSource.Rows.Count.ToString()), 100, ProcessingStatus.Completed, null, null);
        }

            /// <summary>
            /// Writes the whole DataSource, including status and reason columns, as a tab-separated
            /// UTF-32 file and returns its path. The file goes in the user's report folder if that
            /// folder exists, else under the user's app-data path.
            /// </summary>
            internal string GenerateErrorReport()
            {
                StreamWriter sw;
                string path = string.Empty;
                try
                {
                    UserPreferences userPrefs = Context.currentContext.User.RetrieveUserOption();
                    if (userPrefs != null && userPrefs.General != null && userPrefs.General.SynchReportPath != null && LongPaths.Directory.Exists(userPrefs.General.SynchReportPath))
                    {
                        // The file name is the cleaned workspace name, the report label and the
                        // local time, with slashes and colons in the time turned into dots so the
                        // time can appear in a file name.
                        path = userPrefs.General.SynchReportPath + @"\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Workspace.DisplayName) + " " + ILResources.GetString("BulkImport_DocumentMetadataReport") + " - " +
                               DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                    }
                    else
                    {
                        string userName = Context.currentContext.User.Name;
                        path = PersistenceHelper.PersistenceHelper.GetAppDataPath(userName, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Workspace.DisplayName) + " " + ILResources.GetString("BulkImport_DocumentMetadataReport") + " - " +
                               DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                    }
                    // The path returned here is the one written to and returned.
                    path = CommonUtilities.VerifyFilePathForMSProducts(path, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.Workspace.DisplayName));
               
                    // Overwrites any existing file. Cells are separated by tabs even though the
                    // name ends in .csv.
                    sw = LongPaths.File.CreateStreamWriter(path, false, new UTF32Encoding());

                    // Three heading lines and two blank lines come before the column header row.
                    sw.WriteLine(ILResources.GetString("BulkImport_DocumentListSnapshot") + "\t");
                    sw.WriteLine(ILResources.GetString("BulkImport_SnapshotTimestamp") + "\t" + DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", "."));
                    var exchangeName = Workspace.ILname;
                    exchangeName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(exchangeName);
                    sw.WriteLine(ILResources.GetString("BulkImport_ExchangeName") + "\t" + exchangeName);
                    sw.WriteLine();
                    sw.WriteLine();

                    // The internal status and comments columns get localized header labels. Every
                    // header and cell is followed by a tab, including the last one in a line.
                    foreach (DataColumn dataColumn in this.DataSource.Columns)
                    {
                        if (dataColumn != null)
                        {
                            if (dataColumn.ColumnName.ToString() == "ILDIMPORTSTATUS")
                            {
                                sw.Write(ILResources.GetString("BulkImport_Status") + "\t");
                            }
                            else
                            {
                                if (dataColumn.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                                {
                                    sw.Write(ILResources.GetString("BulkImport_Reason") + "\t");
                                }
                                else
                                {
                                    sw.Write(dataColumn.ColumnName.ToString() + "\t");
                                }
                            }
                        }
                    }
                    sw.WriteLine("");

                    // Data rows follow the same column order as the header row.
                    foreach (DataRow dataRow in this.DataSource.Rows)
                    {
                        foreach (DataColumn dataColumn in this.DataSource.Columns)
                        {
                            sw.Write(dataRow[dataColumn].ToString() + "\t");
                        }
                        sw.WriteLine("");
                    }

                    sw.Close();
                }
                catch (Exception ex)
                {
                    // Errors are logged and handled here rather than thrown, so the computed path
                    // is returned whether or not the file was fully written.
                    ILCLogging.HandleLogging("Exception raised in DocumentImportResults.GenerateErrorReport()", LogMessageType.Exception, LogMessagePriority.Critical);
                    ILCException.HandleException(ex);
                }

                return path;
            }

        /// <summary>
        /// Appends a non-empty comment with a "; " separator. For example, with prefix "Color:", an
        /// empty current comment and "Bad value" give "Color:Bad value"; adding "Too long" with no
        /// prefix then gives "Color:Bad value; Too long". An empty commentToBeAdded returns
        /// currentComment unchanged.
        /// </summary>
        private string AddImportStatusComment(string currentComment, string commentToBeAdded, string prefix)
        {
            if(!string.IsNullOrEmpty(commentToBeAdded))
            {
                if (string.IsNullOrEmpty(currentComment))
                {
                    currentComment = !string.IsNullOrEmpty(prefix) ? prefix + commentToBeAdded : commentToBeAdded;
                }
                else
                {
                    currentComment = currentComment + "; " + (!string.IsNullOrEmpty(prefix) ? prefix + commentToBeAdded : commentToBeAdded);
                }
            }

            return currentComment;
        }

        /// <summary>
        /// Looks up a document parent custom field by trimmed name. It returns a localized error
        /// text or an empty string, and sets cfId to the field id when the field is found.
        /// </summary>
        public string ValidateParentCFValue(string cfName, string cfValue, out string cfId)
        {
            var cf = this.Workspace.FindParentCustomField(cfName.Trim(),CustomFieldType.Document);
            
            if(cf != null)
            {
                var checkCf = (CustomField)cf;
                // The parent and its raw value are recorded before validation, so later child
                // columns in the row search under this parent even when its value fails
                // validation.
                tempParsedData.parentCF = checkCf;
                tempParsedData.parentCFValue = cfValue;
                cfId = checkCf.FieldId;
                // IsValid returns a resource key on failure, which is then turned into text, or an
                // empty string on success.
                var validationResult = checkCf.IsValid(cfValue);
                if (!string.IsNullOrEmpty(validationResult))
                {
                    return ILResources.GetString(validationResult);
                }
                else
                {
                    // A valid value is kept for commit only when the field is editable; a valid
                    // value in a non-editable field is ignored without an error.
                    if (checkCf.IsEditable)
                    {
                        tempParsedData.cfValues.Add(checkCf.FieldId, cfValue);
                    }
                }
            }
            else
            {
                // An unknown name is an error unless ExcelHelper.IsEmptyColumn reports the column
                // name as empty.
                if(!ExcelHelper.ExcelHelper.IsEmptyColumn(cfName))
                {
                    cfId = string.Empty;
                    return ILResources.GetString("BulkImport_CFNotFound");
                }
            }
            cfId = string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Returns a localized error text or an empty string, and sets cfId to the child field's id
        /// when the child is found.
        /// </summary>
        public string ValidateChildCFValue(string cfName, string cfValue, out string cfId)
        {
            // When no parent custom-field column came before this one in the row, parentCF is
            // null and the child is reported as not found.
            var cf = tempParsedData.parentCF != null ? tempParsedData.parentCF.FindChildCustomField(cfName.Trim(), tempParsedData.parentCFValue) : null;
            if (cf != null)
            {
                var checkCf = (CustomField)cf;
                cfId = checkCf.FieldId;
                var validationResult = checkCf.IsValid(cfValue);
                if (!string.IsNullOrEmpty(validationResult))
                {
                    return ILResources.GetString(validationResult);
                }
                else
                {
                    if (checkCf.IsEditable && !tempParsedData.cfValues.ContainsKey(checkCf.FieldId))
                    {
                        // Editable values are added here. A child named twice in one cell, such
                        // as "a:1, a:2", keeps its first value.
                        tempParsedData.cfValues.Add(checkCf.FieldId, cfValue);
                    }
                }
            }
            else
            {
                cfId = string.Empty;
                return ILResources.GetString("BulkImport_CFNotFound");
            }

            return string.Empty;
        }

        /// <summary>
        /// The id must parse as a double, so "12a" fails at once, while "12" goes on to a lookup in
        /// the workspace. Both failures give the same error text.
        /// </summary>
        public string ValidateContentId(string contentId, string entityType)
        {
            double contentIdDoubleValue;
            if (string.IsNullOrEmpty(contentId) || !double.TryParse(contentId, out contentIdDoubleValue))
            {
                return ILResources.GetString("BulkImport_ContentIDNotExist");
            }

            var content = (AbstractContent)Workspace.GetContentAsBusinessObject(contentId);
            if(content == null)
            {
                return ILResources.GetString("BulkImport_ContentIDNotExist");
            }
            // Content is recorded only for the first occurrence of an id, matching how dictionary
            // keeps only the first row.
            if(!dictionary.ContainsKey(contentId))
            {
                tempParsedData.content = content;
            }

            return string.Empty;
        }

        /// <summary>
        /// Parses a child cell such as Size:"10\, 20", Color:Red into the pairs Size = 10, 20 and "
        /// Color" = Red, validates each pair, and returns the error texts joined by ";", or an
        /// empty string when every pair is valid.
        /// </summary>
        public string ValidateChildCFValues(string parentCFName, string childCFValues)
        {
            string finalResult = string.Empty;

            var childCFKeyValues = SplitCF(childCFValues, ',');
            Dictionary<string, string> keyValues = new Dictionary<string, string>();

            string parsedChildCFName = string.Empty;
            string parsedChildCFValue = string.Empty;
            foreach (string childCFKeyValue in childCFKeyValues)
            {
                if (!string.IsNullOrEmpty(childCFKeyValue))
                {
                    // A part without a colon is skipped without error, and text after a second
                    // unescaped colon is dropped, since only the first two pieces are used.
                    string[] childCFKeyAndValue = SplitCF(childCFKeyValue, ':');
                    if (childCFKeyAndValue.Length > 1)
                    {
                        // When the same child name appears twice in one cell, only the first is kept.
                        if (!keyValues.ContainsKey(childCFKeyAndValue[0]))
                        {
                            // The name keeps its spaces here, which ValidateChildCFValue trims
                            // later. The value is trimmed and loses one leading and one trailing
                            // double quote.
                            keyValues.Add(childCFKeyAndValue[0], RemoveSuffix(RemovePrefix(childCFKeyAndValue[1].Trim(),"\""),"\""));
                        }
                    }
                }
            }

            string singleResult = string.Empty;
            string id = string.Empty;
            if (keyValues != null && keyValues.Count > 0)
            {
                foreach (var keyValue in keyValues)
                {
                    if (!string.IsNullOrEmpty(keyValue.Key))
                    {
                        singleResult = ValidateChildCFValue(keyValue.Key, keyValue.Value, out id);
                        if (!string.IsNullOrEmpty(singleResult))
                        {
                            finalResult = finalResult + singleResult + ";";
                        }
                        else
                        {
                            // ValidateChildCFValue has normally stored editable values already;
                            // this adds the value only when the id is still missing, checking
                            // editability through the workspace lookup.
                            if (!tempParsedData.cfValues.ContainsKey(id))
                            {
                                if (Workspace != null)
                                {
                                    var cf = Workspace.FindCustomField(id);
                                    if (cf != null && cf.IsEditable)
                                    {
                                        tempParsedData.cfValues.Add(id, keyValue.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                // Drops the trailing separator, so "A;B;" becomes "A;B".
                if (finalResult.Length > 1)
                {
                    finalResult = finalResult.Substring(0, finalResult.Length - 1);
                }
            }

            return finalResult;
        }

        /// <summary>
        /// Removes one leading occurrence only, so RemovePrefix("\"\"x", "\"") returns "\"x".
        /// </summary>
        public string RemovePrefix(string o, string prefix)
        {
            if (prefix == null)
                return o;

            if (o.StartsWith(prefix))
                return o.Remove(0, prefix.Length);
            else
                return o;
        }

        /// <summary>
        /// Removes one trailing occurrence only, like RemovePrefix.
        /// </summary>
        public string RemoveSuffix(string o, string suffix)
        {
            if (suffix == null)
                return o;

            if (o.EndsWith(suffix))
                return o.Remove(o.Length - suffix.Length, suffix.Length);
            else
                return o;
        }

        /// <summary>
        /// Splits on a delimiter that may be escaped with a backslash. An escaped delimiter is
        /// replaced by a placeholder before splitting and turned back into the delimiter
        /// afterwards, so "a\,b,c" split on ',' gives "a,b" and "c", with the backslash gone.
        /// </summary>
        private string[] SplitCF(string value, char delimiter)
        {

            value = value.Replace(@"\" + delimiter, "LANVIVIOIT");
            string[] split = value.Split(delimiter);
            string[] final = new string[split.Length];

            for (int i = 0; i < final.Length; i++)
            {
                final[i] = split[i].Replace("LANVIVIOIT", delimiter.ToString());
            }
            return final;
        }

        /// <summary>
        /// Returns a localized error text for an invalid new name, or an empty string. Any entity
        /// type other than folder, compared case-insensitively, is checked by the document rules.
        /// </summary>
        public string ValidateNewContentName(string newContentName, string entityType)
        {
            if(newContentName.Trim().Length == 0 || string.IsNullOrEmpty(newContentName))
            {
                return ILResources.GetString("BulkImport_NewNameEmpty");
            }

            if (entityType.Trim().ToLower() == "folder")
            {
                // The folder length limit is tested on the trimmed name against the workspace's
                // maximum.
                if (newContentName.Trim().Length > Workspace.GetMaxFolderNameLength())
                {
                    return ILResources.GetString("BulkImport_NewNameFolderExceededLimit");
                }

                if (newContentName.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0 || newContentName.Contains(ArcFolderValidation.NotAllowedStr1) || newContentName.Contains(ArcFolderValidation.NotAllowedStr2))
                {
                    return ILResources.GetString("FileSplit_ArcFolderNameInvalidCharacters");
                }
                
                // A folder name may not start with a dot; the caller passes an already trimmed
                // name.
                if (newContentName.Substring(0, 1).ToString() == ".")
                {
                    return ILResources.GetString("BulkImport_NewNameInvalidFirstChar");
                }
            }
            else
            {
                // The document length limit is tested on the name as given, against a fixed limit.
                if (newContentName.Length > ArcDocumentValidation.Length)
                {
                    return ILResources.GetString("BulkImport_FileNameExceededMaxLimit");
                }

                if (newContentName.IndexOfAny(ArcDocumentValidation.NotAllowedChars) >= 0 || newContentName.IndexOf(ArcDocumentValidation.NotAllowedStr2) >= 0)
                {
                    return ILResources.GetString("BulkImport_DocNameInvalidChars1");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Applies the data stored by validation. Entries without content are skipped, and the
        /// counter counts dictionary entries, not table rows.
        /// </summary>
        public override void ProcessCommitStageJob()
        {
            CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_ApplyingChanges").Replace("{1}", "1").Replace("{2}", this.DataSource.Rows.Count.ToString()), 1, 0, null, null);
            if (dictionary != null)
            {
                int counter = 1;
                foreach (var obj in dictionary)
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_ApplyingChanges").Replace("{1}", counter++.ToString()).Replace("{2}", this.DataSource.Rows.Count.ToString()), 1, 0, null, null);
                    if (obj.Key != null && obj.Value.content != null)
                    {
                        if (!string.IsNullOrEmpty(obj.Value.newName))
                        {
                            obj.Value.content.Rename(obj.Value.newName);
                            // After a rename, the workspace checks the new name for duplicates and
                            // may adjust it.
                            Workspace.checkNameForDupAndAdjustIfNeeded(obj.Value.content);
                        }

                        // Custom-field values are applied only to documents, so folders can only
                        // be renamed.
                        if (obj.Value.cfValues != null && obj.Value.content is Lanvivio.Common.BusinessObject.Interface.IDocument)
                        {
                            foreach(var cfValue in obj.Value.cfValues)
                            {
                                var doc = obj.Value.content as AbstractDocument;
                                // Each stored value is set on its own against the active published
                                // document fields, and the document is flagged as changed and
                                // dirty after each one.
                                doc.SetCustomFields(cfValue.Key, cfValue.Value, Workspace.GetActivePublishedCustomFields(CustomFieldType.Document));
                                doc.setStatus(ChangeStatus.UpdatedCustomField);
                                doc.MarkDirty();
                            }
                        }
                    }
                }
            }

            // Cleared so that a repeated commit changes nothing until validation runs again.
            dictionary = null;
            CurrentJob.UpdateStatus(ILResources.GetString("BulkImport_ApplyingChanges").Replace("{1}", this.DataSource.Rows.Count.ToString()).Replace("{2}", this.DataSource.Rows.Count.ToString()), 100, ProcessingStatus.Completed, null, null);
        }
    }
}
