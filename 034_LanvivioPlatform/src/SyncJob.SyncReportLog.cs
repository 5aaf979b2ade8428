/*
 * Builds a tab-separated sync report for the job and writes it to a .csv file, then returns the
 * path it chose. The path comes from a configuration setting and the user's preferences. Next
 * comes a summary block: update id, workspace, user, alert recipients, add and update totals,
 * sizes, times and completion counts. After a twelve-column heading, each recorded command in the
 * job's command lists becomes one row, numbered by a single counter that runs across all lists in
 * the fixed order of the loops. The method reads the job's lists, counters and times, and changes
 * state only by calling UpdateProgress and updating bulk upload entries for documents.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities;
using System.Text;
using System.IO;
using Lanvivio.Platform.SyncReportCommand;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.BusinessObject.Report;
using System.Text.RegularExpressions;
using Lanvivio.Common.ILResources;
using Lanvivio.OperationCenter.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.SyncMonitering;

namespace Lanvivio.Platform
{
    /// <summary>
    /// PUP(sync property).
    /// </summary>
    public partial class SyncJob : Lanvivio.Platform.ObjectImpl.AbstractSyncJob
    {
        /// <summary>
        /// Generate sync report to log file.
        /// </summary>
        /// <returns>generate sync report file name.</returns>
        public string generateSyncReportLogFile()
        {
            // Declared outside the try but assigned only once the path is final, so no file is
            // opened until every branch below has settled the name.
            StreamWriter logfile;
            // Exactly one of the three branches below assigns this, and
            // VerifyFilePathForMSProducts may then rewrite it. The same variable is the method's
            // return value.
            string logFileName = string.Empty;
            // Every step, from reading preferences to closing the file, sits in this one try
            // block. A throw at any point skips all later rows and goes to the catch at the end:
            // from a resource lookup, a null navigation such as a command without its Workspace or
            // Document, or the bulk upload update.
            try
            {
                // The preferences are read before the mode check, although only the per-user
                // branch uses them, and only for the SynchReportPath folder.
                UserPreferences userPreferences = context.User.RetrieveUserOption();
                // The setting arrives as text, not as a boolean. After normalising, any value
                // other than true, such as "yes" or "1", sends the report to one of the per-user
                // locations below.
                string strPersitenceMode = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");
                // Without this guard Trim would be called on a missing setting and throw, and the
                // whole report would end in the catch block.
                if (!string.IsNullOrEmpty(strPersitenceMode))
                {
                    strPersitenceMode = strPersitenceMode.Trim().ToLower();
                }

                // Only the exact text "true", ignoring surrounding spaces and case, selects the
                // application-path branch. A missing or empty setting stays null or empty and
                // takes the else branch.
                if (strPersitenceMode == "true")
                {
                    // On this branch the name has no directory part, so the file is resolved
                    // against the process's current directory. "/" and ":" are removed, so a time
                    // "10:05:07" becomes "100507". The other branches replace them with "." and
                    // give "10.05.07".
                    logFileName = Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdateLog) + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", "").Replace(":", "") + ".csv";
                }
                else
                {
                    // The user's report folder is used only when it is set and the directory
                    // exists. Otherwise the report goes under the user's application data path.
                    if (context != null && userPreferences != null && userPreferences.General != null && userPreferences.General.SynchReportPath != null && LongPaths.Directory.Exists(userPreferences.General.SynchReportPath))
                    {
                        // Only the folder's existence is tested above. Whether the file can
                        // actually be created there is found out when the writer is opened. A
                        // failure then goes to the catch with this name already assigned, so that
                        // name is still returned.
                        logFileName = userPreferences.General.SynchReportPath;
                        // The file name is the folder, then the workspace name stripped of invalid
                        // characters, then the localised report label and the local time with "/"
                        // and ":" turned into ".", ending in ".csv".
                        logFileName = logFileName + @"\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.WorkspaceName) + " " + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdateLog) + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";
                    }
                    else
                    {
                        // GetAppDataPath gets the current user's name and the bare file name. The
                        // name follows the same pattern of workspace, label and dotted time as the
                        // folder branch, so the two branches differ only in the directory.
                        logFileName = PersistenceHelper.PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(this.WorkspaceName) + " " + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdateLog) + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv");
                    }
                    // This path check runs only for the two non-application-path branches.
                    logFileName = CommonUtilities.VerifyFilePathForMSProducts(logFileName, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName));
                }

                // The file is opened with append false, so an existing report of the same name is
                // overwritten. The default UTF32Encoding writes a byte order mark, so the report
                // is UTF-32 from its first byte.
                logfile = LongPaths.File.CreateStreamWriter(logFileName, false, new System.Text.UTF32Encoding());

                // The update id is the report time with "/" and ":" turned into ".", then "-",
                // then the shared update counter.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdID) + "\t" + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "-" + PostSynchronizationReportCommons.UpdateIdCounter + "\t");

                // The name is copied to a local so the encoded form written below never changes
                // the WorkspaceName property. That property was already used, unencoded, to build
                // the file name.
                string workspaceName = WorkspaceName;
                // The workspace name is encoded before writing because a name that looks like a
                // spreadsheet formula would otherwise be treated as one when the CSV is opened.
                workspaceName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspaceName);
                // This row shows the formula-encoded name, while the file name used
                // RemoveInvalidCharactersFromWorkspaceName. The same workspace can therefore
                // appear differently in the file name and inside the report.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_WrkspcName) + "\t" + workspaceName);
                // The workspace id goes in as it is, without quotes or escaping, taken straight
                // from WorkspaceID.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_WrkspcID) + "\t" + this.WorkspaceID + "\t");
                // The user row reads the name from Context.currentContext, not from the instance's
                // context field, which supplies the preferences and the bulk upload calls.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_User) + "\t" + Context.currentContext.User.Name + "\t");
                // An explicitly selected group name takes precedence over the workspace's alert
                // groups.
                if (!string.IsNullOrEmpty(this.selectedWorkspaceGroup.Value))
                {
                    // The selected group name goes in the value column as it is, without quotes or
                    // escaping, followed by a trailing tab.
                    logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_AlertTo) + "\t" + this.selectedWorkspaceGroup.Value + "\t");
                }
                else
                {
                    // The alert groups are fetched from the Workspace object only on this path, so
                    // a selected group skips the lookup entirely.
                    var wsGrps = Workspace.GetGroupsToSendAlert();
                    // A null or empty group list falls through to the default alert text. That
                    // text is written only when sendAlert is set, so otherwise no alert row
                    // appears.
                    if (wsGrps != null && wsGrps.Length != 0)
                    {
                        // The list is built by plain string concatenation. A null GroupName adds
                        // nothing but its comma, so such a group shows up as an empty entry
                        // between two commas.
                        string wsGrp = string.Empty;
                        // Each entry is read through GroupDetails, so every group in the array
                        // needs GroupDetails set. A null there throws and ends the report in the
                        // catch.
                        foreach (IWorkspaceUserGroup wsUsrGM in wsGrps)
                        {
                            wsGrp += wsUsrGM.GroupDetails.GroupName + ",";
                        }
                        // The names are joined with a trailing comma that is cut off here, so
                        // "A,B," becomes "A,B".
                        if (wsGrp.Length > 0)
                        {
                            // The array held at least one group, so the loop added at least one
                            // comma, and both tests pass whenever this point is reached.
                            if (wsGrp.EndsWith(","))
                            {
                                // Substring removes exactly one character, the final comma. The
                                // commas between names stay.
                                wsGrp = wsGrp.Substring(0, wsGrp.Length - 1);
                            }
                        }
                        // The joined list takes the value column with a trailing tab, the same
                        // label-and-value shape as the selected-group row.
                        logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_AlertTo) + "\t" + wsGrp + "\t");
                    }
                    else
                        if (this.sendAlert)
                        {
                            // The default alert text fills the row alone: there is no recipient
                            // value after it, only the trailing tab.
                            logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_DefaultAlertText) + "\t");
                        }
                }
                // A conversion note is written when either images or Office documents are set to
                // be converted to PDF.
                if (convertImagesToPDF || convertOfficeDocsToPDF)
                {
                    // The empty line separates the conversion note from the user and alert rows
                    // above it.
                    logfile.WriteLine("");
                    // The note is one localised line. It does not say which of the two conversions
                    // is switched on.
                    logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PDFConvert_Msg) + "\t");
                }

                // A blank line always comes before the totals, whether or not the conversion note
                // was written.
                logfile.WriteLine("");
                // Only this first totals row carries the Updates label in column one. Each of its
                // two cells reads the localised Add text, a count and the localised item type.
                // Three added folders and two added groups give "<Add> 3 <Folder>" and then "<Add>
                // 2 <Group>".
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Updates) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddedFolders() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Folder) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddedGroups() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Group));

                // ARC workspaces report documents. Other workspaces report publications and
                // attachments, which adds one more totals row.
                if (Workspace.ArcEnabled)
                {
                    // The row starts with a tab, which leaves column one empty so its two counts
                    // line up under the counts of the labelled row above. The added-user count
                    // sits in the second cell on both branches.
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddedDocuments() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Document) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddUsers() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.User));
                }
                else
                {
                    // Publications take the place of documents here and are paired with the same
                    // added-user count as the ARC row.
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddedPublications() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Publication) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddUsers() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.User));
                    // This row carries a single count, so the second count column stays empty
                    // apart from the closing tab.
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Add) + " " + this.getTotalNumOfAddedAttachments() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Attachment) + "\t");
                }

                // Update totals follow the add totals in the same two-per-row layout, starting
                // again with folders and groups.
                logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdateFolders() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Folder) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdatedGroups() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Group));
                // The tranche relationship total appears only when AV is enabled and tranche
                // commands exist.
                if (Workspace.IsAVEnabled && updateTranchCommands.Count > 0)
                {
                    // When this row is left out, no zero count is written in its place, and the
                    // update rows below move up by one line.
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdatedTrancheGroups() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.TrancheGroupRelationship) + "\t");

                }
                // The ARC test is repeated so the update block mirrors the add block: documents
                // and users for ARC workspaces, otherwise publications, users and attachments.
                if (Workspace.ArcEnabled)
                {
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdateDocuments() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Document) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdateUsers() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.User));
                }
                else
                {
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdatePublications() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Publication) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdateUsers() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.User));
                    // Like the attachment add row, this update row fills only the first count
                    // column.
                    logfile.WriteLine("\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(CommandType.Update) + " " + this.getTotalNumOfUpdateAttachments() + " " + Lanvivio.Common.ILResources.ILResources.GetEnumString(ItemType.Attachment) + "\t");
                }

                // UpdateSize and the largest item size on the next row both go through
                // CommonUtilities.BytesToString, so the two sizes share one format.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdSzie) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.BytesToString(this.UpdateSize) + "\t");
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Largest) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.BytesToString(this.getLargestItemSize()) + "\t");
                // Begin and end come from the job's startDateTime and endDateTime fields, not from
                // the clock. They use the culture's default format, and only "/" and ":" are
                // replaced, so a culture that separates dates with "-" or "." keeps those
                // characters.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdBegan) + "\t" + DateTime.SpecifyKind(startDateTime, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "\t");
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdEnd) + "\t" + DateTime.SpecifyKind(endDateTime, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "\t");
                // The duration comes from the run's own start and end times, not from the time the
                // report is written.
                TimeSpan interval = endDateTime.Subtract(startDateTime);
                // The interval goes through getTimeSpan before it is written, so the cell shows
                // that method's formatting, not the raw TimeSpan text.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_UpdTime) + "\t" + this.getTimeSpan(interval) + "\t");

                // UpdateProgress runs before the completed, total and error counts are written, so
                // those rows follow it.
                UpdateProgress();
                // This is written as "<completed> of <total>", for example "12 of 15".
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Complete) + "\t" + totalCommandsCompleted + " of " + totalCommands + "\t");
                // The error count is written alone, not as a fraction of totalCommands like the
                // completion row above it.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Errors) + "\t" + totalErroredOut + "\t");
                // This blank line divides the summary block from the twelve-column table that
                // follows.
                logfile.WriteLine("");
                // The header has twelve columns: Step, Action, Type, Index, Name, Status, Date,
                // PrevIndex, PrevName, PermGroups, Details and Comment. Every row below keeps
                // these positions with empty cells, so a tab added or dropped in one row shifts
                // that row's later values under the wrong headings.
                logfile.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Step) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Action) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Type) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Index) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Name) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Status) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Date) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PrevIndex) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PrevName) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PermGroups) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Details) + "\t" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Comment) + "\t");

                // Create Workspaces
                int i = 1;
                // The step counter i is never reset between loops, so numbering runs on across all
                // command lists. Two create-workspace rows take steps 1 and 2, and the first
                // update-workspace row becomes step 3. Rows are grouped by list in the order of
                // these loops, and an empty list adds no rows and uses no numbers.
                foreach (SyncCreateWorkspaceCommand syncCreateWorkspaceCmd in this.createWorkspaceCommands)
                {
                    // Every row's comment follows the same rule. If the error code resolves to a
                    // non-empty localised string, that string is used. Otherwise the command's
                    // ErrorReason is used as it is.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateWorkspaceCmd.WSBErrorCode)) ? syncCreateWorkspaceCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateWorkspaceCmd.WSBErrorCode);
                    // Workspace-level rows leave Index, Name and PrevIndex empty. The encoded
                    // workspace name goes under PrevName, and the comment falls under Details. The
                    // loops for workspace update, settings, splash, footer, custom field, wizard,
                    // Q&A, case process and BPM commands repeat this exact layout.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateWorkspaceCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateWorkspaceCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateWorkspaceCmd.DisplayStatus) + "\t" + syncCreateWorkspaceCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCreateWorkspaceCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Workspaces
                foreach (SyncUpdateWorkspaceCommand syncUpdateWorkspaceCmd in this.updateWorkspaceCommands)
                {
                    // The localised text is used only when the code resolves to something
                    // non-empty. If it resolves to nothing and ErrorReason is null, the comment is
                    // an empty string, because concatenating null yields empty text, and the cell
                    // reads as two quotes.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWorkspaceCmd.WSBErrorCode)) ? syncUpdateWorkspaceCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWorkspaceCmd.WSBErrorCode);
                    // The date uses the "G" format: the culture's short date and long time. Unlike
                    // the summary times, its colons and slashes are kept, so a time of 10:05:07
                    // shows here as 10:05:07.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWorkspaceCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWorkspaceCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWorkspaceCmd.DisplayStatus) + "\t" + syncUpdateWorkspaceCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncUpdateWorkspaceCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Copy Workspaces Settings
                foreach (SyncCopyWorkspaceSettingsDataCommand syncCopyWorkspaceSettingsDataCmd in this.copyWorkspaceSettingsDataCommands)
                {
                    // Settings copies appear as workspace-level rows and name the command's
                    // workspace, like the create and update rows above.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyWorkspaceSettingsDataCmd.WSBErrorCode)) ? syncCopyWorkspaceSettingsDataCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyWorkspaceSettingsDataCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.DisplayStatus) + "\t" + syncCopyWorkspaceSettingsDataCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopyWorkspaceSettingsDataCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Copy Splash Settings
                foreach (SyncCopySplashSettingsCommand syncCopySplashSetCmd in this.copySplashSettingsCommands)
                {
                    // When the error code resolves, GetString runs twice with the same code: once
                    // in the test and once to supply the value.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopySplashSetCmd.WSBErrorCode)) ? syncCopySplashSetCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopySplashSetCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopySplashSetCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopySplashSetCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopySplashSetCmd.DisplayStatus) + "\t" + syncCopySplashSetCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopySplashSetCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Copy Footer Settings
                foreach (SyncCopyFooterSettingsCommand syncCopyFooterSetCmd in this.copyFooterSettingsCommands)
                {
                    // Footer copies use the same workspace-row layout. A command whose Workspace
                    // is null would throw at getName and end the report at this row.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyFooterSetCmd.WSBErrorCode)) ? syncCopyFooterSetCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyFooterSetCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyFooterSetCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyFooterSetCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyFooterSetCmd.DisplayStatus) + "\t" + syncCopyFooterSetCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopyFooterSetCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Copy Custom Field Defintion
                foreach (SyncCopyCustomFieldDefinitionCommand synCopyCustomFieldDefCmd in this.copyCustomFieldDefCommands)
                {
                    // Custom field definition copies also report only the workspace name, not the
                    // individual field definitions.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(synCopyCustomFieldDefCmd.WSBErrorCode)) ? synCopyCustomFieldDefCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(synCopyCustomFieldDefCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(synCopyCustomFieldDefCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(synCopyCustomFieldDefCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(synCopyCustomFieldDefCmd.DisplayStatus) + "\t" + synCopyCustomFieldDefCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(synCopyCustomFieldDefCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Work space custom fields value.
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand syncWsCFValueCmd in this.updateWorkspaceCustomFieldsValueCommands)
                {
                    // Custom field value updates are reported once per command, under the name of
                    // the workspace the command carries.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncWsCFValueCmd.WSBErrorCode)) ? syncWsCFValueCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncWsCFValueCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncWsCFValueCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncWsCFValueCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncWsCFValueCmd.DisplayStatus) + "\t" + syncWsCFValueCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncWsCFValueCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Workspace Wizard Data
                foreach (SyncUpdateWorkspaceDataCommand syncUpdateWSWizardDataCmd in this.updateWorkspaceDataCommands)
                {
                    // Wizard data updates follow the same layout, so their Index and Name cells
                    // stay empty.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWSWizardDataCmd.WSBErrorCode)) ? syncUpdateWSWizardDataCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWSWizardDataCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSWizardDataCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSWizardDataCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSWizardDataCmd.DisplayStatus) + "\t" + syncUpdateWSWizardDataCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncUpdateWSWizardDataCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Workspace Order Wizard Settings
                foreach (SyncUpdateWorkspaceSettingsDataCommand syncUpdateWSOrderWizardDataCmd in this.updateWorkspaceSettingsDataCommands)
                {
                    // Order wizard settings updates close the block of workspace-level sections,
                    // which is followed by the user sections.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWSOrderWizardDataCmd.WSBErrorCode)) ? syncUpdateWSOrderWizardDataCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateWSOrderWizardDataCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSOrderWizardDataCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSOrderWizardDataCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateWSOrderWizardDataCmd.DisplayStatus) + "\t" + syncUpdateWSOrderWizardDataCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncUpdateWSOrderWizardDataCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                // Create Users
                foreach (SyncCreateUserCommand syncCreateUserCmd in this.createUserCommands)
                {
                    // Each user row reads User.UserDetails for the e-mail, the placeholder flag,
                    // both names and the truncation flag, so every command here needs a User with
                    // UserDetails set. The name cell keeps ", " even when both names are empty.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateUserCmd.WSBErrorCode)) ? syncCreateUserCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateUserCmd.WSBErrorCode);
                    // User rows put the e-mail under PrevIndex, or the placeholder-user text for
                    // placeholder users, and "LastName, FirstName" under PrevName. PermGroups is
                    // left empty and the comment goes under Details. The last column gets the
                    // organisation-name truncation note only when the name was truncated and the
                    // error code is not "IL_CGL_207".
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateUserCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateUserCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateUserCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateUserCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateUserCmd.DisplayStatus) + "\t" + syncCreateUserCmd.EndDateTime.ToString("G") + "\t\"" + ((syncCreateUserCmd.User.UserDetails.IsPlaceHolderUser) ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.PM_PlaceholderUser) : syncCreateUserCmd.User.UserDetails.EmailId) + "\"\t\"" + syncCreateUserCmd.User.UserDetails.LastName + ", " + syncCreateUserCmd.User.UserDetails.FirstName + "\"\t\t\"" + comment + "\"\t" + ((syncCreateUserCmd.User.UserDetails.IsOrganizationNameTruncated && syncCreateUserCmd.WSBErrorCode != "IL_CGL_207") ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_WSNameTruncationComment) : "") + "\t");
                }

                // Update Users
                foreach (SyncUpdateUserCommand syncUpdateUserCmd in this.updateUserCommands)
                {
                    // Updated users follow the create layout exactly, including the rule for the
                    // truncation note in the last column.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateUserCmd.WSBErrorCode)) ? syncUpdateUserCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateUserCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateUserCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateUserCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateUserCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateUserCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateUserCmd.DisplayStatus) + "\t" + syncUpdateUserCmd.EndDateTime.ToString("G") + "\t\"" + ((syncUpdateUserCmd.User.UserDetails.IsPlaceHolderUser) ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.PM_PlaceholderUser) : syncUpdateUserCmd.User.UserDetails.EmailId) + "\"\t\"" + syncUpdateUserCmd.User.UserDetails.LastName + ", " + syncUpdateUserCmd.User.UserDetails.FirstName + "\"\t\t\"" + comment + "\"\t" + ((syncUpdateUserCmd.User.UserDetails.IsOrganizationNameTruncated && syncUpdateUserCmd.WSBErrorCode != "IL_CGL_207") ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_WSNameTruncationComment) : "") + "\t");
                }

                // Delete Users
                foreach (SyncDeleteUserCommand syncDeleteUserCmd in this.deleteUserCommands)
                {
                    // Delete rows still read the user's e-mail and names from the command's User,
                    // so the user object must still be attached after the deletion.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteUserCmd.WSBErrorCode)) ? syncDeleteUserCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteUserCmd.WSBErrorCode);
                    // Delete rows end with an empty Comment cell because the truncation note is
                    // never written for deletions.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteUserCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteUserCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteUserCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteUserCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteUserCmd.DisplayStatus) + "\t" + syncDeleteUserCmd.EndDateTime.ToString("G") + "\t\"" + ((syncDeleteUserCmd.User.UserDetails.IsPlaceHolderUser) ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.PM_PlaceholderUser) : syncDeleteUserCmd.User.UserDetails.EmailId) + "\"\t\"" + syncDeleteUserCmd.User.UserDetails.LastName + ", " + syncDeleteUserCmd.User.UserDetails.FirstName + "\"\t\t\"" + comment + "\"\t\t");
                }

                // Create Groups
                foreach (SyncCreateGroupCommand syncCreateGroupCmd in this.createGroupCommands)
                {
                    // GroupType is concatenated directly, so it appears as its ToString text,
                    // without quotes or escaping, while the group name next to it is escaped and
                    // quoted.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateGroupCmd.WSBErrorCode)) ? syncCreateGroupCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateGroupCmd.WSBErrorCode);
                    // Group rows carry the group type under PrevIndex and the escaped group name
                    // under PrevName.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateGroupCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateGroupCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateGroupCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateGroupCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateGroupCmd.DisplayStatus) + "\t" + syncCreateGroupCmd.EndDateTime.ToString("G") + "\t" + syncCreateGroupCmd.Group.GroupDetails.GroupType + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateGroupCmd.Group.GroupDetails.GroupName) + "\"\t\t\"" + comment + "\"\t\t");
                }
                // Update Groups

                foreach (SyncUpdateGroupCommand syncUpdateGroupCmd in this.updateGroupCommands)
                {
                    // Updated groups use the same cells as created groups: type under PrevIndex
                    // and escaped name under PrevName.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateGroupCmd.WSBErrorCode)) ? syncUpdateGroupCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateGroupCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateGroupCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateGroupCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateGroupCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateGroupCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateGroupCmd.DisplayStatus) + "\t" + syncUpdateGroupCmd.EndDateTime.ToString("G") + "\t" + syncUpdateGroupCmd.Group.GroupDetails.GroupType + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateGroupCmd.Group.GroupDetails.GroupName) + "\"\t\t\"" + comment + "\"\t\t");
                }

                // update tranch group relationship
                foreach (SyncUpdateTrancheGroupRelationshipCommand syncUpdateTrancheCommand in this.updateTranchCommands)
                {
                    // getDisplayName is called on the command's WorkspaceUserGroup for every row,
                    // so each tranche command needs that group set.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateTrancheCommand.WSBErrorCode)) ? syncUpdateTrancheCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateTrancheCommand.WSBErrorCode);
                    // Tranche relationship rows put the display name of the workspace user group
                    // under PrevIndex, one column earlier than the group name in group rows.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateTrancheCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateTrancheCommand.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateTrancheCommand.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateTrancheCommand.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateTrancheCommand.DisplayStatus) + "\t" + syncUpdateTrancheCommand.EndDateTime.ToString("G") + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateTrancheCommand.WorkspaceUserGroup.getDisplayName()) + "\"\t\t\"" + comment + "\"\t\t");
                }
                // Delete Groups
                foreach (SyncDeleteGroupCommand syncDeleteGroupCmd in this.deleteGroupCommands)
                {
                    // Deleted groups still take their type and name from Group.GroupDetails, the
                    // same cells as create and update rows.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteGroupCmd.WSBErrorCode)) ? syncDeleteGroupCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteGroupCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteGroupCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteGroupCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteGroupCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteGroupCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteGroupCmd.DisplayStatus) + "\t" + syncDeleteGroupCmd.EndDateTime.ToString("G") + "\t" + syncDeleteGroupCmd.Group.GroupDetails.GroupType + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteGroupCmd.Group.GroupDetails.GroupName) + "\"\t\t\"" + comment + "\"\t\t");
                }
                // Update Folders
                foreach (SyncUpdateFolderCommand syncUpdateFolderCmd in this.updateFolderCommands)
                {
                    // GetPermissionedGroups is called once per row for the folder. Its result is
                    // quoted but not passed through EscapeCSVCellValue, unlike the index and name
                    // before it.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateFolderCmd.WSBErrorCode)) ? syncUpdateFolderCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateFolderCmd.WSBErrorCode);
                    // Folder and document rows show the new index and name first, then the item's
                    // current index and name, then its permissioned groups, the comment and a last
                    // column.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateFolderCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateFolderCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateFolderCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateFolderCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateFolderCmd.DisplayStatus) + "\t" + syncUpdateFolderCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateFolderCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateFolderCmd.Folder.Name) + "\"\t\"" + GetPermissionedGroups(syncUpdateFolderCmd.Folder) + "\"\t\"" + comment + "\"\t\t");
                }

                // Update folder permissions
                foreach (SyncUpdateFolderPermissionCommand syncUpdFolPermCmd in this.updFolPermCommands)
                {
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdFolPermCmd.WSBErrorCode)) ? syncUpdFolPermCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdFolPermCmd.WSBErrorCode);
                    // Permission rows have no new index or name, so the folder's own index and
                    // name fill both the Index/Name and the PrevIndex/PrevName pairs.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdFolPermCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdFolPermCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdFolPermCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdFolPermCmd.Folder.Name) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdFolPermCmd.DisplayStatus) + "\t" + syncUpdFolPermCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdFolPermCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdFolPermCmd.Folder.Name) + "\"\t\"" + GetPermissionedGroups(syncUpdFolPermCmd.Folder) + "\"\t\"" + comment + "\"\t\t");
                }

                // Update Document
                foreach (SyncUpdateDocumentCommand syncUpdateDocumentCmd in this.updateDocumentCommands)
                {
                    // The PDF flag is read from the Document object when the report is written, so
                    // the cell shows whatever state that object holds at that moment.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateDocumentCmd.WSBErrorCode)) ? syncUpdateDocumentCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateDocumentCmd.WSBErrorCode);
                    // The last column flags a document whose PDF conversion failed. It stays empty
                    // otherwise.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateDocumentCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateDocumentCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateDocumentCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateDocumentCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateDocumentCmd.DisplayStatus) + "\t" + syncUpdateDocumentCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateDocumentCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateDocumentCmd.Document.Name) + "\"\t\"" + GetPermissionedGroups(syncUpdateDocumentCmd.Document) + "\"\t\"" + comment + "\"\t" + (syncUpdateDocumentCmd.Document.IsErrorConvertingToPDF ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PDFConvert_Error) : "") + "\t");
                }

                // Update Document Permission
                foreach (SyncUpdateDocumentPermissionCommand syncUpdDocPermCmd in this.updDocPermCommands)
                {
                    // Document permission rows mirror folder permission rows: the document's own
                    // index and name fill both pairs, followed by its permissioned groups and the
                    // comment.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdDocPermCmd.WSBErrorCode)) ? syncUpdDocPermCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdDocPermCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdDocPermCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdDocPermCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdDocPermCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdDocPermCmd.Document.Name) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdDocPermCmd.DisplayStatus) + "\t" + syncUpdDocPermCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdDocPermCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdDocPermCmd.Document.Name) + "\"\t\"" + GetPermissionedGroups(syncUpdDocPermCmd.Document) + "\"\t\"" + comment + "\"\t\t");
                }

                // Create Folders
                foreach (SyncCreateFolderCommand syncCreateFolderCmd in this.createFolderCommands)
                {
                    // Created folders use the update-folder layout. The new index and name come
                    // from the command, and the current index and name, and the permissioned
                    // groups, from the Folder. The last cell is always empty.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateFolderCmd.WSBErrorCode)) ? syncCreateFolderCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateFolderCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateFolderCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateFolderCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateFolderCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateFolderCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateFolderCmd.DisplayStatus) + "\t" + syncCreateFolderCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateFolderCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateFolderCmd.Folder.Name) + "\"\t\"" + GetPermissionedGroups(syncCreateFolderCmd.Folder) + "\"\t\"" + comment + "\"\t\t");
                }

                //Create Documents
                foreach (SyncCreateDocumentCommand syncCreateDocumentCmd in this.createDocumentCommands)
                {
                    // Created documents are the only rows here whose warning cell can hold two
                    // notes at once. All other document rows carry at most the PDF error.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDocumentCmd.WSBErrorCode)) ? syncCreateDocumentCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDocumentCmd.WSBErrorCode);
                    // A created document can gather two warnings. These are the PDF conversion
                    // error and, in ARC workspaces, the protection warning for documents whose
                    // protection is not supported. They are joined with ";" in one cell, so with
                    // both present the cell reads "<pdf error>;<protection warning>".
                    string warning = (syncCreateDocumentCmd.Document.IsErrorConvertingToPDF ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PDFConvert_Error) : "");

                    // The protection check uses the document's own Workspace, not the job's
                    // Workspace used for the totals. Because of short-circuit evaluation,
                    // IsProtectionNotSupported is called only when that workspace is ARC-enabled.
                    if (syncCreateDocumentCmd.Document.Workspace.ArcEnabled && syncCreateDocumentCmd.Document.IsProtectionNotSupported())
                    {
                        if (String.IsNullOrEmpty(warning))
                            warning = Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Protection_Warning);
                        else
                            warning += ";" + Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_Protection_Warning);
                    }

                    // The warning cell is written without surrounding quotes, unlike the comment
                    // before it, and a trailing tab closes the row.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateDocumentCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateDocumentCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateDocumentCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateDocumentCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateDocumentCmd.DisplayStatus) + "\t" + syncCreateDocumentCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateDocumentCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateDocumentCmd.Document.Name) + "\"\t\"" + GetPermissionedGroups(syncCreateDocumentCmd.Document) + "\"\t\"" + comment + "\"\t" + warning + "\t");

                    // The bulk document upload entry is updated only for documents that carry
                    // InnerData. It receives the same localised status and comment that were
                    // written to the report row.
                    if (!string.IsNullOrEmpty(syncCreateDocumentCmd.Document.InnerData))
                    {
                        // The entry is keyed by InnerData and gets the localised display status,
                        // the document's CurrentID, the escaped new name and the comment. The call
                        // runs after the row is written. If it throws, this row is already in the
                        // writer's buffer, but later rows are never written.
                        context.User.UpdateBulkDocumentUploadReportEntry(syncCreateDocumentCmd.Document.InnerData, Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateDocumentCmd.DisplayStatus), syncCreateDocumentCmd.Document.CurrentID, Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateDocumentCmd.NewItemName), comment);
                    }

                }

                //Copy Documents
                foreach (SyncCopyDocumentCommand syncCopyDocCmd in this.copyDocumentCommands)
                {
                    // Copied documents use the update-document layout with the PDF error in the
                    // last cell. They never carry the protection warning that created documents
                    // can get.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyDocCmd.WSBErrorCode)) ? syncCopyDocCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyDocCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyDocCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyDocCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyDocCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyDocCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyDocCmd.DisplayStatus) + "\t" + syncCopyDocCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyDocCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyDocCmd.Document.Name) + "\"\t\"" + GetPermissionedGroups(syncCopyDocCmd.Document) + "\"\t\"" + comment + "\"\t" + (syncCopyDocCmd.Document.IsErrorConvertingToPDF ? Lanvivio.Common.ILResources.ILResources.GetString(IL_COMMON_CONSTANTS.SyncRpt_PDFConvert_Error) : "") + "\t");

                    // Copied documents update their bulk upload entry under the same InnerData
                    // rule as created documents.
                    if (!string.IsNullOrEmpty(syncCopyDocCmd.Document.InnerData))
                    {
                        // The arguments match the created-document call, taken here from the copy
                        // command and its Document.
                        context.User.UpdateBulkDocumentUploadReportEntry(syncCopyDocCmd.Document.InnerData, Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyDocCmd.DisplayStatus), syncCopyDocCmd.Document.CurrentID, Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyDocCmd.NewItemName), comment);
                    }
                }

                // Copy Q&A Categories
                foreach (SyncCopyQnACategoriesCommand syncCopyQnACategoriesCmd in this.copyQnACategoriesCommands)
                {
                    // Q&A category copies are workspace-level rows that show the encoded name of
                    // the command's workspace under PrevName.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyQnACategoriesCmd.WSBErrorCode)) ? syncCopyQnACategoriesCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyQnACategoriesCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyQnACategoriesCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyQnACategoriesCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyQnACategoriesCmd.DisplayStatus) + "\t" + syncCopyQnACategoriesCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopyQnACategoriesCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");

                }

                //Copy Case Processes
                foreach (SyncCopyCaseProcessesCommand syncCopyCaseProcessesCmd in this.copyCaseProcessesCommands)
                {
                    // Case process copies use the same workspace-row layout, with the empty Index
                    // and Name cells.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyCaseProcessesCmd.WSBErrorCode)) ? syncCopyCaseProcessesCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyCaseProcessesCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyCaseProcessesCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyCaseProcessesCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyCaseProcessesCmd.DisplayStatus) + "\t" + syncCopyCaseProcessesCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopyCaseProcessesCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");

                }

                // Copy BPM Processes Settings Data
                foreach (SyncCopyBPMProcessesCommand syncCopyWorkspaceSettingsDataCmd in this.copyBPMProcessesCommands)
                {
                    // BPM process copies report the command's workspace name in the same position
                    // as the other workspace-level rows.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyWorkspaceSettingsDataCmd.WSBErrorCode)) ? syncCopyWorkspaceSettingsDataCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyWorkspaceSettingsDataCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyWorkspaceSettingsDataCmd.DisplayStatus) + "\t" + syncCopyWorkspaceSettingsDataCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(syncCopyWorkspaceSettingsDataCmd.Workspace.getName()) + "\"\t\t\"" + comment + "\"\t");
                }

                //Copy Naming Rule settings
                foreach (SyncCopyNamingRuleCommand syncCopyNamingRuleCmd in this.copyNamingRuleCommands)
                {
                    // getDisplayName is called on the command's NamingRule, so every command in
                    // this list needs one set.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyNamingRuleCmd.WSBErrorCode)) ? syncCopyNamingRuleCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyNamingRuleCmd.WSBErrorCode);
                    // Naming rule rows escape the rule's display name as a CSV cell instead of
                    // running the workspace-name formula encoding.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyNamingRuleCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyNamingRuleCmd.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyNamingRuleCmd.DisplayStatus) + "\t" + syncCopyNamingRuleCmd.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyNamingRuleCmd.NamingRule.getDisplayName()) + "\"\t\t\"" + comment + "\"\t");
                }

                //Copy BusinessProcess settings
                foreach (SyncCopyBusinessProcessCommand syncCopyBusinessProcessCmd in this.copyBusinessProcessCommands)
                {
                    // TargetWorkspaceId is written without quotes or escaping. ProcessName is
                    // escaped and quoted, and the comment keeps its Details position.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCopyBusinessProcessCmd.WSBErrorCode)) ? syncCopyBusinessProcessCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCopyBusinessProcessCmd.WSBErrorCode);
                    // Business process rows put the target workspace id under PrevIndex and the
                    // process name under PrevName.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyBusinessProcessCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyBusinessProcessCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyBusinessProcessCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyBusinessProcessCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCopyBusinessProcessCmd.DisplayStatus) + "\t" + syncCopyBusinessProcessCmd.EndDateTime.ToString("G") + "\t" + syncCopyBusinessProcessCmd.TargetWorkspaceId + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCopyBusinessProcessCmd.CopyBusinessProcess.ProcessName) + "\"\t\t\"" + comment + "\"\t\t");
                }

                //Move Folders
                foreach (SyncMoveFolderCommand syncMoveFolderCmd in this.moveFolderCommands)
                {
                    // Moved folders show the new index and name first, then the folder's current
                    // index and name from the Folder object.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncMoveFolderCmd.WSBErrorCode)) ? syncMoveFolderCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncMoveFolderCmd.WSBErrorCode);
                    // Move and delete rows leave PermGroups empty, so the comment still lands
                    // under Details.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveFolderCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveFolderCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveFolderCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveFolderCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveFolderCmd.DisplayStatus) + "\t" + syncMoveFolderCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveFolderCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveFolderCmd.Folder.Name) + "\"\t\t\"" + comment + "\"\t\t");
                }

                //Move Docs
                foreach (SyncMoveDocumentCommand syncMoveDocumentCmd in this.moveDocumentCommands)
                {
                    // Moved documents use the folder-move layout, taking the previous pair from
                    // the Document instead of a Folder.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncMoveDocumentCmd.WSBErrorCode)) ? syncMoveDocumentCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncMoveDocumentCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveDocumentCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveDocumentCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveDocumentCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveDocumentCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncMoveDocumentCmd.DisplayStatus) + "\t" + syncMoveDocumentCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveDocumentCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncMoveDocumentCmd.Document.Name) + "\"\t\t\"" + comment + "\"\t\t");
                }

                //Delete Docs
                foreach (SyncDeleteDocumentCommand syncDeleteDocumentCmd in this.deleteDocumentCommands)
                {
                    // Deleted documents still take their index and name from the Document object,
                    // which must therefore be present on the command.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteDocumentCmd.WSBErrorCode)) ? syncDeleteDocumentCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteDocumentCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteDocumentCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteDocumentCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteDocumentCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteDocumentCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteDocumentCmd.DisplayStatus) + "\t" + syncDeleteDocumentCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteDocumentCmd.Document.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteDocumentCmd.Document.Name) + "\"\t\t\"" + comment + "\"\t\t");
                }

                //Delete Folders
                foreach (SyncDeleteFolderCommand syncDeleteFolderCmd in this.deleteFolderCommands)
                {
                    // Deleted folders follow the same layout and read Folder.Indexer and
                    // Folder.Name for the previous pair.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteFolderCmd.WSBErrorCode)) ? syncDeleteFolderCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteFolderCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteFolderCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteFolderCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteFolderCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteFolderCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteFolderCmd.DisplayStatus) + "\t" + syncDeleteFolderCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteFolderCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncDeleteFolderCmd.Folder.Name) + "\"\t\t\"" + comment + "\"\t\t");
                }

                // Update Sort Order
                foreach (SyncUpdateSortOrderCommand syncUpdateSortOrderCmd in this.updateSortOrderCommands)
                {
                    // Sort order rows describe a folder. The new index and name come from the
                    // command and the previous pair from its Folder.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateSortOrderCmd.WSBErrorCode)) ? syncUpdateSortOrderCmd.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateSortOrderCmd.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateSortOrderCmd.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateSortOrderCmd.ItemType) + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateSortOrderCmd.NewItemIndex) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateSortOrderCmd.NewItemName) + "\"\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateSortOrderCmd.DisplayStatus) + "\t" + syncUpdateSortOrderCmd.EndDateTime.ToString("G") + "\t" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateSortOrderCmd.Folder.Indexer.Index) + "\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateSortOrderCmd.Folder.Name) + "\"\t\t\"" + comment + "\"\t\t");
                }

                // Create crmContact
                foreach (SyncCreateCrmContactCommand syncCreateCommand in this.createCrmContactCommands)
                {
                    // The CRM section begins here. From this loop on, every row uses the
                    // workspace-level layout with empty Index and Name cells.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    // CRM, deal, working group, investor, tranche, commentary and organisation
                    // rows use the workspace-row layout. The item's identifying value goes under
                    // PrevName.
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateCommand.CrmContactItem.CrmContactDetails.Email) + "\"\t\t\"" + comment + "\"\t");
                }

                //Update crmContact
                foreach (SyncUpdateCrmContactCommand syncUpdateCommand in this.updateCrmContactCommands)
                {
                    // Contact updates show the contact's escaped e-mail, as the create rows do.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateCommand.CrmContactItem.CrmContactDetails.Email) + "\"\t\t\"" + comment + "\"\t");
                }

                //Create deal
                foreach (SyncCreateDealCommand syncCreateCommand in this.createDealCommands)
                {
                    // Deal rows identify the deal by its escaped DealName from
                    // DealItem.DealDetails.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateCommand.DealItem.DealDetails.DealName) + "\"\t\t\"" + comment + "\"\t");
                }

                //Update deal
                foreach (SyncUpdateDealCommand syncUpdateCommand in this.updateDealCommands)
                {
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateCommand.DealItem.DealDetails.DealName) + "\"\t\t\"" + comment + "\"\t");
                }

                //Create Working Group Member
                foreach (SyncCreateWorkingGroupMemberCommand syncCreateCommand in this.createWorkingGroupMembersCommands)
                {
                    // The working group member id is quoted but not escaped, unlike the text
                    // values in the contact and deal rows.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + syncCreateCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"\t\t\"" + comment + "\"\t");
                }

                //Update Working Group Member
                foreach (SyncUpdateWorkingGroupMemberCommand syncUpdateCommand in this.updateWorkingGroupMembersCommands)
                {
                    // Member updates use the same member-id cell as member creations.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + syncUpdateCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"\t\t\"" + comment + "\"\t");
                }

                //Delete Working Group Member
                foreach (SyncDeleteWorkingGroupMemberCommand syncDeleteCommand in this.deleteWorkingGroupMembersCommands)
                {
                    // Deleted members keep the same member-id cell. Like the other
                    // workspace-layout rows, the row ends after the comment with one trailing tab.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteCommand.WSBErrorCode)) ? syncDeleteCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteCommand.DisplayStatus) + "\t" + syncDeleteCommand.EndDateTime.ToString("G") + "\t\t\"" + syncDeleteCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"\t\t\"" + comment + "\"\t");
                }

                // Create Investor Contact
                foreach (SyncCreateInvestorContactCommand syncCreateInvestorContactCommand in this.createInvestorContactCommands)
                {
                    // Investor contact rows identify the contact by CrmContactId, quoted without
                    // escaping.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateInvestorContactCommand.WSBErrorCode)) ? syncCreateInvestorContactCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateInvestorContactCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateInvestorContactCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateInvestorContactCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateInvestorContactCommand.DisplayStatus) + "\t" + syncCreateInvestorContactCommand.EndDateTime.ToString("G") + "\t\t\"" + syncCreateInvestorContactCommand.InvestorContactItem.CrmContactId + "\"\t\t\"" + comment + "\"\t");
                }

                //Delete Investor Contacts
                foreach (SyncDeleteInvestorContactCommand syncDeleteInvestorContactCommand in this.deleteInvestorContactCommands)
                {
                    // Removed investor contacts are reported with the same CrmContactId cell as
                    // added ones.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteInvestorContactCommand.WSBErrorCode)) ? syncDeleteInvestorContactCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncDeleteInvestorContactCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteInvestorContactCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteInvestorContactCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncDeleteInvestorContactCommand.DisplayStatus) + "\t" + syncDeleteInvestorContactCommand.EndDateTime.ToString("G") + "\t\t\"" + syncDeleteInvestorContactCommand.InvestorContactItem.CrmContactId + "\"\t\t\"" + comment + "\"\t");
                }

                // Create Tranche Detail
                foreach (SyncCreateTrancheDetailCommand syncCreateCommand in this.createTrancheDetailCommands)
                {
                    // The name is reached through TrancheDetailItem.Tranche, so both must be set
                    // on each command.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateCommand.TrancheDetailItem.Tranche.TrancheName) + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Tranche Detail
                foreach (SyncUpdateTrancheDetailCommand syncUpdateCommand in this.updateTrancheDetailCommands)
                {
                    // Tranche detail updates show the same escaped TrancheName as creations.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateCommand.TrancheDetailItem.Tranche.TrancheName) + "\"\t\t\"" + comment + "\"\t");
                }

                // Create Tranche Allocation
                foreach (SyncCreateTrancheAllocationCommand syncCreateCommand in this.createTrancheAllocationCommands)
                {
                    // Allocation rows show the TrancheId of the allocation's Parent, not a value
                    // of the allocation itself.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + syncCreateCommand.TrancheAllocationItem.Parent.TrancheId + "\"\t\t\"" + comment + "\"\t");
                }

                // Update Tranche Allocation
                foreach (SyncUpdateTrancheAllocationCommand syncUpdateCommand in this.updateTrancheAllocationCommands)
                {
                    // Allocation updates read the same parent TrancheId, so several allocations of
                    // one tranche show the same identifier.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + syncUpdateCommand.TrancheAllocationItem.Parent.TrancheId + "\"\t\t\"" + comment + "\"\t");
                }

                //Create Commentary
                foreach (SyncCreateCommentaryCommand syncCreateCommand in this.createCommentaryCommands)
                {
                    // Commentary rows show CommentaryDetails.CommentaryId without escaping. This
                    // method writes no update or delete rows for commentary.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + syncCreateCommand.Commentary.CommentaryDetails.CommentaryId + "\"\t\t\"" + comment + "\"\t");

                }

                //Create Crm Organization
                foreach (SyncCreateCrmOrganizationCommand syncCreateCommand in this.createCrmOrganizationCommands)
                {
                    // Organisation rows show the escaped CrmOrganizationName, and the organisation
                    // lists are the last sections of the table.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode)) ? syncCreateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncCreateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncCreateCommand.DisplayStatus) + "\t" + syncCreateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncCreateCommand.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"\t\t\"" + comment + "\"\t");
                }

                //Update Crm Organization
                foreach (SyncUpdateCrmOrganizationCommand syncUpdateCommand in this.updateCrmOrganizationCommands)
                {
                    // Organisation updates form the final section, so the largest step number in
                    // the file belongs to the last row of this loop when it has any.
                    string comment = string.IsNullOrEmpty(Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode)) ? syncUpdateCommand.ErrorReason : Lanvivio.Common.ILResources.ILResources.GetString(syncUpdateCommand.WSBErrorCode);
                    logfile.WriteLine(i++ + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.CommandType) + "\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.ItemType) + "\t\t\t" + Lanvivio.Common.ILResources.ILResources.GetEnumString(syncUpdateCommand.DisplayStatus) + "\t" + syncUpdateCommand.EndDateTime.ToString("G") + "\t\t\"" + Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(syncUpdateCommand.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"\t\t\"" + comment + "\"\t");
                }

                // Close flushes the writer's buffer to the file and releases it. It is reached
                // only when every section has been written without a throw.
                logfile.Close();
            }
            catch (Exception ex)
            {
                // Any failure while the report is built is logged and passed to the common
                // exception handler instead of being rethrown.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generatesyncreportLogfile ", LogMessageType.Error, LogMessagePriority.Highest);
                // After the log entry, the exception object goes to ILCException.HandleException,
                // and the method then carries on to the return below.
                ILCException.HandleException(ex);
            }
            // The computed file name is returned even when writing failed part way. It stays empty
            // only if the failure came before a name was assigned.
            return logFileName;
        }
    }

}
