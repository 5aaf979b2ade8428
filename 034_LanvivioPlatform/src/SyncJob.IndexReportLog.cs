/*
 * Builds a tab-separated sync report for the current workspace and returns the path of the file it
 * ends up in. The method first picks a file name, either in the folder from the user's options or
 * in the user's app-data area. It then writes two header rows, a blank row and a ten-column table
 * row. After that it writes one row per executed sync command, walking each command list of this
 * job in a fixed order and numbering rows with one shared counter. Once the text file is closed,
 * it is converted to an .xlsx workbook unless the ClientName configuration value blocks that. On
 * success the original text file is deleted.
 */
using System;
using System.Text;
using System.Threading;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.ObjectImpl;
using System.IO;
using Lanvivio.Common.Utilities;
using Lanvivio.ObjectModel;
using Lanvivio.Platform.ClassFactory;
using Lanvivio.Platform.Exceptions;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Session;
using Lanvivio.Common.Utilities.Application;
using Lanvivio.Common.ObjectModel;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using ExcelHelper;

using System.Management;


namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// This function generates the sync Report
        /// </summary>
        /// <returns>The result value will be path of synce report file which there on used for opening the report</returns>
        public string generateIndexReportLogFile()
        {
            // Declared outside the try so the writer exists for the whole block; it is only
            // assigned once the final file path is known.
            TextWriter tw;

            /// Added functionality to get file path from the User Options
            string logFilePath = string.Empty;
            /// User can have multiple Syncjob report. So we need to set the path as userappdata path instead of globle sharedwfilepath/

            try
            {
                // The user's stored options supply the report folder under
                // General.SynchReportPath; any missing level of that chain sends the method to the
                // app-data fallback below.
                UserPreferences uPref = context.User.RetrieveUserOption();
                // The custom folder is used only when every level of the options chain is present
                // and the folder already exists on disk. A configured folder that was deleted or
                // is unreachable silently falls back to the app-data location rather than failing.
                if (context != null && uPref != null && uPref.General != null
                    && uPref.General.SynchReportPath != null && LongPaths.Directory.Exists(uPref.General.SynchReportPath))
                {
                    // Start from the user's chosen folder; the file name is appended on the next
                    // line.
                    logFilePath = uPref.General.SynchReportPath;
                    // The name is the folder, a backslash, the cleaned workspace name, the literal
                    // " Index Report Log - ", the local time string and ".xls". The time string
                    // comes from DateTime.ToString in the current culture, and its slashes and
                    // colons are turned into dots because both are illegal in Windows file names.
                    // For example, a time part 10:05:07 becomes 10.05.07. Characters other than
                    // slash and colon that the culture emits are left as they are.
                    logFilePath = logFilePath + @"\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.WorkspaceName) + " Index Report Log - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls";

                }
                else
                {
                    // Fallback path: the file is placed in the app-data area for the current
                    // user's name. The name part differs from the custom-folder branch because the
                    // label comes from the SyncRpt_UpdateLog resource instead of a fixed English
                    // literal. The timestamp is still cleaned the same way.
                    logFilePath = PersistenceHelper.PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.WorkspaceName) + " " + ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls");
                }

                // The returned value replaces logFilePath. The writer, the later conversion step
                // and the returned result therefore all use whatever path this check hands back,
                // not the one built above.
                logFilePath = CommonUtilities.VerifyFilePathForMSProducts(logFilePath, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.WorkspaceName));

                // The second argument false means an existing file at this path is overwritten
                // rather than appended to. Two reports for the same workspace created within the
                // same second would get the same name, so the later one replaces the earlier. The
                // text is written as UTF-32.
                tw = LongPaths.File.CreateStreamWriter(logFilePath, false, new System.Text.UTF32Encoding());

                // First row is the localized update-ID label, a tab, then the current time in the
                // thread's culture, a dash and PostSynchronizationReportCommons.UpdateIdCounter.
                // The label and the value land in the first two cells of the sheet.
                tw.WriteLine(ILResources.GetString("SyncRpt_UpdID") + "\t" + DateTime.Now.ToString(Thread.CurrentThread.CurrentCulture) + "-" + PostSynchronizationReportCommons.UpdateIdCounter);

                CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(WorkspaceName);
                // Second row holds the workspace ID. The empty line that follows separates this
                // header block from the command table.
                tw.WriteLine(ILResources.GetString("SyncRpt_WrkspcID") + "\t" + WorkspaceID);
                tw.WriteLine("");

                // Table header of ten tab-separated localized labels: step, action, type, index,
                // name, status, date, previous index, previous name and details. Every data row
                // below must emit exactly these ten cells in this order, or its values shift under
                // the wrong headings after conversion.
                tw.WriteLine(ILResources.GetString("SyncRpt_Step") + "\t" + ILResources.GetString("SyncRpt_Action") + "\t" + ILResources.GetString("SyncRpt_Type") + "\t" + ILResources.GetString("SyncRpt_Index") + "\t" + ILResources.GetString("SyncRpt_Name") + "\t" + ILResources.GetString("SyncRpt_Status") + "\t" + ILResources.GetString("SyncRpt_Date") + "\t" + ILResources.GetString("SyncRpt_PrevIndex") + "\t" + ILResources.GetString("SyncRpt_PrevName") + "\t" + ILResources.GetString("SyncRpt_Details"));


                // Step numbers start at 1 and the same counter runs through every loop below, so
                // numbering is continuous across command kinds. For example, 2 create-workspace
                // commands followed by 3 copy-settings commands give steps 1 and 2, then 3 to 5.
                // The order of the loops therefore fixes the order of rows in the report.
                int counter = 1;

                // Workspace-level commands come first. Their rows leave the index, name and
                // previous-index cells as a single space and put the workspace name in the
                // previous-name cell.
                foreach (SyncCreateWorkspaceCommand command in this.createWorkspaceCommands)
                {
                    // The details text prefers the localized message looked up by WSBErrorCode.
                    // Only when that lookup yields null or empty does it fall back to the
                    // command's own ErrorReason. So a code with a resource entry always hides
                    // ErrorReason, and a code without one shows ErrorReason unchanged. The same
                    // rule is repeated in every loop below.
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);


                    // Cells in order: step, command type, item type, blank index, blank name,
                    // display status, end time, blank previous index, quoted workspace name and
                    // quoted details. Each blank cell is written as a space after the tab. The
                    // workspace name goes through EncodeWorkspaceNamesHavingExcelFormula before
                    // quoting.
                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " +
                        "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");
                }
                // Copied workspace settings are reported with the same ten-cell workspace-level
                // layout as workspace creation.
                foreach (SyncCopyWorkspaceSettingsDataCommand command in this.copyWorkspaceSettingsDataCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);


                    // Same cell layout as the create-workspace rows: only status, end time,
                    // workspace name and details carry values beyond the step and the two type
                    // cells.
                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " +
                        "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");
                }

                // Splash-setting copies use the workspace-level layout as well. The two blank
                // cells are written as "\t " + "\t " here, which yields the same cells as above.
                foreach (SyncCopySplashSettingsCommand command in this.copySplashSettingsCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Footer-setting copies follow the same workspace-level layout and continue the
                // shared step numbering.
                foreach (SyncCopyFooterSettingsCommand command in this.copyFooterSettingsCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Custom field definition copies are reported per workspace, again with index and
                // name left blank.
                foreach (SyncCopyCustomFieldDefinitionCommand command in this.copyCustomFieldDefCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Workspace updates use the workspace-level layout; the workspace name fills the
                // previous-name cell.
                foreach (SyncUpdateWorkspaceCommand command in this.updateWorkspaceCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Custom field value updates on the workspace use the same layout as the other
                // workspace-level rows.
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand command in this.updateWorkspaceCustomFieldsValueCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Workspace data updates follow the same workspace-level row shape.
                foreach (SyncUpdateWorkspaceDataCommand command in this.updateWorkspaceDataCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // Workspace settings data updates close the block of workspace-level rows.
                foreach (SyncUpdateWorkspaceSettingsDataCommand command in this.updateWorkspaceSettingsDataCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t " + "\t " +
                        "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(command.Workspace.getName()) + "\"" + "\t\"" + errReason + "\"");

                }

                // User commands fill the index and name cells with the command's NewItemIndex and
                // NewItemName, each passed through EscapeCSVCellValue and the name wrapped in
                // quotes. The previous-index cell holds the user's email and the previous-name
                // cell holds "LastName, FirstName".
                foreach (SyncCreateUserCommand command in this.createUserCommands)
                {
                    // Same error-text rule: a localized message for WSBErrorCode wins over
                    // ErrorReason.
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    // Placeholder users have the localized PM_PlaceholderUser label in the email
                    // cell instead of an address. The quotes around "LastName, FirstName" keep the
                    // comma and space inside one cell.
                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" +
                        CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) +
                        "\t" + command.EndDateTime + "\t\"" + (command.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : command.User.UserDetails.EmailId) + "\"" + "\t\"" + command.User.UserDetails.LastName + ", " + command.User.UserDetails.FirstName + "\"" + "\t\"" + errReason + "\"");
                }

                // User updates use the same layout as user creation, including the
                // placeholder-user substitution in the email cell.
                foreach (SyncUpdateUserCommand command in this.updateUserCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t\"" + (command.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : command.User.UserDetails.EmailId) + "\"" + "\t\"" + command.User.UserDetails.LastName + ", " + command.User.UserDetails.FirstName + "\"" + "\t\"" + errReason + "\"");
                }

                // User deletions are reported with the same user-row layout, taking email and
                // names from command.User.
                foreach (SyncDeleteUserCommand command in this.deleteUserCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t\"" + (command.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : command.User.UserDetails.EmailId) + "\"" + "\t\"" + command.User.UserDetails.LastName + ", " + command.User.UserDetails.FirstName + "\"" + "\t\"" + errReason + "\"");
                }

                // Group rows put the group's GroupType in the previous-index cell and the escaped,
                // quoted group name in the previous-name cell. Index and name come from
                // NewItemIndex and NewItemName as for users.
                foreach (SyncCreateGroupCommand command in this.createGroupCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t" + command.Group.GroupDetails.GroupType + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Group.GroupDetails.GroupName) + "\"\t\"" + errReason + "\"");
                }

                // Group updates share the group-row layout.
                foreach (SyncUpdateGroupCommand command in this.updateGroupCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t" + command.Group.GroupDetails.GroupType + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Group.GroupDetails.GroupName) + "\"\t\"" + errReason + "\"");
                }

                // Tranche-to-group relationship rows use the group-row layout but read type and
                // name from WorkspaceUserGroup instead of Group.
                foreach (SyncUpdateTrancheGroupRelationshipCommand command in this.updateTranchCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t" + command.WorkspaceUserGroup.GroupDetails.GroupType + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.WorkspaceUserGroup.GroupDetails.GroupName) + "\"\t\"" + errReason + "\"");
                }

                // Group deletions share the group-row layout and read from command.Group.
                foreach (SyncDeleteGroupCommand command in this.deleteGroupCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t" + command.Group.GroupDetails.GroupType + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Group.GroupDetails.GroupName) + "\"\t\"" + errReason + "\"");
                }

                // Folder rows format the end time explicitly with the thread's current culture.
                // They put the folder's indexer index and the folder name in the previous-index
                // and previous-name cells, so the sheet shows both the command's new index and
                // name and the folder's own values.
                foreach (SyncUpdateFolderCommand command in this.updateFolderCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Folder.Name) + "\"\t\"" + errReason + "\"");
                }

                // Folder permission rows take the index and name cells from the folder itself
                // instead of NewItemIndex and NewItemName. The previous-index and previous-name
                // cells repeat the same two values.
                foreach (SyncUpdateFolderPermissionCommand command in this.updFolPermCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + command.Folder.Name + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + command.Folder.Name + "\"\t\"" + errReason + "\"");
                }

                // Document updates mirror the folder-row layout but read the previous index and
                // name from command.Document.
                foreach (SyncUpdateDocumentCommand command in this.updateDocumentCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Document permission rows, like folder permission rows, repeat the document's own
                // index and name in both the current and previous cell pairs.
                foreach (SyncUpdateDocumentPermissionCommand command in this.updDocPermCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Folder creations use the folder-row layout; previous index and name come from
                // the folder object held by the command.
                foreach (SyncCreateFolderCommand command in this.createFolderCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Folder.Name) + "\"\t\"" + errReason + "\"");
                }

                // Document creations use the document-row layout with culture-formatted end time.
                foreach (SyncCreateDocumentCommand command in this.createDocumentCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Document copies use the same document-row layout as creations and updates.
                foreach (SyncCopyDocumentCommand command in this.copyDocumentCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Q&A category copies are workspace-level rows. The previous-name cell holds
                // Workspace.getName() in quotes, without the formula encoding applied in the
                // earlier workspace loops.
                foreach (SyncCopyQnACategoriesCommand command in this.copyQnACategoriesCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.Workspace.getName() + "\"" + "\t\"" + errReason + "\"");
                }

                // Case process copies share the layout of the Q&A category rows.
                foreach (SyncCopyCaseProcessesCommand command in this.copyCaseProcessesCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.Workspace.getName() + "\"" + "\t\"" + errReason + "\"");
                }

                // BPM process copies share the same workspace-name row layout.
                foreach (SyncCopyBPMProcessesCommand command in this.copyBPMProcessesCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.Workspace.getName() + "\"" + "\t\"" + errReason + "\"");
                }

                // Naming rule copies leave index and name blank and put the rule's escaped display
                // name in the previous-name cell.
                foreach (SyncCopyNamingRuleCommand command in this.copyNamingRuleCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NamingRule.getDisplayName()) + "\"" + "\t\"" + errReason + "\"");
                }

                // Business process copies fill index and name from the command. The previous-index
                // cell holds TargetWorkspaceId and the previous-name cell holds the escaped
                // process name.
                foreach (SyncCopyBusinessProcessCommand command in this.copyBusinessProcessCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" +
                        CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) +
                        "\t" + command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + command.TargetWorkspaceId + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.CopyBusinessProcess.ProcessName) + "\"\t\"" + errReason + "\"");
                }

                // Folder moves use the folder-row layout, so the folder's current index and name
                // appear in the previous-index and previous-name cells.
                foreach (SyncMoveFolderCommand command in this.moveFolderCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Folder.Name) + "\"\t\"" + errReason + "\"");
                }

                // Document moves use the document-row layout.
                foreach (SyncMoveDocumentCommand command in this.moveDocumentCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Document deletions use the document-row layout with escaped index and name.
                foreach (SyncDeleteDocumentCommand command in this.deleteDocumentCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Document.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Document.Name) + "\"\t\"" + errReason + "\"");
                }

                // Folder deletions use the folder-row layout.
                foreach (SyncDeleteFolderCommand command in this.deleteFolderCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Folder.Name) + "\"\t\"" + errReason + "\"");
                }

                // Sort-order updates are reported against a folder, using the folder-row layout.
                foreach (SyncUpdateSortOrderCommand command in this.updateSortOrderCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) + "\t" + CommonUtilities.EscapeCSVCellValue(command.NewItemIndex) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.NewItemName) + "\"\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" +
                        command.EndDateTime.ToString(Thread.CurrentThread.CurrentCulture) + "\t" + CommonUtilities.EscapeCSVCellValue(command.Folder.Indexer.Index) + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.Folder.Name) + "\"\t\"" + errReason + "\"");
                }

                // CRM contact rows leave index, name and previous index blank and put the
                // contact's escaped email in the previous-name cell.
                foreach (SyncCreateCrmContactCommand command in this.createCrmContactCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t\"" + errReason + "\"");
                }

                // Contact updates use the same layout as contact creation.
                foreach (SyncUpdateCrmContactCommand command in this.updateCrmContactCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t\"" + errReason + "\"");
                }

                // Deal rows put the escaped deal name in the previous-name cell, with the other
                // identifying cells blank.
                foreach (SyncCreateDealCommand command in this.createDealCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.DealItem.DealDetails.DealName) + "\"" + "\t\"" + errReason + "\"");
                }

                // Deal updates share the deal-row layout.
                foreach (SyncUpdateDealCommand command in this.updateDealCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.DealItem.DealDetails.DealName) + "\"" + "\t\"" + errReason + "\"");
                }

                // Working group member rows identify the member only by WorkingGroupMemberId in
                // the previous-name cell.
                foreach (SyncCreateWorkingGroupMemberCommand command in this.createWorkingGroupMembersCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\"" + errReason + "\"");
                }

                // Member updates use the same member-ID layout.
                foreach (SyncUpdateWorkingGroupMemberCommand command in this.updateWorkingGroupMembersCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\"" + errReason + "\"");
                }

                // Member deletions use the same member-ID layout.
                foreach (SyncDeleteWorkingGroupMemberCommand command in this.deleteWorkingGroupMembersCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\"" + errReason + "\"");
                }

                // Investor contact rows identify the contact by its CrmContactId in the
                // previous-name cell.
                foreach (SyncCreateInvestorContactCommand command in this.createInvestorContactCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.InvestorContactItem.CrmContactId + "\"" + "\t\"" + errReason + "\"");
                }

                // Investor contact deletions use the same contact-ID layout.
                foreach (SyncDeleteInvestorContactCommand command in this.deleteInvestorContactCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.InvestorContactItem.CrmContactId + "\"" + "\t\"" + errReason + "\"");
                }

                // Tranche detail creation shows the escaped tranche name, while the update rows
                // below show the TrancheId instead.
                foreach (SyncCreateTrancheDetailCommand command in this.createTrancheDetailCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.TrancheDetailItem.Tranche.TrancheName) + "\"" + "\t\"" + errReason + "\"");
                }

                // Tranche detail updates identify the item by TrancheDetailItem.TrancheId rather
                // than by name.
                foreach (SyncUpdateTrancheDetailCommand command in this.updateTrancheDetailCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.TrancheDetailItem.TrancheId + "\"" + "\t\"" + errReason + "\"");
                }

                // CRM organization rows show the escaped organization name in the previous-name
                // cell.
                foreach (SyncCreateCrmOrganizationCommand command in this.createCrmOrganizationCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t\"" + errReason + "\"");
                }

                // Organization updates share the organization-row layout.
                foreach (SyncUpdateCrmOrganizationCommand command in this.updateCrmOrganizationCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + CommonUtilities.EscapeCSVCellValue(command.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t\"" + errReason + "\"");
                }

                // Tranche allocation rows identify the allocation through its parent's TrancheId.
                foreach (SyncCreateTrancheAllocationCommand command in this.createTrancheAllocationCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t\"" + errReason + "\"");
                }

                // Allocation updates use the same parent-TrancheId layout.
                foreach (SyncUpdateTrancheAllocationCommand command in this.updateTrancheAllocationCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t\"" + errReason + "\"");
                }

                // Commentary rows identify the entry by CommentaryId; this is the last section, so
                // its rows carry the highest step numbers.
                foreach (SyncCreateCommentaryCommand command in this.createCommentaryCommands)
                {
                    string errReason = string.IsNullOrEmpty(ILResources.GetString(command.WSBErrorCode)) ? command.ErrorReason : ILResources.GetString(command.WSBErrorCode);

                    tw.WriteLine(counter++ + "\t" + ILResources.GetEnumString(command.CommandType) + "\t" + ILResources.GetEnumString(command.ItemType) +
                                "\t " + "\t " + "\t" + ILResources.GetEnumString(command.DisplayStatus) + "\t" + command.EndDateTime + "\t " + "\t\"" + command.Commentary.CommentaryDetails.CommentaryId + "\"" + "\t\"" + errReason + "\"");
                }

                // Closing flushes buffered text and releases the file. This must happen before the
                // conversion step below opens the same file, and the deletion of the text file
                // depends on it too.
                tw.Close();
            }

            catch (Exception objEx)
            {
                // Any failure while choosing the path or writing rows is logged with the method
                // name before being handed on.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generateindexreportLogfile ", LogMessageType.TEXTFILE, LogMessagePriority.ERROR);
                // After the shared exception handler has seen the error, it is rethrown below. The
                // caller gets no path, and the conversion step never runs.
                ILCException.HandleException(objEx);
                throw objEx;
            }

            // Code to Check Excel Compatibility and eventually Save in respective format
            try
            {
                // Conversion is skipped only when the ClientName configuration value equals
                // "MELTEVEL". In that case the .xls text file stays as written.
                if (BusinessConfiguration.GetConfigurationValue("ClientName") != "MELTEVEL")
                {
                    // The workbook path keeps the folder and base name and only swaps the
                    // extension. The dots added when cleaning the timestamp do not matter, because
                    // ChangeExtension replaces only the part after the last dot. For example,
                    // "Report - 10.05.07.xls" becomes "Report - 10.05.07.xlsx".
                    string newFilePath = LongPaths.Path.ChangeExtension(logFilePath, ".xlsx");

                    // The written tab-separated text file and the target workbook path are passed
                    // to the helper. If it throws, control jumps to the catch below and
                    // logFilePath still names the text file.
                    ExcelHelper.ExcelHelper.ConvertTSVtoExcel(logFilePath, newFilePath);

                    // The text file is removed only when it still exists and its path differs from
                    // the workbook path. If the two were equal, deleting would remove the only
                    // copy of the report.
                    if (LongPaths.File.Exists(logFilePath) && !String.Equals(logFilePath, newFilePath))
                    {
                        // After this point only the .xlsx workbook remains on disk for this
                        // report.
                        LongPaths.File.Delete(logFilePath);
                    }
                    // Reached only when conversion and deletion did not throw, so the returned
                    // path switches to the workbook only on success.
                    logFilePath = newFilePath;
                }
            }
            catch (Exception ex)
            {
                // Conversion problems are logged and handed to the shared handler but not
                // rethrown, unlike the writing stage. The caller still receives a usable path to
                // the text report.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generateindexreportLogfile with exception - " + ex.Message, LogMessageType.TEXTFILE, LogMessagePriority.ERROR);
                ILCException.HandleException(ex);
            }

            // This returns the workbook path when conversion succeeded, otherwise the path of the
            // written .xls report.
            return logFilePath;
        }

    }
}
