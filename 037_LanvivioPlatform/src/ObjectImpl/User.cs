/*
 * Turns rows from a bulk user import into a per-row status report, prepares workspace imports and
 * queues their sync jobs, and keeps the signed-in user's session state, cached workspace and
 * working-set lists and undo/redo calls. StartBulkImportProcess picks the import rows for one
 * workspace, resolves that workspace by id or name, commits the import, updates the workspace and
 * queues its in-progress sync job. CreateUserStatusReport then walks the collected import results,
 * rebuilds each row's user details from the field mapping, matches them against create commands
 * and existing workspace users, and writes one status and comment line per row to a tab-separated
 * file. The workspace getters share the workspaceList cache: most fill it lazily from
 * SynchronizationManager, while RefreshWorkspaceList replaces it and GetWorkspaces merges into it.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Interop;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ActionImpl;
using Lanvivio.Common.BusinessObject.Interface;
using System.Collections.Generic;
using Lanvivio.Platform.ActionImpl.Undo;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using System.Text;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        #region Properties

        /// <summary>
        /// Exural Bulk Import, this methos is used to create csv file
        /// With all import data and comments result
        /// </summary>

        private void CreateUserStatusReport()
        {
            //# create file locally for generating csv output file;
            StreamWriter writer;
            //## Added the try catch exception handling code for bug 74111595
            string copyPath = string.Empty;
            // Any failure while building or writing the report is logged and passed to
            // ILCException.HandleException, so the import itself is not stopped by a reporting
            // error.
            try
            {
                //## Added code for bug 73753098
                UserPreferences userPreferences = Context.currentContext.User.RetrieveUserOption();
                // The configured report folder is used only when the preferences, their General
                // section and the path are all non-null and the folder already exists; otherwise
                // the report goes to the user's application data path.
                if (userPreferences != null && userPreferences.General != null && userPreferences.General.SynchReportPath != null && LongPaths.Directory.Exists(userPreferences.General.SynchReportPath))
                {
                    copyPath = userPreferences.General.SynchReportPath; //## Bug 73753098
                    // The local timestamp from DateTime.ToString has its slashes and colons
                    // replaced by dots, so a value like d/M/yyyy h:mm:ss becomes d.M.yyyy h.mm.ss
                    // and is legal in a file name.
                    copyPath = copyPath + "\\" + ILResources.GetString("BulkImport_ImportStatus") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                }
                else
                {
                    // Same file name as the other branch, built from the status resource text and
                    // the dotted timestamp, but placed under the per-user application data folder.
                    copyPath = PersistenceHelper.PersistenceHelper.GetAppDataPath(Context.currentContext.User.Name, ILResources.GetString("BulkImport_ImportStatus") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                }
                // The second argument is false, so an existing file with the same name is
                // overwritten rather than appended to; the text is encoded as UTF-32.
                writer = LongPaths.File.CreateStreamWriter(copyPath, false, new UTF32Encoding());
                // Despite its name, this flag turns true once the header line has been written, so
                // only one header is emitted for the whole report.
                bool firstRun = false;
                // Every import result contributes rows to the same file; results with no
                // ImportedData table are skipped entirely.
                foreach (ImportResult importResult in this.importedResults)
                {
                    if (importResult.ImportedData != null)
                    {
                        //# write all column header containing data to be imported
                        if (!firstRun)
                        {

                            // The header comes from the columns of the first result that has data;
                            // columns of later results are not written as headers. Cells are
                            // separated by tabs and the line is not ended here.
                            foreach (DataColumn column in importResult.ImportedData.Columns)
                            {
                                if (column != null)
                                {
                                    // The two internal status and comment columns get localized
                                    // captions in the header; every other column keeps its own
                                    // name.
                                    if (column.ColumnName.ToString() == "ILDIMPORTSTATUS")
                                    {
                                        writer.Write(ILResources.GetString("ILField_Status") + "\t");
                                    }
                                    else if (column.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                                    {
                                        writer.Write(ILResources.GetString("ILField_Comment") + "\t");
                                    }
                                    else
                                    {
                                        writer.Write(column.ColumnName.ToString() + "\t");
                                    }
                                }
                            }
                            firstRun = true;
                        }


                        // Each row is resolved to user details, classified, annotated in its
                        // ILDIMPORTSTATUS and ILDIMPORTCOMMENTS cells, and then written as one
                        // report line.
                        foreach (DataRow row in importResult.ImportedData.Rows)
                        {
                            // These per-row values start empty and are filled only from mapped
                            // columns; groupName is cleaned below but not otherwise used in this
                            // method.
                            WorkspaceUserDetails wsUserDetails = new WorkspaceUserDetails();
                            AbstractWorkspaceUser user = null;
                            string groupName = null;
                            string alertText = null;
                            bool sendAlert = false;

                            // Added this line to Set Placeholder user's language preference
                            wsUserDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;

                            // For every mapping field, all columns are scanned for the one whose
                            // name equals its ImportField, so a mapping with no matching column is
                            // ignored and a later mapping to the same target overwrites an earlier
                            // one.
                            foreach (MappingField mappingField in importResult.MappedFields)
                            {
                                foreach (DataColumn myColumn in importResult.ImportedData.Columns)
                                {
                                    if (myColumn.ColumnName == mappingField.ImportField)
                                    {
                                        // ILField selects which user detail the cell feeds; the
                                        // names are compared exactly, so a mapping with another
                                        // spelling or casing sets nothing.
                                        if (mappingField.ILField == "Organization")
                                        {
                                            //##Added below code snippet for bug 98616936.
                                            if (row[myColumn] != null && row[myColumn].ToString().Trim().Length > Lanvivio.Common.ParticipantFieldValidation.OrganizationValidation.Length)
                                            {
                                                // The trimmed name is cut to the validation length;
                                                // with a length of 5, "  Acme Corp " trims to "Acme
                                                // Corp" and becomes "Acme ". The flag and the
                                                // truncation comment record that the value was
                                                // shortened.
                                                wsUserDetails.Organization = row[myColumn].ToString().Trim().Substring(0, Convert.ToInt16(Lanvivio.Common.ParticipantFieldValidation.OrganizationValidation.Length));
                                                wsUserDetails.IsOrganizationNameTruncated = true;
                                                // The truncation note is appended to whatever
                                                // comments the row already carries, using the
                                                // semicolon-joined format of AddImportStatusComment.
                                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("SyncRpt_WSNameTruncationComment"));
                                            }
                                            else
                                            {
                                                if (row[myColumn] != null)
                                                {
                                                    // A name within the limit is stored as read, without
                                                    // trimming.
                                                    wsUserDetails.Organization = row[myColumn].ToString();
                                                }
                                            }
                                        }
                                        else if (mappingField.ILField == "Last Name")
                                        {
                                            wsUserDetails.LastName = row[myColumn].ToString();
                                        }
                                        else if (mappingField.ILField == "First Name")
                                        {
                                            wsUserDetails.FirstName = row[myColumn].ToString();
                                        }
                                        else if (mappingField.ILField == "EMail")
                                        {
                                            // Only these three exact spellings mark a placeholder
                                            // user; such a row sets no EmailId, and other casings
                                            // such as "PlaceHolder" are treated as an email
                                            // address.
                                            if (row[myColumn].ToString() == "PLACEHOLDER" ||
                                               row[myColumn].ToString() == "Placeholder" ||
                                               row[myColumn].ToString() == "placeholder")
                                            {
                                                wsUserDetails.IsPlaceHolderUser = true;
                                            }
                                            else
                                            {
                                                wsUserDetails.EmailId = row[myColumn].ToString();
                                            }
                                        }
                                        else if (mappingField.ILField == "Phone")
                                        {
                                            wsUserDetails.Phone = row[myColumn].ToString();

                                        }
                                        else if (mappingField.ILField == "Language Preference")
                                        {
                                            // An empty cell falls back to the default language; a
                                            // non-empty one is converted by LanguagePreferences,
                                            // which is the default already set before the loop if
                                            // the column is absent.
                                            if (!string.IsNullOrEmpty(row[myColumn].ToString()))
                                            {
                                                wsUserDetails.LanguagePreference = LanguagePreferences.GetLanguageFromString(row[myColumn].ToString());
                                            }
                                            else
                                            {
                                                wsUserDetails.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;
                                            }
                                        }
                                        else if (mappingField.ILField == "Role")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                // The role text is lower-cased and trimmed before
                                                // the lookup, so " Admin " and "admin" resolve the
                                                // same way.
                                                wsUserDetails.Role = RoleHelper.GetWorkspaceUserRoleType(row[myColumn].ToString().ToLower().Trim());

                                            }

                                        }
                                        else if (mappingField.ILField == "Group Name")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                groupName = row[myColumn].ToString();
                                            }
                                        }
                                        else if (mappingField.ILField == "Send Alert")
                                        {
                                            // Only "yes" or "y" in any casing turns the alert on;
                                            // any other value, including an empty cell, leaves
                                            // sendAlert false.
                                            if (row[myColumn] != null && (
                                                row[myColumn].ToString().ToUpper() == "YES" ||
                                                row[myColumn].ToString().ToUpper() == "Y"))
                                            {
                                                sendAlert = true;
                                            }
                                        }

                                        else if (mappingField.ILField == "Alert Text")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                // The alert text is kept as read and is used only
                                                // when the alert status message is composed for this
                                                // row.
                                                alertText = row[myColumn].ToString();
                                                
                                                
                                            }
                                        }
                                        else if (mappingField.ILField == "Alphabet Last Name")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                // The user field list is created on first use, so it
                                                // stays null for rows with none of the alphabet or
                                                // sort mappings.
                                                if (wsUserDetails.UserFields == null)
                                                {
                                                    wsUserDetails.UserFields = new List<UserField>();
                                                }
                                                // Alphabet and sort names share the keys "Last Name"
                                                // and "First Name" and are told apart by their
                                                // UserFieldTypes value.
                                                wsUserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.AlphabetField, row[myColumn].ToString()));
                                            }
                                        }
                                        else if (mappingField.ILField == "Alphabet First Name")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                if (wsUserDetails.UserFields == null)
                                                {
                                                    wsUserDetails.UserFields = new List<UserField>();
                                                }
                                                wsUserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.AlphabetField, row[myColumn].ToString()));
                                            }
                                        }
                                        else if (mappingField.ILField == "Sort Last Name")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                if (wsUserDetails.UserFields == null)
                                                {
                                                    wsUserDetails.UserFields = new List<UserField>();
                                                }
                                                wsUserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.SortField, row[myColumn].ToString()));
                                            }
                                        }
                                        else if (mappingField.ILField == "Sort First Name")
                                        {
                                            if (row[myColumn] != null)
                                            {
                                                if (wsUserDetails.UserFields == null)
                                                {
                                                    wsUserDetails.UserFields = new List<UserField>();
                                                }
                                                wsUserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.SortField, row[myColumn].ToString()));
                                            }
                                        }

                                    }
                                }
                            }

                            SyncCommand syncCommand = null;

                            // Unsupported characters are handled after all mappings are applied,
                            // so FindCreateCommand and the later comparisons against existing
                            // users see the cleaned values.
                            wsUserDetails.FirstName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(wsUserDetails.FirstName);
                            wsUserDetails.LastName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(wsUserDetails.LastName);
                            wsUserDetails.Organization = CRSettingsCommunicator.Instance.HandleOrgNameUnsupportedChars(wsUserDetails.Organization);
                            wsUserDetails.Phone = CRSettingsCommunicator.Instance.HandlePhoneUnsupportedChars(wsUserDetails.Phone);
                            groupName = CRSettingsCommunicator.Instance.HandleUnsupportedCharacters(groupName);

                            // A null result means the import created no command for these details,
                            // which the code below treats as an unchanged row.
                            syncCommand = importResult.FindCreateCommand(wsUserDetails);

                            // assign ILError code to a variable thru which we can get Command status messages
                            string importStatusMessage = string.Empty;
                            string importAlertStatusMessage = string.Empty;
                            // The localized text for the command's error code is preferred; when
                            // the resource lookup is empty the command's own ErrorReason is used.
                            // Without a command the message stays empty.
                            if (syncCommand != null)
                                importStatusMessage = string.IsNullOrEmpty(ILResources.GetString(syncCommand.WSBErrorCode)) ? syncCommand.ErrorReason : ILResources.GetString(syncCommand.WSBErrorCode);

                            // A row is processed only when it has an email address or is a
                            // placeholder; any other row fails with a missing-email comment.
                            if (!string.IsNullOrEmpty(wsUserDetails.EmailId) || wsUserDetails.IsPlaceHolderUser) // When email does not exist, import is not performed
                            {
                                // The workspace's current users are fetched again for each row and
                                // searched for a user matching these details.
                                IWorkspaceUser[] usersArray = importResult.Workspace.GetWorkspaceUsers();
                                user = importResult.GetWorkspaceUser(usersArray, wsUserDetails);
                                
                                // With no command and no user, the row is checked against
                                // UserValidator: validation codes make it Failed, one comment per
                                // code; with no codes it is marked Error.
                                if (syncCommand == null) // Command is null when user detail in row are same as user in workspace
                                {
                                    if (user == null)
                                    {
                                        string[] errorCodes = UserValidator.GetErrorCodes(wsUserDetails);
                                        if (errorCodes != null && errorCodes.Length > 0)
                                        {
                                            // The general insufficient-information note comes
                                            // first, followed by the localized text of each
                                            // validation code, all joined by semicolons.
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_InsufficientUserInformation"));
                                            // One comment is added per validation code, naming
                                            // each problem.
                                            foreach (string error in errorCodes)
                                            {
                                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString(error));
                                            }

                                            row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                        }
                                        else
                                        {
                                            row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncCommandStatus_Error");
                                            // The status message is empty here because there is no
                                            // command, so AddImportStatusComment appends an empty
                                            // entry after any existing comment.
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importStatusMessage);
                                        }
                                        // The alert is reported as not sent whatever the Send
                                        // Alert cell said, because the row produced no new user.
                                        importAlertStatusMessage = this.GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                    }
                                    else // USer is found in the workspace
                                    {
                                        string commentToBeAdded = string.Empty;
                                        // An existing user is reported as not changed, with one
                                        // extra comment for each of name, phone and organization
                                        // that differs from the imported value.
                                        row["ILDIMPORTSTATUS"] = ILResources.GetString("ChangeStatus_NotChanged");
                                        //Changes for bug 54662324
                                        if (wsUserDetails.IsPlaceHolderUser)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_PlaceholderAlreadyExists"));
                                        }
                                        else
                                        {
                                        row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExist"));
                                        }
                                        // These comparisons are ordinal and case-sensitive, so a
                                        // difference only in letter case, or null against an empty
                                        // string, is reported as a difference.
                                        if (user.UserDetails.FirstName != wsUserDetails.FirstName
                                            || user.UserDetails.LastName != wsUserDetails.LastName)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistNameSpelledDifferent"));
                                        }

                                        if ( user.UserDetails.Phone != wsUserDetails.Phone)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistPhoneDifferent"));
                                        }

                                        if (user.UserDetails.Organization != wsUserDetails.Organization)
                                        {
                                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_UserAlreadyExistOrgDifferent"));
                                        }

                                        row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), commentToBeAdded);
                                        importAlertStatusMessage = this.GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                    }
                                }
                                else if (user != null) // Added/modified
                                {
                                    // A command together with a matching user means the user was
                                    // created; only this branch passes the row's real sendAlert
                                    // value to the alert message.
                                    row["ILDIMPORTSTATUS"] = ILResources.GetString("ChangeStatus_Created");
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importStatusMessage);
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("PM_UserAddedInExchange"));
                                    importAlertStatusMessage = this.GetAlertStatusMessage(sendAlert, alertText, importResult.Workspace.ArcEnabled);                                   
                                }
                                else // Failed to add
                                {
                                    // A command exists but no matching user is found in the
                                    // workspace, so the row fails and carries the command's status
                                    // message.
                                    row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                    row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importStatusMessage);
                                    importAlertStatusMessage = this.GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                                }
                            }
                            else // Email address not specified in the row, import is not performed
                            {
                                // The missing-email comment is added before the status, and the
                                // alert is reported as not sent.
                                row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), ILResources.GetString("BulkImport_EmailIdNotSpecified"));
                                row["ILDIMPORTSTATUS"] = ILResources.GetString("SyncJobStatus_Failed");
                                importAlertStatusMessage = this.GetAlertStatusMessage(false, alertText, importResult.Workspace.ArcEnabled);
                            }

                            // Every row ends with its alert status message appended to the
                            // comments, whichever branch it took.
                            row["ILDIMPORTCOMMENTS"] = AddImportStatusComment(row["ILDIMPORTCOMMENTS"].ToString(), importAlertStatusMessage);

                            // The new line ends the header or the previous row before this row's
                            // cells, which is why the header loop writes no line break.
                            writer.WriteLine("");
                            // Cells are written in column order with a trailing tab each, so the
                            // row lines up with the header written from the same column set.
                            foreach (object obj in row.ItemArray)
                            {
                                if (obj != null)
                                {
                                    writer.Write(obj.ToString() + "\t");
                                }
                            }
                        }
                    }
                }
                // The writer is closed only on the success path, which also flushes the buffered
                // text to the file.
                writer.Close();
            }
            catch (Exception ex)
            {
                // The logged text names a different method than this one; the exception itself is
                // passed on to the shared handler.
                ILCLogging.HandleLogging("Exception raised in ImportResult.ExportDataTableToExcel ", LogMessageType.Error, LogMessagePriority.High);
                ILCException.HandleException(ex);
            }

        }

        /// <summary>
        /// EXural bulk import
        /// This method is used to Suffix the comments in existing comment seperated by a semicolon.
        /// </summary>
        /// <param name="currentComment"></param>
        /// <param name="commentToBeAdded"></param>
        /// <returns></returns>
        private string AddImportStatusComment(string currentComment, string commentToBeAdded)
        {
            // A null or empty current comment is replaced by the new one; otherwise the new one is
            // joined with "; ". For example "A" and "B" give "A; B", while "A" and "" give "A; ".
            if (string.IsNullOrEmpty(currentComment))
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
        /// Gets the appropriate alert status message based upon send alert value, alert text value and whether the workspace is ARC enabled or not.
        /// </summary>
        /// <param name="sendAlert">Send Alert value</param>
        /// <param name="alertText">Alert Text value</param>
        /// <param name="isExchangeArc">Whether the workspace is arc enabled or not</param>
        /// <returns>Appripriate Alert status message</returns>
        private string GetAlertStatusMessage(bool sendAlert, string alertText, bool isExchangeArc)
        {
            // Five outcomes come from three inputs: alert sent with default text, alert sent with
            // custom text when isExchangeArc is true, custom text noted as omitted otherwise, and
            // not sent or ignored when no alert was requested.
            if (sendAlert)
            {
                // An empty custom text always reports the default welcome alert, whatever
                // isExchangeArc is.
                if (string.IsNullOrEmpty(alertText))
                {
                    return ILResources.GetString("PM_WelcomeAlertSentDefault");
                }

                if (isExchangeArc)
                {
                    // The custom text is placed into the resource format string; for sendAlert
                    // true, alertText "Hi" and isExchangeArc true, the result is that format
                    // filled with "Hi".
                    return string.Format(ILResources.GetString("PM_WelcomeAlertSentCustomText"), alertText);
                }

                // When isExchangeArc is false, a requested custom alert is reported with the
                // notes-omitted message, still showing the text.
                return string.Format(ILResources.GetString("PM_IL5CustomAlertsNotesOmitted"), alertText);
            }

            // No alert was requested, so the reply only says whether the alert was not sent or the
            // parameter was ignored, depending on isExchangeArc.
            if (isExchangeArc)
            {
                return ILResources.GetString("PM_WelcomeAlertNotSent");
            }

            return ILResources.GetString("PM_IL5SendAlertParameterIgnored");
        }

        /// <summary>
        /// Exural Bulk Import: This method is start process of bulk import for Current Version.
        /// </summary>
        /// <param name="workspaceFields"></param>
        /// <param name="workspaceFieldsSortExpression"></param>
        /// <param name="dataSetHelper"></param>
        /// <param name="requireImportField"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private ImportResult StartBulkImportProcess(string[] workspaceFields, string workspaceFieldsSortExpression, DataSetHelper dataSetHelper, string[] requireImportField, DataRow row)
        {
            // Single quotes are doubled because the values are placed in a DataTable filter
            // expression; O'Brien becomes 'O''Brien' there.
            string secondFieldValue = string.Empty;
            if (workspaceFields.Length > 1 && row[workspaceFields[1]] != null)
            {
                secondFieldValue = row[workspaceFields[1]].ToString().Replace("'", "''");
            }

            // The first field value is always read, so workspaceFields must hold at least one
            // column name that exists in the row.
            string firstFieldValue = row[workspaceFields[0]] != null ? row[workspaceFields[0]].ToString().Replace("'", "''") : string.Empty;

            // With exactly two fields the rows match on either value; with one field, or more than
            // two, only the first field is used.
            string filterCriteria = (workspaceFields.Length == 2) ?
                "[" + workspaceFields[0] + "] = '" + firstFieldValue + "' OR [" + workspaceFields[1] + "] = '" + secondFieldValue + "'"
                 :
                "[" + workspaceFields[0] + "] = '" + firstFieldValue + "'";

            // SelectDistinct returns the distinct rows of the required import fields that pass the
            // filter, ordered by the sort expression.
            DataTable workspaceUser = dataSetHelper.SelectDistinct(requireImportField, filterCriteria, workspaceFieldsSortExpression);
            ImportResult importResult = new ImportResult();
            // The first field's value is tried as a workspace id, and if no cached workspace has
            // that id it is tried again as a workspace name.
            importResult.Workspace = (AbstractWorkspace)this.getWorkspace(row[workspaceFields[0]].ToString());
            if (importResult.Workspace == null)
            {
                //This snippet handles workspace name which are more than 100 character long for bulk import.
                importResult.Workspace = (AbstractWorkspace)this.getWorkspaceIfExistOrStartWith(row[workspaceFields[0]].ToString());
            }

            //if workspace is not retrieved then break the process
            if (importResult.Workspace == null)
            {
                // Without a workspace there is nothing to import into, so the caller receives null
                // and no import result is registered.
                return null;
            }

            // The operation type and mapping fields come from the current bulk import source, so
            // that source must be set before this method runs.
            importResult.OperationType = this.bulkImportFileSource.OperationType;
            importResult.PopulateWorkspaceUser(workspaceUser, this.bulkImportFileSource.MappingFields);

            // The import result is brought online and registered under the workspace's id before
            // CommitChanges is called on it.
            importResult.online();
            importResult.register(importResult.Workspace.Id.WorkspaceId);
            importResult.CommitChanges();

            // Only a successful workspace update goes on to queue a sync job; a failed update
            // returns null even though the import result was already committed.
            if (importResult.Workspace.UpdateWorkspace() == Response.Success)
            {
                SyncJob syncJob = null;
                // The sync job list is fetched here for each call, and a null list simply leaves
                // no job to queue.
                ISyncJob[] syncJobLitst = this.getSyncJobProxyList();
                if (syncJobLitst != null)
                {
                    // Only a job for this workspace whose display status is InProgress is picked
                    // up.
                    syncJob = GetSyncJob(syncJobLitst, importResult.Workspace.getWorkSpaceID());
                }

                if (syncJob != null)
                {
                    // Queuing the job and storing its id lets later code relate the import result
                    // to that sync run; without a matching job SyncJobId is left unset.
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
        /// Returns the first job in list order whose workspace id equals objId and whose display
        /// status is InProgress, or null if none qualifies. Each list element is cast to SyncJob,
        /// so any other ISyncJob type in the list raises an InvalidCastException.
        /// </summary>
        public SyncJob GetSyncJob(ISyncJob[] syncJobList, ObjectId objId)
        {
            foreach (SyncJob syncJob in syncJobList)
            {
                if (syncJob.Workspace.Id == objId && (SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.InProgress)
                {
                    return syncJob;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as the other overload, but compares the job's WorkspaceID string with ==,
        /// which is ordinal and case-sensitive.
        /// </summary>
        public SyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId)
        {
            foreach (SyncJob syncJob in syncJobList)
            {
                if (syncJob.WorkspaceID == workspaceId && (SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.InProgress)
                {
                    return syncJob;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the agent string as client id, a dash and the application version, followed by a
        /// comma and the logged-in user id when one exists; for client C, version V and user U the
        /// result is "C-V,U", and "C-V" without a user.
        /// </summary>
        public string GetUserAgent()
        {
            string clientId = ConnectionParameters.GetClientId();
            string platVersion = CommonUtilities.GetAppVersion();
            clientId = clientId + "-" + platVersion;
            string logInUsrId = getUserID();

            // A null or empty user id leaves the user part out, so no trailing comma is written.
            if (logInUsrId == null || logInUsrId == string.Empty)
            {
                this.userAgent = clientId;
            }
            else
            {
                this.userAgent = clientId + "," + logInUsrId;
            }
            // The value is also kept in the userAgent field, so each call overwrites what the
            // previous call stored.
            return this.userAgent.ToString();
        }
        #endregion Properties

        #region  Get Methods

        /// <summary>
        /// Gets the connected to.
        /// </summary>
        /// <value>The connected to.</value>
        public string ConnectedTo
        {
            // Holds what setConnectedTo last stored; the property has no setter of its own.
            get
            {
                return this.connectedTo;
            }
        }
        /// <summary>
        /// Gets the Full name of the user.
        /// </summary>
        /// <value>The Full Name.</value>
        public string FullName
        {
            get
            {
                // Returns the stored field; createProxy builds its full name from FirstName and
                // LastName instead of this value.
                return this.fullName;
            }
        }


        #endregion  Get Methods

        #region Set Methods

        /// <summary>
        /// Sets the connected to.
        /// </summary>
        /// <param name="connectedTo">The connected to.</param>
        public void setConnectedTo(string connectedTo)
        {
            this.connectedTo = connectedTo;
        }
        #endregion Set Methods
        /// <summary>
        /// This method is used to retrieve username.
        /// </summary>
        public string Name
        {
            get
            {
                // The property setter and setName both write the same name field, so either way of
                // setting it is seen by the getter.
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public void setName(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// This method is used to retrieve user's challenge question.
        /// </summary>
        public string ChallengeQuestion
        {
            get
            {
                return this.challengeQuestion;
            }
            set
            {
                this.challengeQuestion = value;
            }
        }


        public string ErrorCode
        {
            get;
            set;
        }

        /// <summary>
        /// This method is used to retrieve user's workspace Entry State.
        /// </summary>
        public WorkspaceEntryResponse WorkspaceEntryState
        {
            // Plain storage for the user's workspace entry response; the code here neither reads
            // nor changes it.
            get
            {
                return this.workspaceEntryState;
            }
            set
            {
                this.workspaceEntryState = value;
            }
        }

        /// <summary>
        /// This property is used to retrieve user's number of attempts.
        /// </summary>
        public int NumOfAttempts
        {
            get
            {
                // Plain storage for the attempt count; no code here changes or limits it.
                return this.numOfAttempts;
            }
            set
            {
                this.numOfAttempts = value;
            }
        }

        /// <summary>
        /// This property is used to retrieve users mobile numbers
        /// </summary>
        public string[] MobileNummbers
        {
            get;
            set;
        }

        /// <summary>
        /// This property is used to retrieve user's email
        /// </summary>
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if an OTP authentication failed.
        /// </summary>
        public bool IsOTPAuthenticationFailed
        {
            get;
            set;
        }

        /// <summary>
        /// This method is used to set Netwoork status.
        /// </summary>
        /// <param name="netWorkStatus"></param>
        public void setNetWorkStatus(NetWorkStatus netWorkStatus)
        {
            this.netWorkStatus = netWorkStatus;
        }

        /// <summary>
         /// This method is used to retrieve network status.
         /// </summary>
        public NetWorkStatus NetWorkStatus
        {
            get
            {
                // Holds what setNetWorkStatus last stored; createProxy copies it into the proxy.
                return this.netWorkStatus;
            }
        }

        /// <summary>
        /// This method is used to set services status.
        /// </summary>
        /// <param name="servicesStatus"></param>
        public void SetILServicesStatus(ILServicesStatus servicesStatus)
        {
            this.servicesStatus = servicesStatus;
        }

        /// <summary>
        /// This method is used to retrieve services status.
        /// </summary>
        public ILServicesStatus ILServicesStatus
        {
            get
            {
                // Holds what SetILServicesStatus last stored; createProxy copies it into the
                // proxy.
                return this.servicesStatus;
            }
        }

        /// <param name="maintenanceEndTime"></param>
        public void SetILServicesMaintenanceEndTime(string maintenanceEndTime)
        {
            this.servicesMaintenanceEndTime = maintenanceEndTime;
        }

        /// <summary>
        /// This method is used to retrieve services maintenance end time.
        /// </summary>
        public string ILServicesMaintenanceEndTime
        {
            get
            {
                // Holds the text given to SetILServicesMaintenanceEndTime, stored as a string
                // without parsing.
                return this.servicesMaintenanceEndTime;
            }
        }
        /// <param name="maintenanceTime"></param>
        public void SetILServicesScheduleMaintenanceTime(string maintenanceTime)
        {
            this.servicesScheduleMaintenanceTime = maintenanceTime;
        }

        /// <summary>
        /// This method is used to retrieve schedule services maintenance end time.
        /// </summary>
        public string ILServicesScheduleMaintenanceTime
        {
            get
            {
                // Holds the text given to SetILServicesScheduleMaintenanceTime, also stored
                // without parsing.
                return this.servicesScheduleMaintenanceTime;
            }
        }
        /// <summary>
        /// This method is used to retrieve users workingsets.
        /// </summary>
        public IWorkingSet[] WorkingSets
        {
            get
            {
                // Returns the cached field only; it stays null until GetWorkingSets has loaded it.
                return this.workingSets;
            }
        }

        /// <summary>
        /// Gets the User Preferences of the user.
        /// </summary>
        public UserPreferences Preferences
        {
            get
            {
                return this.preferences;
            }
            set
            {
                this.preferences = value;
            }
        }

        /// <summary>
        /// This method is used to retry updating all failed syncjobs related to the current user.
        /// </summary>
        public void RetryUpdateSyncJobs()
        {
            // Retries are keyed by this user's Name, so Name must be set before calling.
            SynchronizationManager.Instance.RetryUpdateSyncJobs(this.Name);
        }

  

        #region Undo/Redo

        public override ValueType DisplayStatus
        {
            // A user always reports the Saved change status, regardless of any changes made
            // through it.
            get { return ChangeStatus.Saved; }
        }

        /// <summary>
        /// This method provides the UndoStacksize based on the action done by the user.
        /// </summary>
        /// <returns> Stack Size.</returns>
        public int GetUndoStackSize()
        {
            // The undo and redo methods all go to the single UndoRedoManager instance, so the
            // stacks are not separated per User object.
            return UndoRedoManager.Instance.GetUndoStackSize();
        }

        /// <summary>
        /// This method provides the Redo Stack based on the action done by the user
        /// </summary>
        /// <returns> Stack Size.</returns>
        public int GetRedoStackSize()
        {
            return UndoRedoManager.Instance.GetRedoStackSize();
        }

        /// <summary>
        /// This method is used to Clear Undo/Redo stacks
        /// </summary>
        public void ClearUndoRedoStacks()
        {
            // Clears both stacks at once, so neither earlier undo nor redo steps remain available
            // afterwards.
            UndoRedoManager.Instance.ClearUndoRedoStacks();
        }

        /// <summary>
        /// This method is used to Undo the last action.
        /// </summary>
        public void UndoLastAction()
        {
            // Each undo step moved onto the redo stack is what RedoLastAction can replay later;
            // the stacks themselves live in UndoRedoManager.
            UndoRedoManager.Instance.UndoLastAction();
        }

        /// <summary>
        /// This method is used to Redo the last action.
        /// </summary>
        public void RedoLastAction()
        {
            UndoRedoManager.Instance.RedoLastAction();
        }



        /// <summary>
        /// This method is used to set Undo/Redo Actions .
        /// </summary>
        /// <param name="action"></param>
        public void SetActionsForUndo(AbstractAction action)
        {
            // Hands the action to UndoRedoManager so that a later UndoLastAction can reverse it.
            UndoRedoManager.Instance.SetActionsForUndo(action);
        }

        #endregion
        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected to internet.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is connected to internet; otherwise, <c>false</c>.
        /// </value>
        public static bool IsConnectedToInternet
        {
            get
            {
                // The backing field is static, so every User object reads and writes the same
                // connection flag.
                return m_isConnectedToInternet;
            }
            set
            {
                m_isConnectedToInternet = value;
            }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        /// <summary>
        /// This method creates the proxy object for User.
        /// </summary>
        /// <returns>User proxy</returns>
        protected override Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy createProxy()
        {
            // The proxy is built from this user's Id and carries a snapshot of name, status,
            // connection and maintenance values taken when the proxy is created.
            Lanvivio.Common.Protocol.Remoting.Proxy.UserProxy proxy = new Lanvivio.Common.Protocol.Remoting.Proxy.UserProxy(this.Id);
            proxy.Name = this.Name;

            proxy.NetWorkStatus = this.NetWorkStatus;
            proxy.ILServicesStatus = this.ILServicesStatus;

            proxy.ConnectedTo = this.connectedTo;
            // The full name is built from FirstName and LastName joined by one space; with both
            // empty the proxy gets " ".
            proxy.FullName = this.FirstName + " " + this.LastName;
            proxy.ILServicesMaintenanceEndTime = this.ILServicesMaintenanceEndTime;
            proxy.ILServicesScheduleMaintenanceTime = this.ILServicesScheduleMaintenanceTime;
            return proxy;
        }

        /// <summary>
        /// This method refreshes the user's workspace list
        /// </summary>
        /// <returns></returns>
        public IWorkspace[] RefreshWorkspaceList()
        {
            ILCLogging.HandleLogging("Refresh Workspace List at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);

            // Unlike getWorkspaceList, this always fetches again and replaces the cached list used
            // by getWorkspace, getWorkspaceIfExistOrStartWith and GetWorkspaces.
            workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            ILCLogging.HandleLogging("Refresh Workspace List at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return workspaceList;
        }

        /// <summary>
        /// Gets array of workspaceObjects on given workspaceIds
        /// </summary>
        /// <param name="workspaceIds"></param>
        /// <returns></returns>
        public IWorkspace[] GetWorkspaces(string[] workspaceIds, bool onlyDocCreateRight)
        {
            // The merge starts from the cached workspaces so that fetched workspaces already
            // present by id are not added a second time.
            List<AbstractWorkspace> existingWorkspaceList = new List<AbstractWorkspace>();
            if (this.workspaceList != null && this.workspaceList.Length > 0)
            {
                existingWorkspaceList.AddRange(this.workspaceList as AbstractWorkspace[]);
            }

            // The onlyDocCreateRight flag is passed to the fetch, so the set of workspaces
            // returned depends on it.
            AbstractWorkspace[] workspaces = SynchronizationManager.Instance.GetWorkspaces(this, workspaceIds, onlyDocCreateRight);
            if (workspaces != null && workspaces.Length > 0)
            {
                ObjectRegistry objectRegistry = ObjectRegistry.getInstance();
                foreach (AbstractWorkspace ws in workspaces)
                {
                    if (ws != null)
                    {
                        // When the list is still empty the first fetched workspace is added
                        // without a search; after that, each one is checked by id. A fetch of A, A
                        // into an empty cache adds the first A and skips the second.
                        if (existingWorkspaceList != null && existingWorkspaceList.Count > 0)
                        {
                            if (existingWorkspaceList.Find(delegate(AbstractWorkspace x)
                                {
                               return x.getWorkSpaceID() == ws.getWorkSpaceID();
                            }) == null)
                            {
                                // Only newly added workspaces are brought online and registered,
                                // each under the next region id from the object registry.
                                ws.online();
                                ws.register(objectRegistry.NextRegionId);
                                existingWorkspaceList.Add(ws);
                            }
                        }
                        else
                        {
                            ws.online();
                            ws.register(objectRegistry.NextRegionId);
                            existingWorkspaceList.Add(ws);
                        }

                    }
                }
            }

            // The cache is replaced only when the merged list has entries; otherwise the old
            // value, possibly null, is returned unchanged.
            if (existingWorkspaceList.Count > 0)
            {
                workspaceList = existingWorkspaceList.ToArray();
            }
            return workspaceList;
        }

        /// <summary>
        /// This method refreshes the user's all workspaces ( doc creator or not)
        /// </summary>
        /// <returns></returns>
        public IWorkspace[] RefreshAllWorkspaceList()
        {
            ILCLogging.HandleLogging("Refresh Workspace List at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);

            // This list is kept apart from workspaceList, so refreshing all workspaces does not
            // change the cache that the workspace getters use.
            allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this);
            ILCLogging.HandleLogging("Refresh Workspace List at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return allWorkspaceList;
        }




        /// <summary>
        /// The method returns the exact match , But if no exact match found then the  first match is returned.
        /// </summary>
        /// <param name="workspaceLike"></param>
        /// <returns></returns>
        public IWorkspace getWorkspaceIfExistOrStartWith(string workspaceLike)
        {
            ILCLogging.HandleLogging("getWorkspaceIfStartWith at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);

            // The workspace list is fetched only on first use; later calls search the cached list
            // until RefreshWorkspaceList or GetWorkspaces changes it.
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }

            //## Try an exact match first
            foreach (IWorkspace workspace in workspaceList)
            {
                // The exact pass is case-sensitive under the current culture, and the first
                // workspace in list order with that name wins.
                if (workspace.getName().Equals(workspaceLike, StringComparison.CurrentCulture))
                {
                    return workspace;
                }
            }

            //## Try a partial match next
            foreach (IWorkspace workspace in workspaceList)
            {
                // The fallback is a case-insensitive prefix match; with workspaces "Alpha Project"
                // and "alpha", searching "Alpha" finds no exact name and returns "Alpha Project".
                if (workspace.getName().StartsWith(workspaceLike, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    return workspace;
                }
            }

            // The end log is written only when nothing matched, because both match passes return
            // early.
            ILCLogging.HandleLogging("getWorkspaceIfStartWith at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return null;
        }
        /// <summary>
        /// This method is used to retrieve the workspace for the given workspace id for a specific user.
        /// </summary>
        /// <param name="workspaceId">The workspace id</param>
        public IWorkspace getWorkspace(string workspaceId)
        {
            ILCLogging.HandleLogging("Getting Workspace List at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);

            // The list is fetched only on first use; later lookups search the cached array.
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }
            foreach (IWorkspace workspace in workspaceList)
            {
                // Ids are compared with ==, which for strings is ordinal and case-sensitive; the
                // first match in list order is returned.
                if (workspace.getWorkSpaceID() == workspaceId)
                {
                    return workspace;
                }
            }

            // Only reached when no workspace has the id, because a match returns before this log
            // line.
            ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return null;

        }

        /// <summary>
        /// This method retrieves the workspace list of a user
        /// </summary>
        /// <returns>Array of all workspaces of a user</returns>
        public IWorkspace[] getWorkspaceList()
        {
            ILCLogging.HandleLogging("Getting Workspace List at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            // The workspace list is fetched only on the first call; later calls return the same
            // cached array until it is refreshed or merged.
            if (workspaceList == null)
            {
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            }
            ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return workspaceList;
        }

        /// <summary>
        /// This method is used to get list of Working Sets for User
        /// </summary>
        public IWorkingSet[] GetWorkingSets()
        {
            ILCLogging.HandleLogging("Getting working sets at platform started at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);

            // Working sets are fetched once and then served from the field, so later server-side
            // changes are not seen by this object.
            if (workingSets == null)
            {
                workingSets = SynchronizationManager.Instance.GetWorkingSets(this);
            }

            ILCLogging.HandleLogging("Getting working sets at platform end at: " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Normal);
            return workingSets;
        }
    }
}
