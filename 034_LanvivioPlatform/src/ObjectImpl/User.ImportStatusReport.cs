/*
 * Builds a bulk-import status report and holds much of a user's session state.
 * CreateUserStatusReport walks importedResults and rebuilds a WorkspaceUserDetails from each
 * imported DataRow through its mapped fields. It matches those details against the result's sync
 * commands and existing workspace users, writes a status and semicolon-joined comments back into
 * the row, and writes the header and every row, tab-separated, to a .csv file.
 * StartBulkImportProcess resolves the workspace for one import row, prepares an ImportResult and
 * queues the workspace's staged sync job. The remaining members expose connection, service and
 * preference state, hand undo/redo to UndoRedoManager, and search or cache workspace lists through
 * SynchronizationManager; workspaceList is filled lazily and shared by getWorkspace,
 * getWorkspaceIfExistOrStartWith and getWorkspaceList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
namespace Lanvivio.Platform.ObjectImpl
{
    #region User
    public partial class User : AbstractBusinessObject, IUser
    {
        #region Methods
        /// <summary>
        /// Reads the importedResults field and changes each imported DataRow in place before
        /// writing it. Every ImportedData table must have ILDIMPORTSTATUS and ILDIMPORTCOMMENTS
        /// columns, because rows are read and written by those names. Any exception in the loop is
        /// logged and passed to ILCException.HandleException instead of being rethrown, so callers
        /// get no signal that the report was not written.
        /// </summary>
        private void CreateUserStatusReport()
        {
            StreamWriter streamWriter;
            string strDefaultExportPath = string.Empty;
            try
            {
                UserPreferences objUserPreferences = Context.currentContext.User.RetrieveUserOption();
                // The configured sync report folder is used only when the whole preference chain
                // is non-null and the folder exists on disk; otherwise the report goes under the
                // user's application data path.
                if (objUserPreferences != null && objUserPreferences.General != null && objUserPreferences.General.SynchReportPath != null && LongPaths.Directory.Exists(objUserPreferences.General.SynchReportPath))
                {
                    strDefaultExportPath = objUserPreferences.General.SynchReportPath;
                    // The file name is the localized status title, " - ", and the local time as
                    // text in the current culture, with '/' and ':' replaced by '.' because
                    // neither may appear in a Windows file name; a time written as 10:05:00 ends
                    // up as 10.05.00.
                    strDefaultExportPath = strDefaultExportPath + "\\" + ILResources.GetString("BulkImport_ImportStatus") + " - " + System.DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                }
                else
                {
                    strDefaultExportPath = PersistenceHelper.PersistenceHelper.GetAppDataPath(Context.currentContext.User.Name, ILResources.GetString("BulkImport_ImportStatus") + " - " + System.DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                }
                // The false argument overwrites any existing file instead of appending. Although
                // the extension is .csv, values are separated by tabs and the text is encoded as
                // UTF-32.
                streamWriter = LongPaths.File.CreateStreamWriter(strDefaultExportPath, false, new System.Text.UTF32Encoding());
                // Despite its name, this flag records that the header has already been written.
                // The header comes only from the first result with a non-null ImportedData, and
                // rows of later results are written under it whatever their own columns are.
                bool bIsFirst = false;
                foreach (ImportResult importResult in importedResults)
                {
                    if (importResult.ImportedData != null)
                    {
                        if (!bIsFirst)
                        {
                            foreach (DataColumn column in importResult.ImportedData.Columns)
                            {
                                if (column != null)
                                {
                                    // The two bookkeeping columns get localized titles in the
                                    // header; every other column keeps its own name.
                                    if (column.ColumnName.ToString() == "ILDIMPORTSTATUS")
                                    {
                                        streamWriter.Write(ILResources.GetString("ILField_Status") + "\t");
                                    }
                                    else if (column.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                                    {
                                        streamWriter.Write(ILResources.GetString("ILField_Comment") + "\t");
                                    }
                                    else
                                    {
                                        // Every header cell ends with a tab and no newline follows
                                        // the header; the WriteLine before each data row starts
                                        // the next line, so the file ends without a line break.
                                        streamWriter.Write(column.ColumnName.ToString() + "\t");
                                    }
                                }
                            }
                            bIsFirst = true;
                        }
                        foreach (DataRow row in importResult.ImportedData.Rows)
                        {
                            // Details, alert settings and group name are reset for every row, so
                            // values never carry over from the previous row.
                            WorkspaceUserDetails userDetails = new WorkspaceUserDetails();
                            AbstractWorkspaceUser user = null;
                            var strGroupName = default(string);
                            var alertText = default(string);
                            var sendAlert = false;
                            // Set before mapping so that a row with no Language Preference mapping
                            // still gets the default language.
                            userDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;

                            // For each mapped field, the inner loop finds the column whose name
                            // equals ImportField, and ILField picks the property to fill. When two
                            // mappings target the same simple property, the later one wins, while
                            // the Alphabet and Sort mappings add one entry per mapping.
                            foreach (MappingField field in importResult.MappedFields)
                            {
                                foreach (DataColumn column in importResult.ImportedData.Columns)
                                {
                                    if (column.ColumnName == field.ImportField)
                                    {
                                        if (field.ILField == "Organization")
                                        {
                                            // Only the trimmed text is measured. If the limit is
                                            // 50 and a name has 60 characters after trimming, the
                                            // first 50 are kept, the truncation flag is set and a
                                            // comment is added to the row. A shorter value is
                                            // stored without trimming.
                                            if (row[column] != null && row[column].ToString().Trim().Length > Lanvivio.Common.ParticipantFieldValidation.OrganizationValidation.Length)
                                            {
                                                // Convert.ToInt16 throws OverflowException for a
                                                // limit above 32767, and the outer catch would then
                                                // end the whole report.
                                                userDetails.Organization = row[column].ToString().Trim().Substring(0, System.Convert.ToInt16(Common.ParticipantFieldValidation.OrganizationValidation.Length));
                                                userDetails.IsOrganizationNameTruncated = true;
                                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("SyncRpt_WSNameTruncationComment"));
                                            }
                                            else if (row[column] != null)
                                            {
                                                userDetails.Organization = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Last Name")
                                        {
                                            userDetails.LastName = row[column].ToString();
                                        }
                                        else if (field.ILField == "First Name")
                                        {
                                            userDetails.FirstName = row[column].ToString();
                                        }
                                        else if (field.ILField == "EMail")
                                        {
                                            // Only these three exact spellings mark a placeholder
                                            // user, and such a user gets no EmailId. Any other
                                            // casing, such as "PlaceHolder", is stored as the
                                            // e-mail address.
                                            if (row[column].ToString() == "PLACEHOLDER"|| row[column].ToString() == "Placeholder"|| row[column].ToString() == "placeholder")
                                            {
                                                userDetails.IsPlaceHolderUser = true;
                                            }
                                            else
                                            {
                                                userDetails.EmailId = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Phone")
                                        {
                                            userDetails.Phone = row[column].ToString();
                                        }
                                        else if (field.ILField == "Language Preference")
                                        {
                                            // An empty cell falls back to the default preference
                                            // instead of being parsed.
                                            if (!string.IsNullOrEmpty(row[column].ToString()))
                                            {
                                                userDetails.LanguagePreference = LanguagePreferences.GetLanguageFromString(row[column].ToString());
                                            }
                                            else
                                            {
                                                userDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;
                                            }
                                        }
                                        else if (field.ILField == "Role")
                                        {
                                            if (row[column] != null)
                                            {
                                                // The role text is lower-cased and trimmed before
                                                // lookup, so " Admin " and "admin" resolve to the
                                                // same role type.
                                                userDetails.Role = RoleHelper.GetWorkspaceUserRoleType(row[column].ToString().ToLower().Trim());
                                            }
                                        }
                                        else if (field.ILField == "Group Id")
                                        {
                                            if (row[column] != null)
                                            {
                                                string strGroupId = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Group Name")
                                        {
                                            if (row[column] != null)
                                            {
                                                strGroupName = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Group Type")
                                        {
                                            if (row[column] != null)
                                            {
                                                var strGroupType = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Key Contact")
                                        {
                                            if (row[column] != null)
                                            {
                                                var strKeyContact = default(string); if (row[column].ToString().ToUpper() == "YES") { strKeyContact = "YES"; } else if (row[column].ToString().ToUpper() == "Y") { strKeyContact = "Y"; }
                                            }
                                        }
                                        else if (field.ILField == "Send Alert") 
                                        { 
                                            if (row[column] != null) 
                                            {
                                                // ToUpper makes the check case-insensitive, so
                                                // "yes", "Y" and "YES" enable the alert; any other
                                                // text leaves sendAlert false.
                                                if (row[column].ToString().ToUpper() == "YES" || row[column].ToString().ToUpper() == "Y") 
                                                { 
                                                    sendAlert = true;
                                                }
                                            }
                                        }
                                        else if (field.ILField == "Alert Text")
                                        {
                                            if (row[column] != null)
                                            {
                                                alertText = row[column].ToString();
                                            }
                                        }
                                        else if (field.ILField == "Alphabet Last Name")
                                        {
                                            if (row[column] != null)
                                            {
                                                // UserFields is created on first use. Each of the
                                                // four Alphabet/Sort mappings adds an entry pairing
                                                // a name part with its field type.
                                                if (userDetails.UserFields == null)
                                                {
                                                    userDetails.UserFields = new List<UserField>();
                                                }
                                                userDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, row[column].ToString()));
                                            }
                                        }
                                        else if (field.ILField == "Alphabet First Name")
                                        {
                                            if (row[column] != null)
                                            {
                                                if (userDetails.UserFields == null)
                                                {
                                                    userDetails.UserFields = new List<UserField>();
                                                }
                                                userDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, row[column].ToString()));
                                            }
                                        }
                                        else if (field.ILField == "Sort Last Name")
                                        {
                                            if (row[column] != null)
                                            {
                                                if (userDetails.UserFields == null)
                                                {
                                                    userDetails.UserFields = new List<UserField>();
                                                }
                                                userDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, row[column].ToString()));
                                            }
                                        }
                                        else if (field.ILField == "Sort First Name")
                                        {
                                            if (row[column] != null)
                                            {
                                                if (userDetails.UserFields == null)
                                                {
                                                    userDetails.UserFields = new List<UserField> { };
                                                }
                                                userDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, row[column].ToString()));
                                            }
                                        }
                                    }                                
                                } //End For
                            }

                            SyncCommand createCommand = null;
                            // Unsupported characters are cleaned out after all mappings are
                            // applied and before FindCreateCommand, so command matching and the
                            // later comparisons with existing users see the cleaned values.
                            userDetails.FirstName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(userDetails.FirstName);
                            userDetails.LastName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(userDetails.LastName);
                            userDetails.Organization = CRSettingsCommunicator.Instance.HandleOrgNameUnsupportedChars(userDetails.Organization);
                            userDetails.Phone = CRSettingsCommunicator.Instance.HandlePhoneUnsupportedChars(userDetails.Phone);
                            strGroupName = CRSettingsCommunicator.Instance.HandleUnsupportedCharacters(strGroupName);

                            // A null result means no sync command was found for these details, and
                            // that choice drives the status branches below.
                            createCommand = importResult.FindCreateCommand(userDetails);
                            var importCommandStatus = string.Empty;
                            var sendAlertstatus = string.Empty;

                            if (createCommand != null)
                            {
                                // The localized text for the command's WSBErrorCode is used when
                                // the resource lookup returns text; otherwise the command's raw
                                // ErrorReason is used.
                                importCommandStatus = string.IsNullOrEmpty(ILResources.GetString(createCommand.WSBErrorCode)) ? createCommand.ErrorReason : ILResources.GetString(createCommand.WSBErrorCode);
                            }

                            // A row must have an e-mail address or be a placeholder before any
                            // workspace lookup happens; otherwise it fails with an
                            // e-mail-not-specified comment.
                            if (!string.IsNullOrEmpty(userDetails.EmailId) || userDetails.IsPlaceHolderUser)
                            {
                                // The workspace's user list is fetched again for every row, so
                                // users added earlier in the same import are visible to later
                                // rows.
                                IWorkspaceUser[] wsUsers = importResult.Workspace.GetWorkspaceUsers();
                                user = importResult.GetWorkspaceUser(wsUsers, userDetails);

                                // Four outcomes: no command and no user gives Failed or Error; no
                                // command with an existing user gives NotChanged; a command with a
                                // user gives Created; and a command without a user gives Failed.
                                if ((createCommand == null))
                                {
                                    if (user == null)
                                    {
                                        // A non-empty set of validation error codes marks the row
                                        // Failed, with an insufficient-information comment
                                        // followed by one localized comment per code. With no
                                        // codes the row is marked Error.
                                        string[] errorCodes = UserValidator.GetErrorCodes(userDetails);
                                        if (errorCodes != null && errorCodes.Length > 0)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_InsufficientUserInformation"));
                                            foreach (var errorCode in errorCodes)
                                            { 
                                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(errorCode));
                                            }
                                            row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                        }
                                        else
                                        {
                                            row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncCommandStatus_Error");
                                            // importCommandStatus is still empty here because no
                                            // command was found.
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importCommandStatus);
                                        }
                                        // Every outcome except Created passes false for sendAlert,
                                        // so the report never claims an alert was sent for a user
                                        // that was not created.
                                        sendAlertstatus = GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                    }
                                    else
                                    {
                                        string importStatusComment = string.Empty;
                                        // An existing user is left unchanged. Comments then record
                                        // that the user exists and, one by one, whether the name,
                                        // phone or organization in the file differs from the
                                        // stored user.
                                        row["ILDIMPORTSTATUS"] = ILResources.GetString("ChangeStatus_NotChanged");
                                        if (userDetails.IsPlaceHolderUser)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_PlaceholderAlreadyExists"));
                                        }
                                        else
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExist"));
                                        }
                                        // Uses ordinal string comparison on the cleaned values, so
                                        // a difference only in letter case counts as a different
                                        // spelling.
                                        if (user.UserDetails.FirstName !=userDetails.FirstName || user.UserDetails.LastName != userDetails.LastName)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistNameSpelledDifferent"));
                                        }
                                        if (user.UserDetails.Phone != userDetails.Phone)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistPhoneDifferent"));
                                        }
                                        if (user.UserDetails.Organization != userDetails.Organization)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistOrgDifferent"));
                                        }
                                        row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importStatusComment);
                                        sendAlertstatus = GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                    }
                                }
                                else if (user != null)
                                {
                                    // Only this branch honours the row's Send Alert value when
                                    // building the alert comment.
                                    row["ILDIMPORTSTATUS"] = ILResources.GetString("ChangeStatus_Created");
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importCommandStatus);
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(),ILResources.GetString("PM_UserAddedInExchange"));
                                    sendAlertstatus = GetAlertStatusMessage(sendAlert, alertText, importResult.Workspace.ArcEnabled);
                                }
                                else
                                {
                                    row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importCommandStatus);
                                    sendAlertstatus = GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                }
                            }
                            else
                            {
                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_EmailIdNotSpecified"));
                                row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                sendAlertstatus = GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                            }
                            // An alert status comment is appended to every row, whichever branch
                            // ran.
                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), sendAlertstatus);

                            // The newline comes before the row's values, ending the previous line,
                            // so the header and each row sit on their own lines.
                            streamWriter.WriteLine("");
                            foreach (object objRow in row.ItemArray)
                            {
                                // Each cell ends with a tab, matching the header layout. A DBNull
                                // cell prints as empty text.
                                if (objRow != null)
                                {
                                    streamWriter.Write(objRow.ToString() + "\t");
                                }
                            }
                        }
                    }
                } //end for each
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in ImportResult.ExportDataTableToExcel ", LogMessageType.Error, LogMessagePriority.Low);
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Joins comments with "; ". For example, "" plus "A" gives "A", "A" plus "B" gives "A; B",
        /// and "A" plus "" gives "A; ".
        /// </summary>
        private string AddImportStatusComment(string currentComment, string commentToBeAdded)
        {
            if (String.IsNullOrEmpty(currentComment))
            {
                currentComment = commentToBeAdded;
            }
            else
            {
                currentComment = currentComment + "; " + commentToBeAdded;
            }

            return currentComment;
        }

        /// <summary>
        /// Picks one of five localized messages. With sendAlert false, isExchangeArc selects
        /// between the not-sent message and the parameter-ignored message. With sendAlert true, an
        /// empty alertText gives the default-sent message; otherwise alertText is formatted into
        /// the custom-text message when isExchangeArc is true, or into the notes-omitted message
        /// when it is false.
        /// </summary>
        private string GetAlertStatusMessage(bool sendAlert, string alertText, bool isExchangeArc)
        {
            if(sendAlert)
            {
                if(String.IsNullOrEmpty(alertText))
                    return ILResources.GetString("PM_WelcomeAlertSentDefault");

                if(isExchangeArc)
                    return string.Format(ILResources.GetString("PM_WelcomeAlertSentCustomText"), alertText);

                return string.Format(ILResources.GetString("PM_IL5CustomAlertsNotesOmitted"), alertText);
            }

            if (isExchangeArc)
                return ILResources.GetString("PM_WelcomeAlertNotSent");
            
            return ILResources.GetString("PM_IL5SendAlertParameterIgnored");
        }
        /// <summary>
        /// Returns null when no workspace matches the row's first workspace column, or when
        /// UpdateWorkspace does not return Success. A successful result has its users populated
        /// from the distinct rows for that workspace, is brought online, registered under the
        /// workspace id and committed, and carries the SyncJobId of a staged sync job when one is
        /// found.
        /// </summary>
        private ImportResult StartBulkImportProcess(string[] workspaceFields, string workspaceFieldsSortExpression, DataSetHelper dataSetHelper, string[] requireImportField, DataRow row)
        {
            string workspaceId = string.Empty;
            // The optional second workspace column is read only when it exists. Single quotes are
            // doubled because the value is embedded in a DataTable filter expression quoted with
            // single quotes.
            if (workspaceFields.Length > 1 && row[workspaceFields[1]] != null)
            {
                workspaceId = row[workspaceFields[1]].ToString().Replace("'", "''");
            }
            string workspaceKey = row[workspaceFields[0]].ToString().Replace("'", "''");
            // With exactly two workspace fields the filter matches either column. For example, key
            // O'Neil and id 42 give "[Name] = 'O''Neil' OR [Id] = '42'" for columns Name and Id.
            // With any other count, only the first column is matched.
            string filterExprssion = (workspaceFields.Length == 2) ? "[" + workspaceFields[0] + "] = '" + workspaceKey + "' OR [" + workspaceFields[1] + "] = '" + workspaceId + "'" : "[" + workspaceFields[0] + "] = '" + workspaceKey + "'";
            DataTable distinctWorkspaces = dataSetHelper.SelectDistinct(requireImportField, filterExprssion, workspaceFieldsSortExpression);

            ImportResult importResult = new ImportResult();
            // The first column's raw value is first tried as a workspace id, and if that fails, as
            // an exact or prefix workspace name.
            importResult.Workspace = (AbstractWorkspace)getWorkspace(row[workspaceFields[0]].ToString());
            if (importResult.Workspace == null)
            {
                importResult.Workspace = (AbstractWorkspace)getWorkspaceIfExistOrStartWith(row[workspaceFields[0]].ToString());
            }
            if (importResult.Workspace == null)
            {
                return null;
            }
            importResult.OperationType = bulkImportFileSource.OperationType;
            importResult.PopulateWorkspaceUser(distinctWorkspaces, bulkImportFileSource.MappingFields);
            importResult.online();
            importResult.register(importResult.Workspace.Id.WorkspaceId);
            importResult.CommitChanges();
            if (importResult.Workspace.UpdateWorkspace() == Response.Success)
            {
                SyncJob syncJob = null;
                // When the proxy list is null, no sync job is queued, but the result is still
                // returned.
                ISyncJob[] sListSyncJob = getSyncJobProxyList();
                if (sListSyncJob != null)
                {
                    syncJob = GetSyncJob(sListSyncJob, importResult.Workspace.getWorkSpaceID());
                }

                if (syncJob != null)
                {
                    // Only a job in Staged status is queued, and its id is stored on the result
                    // for later tracking.
                    syncJob.addToQueue();
                    importResult.SyncJobId = syncJob.SyncJobId;
                }
            }
            else
            {
                return null;
            }
            return importResult;
        }

        /// <summary>
        /// Returns the first job for the given workspace ObjectId whose DisplayStatus is Staged, or
        /// null. The foreach casts each element to SyncJob, so any other ISyncJob implementation in
        /// the array throws InvalidCastException.
        /// </summary>
        public SyncJob GetSyncJob(ISyncJob[] syncJobList, ObjectId objId)
        {
            foreach (SyncJob syncjob in syncJobList)
            {
                if (syncjob.Workspace.Id == objId)
                {
                    if ((SyncJobStatus)syncjob.DisplayStatus == SyncJobStatus.Staged)
                    {
                        return syncjob;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as the ObjectId overload, but matches WorkspaceID by ordinal string
        /// equality.
        /// </summary>
        public SyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId)
        {
            foreach (SyncJob syncjob in syncJobList)
            {
                if (syncjob.WorkspaceID == workspaceId)
                {
                    if ((SyncJobStatus)syncjob.DisplayStatus == SyncJobStatus.Staged)
                    {
                        return syncjob;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Combines client id and application version with "-", then appends ",userId" when a user
        /// id exists. For example, client C, version 1.2 and user u1 give "C-1.2,u1". The value is
        /// also stored in the userAgent field.
        /// </summary>
        public String GetUserAgent()
        {
            String clientId = Lanvivio.Common.BusinessObject.ConnectionParameters.GetClientId();
            String appVersion = CommonUtilities.GetAppVersion();
            clientId = clientId + "-" + appVersion;

            String uId = getUserID();
            if (uId == null || uId == String.Empty)
                userAgent = clientId;
            else
                userAgent = clientId + "," + uId;
            return userAgent.ToString();
        }
        #region IUser Members

        /// <summary>
        /// Read-only here; its value is set through setConnectedTo.
        /// </summary>
        public String ConnectedTo
        {
            get { return connectedTo; }
        }

        public String FullName
        {
            get { return fullName; }
        }

        public void setConnectedTo(String connectedTo)
        {
            this.connectedTo = connectedTo;
        }

        public String Name
        {
            // Name can be set through this setter or through setName; both write the same field.
            get { return name; }
            set { name = value; }
        }

        public void setName(String name)
        {
            this.name = name;
        }

        public String ChallengeQuestion
        {
            get { return challengeQuestion; }
            set { challengeQuestion = value; }
        }

        public String ErrorCode { get; set; }

        public WorkspaceEntryResponse WorkspaceEntryState
        {
            // Read and written freely.
            get { return workspaceEntryState; }
            set { workspaceEntryState = value; }
        }

        public int NumOfAttempts
        {
            get { return numOfAttempts; }
            set { numOfAttempts = value; }
        }

        public String[] MobileNummbers { get; set; }

        public String Email { get; set; }

        public bool IsOTPAuthenticationFailed { get; set; }

        /// <summary>
        /// Read-only here; setNetWorkStatus, SetILServicesStatus and the two maintenance setters
        /// below are the only writers shown.
        /// </summary>
        public NetWorkStatus NetWorkStatus
        {
            get { return netWorkStatus; }
        }

        public ILServicesStatus ILServicesStatus
        {
            get { return servicesStatus; }
        }

        public String ILServicesMaintenanceEndTime
        {
            get { return servicesMaintenanceEndTime; }
        }

        public String ILServicesScheduleMaintenanceTime
        {
            get { return servicesScheduleMaintenanceTime; }
        }

        public IWorkingSet[] WorkingSets
        {
            get { return workingSets; }
        }

        public void setNetWorkStatus(NetWorkStatus netWorkStatus)
        {
            this.netWorkStatus = netWorkStatus;
        }
        public void SetILServicesStatus(ILServicesStatus servicesStatus)
        {
            this.servicesStatus = servicesStatus;
        }

        public void SetILServicesMaintenanceEndTime(String maintenanceEndTime)
        {
            this.servicesMaintenanceEndTime = maintenanceEndTime;
        }

        public void SetILServicesScheduleMaintenanceTime(String maintenanceTime)
        {
            this.servicesScheduleMaintenanceTime = maintenanceTime;
        }

        public UserPreferences Preferences
        {
            get { return preferences; }
            set { preferences = value; }
        }

        public void RetryUpdateSyncJobs()
        {
            // Retries are requested for this user's Name, so Name must be set first.
            SynchronizationManager.Instance.RetryUpdateSyncJobs(this.Name);
        }

        #endregion

        #region AbstractBusinessObject Members 
        /// <summary>
        /// Always reports NotChanged, so a User object never appears modified to change-tracking
        /// code that reads DisplayStatus.
        /// </summary>
        public override System.ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        #endregion

        /////Methods for undo and redo

        public int GetUndoStackSize()
        {
            // The undo/redo methods below only forward to UndoRedoManager.Instance; User itself
            // keeps no undo or redo state.
            return UndoRedoManager.Instance.GetUndoStackSize();
        }

        public int GetRedoStackSize()
        {
            return UndoRedoManager.Instance.GetRedoStackSize();
        }

        public void ClearUndoRedoStacks()
        {
            UndoRedoManager.Instance.ClearUndoRedoStacks();
        }

        public void UndoLastAction()
        {
            UndoRedoManager.Instance.UndoLastAction();
        }

        public void RedoLastAction()
        {
            UndoRedoManager.Instance.RedoLastAction();
        }

        public void SetActionsForUndo(AbstractAction action)
        {
            UndoRedoManager.Instance.SetActionsForUndo(action);
        }
        ////Ends here
        public static bool IsConnectedToInternet
        {
            // Static, so the value is shared by every User instance instead of being per user.
            get { return m_isConnectedToInternet; }
            set { m_isConnectedToInternet = value; }
        }
        public String Username
        {
            get { return username; }
            set { username = value; }
        }

        public String Password
        {
            get { return password; }
            set { password = value; }
        }
        protected override AbstractProxy createProxy()
        {
            // The proxy is a snapshot of the current state. FullName is built from FirstName and
            // LastName instead of the fullName field, so empty names give a single space.
            return new UserProxy(Id)
            {
                Name = Name,
                NetWorkStatus = this.NetWorkStatus,
                ILServicesStatus = this.ILServicesStatus,
                ConnectedTo = this.connectedTo,
                FullName = this.FirstName + " " + this.LastName,
                ILServicesMaintenanceEndTime = this.ILServicesMaintenanceEndTime,
                ILServicesScheduleMaintenanceTime = this.ILServicesScheduleMaintenanceTime
            };
        }
        /// <summary>
        /// Searches by name only, with the other criteria empty and no exact-name match. It then
        /// picks the workspace whose id string equals the given number and brings it online under a
        /// fresh region id from ObjectRegistry before returning it. Returns null when nothing
        /// matches.
        /// </summary>
        public IWorkspace searchWorkspace(String p_workspaceName, long p_workspaceID)
        {
            IWorkspace[] workspaces;

            IWorkspace _tempWs = null;
            ObjectRegistry objRegistry = ObjectRegistry.getInstance();
            ILCLogging.HandleLogging("Search Workspace at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            workspaces = SynchronizationManager.Instance.searchWorkspaces(this, p_workspaceName, "", "", "", "", "", false);
            if (workspaces != null)
            {
                // Each search result is cast to AbstractWorkspace, which online and register need.
                foreach (AbstractWorkspace ws in workspaces)
                {
                    if (ws.getWorkSpaceID().Equals(p_workspaceID.ToString()))
                    {
                        ws.online();
                        ws.register(objRegistry.NextRegionId);
                        _tempWs = ws;
                        break;
                    }
                }
            }
            ILCLogging.HandleLogging("Search Workspace at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return _tempWs;
        }

        public IWorkspace[] searchWorkspaces(String p_workspaceName, String p_description, String p_hostName, String p_industryCode, String p_phase, String p_viewType, bool p_ExactMatchWithWSName)
        {
            IWorkspace[] workspaces;
            ObjectRegistry objRegistry = ObjectRegistry.getInstance();
            ILCLogging.HandleLogging("Search Workspaces at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            workspaces = SynchronizationManager.Instance.searchWorkspaces(this, p_workspaceName, p_description, p_hostName, p_industryCode, p_phase, p_viewType, p_ExactMatchWithWSName);
            if (workspaces != null)
            {
                // Every returned workspace is brought online and registered under a new region id,
                // not just the first match.
                foreach (IWorkspace ws in workspaces)
                {
                    AbstractWorkspace tmpWS = (AbstractWorkspace)ws;
                    tmpWS.online();
                    tmpWS.register(objRegistry.NextRegionId);
                }
            }
            ILCLogging.HandleLogging("Search Workspaces at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return workspaces;
        }


        public IWorkspace[] RefreshWorkspaceList()
        {
            ILCLogging.HandleLogging("Refresh Workspace List at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            // Replaces the cached workspaceList, so later getWorkspace and name lookups use the
            // refreshed list.
            workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            ILCLogging.HandleLogging("Refresh Workspace List at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return workspaceList;
        }

        public IWorkspace[] RefreshAllWorkspaceList()
        {
            ILCLogging.HandleLogging("Refresh Workspace List at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            // allWorkspaceList is a separate cache from workspaceList and is not read by the
            // lookup methods shown.
            allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this);
            ILCLogging.HandleLogging("Refresh Workspace List at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return allWorkspaceList;
        }

        /// <summary>
        /// Fills workspaceList on first use. It then runs two passes in list order: an exact,
        /// case-sensitive name match, then a case-insensitive prefix match, and returns the first
        /// hit. For a list of "Alpha Team" then "Alpha" and the input "Alpha", the first pass
        /// returns "Alpha". An empty input matches every name as a prefix, so the first workspace
        /// in the list is returned.
        /// </summary>
        public IWorkspace getWorkspaceIfExistOrStartWith(String workspaceLike)
        {
            ILCLogging.HandleLogging("getWorkspaceIfStartWith at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }

            foreach (IWorkspace workspaceListItem in workspaceList)
            {
                if (workspaceListItem.getName().Equals(workspaceLike, StringComparison.CurrentCulture))
                {
                    return workspaceListItem;
                }
            }

            foreach (IWorkspace workspaceListItem in workspaceList)
            {
                if (workspaceListItem.getName().StartsWith(workspaceLike, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    return workspaceListItem;
                }
            }
            // The end trace is only logged when nothing matched, because each match returns early.
            ILCLogging.HandleLogging("getWorkspaceIfStartWith at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return null;
        }

        /// <summary>
        /// Matches the workspace id by ordinal string equality against the lazily loaded
        /// workspaceList; the end trace is logged only when no workspace matches.
        /// </summary>
        public IWorkspace getWorkspace(String workspaceId)
        {
            ILCLogging.HandleLogging("Getting Workspace List at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }

            foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspace workspaceListItem in workspaceList)
            {
                if (workspaceListItem.getWorkSpaceID() == workspaceId)
                {
                    return workspaceListItem;
                }
            }
            ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return null;
        }

        /// <summary>
        /// Method to get the workspaceList.
        /// </summary>
        /// <remarks>
        /// This method is called to get the user workspaces list
        /// </remarks>
        /// <returns>Returns workspace[]</returns>
        public IWorkspace[] getWorkspaceList()
        {
            ILCLogging.HandleLogging("Getting Workspace List at platform started at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            // The list is fetched once and reused until RefreshWorkspaceList replaces it.
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }
            ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return workspaceList;
        }
        #endregion
    }
    #endregion
}
