/*
 * Writes a record of the sync job's commands to disk as tab-separated text and, unless the
 * configured client name matches one fixed value, turns it into an Excel workbook. The single
 * method first picks a target path. It uses the user's report folder when that folder exists, and
 * otherwise a per-user application data location. It then writes two identification rows, a blank
 * row and a ten-column header. Next it walks the job's command lists in a fixed order with one
 * shared step counter, so row numbers follow that order. After the writer is closed, a separate
 * step converts the text to .xlsx and deletes the text file. Write failures reach the caller,
 * while conversion failures are only logged, and the returned path names whichever file remains.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System.Web;
using System.IO;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common;
using ExcelHelper;
using Lanvivio.Common.ILResources;
using System.Net.NetworkInformation;
using System.Collections.Concurrent;
using System.Globalization;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Returns the full path of the report it produced. It reads this job's command lists along
        /// with WorkspaceName, WorkspaceID and context, so the report reflects whatever those lists
        /// hold at the time of the call. Empty lists add no rows, which leaves a file holding only
        /// the identification rows and the header.
        /// </summary>
        public string generateIndexReportLogFile()
        {
            TextWriter streamWriter;
            // Starts empty and is set by exactly one of the two branches below. It is the value
            // carried into the conversion step and returned.
            string logFilePath = string.Empty;
            try
            {
                // The user's saved options supply the report folder through
                // General.SynchReportPath.
                UserPreferences userPreferences = context.User.RetrieveUserOption();
                // Each link in the chain is tested before it is used, and the configured folder
                // must already exist. A missing General section, a null setting or a folder that
                // is no longer on disk sends control to the else branch; the folder is not
                // created.
                if ((context != null) && (userPreferences != null) && (userPreferences.General != null) && (userPreferences.General.SynchReportPath != null) && (LongPaths.Directory.Exists(userPreferences.General.SynchReportPath)))
                {

                    // The configured folder becomes the directory part of the path. The next
                    // assignment appends a separator and the file name.
                    logFilePath = userPreferences.General.SynchReportPath;



                    // Appends a backslash and a file name made from the workspace name with
                    // invalid characters removed, the fixed text " Index Report Log - " and the
                    // current local time in the current culture's default format. Slashes and
                    // colons in that time text become dots because Windows file names cannot
                    // contain them. As a result the name carries several dots before ".xls".
                    logFilePath = logFilePath + @"\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName) + " Index Report Log - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls";

                }
                else
                {
                    // The fallback name differs from the branch above. Its middle text is the
                    // localized SyncRpt_UpdateLog resource rather than the fixed report label.
                    // GetAppDataPath receives the user's name together with the file name and
                    // builds the folder part itself.
                    logFilePath = PersistenceHelper.PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName) + " " + ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls");
                }
                // The returned path replaces logFilePath, so it is the one written and converted.
                logFilePath = CommonUtilities.VerifyFilePathForMSProducts(logFilePath, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName));
                // Opens the report with UTF-32 encoding. Every line up to Close below goes through
                // this writer. The file keeps its .xls extension even though its content is
                // tab-separated text.
                streamWriter = LongPaths.File.CreateStreamWriter(logFilePath, false, new UTF32Encoding());

                // First line: the localized update-ID label, a tab, then the current time in the
                // current culture joined by a hyphen to
                // PostSynchronizationReportCommons.UpdateIdCounter.
                streamWriter.WriteLine(ILResources.GetString("SyncRpt_UpdID") + "\t" + DateTime.Now.ToString(CultureInfo.CurrentCulture) + "-" + PostSynchronizationReportCommons.UpdateIdCounter);
                CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(WorkspaceName);
                // Second line pairs the localized workspace-ID label with WorkspaceID.
                streamWriter.WriteLine(ILResources.GetString("SyncRpt_WrkspcID") + "\t" + WorkspaceID);

                // An empty line separates the two identification rows from the table that follows.
                streamWriter.WriteLine("");

                // Header row with ten tab-separated labels: step, action, type, index, name,
                // status, date, previous index, previous name and details. The loops below write
                // their fields in this order. Adding or dropping a field in any loop shifts that
                // row's values under the wrong headings.
                streamWriter.WriteLine(ILResources.GetString("SyncRpt_Step") + "\t" + ILResources.GetString("SyncRpt_Action") + "\t" + ILResources.GetString("SyncRpt_Type") + "\t" + ILResources.GetString("SyncRpt_Index") + "\t" + ILResources.GetString("SyncRpt_Name") + "\t" + ILResources.GetString("SyncRpt_Status") + "\t" + ILResources.GetString("SyncRpt_Date") + "\t" + ILResources.GetString("SyncRpt_PrevIndex") + "\t" + ILResources.GetString("SyncRpt_PrevName") + "\t" + ILResources.GetString("SyncRpt_Details"));

                // Step number shared by all loops. Because each WriteLine uses a post-increment,
                // the first row written is step 1. For example, with three workspace creations and
                // two settings copies, the copy rows are numbered 4 and 5.
                int count = 1;

                // Workspace creation rows come first. They leave the index, name and
                // previous-index columns as single spaces and put the workspace name in the
                // previous-name column.
                foreach (SyncCreateWorkspaceCommand job in createWorkspaceCommands)
                {
                    // Error text lookup. When the resource table returns a non-empty string for
                    // WSBErrorCode, that localized text is used; otherwise the command's raw
                    // ErrorReason is written. The same pattern opens every loop in this method.
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    // Ten fields: step, command type, item type, two blank cells, display status,
                    // end time, a blank cell, the quoted workspace name passed through
                    // EncodeWorkspaceNamesHavingExcelFormula, and the quoted message. Each "\t "
                    // piece produces a cell holding one space rather than an empty cell.
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Copies of workspace settings data use the same row layout as workspace creation,
                // with the workspace name in the previous-name column.
                foreach (SyncCopyWorkspaceSettingsDataCommand job in copyWorkspaceSettingsDataCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Splash settings copies use the same workspace-level layout.
                foreach (SyncCopySplashSettingsCommand job in copySplashSettingsCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Footer settings copies use the same workspace-level layout.
                foreach (SyncCopyFooterSettingsCommand job in copyFooterSettingsCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Custom field definition copies are again identified only by the workspace name.
                foreach (SyncCopyCustomFieldDefinitionCommand job in copyCustomFieldDefCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Workspace updates use the same layout, so these rows show no item index or name.
                foreach (SyncUpdateWorkspaceCommand job in updateWorkspaceCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Updates to workspace custom field values use the workspace-level layout.
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand job in updateWorkspaceCustomFieldsValueCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Workspace data updates use the workspace-level layout.
                foreach (SyncUpdateWorkspaceDataCommand job in updateWorkspaceDataCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Workspace settings updates are the last group written with the workspace-level
                // layout.
                foreach (SyncUpdateWorkspaceSettingsDataCommand job in updateWorkspaceSettingsDataCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t " + "\t " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t " + "\t" + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(job.Workspace.getName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // User rows start here. Unlike the workspace rows, they fill the index and name
                // columns from NewItemIndex and NewItemName, both passed through
                // EscapeCSVCellValue.
                foreach (SyncCreateUserCommand job in createUserCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    // The previous-index column holds the user's email, or the localized
                    // placeholder-user label when IsPlaceHolderUser is true. The previous-name
                    // column holds "LastName, FirstName" inside quotes. DisplayStatus is cast to
                    // SyncCommandStatus before the enum text lookup.
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + "\"" + (job.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : job.User.UserDetails.EmailId) + "\"" + "\t" + "\"" + job.User.UserDetails.LastName + ", " + job.User.UserDetails.FirstName + "\"" + "\t" + "\"" + msg + "\"");
                }

                // User updates write the same ten fields as user creation.
                foreach (SyncUpdateUserCommand job in updateUserCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + "\"" + (job.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : job.User.UserDetails.EmailId) + "\"" + "\t" + "\"" + job.User.UserDetails.LastName + ", " + job.User.UserDetails.FirstName + "\"" + "\t" + "\"" + msg + "\"");

                }

                // User deletions use the same user layout. The row still reads the placeholder
                // flag, email and names from User.UserDetails, so that object has to be present
                // for deleted users too.
                foreach (SyncDeleteUserCommand job in deleteUserCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + "\"" + (job.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : job.User.UserDetails.EmailId) + "\"" + "\t" + "\"" + job.User.UserDetails.LastName + ", " + job.User.UserDetails.FirstName + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Group rows take the index and name columns from the new item. The previous-index
                // column holds GroupDetails.GroupType and the previous-name column the escaped
                // group name.
                foreach (SyncCreateGroupCommand job in createGroupCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + job.Group.GroupDetails.GroupType + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Group.GroupDetails.GroupName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Group updates use the same layout as group creation.
                foreach (SyncUpdateGroupCommand job in updateGroupCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + job.Group.GroupDetails.GroupType + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Group.GroupDetails.GroupName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Tranche-to-group relationship updates follow the group layout, but read the
                // group type and name from WorkspaceUserGroup rather than from a Group member.
                foreach (SyncUpdateTrancheGroupRelationshipCommand job in updateTranchCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + job.WorkspaceUserGroup.GroupDetails.GroupType + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.WorkspaceUserGroup.GroupDetails.GroupName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Group deletions use the same group layout.
                foreach (SyncDeleteGroupCommand job in deleteGroupCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + job.Group.GroupDetails.GroupType + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Group.GroupDetails.GroupName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Folder rows put the new index and name first. The folder's current Indexer.Index
                // and Name go in the previous-index and previous-name columns, and the end time is
                // formatted with the current culture explicitly.
                foreach (SyncUpdateFolderCommand job in updateFolderCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }


                // Folder permission rows have no new-item values. The folder's own index and name
                // fill both the index/name columns and the previous columns, so the same pair
                // appears twice on the row.
                foreach (SyncUpdateFolderPermissionCommand job in updFolPermCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + (job.Folder.Name) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + (job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Document updates mirror the folder layout, using Document.Indexer.Index and
                // Document.Name for the previous columns.
                foreach (SyncUpdateDocumentCommand job in updateDocumentCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Document permission rows repeat the document's index and name in both column
                // pairs, like the folder permission rows, and escape the name in both places.
                foreach (SyncUpdateDocumentPermissionCommand job in updDocPermCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }


                // Folder creation uses the folder layout: the new index and name, then the Folder
                // object's index and name.
                foreach (SyncCreateFolderCommand job in createFolderCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Document creation uses the same layout as document updates.
                foreach (SyncCreateDocumentCommand job in createDocumentCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Document copies use the document layout.
                foreach (SyncCopyDocumentCommand job in copyDocumentCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // In Q&A category copy rows, the index, name and previous-index cells are single
                // spaces. The previous-name column holds the workspace name without the formula
                // encoding applied in the workspace rows above.
                foreach (SyncCopyQnACategoriesCommand job in copyQnACategoriesCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.Workspace.getName() + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Case process copies use the same layout as the Q&A rows.
                foreach (SyncCopyCaseProcessesCommand job in copyCaseProcessesCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.Workspace.getName() + "\"" + "\t" + "\"" + msg + "\"");
                }

                // BPM process copies use the same layout as the Q&A rows.
                foreach (SyncCopyBPMProcessesCommand job in copyBPMProcessesCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.Workspace.getName() + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Naming rule copies put the escaped result of NamingRule.getDisplayName() in the
                // previous-name column and leave the other item columns blank.
                foreach (SyncCopyNamingRuleCommand job in copyNamingRuleCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NamingRule.getDisplayName()) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Business process copies put TargetWorkspaceId in the previous-index column and
                // the escaped process name in the previous-name column.
                foreach (SyncCopyBusinessProcessCommand job in copyBusinessProcessCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString((SyncCommandStatus)job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + job.TargetWorkspaceId + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.CopyBusinessProcess.ProcessName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Folder moves use the folder layout, so the row shows both the new values and the
                // folder's current index and name.
                foreach (SyncMoveFolderCommand job in moveFolderCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Document moves use the document layout, with the new values first and the
                // document's current index and name after.
                foreach (SyncMoveDocumentCommand job in moveDocumentCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }


                // Document deletions use the document layout.
                foreach (SyncDeleteDocumentCommand job in deleteDocumentCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Document.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Document.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }


                // Folder deletions use the folder layout.
                foreach (SyncDeleteFolderCommand job in deleteFolderCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Sort order updates are recorded with the folder layout, reading
                // Folder.Indexer.Index and Folder.Name.
                foreach (SyncUpdateSortOrderCommand job in updateSortOrderCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(job.NewItemIndex) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.NewItemName) + "\"" + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime.ToString(CultureInfo.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(job.Folder.Indexer.Index) + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.Folder.Name) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // In CRM contact creation rows, only the previous-name column carries item data:
                // the escaped contact email.
                foreach (SyncCreateCrmContactCommand job in createCrmContactCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // CRM contact updates use the same layout as creation.
                foreach (SyncUpdateCrmContactCommand job in updateCrmContactCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Deal creation puts the escaped deal name in the previous-name column.
                foreach (SyncCreateDealCommand job in createDealCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.DealItem.DealDetails.DealName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Deal updates use the same layout as deal creation.
                foreach (SyncUpdateDealCommand job in updateDealCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.DealItem.DealDetails.DealName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Working group member creation writes the quoted member ID in the previous-name
                // column.
                foreach (SyncCreateWorkingGroupMemberCommand job in createWorkingGroupMembersCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Working group member updates use the same layout.
                foreach (SyncUpdateWorkingGroupMemberCommand job in updateWorkingGroupMembersCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Working group member deletions use the same layout.
                foreach (SyncDeleteWorkingGroupMemberCommand job in deleteWorkingGroupMembersCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Investor contact creation writes the quoted CrmContactId in the previous-name
                // column.
                foreach (SyncCreateInvestorContactCommand job in createInvestorContactCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.InvestorContactItem.CrmContactId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Investor contact deletions use the same layout as creation.
                foreach (SyncDeleteInvestorContactCommand job in deleteInvestorContactCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.InvestorContactItem.CrmContactId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Tranche detail creation writes the escaped tranche name.
                foreach (SyncCreateTrancheDetailCommand job in createTrancheDetailCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.TrancheDetailItem.Tranche.TrancheName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Tranche detail updates write TrancheId instead of the tranche name, so creation
                // and update rows for one tranche identify it differently.
                foreach (SyncUpdateTrancheDetailCommand job in updateTrancheDetailCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.TrancheDetailItem.TrancheId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // CRM organization creation writes the escaped organization name.
                foreach (SyncCreateCrmOrganizationCommand job in createCrmOrganizationCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // CRM organization updates use the same layout as creation.
                foreach (SyncUpdateCrmOrganizationCommand job in updateCrmOrganizationCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + CommonUtilities.EscapeCSVCellValue(job.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Tranche allocation creation identifies the row by the parent tranche's
                // TrancheId.
                foreach (SyncCreateTrancheAllocationCommand job in createTrancheAllocationCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Tranche allocation updates use the same layout as creation.
                foreach (SyncUpdateTrancheAllocationCommand job in updateTrancheAllocationCommands)
                {

                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t" + "\"" + msg + "\"");
                }

                // Commentary creation rows write CommentaryId. This is the last group, so its rows
                // carry the highest step numbers.
                foreach (SyncCreateCommentaryCommand job in createCommentaryCommands)
                {
                    string msg = string.IsNullOrEmpty(ILResources.GetString(job.WSBErrorCode)) ? job.ErrorReason : ILResources.GetString(job.WSBErrorCode);
                    streamWriter.WriteLine(count++ + "\t" + ILResources.GetEnumString(job.CommandType) + "\t" + ILResources.GetEnumString(job.ItemType) + "\t" + " " + "\t" + " " + "\t" + ILResources.GetEnumString(job.DisplayStatus) + "\t" + job.EndDateTime + "\t" + " " + "\t" + "\"" + job.Commentary.CommentaryDetails.CommentaryId + "\"" + "\t" + "\"" + msg + "\"");
                }
                // Close flushes buffered text and releases the file. It has to happen before the
                // conversion below reads the same path.
                streamWriter.Close();
            }
            catch (Exception err)
            {
                // A failure anywhere in path building or writing is logged with high priority and
                // passed to the shared exception handler.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generateindexreportLogfile ", LogMessageType.Error, LogMessagePriority.High);
                ILCException.HandleException(err);
                // The exception is rethrown, so the caller receives no path and the conversion
                // step is not reached.
                throw err;
            }
            // The conversion runs in its own try block. A failure here does not undo the report
            // already written: the text file remains and its path is returned.
            try
            {
                // The conversion is skipped when the configured ClientName is exactly "MELTEVEL". The
                // string != operator compares ordinally and case-sensitively, so "meltevel" still
                // converts. When skipped, the tab-separated file stays on disk under its .xls
                // name.
                if (BusinessConfiguration.GetConfigurationValue("ClientName") != "MELTEVEL")
                {
                    // ChangeExtension replaces only the text after the last dot, so the dots
                    // inserted into the time are left alone. For example, a name ending "10.05.07
                    // AM.xls" becomes one ending "10.05.07 AM.xlsx".
                    string NewPath = LongPaths.Path.ChangeExtension(logFilePath, ".xlsx");
                    // Reads the tab-separated file written above and writes the workbook at
                    // NewPath.
                    ExcelHelper.ExcelHelper.ConvertTSVtoExcel(logFilePath, NewPath);
                    // The text file is deleted only when it still exists and its path differs from
                    // the workbook's. string.Equals compares ordinally and case-sensitively. The
                    // comparison keeps this step from deleting the workbook itself if the two
                    // paths were the same.
                    if (LongPaths.File.Exists(logFilePath) && !string.Equals(logFilePath, NewPath))
                    {
                        // deleting old tsv file because we have created the file with extension .xlsx
                        LongPaths.File.Delete(logFilePath);
                    }
                    // Reached only when conversion and deletion did not throw, so the returned
                    // path switches to the workbook only after it has been written.
                    logFilePath = NewPath;
                }
            }
            catch (Exception err)
            {
                // Unlike the first catch, this one adds err.Message to the log text and does not
                // rethrow.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generateindexreportLogfile with exception - " + err.Message, LogMessageType.Error, LogMessagePriority.High);
                ILCException.HandleException(err);
            }
            // This returns the workbook path when the conversion succeeded, and otherwise the
            // path the tab-separated text was written to.
            return logFilePath;
        }
    }
}
