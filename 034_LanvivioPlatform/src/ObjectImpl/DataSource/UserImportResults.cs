/*
 * Splits imported user rows into valid and invalid tables and writes an error report from the same
 * source rows. PopulateUserResults reads each source row, builds a WorkspaceUserDetails from the
 * mapping fields, cleans the name, organization and phone values, validates the user, and writes
 * the user's error text back into the source row's ILDIMPORTCOMMENTS column. It then copies the
 * cleaned values into ValidRows or InvalidRows and keeps a reference to the source table.
 * GenerateUserErrorsReport depends on that reference, so PopulateUserResults must run first. It
 * writes every source column and row, including the comments, to a temporary tab-separated file,
 * converts that file to .xls, and returns the .xls path.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;

using Lanvivio.Platform.PersistenceHelper;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ObjectImpl.DataSource
{
    /// <summary>
    /// Marked serializable so instances, including the three DataTables they hold, can go through
    /// .NET serialization.
    /// </summary>
    [Serializable]
    public class UserImportResults
    {
        #region private members
        /// <summary>
        /// Holds one row per user that had no validation errors. It is rebuilt on every
        /// PopulateUserResults call.
        /// </summary>
        private DataTable validRows;
        /// <summary>
        /// Holds one row per user that had at least one error, with the error text in
        /// ILDIMPORTCOMMENTS.
        /// </summary>
        private DataTable invalidRows;
        /// <summary>
        /// Points to the caller's own table, not a copy. It keeps every row, valid or not, plus the
        /// comments column that PopulateUserResults adds and fills, so the report can list all
        /// rows.
        /// </summary>
        private DataTable sourceTable; //DefectFix :  344290 Clone of whole table will be created and empty rows will also be reported. 
        #endregion

        #region properties

        public  DataTable ValidRows
        {
            get
            {
                return this.validRows;
            }
        }

        public DataTable InvalidRows
        {
            get
            {
                return this.invalidRows;
            }
        }
        #endregion

        /// <summary>
        /// Call this before GenerateUserErrorsReport, because it sets sourceTable. It replaces both
        /// result tables on each call, so results from an earlier call are lost.
        /// </summary>
        public void PopulateUserResults(DataTable dataTable, MappingField[] mappingFields)
        {
            // Registers the USERIMPORT adapter type for the current user on the shared settings
            // communicator. The default language and role lookups and the character handlers below
            // are all called on that same instance.
            CRSettingsCommunicator.Instance.SetAdapterType(AdapterType.USERIMPORT, Context.currentContext.User.Name);

            // Fresh tables are created here rather than cleared, so any reference obtained earlier
            // through ValidRows or InvalidRows keeps the old results.
            this.validRows = new DataTable();
            this.invalidRows = new DataTable();

            this.CreateColumns(this.validRows);
            this.CreateColumns(this.invalidRows);

            // The column is added only when missing, so calling this twice on one table reuses the
            // column. Because it is added before the loop, it is also among the columns matched
            // against the mapping fields.
            DataColumn dcBulkImportComments = new DataColumn("ILDIMPORTCOMMENTS");

            if (!dataTable.Columns.Contains("ILDIMPORTCOMMENTS"))
            {
                dataTable.Columns.Add(dcBulkImportComments);
            }

            // Each source row yields exactly one user, and that user lands in exactly one of the
            // two result tables.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Any property whose column is not mapped keeps the WorkspaceUserDetails default,
                // and the cleanup and validation below still run on it.
                WorkspaceUserDetails user = new WorkspaceUserDetails();

                // for each Mapping detail, 
                foreach (MappingField mappingField in mappingFields)
                {
                    //and for each column in the datatable 
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        //If they both (i.e Import column in mapping detail and datatable column) match
                        if (dc.ColumnName == mappingField.ImportField)
                        {
                            //then check the IL field name
                            #region Setting User properties based on the IL Mapping

                            if (mappingField.ILField == "Organization")
                            {
                                // The trimmed length is compared with the limit. For instance, if
                                // the limit were 5, "  Acme Corp " trims to "Acme Corp" (9
                                // characters) and is stored as "Acme " with the truncation flag
                                // set. Values within the limit are stored untrimmed.
                                if (dr[dc] != null && dr[dc].ToString().Trim().Length > 
                                             Common.ParticipantFieldValidation.OrganizationValidation.Length)
                                {
                                    user.Organization = dr[dc].ToString().Trim().Substring(0, Convert.ToInt16(Common.ParticipantFieldValidation.OrganizationValidation.Length));
                                    user.IsOrganizationNameTruncated = true;
                                }
                                else if (dr[dc] == null)
                                {
                                    //Taking a blank with length test does not throw lenth exception in code...
                                }
                                else
                                    user.Organization = dr[dc].ToString();
                            }
                            else if (mappingField.ILField == "Last Name")
                                user.LastName = dr[dc].ToString();
                            else if (mappingField.ILField == "First Name")
                                user.FirstName = dr[dc].ToString();
                            else if (mappingField.ILField == "EMail")
                            {
                                // The check ignores case. A value such as "placeholder" marks the
                                // user as a placeholder and leaves EmailId unset.
                                if (dr[dc].ToString().ToUpper() == "PLACEHOLDER")
                                {
                                    user.IsPlaceHolderUser = true;
                                }
                                else
                                    user.EmailId = dr[dc].ToString();
                            }
                            else if (mappingField.ILField == "Phone")
                                user.Phone = dr[dc].ToString();
                            else if (mappingField.ILField == "Language Preference")
                            {
                                // An empty cell, including a DBNull cell, whose ToString is empty,
                                // falls back to the communicator's default language preference.
                                if(!String.IsNullOrEmpty(dr[dc].ToString()))
                                    user.LanguagePreference = LanguagePreferences.GetLanguageFromString((dr[dc].ToString()));
                                else
                                   user.LanguagePreference = CRSettingsCommunicator.Instance.DefaultLanguagePreference;
                            }
                                
                            else if (mappingField.ILField == "Role")
                            {
                                // The cell text is lowercased and trimmed before role lookup, so "
                                // Admin " and "admin" resolve the same way.
                                if(dr[dc]!=null)
                                    user.Role = RoleHelper.GetWorkspaceUserRoleType(dr[dc].ToString().ToLower().Trim());
                         

                                // WSB08 Workspaces that have upgraded to 8.1 from 8.0 will have no value for default role on the build config, so ignore that picker here, and don't have the user mapping need it.
                                // For the customer/admins we need to have some defaults, so we will swap this role for the default.
                                if (user.Role == WorkspaceUserRoleType.UNKNOWN) 
                                    user.Role = CRSettingsCommunicator.Instance.GetDefaultUserRole();
                            }
                                

                            else if (mappingField.ILField == "Key Contact")
                            {
                                // Only "YES" or "Y", in any case, set KeyContact. Any other value
                                // leaves it at its default.
                                if (dr[dc] != null && (dr[dc].ToString().ToUpper() == "YES" || dr[dc].ToString().ToUpper() == "Y"))
                                {
                                    user.KeyContact = true;
                                }
                            }
                            else if (mappingField.ILField == "Alert Text")
                            {
                                // When the cell has a value, it replaces CustomAlertText.
                                if (dr[dc] == null)
                                {
                                    //If it's a new user then no need to sync with empty(Null) values.
                                }
                                else
                                    user.CustomAlertText = dr[dc].ToString();
                            }
                            else if (mappingField.ILField == "Alphabet Last Name")
                            {
                                if (dr[dc] == null)
                                {
                                    //If it's a new user then no need to sync with empty(Null) values.
                                }
                                else
                                {
                                    // UserFields is created only when the first name-variant field
                                    // is found. Users with no such mapping keep a null collection.
                                    if (user.UserFields == null)
                                        user.UserFields = new Collection<UserField>();

                                    // Alphabet and Sort variants share the field names "Last Name"
                                    // and "First Name" and differ only by UserFieldTypes.
                                    user.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, dr[dc].ToString()));
                                }
                            }
                            else if (mappingField.ILField == "Alphabet First Name")
                            {
                                if (dr[dc] == null)
                                {
                                    //If it's a new user then no need to sync with empty(Null) values.
                                }
                                else
                                {
                                    if (user.UserFields == null)
                                        user.UserFields = new Collection<UserField>();
                                    
                                    user.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, dr[dc].ToString()));
                                }
                            }
                            else if (mappingField.ILField == "Sort Last Name")
                            {
                                if (dr[dc] == null)
                                {
                                    //If it's a new user then no need to sync with empty(Null) values.
                                }
                                else
                                {
                                    if (user.UserFields == null)
                                        user.UserFields = new Collection<UserField>();

                                    user.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, dr[dc].ToString()));
                                }
                                
                            }
                            else if (mappingField.ILField == "Sort First Name")
                            {
                                if (dr[dc] == null)
                                {
                                    //If it's a new user then no need to sync with empty(Null) values.
                                }
                                else
                                {
                                    if (user.UserFields == null)
                                        user.UserFields = new Collection<UserField>();

                                    user.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, dr[dc].ToString()));
                                }
                            }

                            #endregion Setting user properties based on IL field name
                            // Once the column matching this mapping field is found, the search
                            // stops and moves on to the next mapping field.
                            break;
                        }
                    }
                }

                #region Trim(if value passed is null then this code fixes the null exception and trims the unsupported characters from values)

                // These calls run for every user, mapped or not, and replace the values with the
                // communicator's cleaned versions before validation sees them.
                user.FirstName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(user.FirstName);
                user.LastName = CRSettingsCommunicator.Instance.HandleUserNameUnsupportedChars(user.LastName);
                user.Organization = CRSettingsCommunicator.Instance.HandleOrgNameUnsupportedChars(user.Organization);                
                user.Phone = CRSettingsCommunicator.Instance.HandlePhoneUnsupportedChars(user.Phone);

                #endregion

                
                //WSB20-533 : Validations to create or overwrite existing users during manual user import.
                #region Validate each user
                string[] errorCodes = UserValidator.GetErrorCodes(user);

                // The comment is reset first, so a repeated call does not keep errors from a
                // previous run.
                dr["ILDIMPORTCOMMENTS"] = "";
                foreach (string arg in errorCodes)
                {
                    // Each error code is turned into its resource text and appended on a new line.
                    // For codes A and B the cell becomes "textA" + NewLine + "textB".
                    dr["ILDIMPORTCOMMENTS"] = AddImportStatusComment((string)dr["ILDIMPORTCOMMENTS"],
                  ILResources.GetString(arg));
                }
                #endregion

                // An empty comment means no error text was added, so the row counts as valid.
                if (String.IsNullOrEmpty((string)dr["ILDIMPORTCOMMENTS"])) //No Error Statuses found for the current user
                {
                    DataRow newRow = this.validRows.NewRow();

                    // A valid row gets an empty comment so both result tables share the same
                    // seven-column layout.
                    this.SetRowValues(newRow, user.FirstName,
                                      user.LastName,
                                      user.Organization,
                                      user.Phone,
                                      user.EmailId,
                                      user.Role,
                                      "");
                    this.validRows.Rows.Add(newRow);
                }
                else
                {
                    DataRow newRow = this.invalidRows.NewRow();

                    this.SetRowValues(newRow, user.FirstName,
                                      user.LastName,
                                      user.Organization,
                                      user.Phone,
                                      user.EmailId,
                                      user.Role, 
                                      Convert.ToString(dr["ILDIMPORTCOMMENTS"]));
                    this.invalidRows.Rows.Add(newRow);
                }                
            }
            //DefectFix :  344290
            this.sourceTable = dataTable;
        }

        /// <summary>
        /// The column names written here must match those created in CreateColumns, or the indexer
        /// throws.
        /// </summary>
        private void SetRowValues(DataRow dr, string firstName, string lastName, string Org, string Phone, string Email, WorkspaceUserRoleType workspaceUserRoleType, string errorComments)
        {

            dr["First Name"] = firstName;
            dr["Last Name"] = lastName;
            dr["Organization"] = Org;
            dr["Phone"] = Phone;
            dr["EMail"] = Email;
            dr["Role"] = workspaceUserRoleType;
            dr["ILDIMPORTCOMMENTS"] = errorComments;
        }

        /// <summary>
        /// Both result tables get these seven columns, so the valid and invalid tables share one
        /// layout.
        /// </summary>
        private void CreateColumns(DataTable dt)
        {
            dt.Columns.Add("First Name");
            dt.Columns.Add("Last Name");
            dt.Columns.Add("Organization");
            dt.Columns.Add("Phone");
            dt.Columns.Add("EMail");
            dt.Columns.Add("Role");
            dt.Columns.Add("ILDIMPORTCOMMENTS");
        }

        /// <summary>
        /// Errors are joined with NewLine. An empty or null addition leaves the current text
        /// unchanged. For example, "" plus "X" gives "X", and "X" plus "Y" gives "X" + NewLine +
        /// "Y".
        /// </summary>
        private string AddImportStatusComment(string currentComment, string commentToBeAdded)
        {
            if (!string.IsNullOrEmpty(commentToBeAdded))
            {
                if (string.IsNullOrEmpty(currentComment))
                    currentComment = commentToBeAdded;
                else
                    currentComment = currentComment + System.Environment.NewLine + commentToBeAdded;
            }
            return currentComment;
        }

        /// <summary>
        /// Method to Generate user errors report as an Excel file.
        /// </summary>
        internal string GenerateUserErrorsReport()
        {
            // The writer writes a temporary tab-separated file that is deleted once the .xls copy
            // exists.
            StreamWriter reportFileStreamWriter;
            string reportFileName = String.Empty;
            string xlsReportFilePath = String.Empty;
            try
            {
                UserPreferences userPreferences;

                userPreferences = Context.currentContext.User.RetrieveUserOption();
                // The user's report folder is used only when it is set and exists. Otherwise both
                // files go under the user's application data path.
                if (userPreferences != null && userPreferences.General != null &&
                   userPreferences.General.SynchReportPath != null &&
                   Common.Utilities.LongPaths.Directory.Exists(userPreferences.General.SynchReportPath))
                {
                    // Slashes and colons in the timestamp are replaced with dots because they are
                    // not allowed in Windows file names, so a time such as 10:15:00 becomes
                    // 10.15.00.
                    reportFileName = userPreferences.General.SynchReportPath + "\\" +
                        ILResources.GetString("BulkImport_ImportStatus")
                      + " " + DateTime.SpecifyKind(System.DateTime.Now, System.DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".")
                      + ".csv";
                    xlsReportFilePath = userPreferences.General.SynchReportPath + "\\" +
                        ILResources.GetString("BulkImport_ImportStatus")
                        + " " + DateTime.SpecifyKind(System.DateTime.Now, System.DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".")
                        + ".xls";
                }
                else
                {
                    // These names use the same resource text and timestamp pattern as above, only
                    // under the application data location.
                    reportFileName = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetAppDataPath( Context.currentContext.User.Name,
                        ILResources.GetString("BulkImport_ImportStatus")
                        + " " + DateTime.SpecifyKind(System.DateTime.Now, System.DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                    xlsReportFilePath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetAppDataPath( Context.currentContext.User.Name,
                       ILResources.GetString("BulkImport_ImportStatus")
                       + " " + DateTime.SpecifyKind(System.DateTime.Now, System.DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls");
                }

                // The file is opened with UTF-32 encoding and append set to false, so an existing
                // file with the same name is overwritten.
                reportFileStreamWriter = Common.Utilities.LongPaths.File.CreateStreamWriter(reportFileName, false, new System.Text.UTF32Encoding());


                //Write all the columns into the progress tracker from the source datatable

                //DefectFix :  344290  16472
                foreach (DataColumn column in sourceTable.Columns)
                {
                    // The header row ends each name with a tab, so the line has a trailing tab.
                    if (column != null)
                    {
                        // The internal status and comment column names are replaced by their
                        // localized display names. Other columns keep their source names.
                        if (column.ColumnName.ToString() == "ILDIMPORTSTATUS")
                            reportFileStreamWriter.Write(ILResources.GetString("ILField_Status") + "\t");                        
                        else if (column.ColumnName.ToString() == "ILDIMPORTCOMMENTS")
                            reportFileStreamWriter.Write(ILResources.GetString("ILField_Comment") + "\t");                        
                        else
                            reportFileStreamWriter.Write(column.ColumnName.ToString() + "\t");
                    }
                     
                }
                //Fill the rows into the progress tracker.

                //DefectFix :  344290 16472
                foreach (DataRow dataRow in this.sourceTable.Rows)
                {
                    // A new line is started before each row rather than after, which ends the
                    // header line, and the file has no final line break.
                    reportFileStreamWriter.WriteLine();
                    // Values are written in column order, so each row lines up with the header
                    // written above.
                    foreach (object value in dataRow.ItemArray)                   
                    {
                      if (value != null)
                      {
                          // Line breaks inside a value, such as the ones AddImportStatusComment
                          // inserts between errors, become "; " so each record stays on one line.
                          reportFileStreamWriter.Write(value.ToString().Replace(System.Environment.NewLine, "; ") + "\t");
                      }
                    }

                 }

                // The writer is closed before conversion so all text is flushed to disk when the
                // converter reads it.
                reportFileStreamWriter.Close();

                // The conversion reads the temporary file and writes the .xls file at the path
                // returned below.
                ExcelHelper.ExcelHelper.ConvertTSVtoExcel(reportFileName, xlsReportFilePath);

                //Clean up the temporary file after excel generation
                Common.Utilities.LongPaths.File.Delete(reportFileName);               
            }

            catch (Exception ex)
            {
                // Any failure is logged and handled here rather than thrown.
                ILCLogging.HandleLogging("Exception raised in UserImportResults.GenerateUserErrorsReport ", LogMessageType.ERROR, LogMessagePriority.NORMAL);
                ILCException.HandleException(ex);
            }
            // The .xls path is returned even when the try block failed. It is empty only if the
            // failure came before the paths were built.
            return xlsReportFilePath;
        }
    }
}
