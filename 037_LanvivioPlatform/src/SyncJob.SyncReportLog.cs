/*
 * Builds a tab-separated synchronization report for a finished sync job and returns the path it
 * was written to. generateSyncReportLogFile first chooses a file path: a name with no folder in
 * test mode, the user's configured report folder if it exists, or a per-user application data
 * location. It then opens one UTF-32 writer and fills it in order: a header block (update id,
 * workspace, user, alert recipients, counts, sizes, times, completion and error totals), a column
 * header row, and one row per executed command. The rows come from command lists, counters, flags
 * and timestamps that the partial SyncJob class fills during the sync, so the report only reflects
 * a run once those commands have finished. Create-document and copy-document rows are also pushed
 * into the user's bulk upload report, and any exception is logged and handed to
 * ILCException.HandleException.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using System.IO;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using System.Transactions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;



namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {

        /// <summary>
        /// Helper function to generate the log file for importing
        /// </summary>
        /// <returns></returns>
        public string generateSyncReportLogFile()
        {
            // The single writer for the whole report. csvWriter is later set to this same object,
            // so lines written through either name land in one file, in the order the calls are
            // made.
            StreamWriter logStream;
            // Starts empty so that a failure before any path is chosen makes the method return an
            // empty string. A failure after a path is chosen returns that path even though the
            // file may be missing or only partly written.
            string fileName = string.Empty;

            // Every step below, from reading preferences to closing the file, is inside this
            // block. Any exception ends the report at that point and goes to the catch handler.
            try
            {
                // The preferences supply SynchReportPath, which the second branch below uses as
                // the report folder when it is set and exists on disk.
                UserPreferences myUserPreferences = context.User.RetrieveUserOption();

                //Check if we need to make the report path relative
                string UseApplicationPathForPersistence = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");
                // A missing setting comes back null or empty and is left as it is. It never equals
                // "true", so the normal folder or app-data branches are used.
                if (!string.IsNullOrEmpty(UseApplicationPathForPersistence))
                {
                    // Normalizing lets values such as " True " or "TRUE" match the "true" tests
                    // below. In that test mode the file gets no folder and no workspace name, its
                    // timestamp has '/' and ':' removed rather than replaced, and the later path
                    // check is skipped.
                    UseApplicationPathForPersistence = UseApplicationPathForPersistence.Trim().ToLower();
                }

                // To create the name of the report file, we used to concatenate 
                // the GetString("PersistenceManager_SyncReport") string on the front and
                // the GetString("PersistenceManager_UpdateLog") on the back of the workspace name.
                // However, in Arabic and Hebrew cultures (Israel), it is desired to have the 
                // re-ordered so that the workspace name first, then "Synchronization Report",
                // then more stuff on the end. 
                if (UseApplicationPathForPersistence == "true")
                {
                    //only required for testing. 
                    fileName = ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", "").Replace(":", "") + ".csv";
                }
                else if (context != null && myUserPreferences != null && myUserPreferences.General != null
                                     && myUserPreferences.General.SynchReportPath != null
                                     && LongPaths.Directory.Exists(myUserPreferences.General.SynchReportPath))
                {
                    // The configured folder is used only when the preferences chain is non-null
                    // and LongPaths.Directory.Exists confirms the folder. A missing or deleted
                    // folder falls through to the app-data branch instead of failing.
                    fileName = myUserPreferences.General.SynchReportPath;

                    // The folder and file name are joined with a literal backslash. The name is
                    // "<cleaned workspace name> <localized label> - <timestamp>.csv", and the
                    // timestamp is DateTime.Now.ToString() with '/' and ':' replaced by '.',
                    // because those characters are not allowed in file names. For example, a time
                    // shown as "2:07:09 PM" becomes "2.07.09 PM". SpecifyKind leaves the value
                    // unchanged, since DateTime.Now is already Local.
                    fileName = fileName + "\\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName) + " " + ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".csv";

                }
                else
                {
                    // The signed-in user's name is used only to pick the per-user location passed
                    // to GetAppDataPath.
                    string userName = context.User.Name;

                    // Builds the same name pattern as the configured-folder branch but with no
                    // directory part. GetAppDataPath below combines it with the user's location.
                    fileName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName)
                                 + " "
                                 + ILResources.GetString("SyncRpt_UpdateLog")
                                 + " - "
                                 + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".")
                                 + ".csv";
                 
                    // From here on fileName holds a full path, and that path is what the method
                    // returns unless the check below changes it.
                    fileName = PersistenceHelper.PersistenceHelper.GetAppDataPath(userName, fileName);
                }
                //Make sure the report path is valid for Windows products
                if (UseApplicationPathForPersistence != "true")
                {
                    // Runs for both non-test branches. The cleaned workspace name is passed again,
                    // and the returned path replaces fileName, so the writer and the caller both
                    // use the checked path.
                    fileName = CommonUtilities.VerifyFilePathForMSProducts(fileName, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(WorkspaceName));
                }

                // UTF-32 stores every character in four bytes, and the default UTF32Encoding
                // writes a byte-order mark, so a reader that detects it decodes localized labels
                // and names correctly. The timestamp has one-second resolution, so two reports for
                // the same workspace built in the same second get the same name.
                logStream = LongPaths.File.CreateStreamWriter(fileName, false, new UTF32Encoding());

                // Only an alias: no second file or stream is created. The update-count rows below
                // are written through this name and all other rows through logStream.
                StreamWriter csvWriter;

                // Report Name
                csvWriter = logStream;
            

                // First row: the localized update-id label, then the dotted timestamp joined by
                // "-" to PostSynchronizationReportCommons.UpdateIdCounter, then a trailing tab.
                // For example, a time "2.07.09 PM" and a counter of 12 give "...2.07.09 PM-12".
                // The counter is only read here, never changed.
                csvWriter.WriteLine(ILResources.GetString("SyncRpt_UpdID") + "\t" + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "-" + PostSynchronizationReportCommons.UpdateIdCounter + "\t");



                // A separate variable keeps the encoded display name apart from WorkspaceName,
                // which the file name and other code still use raw.
                string localizedWSName;
                // Copies the workspace name before it is encoded for display.
                localizedWSName = WorkspaceName;
                // The header shows the name after EncodeWorkspaceNamesHavingExcelFormula, the same
                // helper the workspace-level detail rows use. The file name instead uses
                // RemoveInvalidCharactersFromWorkspaceName.
                localizedWSName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(localizedWSName);
             
                //Name
                logStream.WriteLine(ILResources.GetString("SyncRpt_WrkspcName") + "\t" + localizedWSName);

                //Id
                logStream.WriteLine(ILResources.GetString("SyncRpt_WrkspcID") + "\t" + WorkspaceID + "\t");

                // User
                logStream.WriteLine(ILResources.GetString("SyncRpt_User") + "\t" + Context.currentContext.User.Name + "\t");

                //Alert to Groups
                if (!string.IsNullOrEmpty(selectedWorkspaceGroup.Value))
                {
                    // An explicitly selected group takes priority: when
                    // selectedWorkspaceGroup.Value is non-empty, the workspace's own alert groups
                    // are not looked up at all.
                    logStream.WriteLine(ILResources.GetString("SyncRpt_AlertTo") + "\t" + selectedWorkspaceGroup.Value + "\t");
                }
                else
                {
                    // Used only when no group was selected, so this lookup is skipped entirely
                    // whenever selectedWorkspaceGroup.Value has text.
                    IWorkspaceUserGroup[] groupsToAlert = this.Workspace.GetGroupsToSendAlert();

                    // A null result and an empty array are handled the same way: both fall through
                    // to the sendAlert check, so neither adds an empty "alert to" row.
                    if (groupsToAlert != null && groupsToAlert.Length > 0)
                    {
                        // Collects the group names as one comma-separated string that becomes the
                        // single value of the alert row.
                        string groupNames = string.Empty;

                        // Every name is followed by a comma, so the loop leaves a trailing comma
                        // that the next step removes. For example, groups "Legal" and "Ops" build
                        // "Legal,Ops," and end up as "Legal,Ops".
                        foreach (IWorkspaceUserGroup group in groupsToAlert)
                            groupNames = groupNames + group.GroupDetails.GroupName + ",";

                        //Remove the trailing comma
                        if (groupNames.Length > 0 && groupNames.EndsWith(","))
                            groupNames = groupNames.Substring(0, groupNames.Length - 1);

                        // One row lists all alert groups in a single cell, with no quoting added
                        // around the joined names.
                        logStream.WriteLine(ILResources.GetString("SyncRpt_AlertTo") + "\t" + groupNames + "\t");
                    }
                    else if (sendAlert)
                    {
                        // Written only when there are no explicit or workspace alert groups but
                        // sendAlert is set. If sendAlert is also false, the report has no alert
                        // row at all.
                        logStream.WriteLine(ILResources.GetString("SyncRpt_DefaultAlertText") + "\t");
                    }
                }


                // The PDF conversion note appears once for the whole job when either image or
                // Office-document conversion was requested, whether or not any document was
                // actually converted.
                if (convertImagesToPDF || convertOfficeDocsToPDF) //Convert to PDF - space
                {

                    // A blank line separates the PDF note from the rows above it.
                    logStream.WriteLine("");
                    // Per-document conversion failures are reported later, in the Comment column
                    // of document rows, not here.
                    logStream.WriteLine(ILResources.GetString("SyncRpt_PDFConvert_Msg") + "\t");

                }
                // This blank line is always written, so the header block and the counts block are
                // always separated, even when no PDF note was written.
                logStream.WriteLine("");

                // Updates

                csvWriter.WriteLine(ILResources.GetString("SyncRpt_Updates") + "\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddedFolders() + " "
                                         + ILResources.GetEnumString(ItemType.Folder) + "\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddedGroups() + " "
                                         + ILResources.GetEnumString(ItemType.Group));
                
                // ArcEnabled changes the middle of the add-count block. Without it, publications
                // and users share one row and attachments get a second row. With it, documents and
                // users share a single row. Code that parses the report must expect three or two
                // add rows accordingly.
                if(!Workspace.ArcEnabled)
                {
                    // Each count row starts with a tab, so its values sit under the "Updates"
                    // label's value column rather than in the label column.
                    csvWriter.WriteLine("\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddedPublications() + " "
                                         + ILResources.GetEnumString(ItemType.Publication) + "\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddUsers() + " "
                                         + ILResources.GetEnumString(ItemType.User));
                    
                    // The attachment count ends with a tab and has no second pair, so this row has
                    // a single value column.
                    csvWriter.WriteLine("\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddedAttachments() + " "
                                         + ILResources.GetEnumString(ItemType.Attachment) + "\t");
                }
                else
                {
                    // In this mode documents replace both publications and attachments, and users
                    // share the row. getTotalNumOfAddUsers is reported in both branches.
                    csvWriter.WriteLine("\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddedDocuments() + " "
                                         + ILResources.GetEnumString(ItemType.Document) + "\t"
                                         + ILResources.GetEnumString(CommandType.Add) + " "
                                         + this.getTotalNumOfAddUsers() + " "
                                         + ILResources.GetEnumString(ItemType.User));
                }
                // Update counts for folders and groups are written in every mode, mirroring the
                // first add row.
                csvWriter.WriteLine("\t"
                                         + ILResources.GetEnumString(CommandType.Update) + " "
                                         + this.getTotalNumOfUpdateFolders() + " "
                                         + ILResources.GetEnumString(ItemType.Folder) + "\t"
                                         + ILResources.GetEnumString(CommandType.Update) + " "
                                         + this.getTotalNumOfUpdatedGroups() + " "
                                         + ILResources.GetEnumString(ItemType.Group));

                // The tranche-group update row needs both the AV-enabled workspace flag and at
                // least one queued tranche relationship command. Otherwise the row is left out and
                // the block is one line shorter.
                if (Workspace.IsAVEnabled && this.updateTranchCommands.Count>0)
                {
                    // Counts updated tranche groups through getTotalNumOfUpdatedTrancheGroups,
                    // while the detail rows further down iterate updateTranchCommands directly.
                    csvWriter.WriteLine("\t"
                                         + ILResources.GetEnumString(CommandType.Update) + " "
                                         + this.getTotalNumOfUpdatedTrancheGroups() + " "
                                         + ILResources.GetEnumString(ItemType.TrancheGroup) + "\t");
                }
                // The same ArcEnabled split as the add block applies to the update counts, so the
                // add and update sections always have matching shapes.
                if (!Workspace.ArcEnabled)
                {
                    // Reports updated publications and users for non-Arc workspaces.
                    csvWriter.WriteLine("\t"
                                        + ILResources.GetEnumString(CommandType.Update) + " "
                                        + this.getTotalNumOfUpdatePublications() + " "
                                        + ILResources.GetEnumString(ItemType.Publication) + "\t"
                                        + ILResources.GetEnumString(CommandType.Update) + " "
                                        + this.getTotalNumOfUpdateUsers() + " "
                                        + ILResources.GetEnumString(ItemType.User));

                    // A one-pair row for updated attachments, ending with a tab like the matching
                    // add row.
                    csvWriter.WriteLine("\t"
                                       + ILResources.GetEnumString(CommandType.Update) + " "
                                       + this.getTotalNumOfUpdateAttachments() + " "
                                       + ILResources.GetEnumString(ItemType.Attachment) + "\t");
                }
                else
                {
                    // In Arc mode, updated documents and users share one row, using the same
                    // getTotalNumOfUpdateUsers count as the non-Arc branch.
                    csvWriter.WriteLine("\t"
                                        + ILResources.GetEnumString(CommandType.Update) + " "
                                        + this.getTotalNumOfUpdateDocuments() + " "
                                        + ILResources.GetEnumString(ItemType.Document) + "\t"
                                        + ILResources.GetEnumString(CommandType.Update) + " "
                                        + this.getTotalNumOfUpdateUsers() + " "
                                        + ILResources.GetEnumString(ItemType.User));

                }

                // UpdateSize is turned into a readable size string by BytesToString rather than
                // written as a raw byte count.
                logStream.WriteLine(ILResources.GetString("SyncRpt_UpdSzie")
                                         + "\t" + CommonUtilities.BytesToString(UpdateSize) + "\t");
                // The largest single item size comes from getLargestItemSize and is formatted the
                // same way as the total size.
                logStream.WriteLine(ILResources.GetString("SyncRpt_Largest")
                                         + "\t" + CommonUtilities.BytesToString(this.getLargestItemSize()) + "\t");

                // Start and end times use the same dotted ToString() form as the file name, not
                // the "G" format used in the detail rows.
                logStream.WriteLine(ILResources.GetString("SyncRpt_UpdBegan")
                                         + "\t" + DateTime.SpecifyKind(startDateTime, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "\t");
                // endDateTime should already mark the end of the run when this method is called,
                // since it is written as is.
                logStream.WriteLine(ILResources.GetString("SyncRpt_UpdEnd")
                                         + "\t" + DateTime.SpecifyKind(endDateTime, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + "\t");
                // The duration is simply end minus start. For example, a start of 10:00:00 and an
                // end of 10:02:30 give a span of 2 minutes 30 seconds, which getTimeSpan then
                // turns into text.
                TimeSpan ts = endDateTime.Subtract(startDateTime);
                // The elapsed-time row shows the getTimeSpan text of the span computed just above.
                logStream.WriteLine(ILResources.GetString("SyncRpt_UpdTime")
                                        + "\t" + this.getTimeSpan(ts) + "\t");

                // Called just before the completed, total and error counters are read, so any
                // values it refreshes appear in the rows below.
                UpdateProgress();

                // Written as "completed of total", for example "48 of 50". The word " of " is a
                // literal and is not taken from the localized resources, unlike the label.
                logStream.WriteLine(ILResources.GetString("SyncRpt_Complete")
                                         + "\t" + totalCommandsCompleted + " of " + totalCommands + "\t");
                // totalErroredOut is written as a plain number next to the localized errors label.
                logStream.WriteLine(ILResources.GetString("SyncRpt_Errors")
                                         + "\t" + totalErroredOut + "\t");

                // A blank line ends the header section before the detail table begins.
                logStream.WriteLine("");


                // The column header row has twelve columns: Step, Action, Type, Index, Name,
                // Status, Date, PrevIndex, PrevName, PermGroups, Details, Comment. Each detail row
                // below places its values by counting tabs, so any added or removed column here
                // must be matched in every row format.
                logStream.WriteLine(ILResources.GetString("SyncRpt_Step") + "\t"
                                         + ILResources.GetString("SyncRpt_Action") + "\t"
                                         + ILResources.GetString("SyncRpt_Type") + "\t"
                                         + ILResources.GetString("SyncRpt_Index") + "\t"
                                         + ILResources.GetString("SyncRpt_Name") + "\t"
                                         + ILResources.GetString("SyncRpt_Status") + "\t"
                                         + ILResources.GetString("SyncRpt_Date") + "\t"
                                         + ILResources.GetString("SyncRpt_PrevIndex") + "\t"
                                         + ILResources.GetString("SyncRpt_PrevName") + "\t"
                                         + ILResources.GetString("SyncRpt_PermGroups") + "\t"
                                         + ILResources.GetString("SyncRpt_Details") + "\t"
                                         + ILResources.GetString("SyncRpt_Comment") + "\t");

                // write detail one line each for CreateWorkspace and UpdateWorkspace
                int stepNum = 1;
                // stepNum starts at 1 and is post-incremented once per row across all the loops,
                // so steps are numbered in one run in the fixed loop order. For example, one
                // create-workspace and one update-workspace command take steps 1 and 2, and the
                // first user row is step 3. Reordering the loops renumbers the steps.
                foreach (SyncCreateWorkspaceCommand createWorkspaceCommand in createWorkspaceCommands)
                {
                    // The error text rule used by every loop: if the localized string for
                    // WSBErrorCode is null or empty (no resource for that code, or no code), the
                    // raw ErrorReason is shown instead. GetString is called twice for the same
                    // code.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createWorkspaceCommand.WSBErrorCode)) ? createWorkspaceCommand.ErrorReason : ILResources.GetString(createWorkspaceCommand.WSBErrorCode);
                    // Workspace-level layout: the three tabs after Type leave Index and Name
                    // empty, so Status lands in column 6 and Date in column 7. The encoded
                    // workspace name sits in PrevName (column 9) and the error text in Details
                    // (column 11). DisplayStatus is passed directly, without the SyncCommandStatus
                    // cast used by item rows.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createWorkspaceCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createWorkspaceCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createWorkspaceCommand.DisplayStatus) + "\t"
                                        + createWorkspaceCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(createWorkspaceCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Update-workspace commands follow the create-workspace rows and continue the same
                // step numbering.
                foreach (SyncUpdateWorkspaceCommand updateWorkspaceCommand in updateWorkspaceCommands)
                {
                    // Localized error text comes first, with ErrorReason as the fallback.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateWorkspaceCommand.WSBErrorCode)) ? updateWorkspaceCommand.ErrorReason : ILResources.GetString(updateWorkspaceCommand.WSBErrorCode);
                    // Same workspace-level column layout as the create rows, with the encoded
                    // workspace name in PrevName.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateWorkspaceCommand.DisplayStatus) + "\t"
                                        + updateWorkspaceCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(updateWorkspaceCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // copy workspace settings data commands
                foreach (SyncCopyWorkspaceSettingsDataCommand copyWorkspaceSettingsDataCommand in this.copyWorkspaceSettingsDataCommands)
                {
                    // Error text is chosen by the shared rule: localized code if available,
                    // otherwise ErrorReason.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyWorkspaceSettingsDataCommand.WSBErrorCode)) ? copyWorkspaceSettingsDataCommand.ErrorReason : ILResources.GetString(copyWorkspaceSettingsDataCommand.WSBErrorCode);
                    // Copied workspace settings use the workspace-level layout and show the
                    // command's own Workspace name, not the job's WorkspaceName.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyWorkspaceSettingsDataCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyWorkspaceSettingsDataCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyWorkspaceSettingsDataCommand.DisplayStatus) + "\t"
                                        + copyWorkspaceSettingsDataCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyWorkspaceSettingsDataCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                //copy splash settings command
                foreach (SyncCopySplashSettingsCommand copySplashSettingsCommand in this.copySplashSettingsCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copySplashSettingsCommand.WSBErrorCode)) ? copySplashSettingsCommand.ErrorReason : ILResources.GetString(copySplashSettingsCommand.WSBErrorCode);
                    // Splash-settings copies are reported with the workspace-level layout, one row
                    // per command.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copySplashSettingsCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copySplashSettingsCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copySplashSettingsCommand.DisplayStatus) + "\t"
                                        + copySplashSettingsCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copySplashSettingsCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Footer-settings copies come next. This loop has no preceding label, but its rows
                // are numbered in sequence like the others.
                foreach (SyncCopyFooterSettingsCommand copyFooterSettingsCommand in this.copyFooterSettingsCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyFooterSettingsCommand.WSBErrorCode)) ? copyFooterSettingsCommand.ErrorReason : ILResources.GetString(copyFooterSettingsCommand.WSBErrorCode);
                    // Same workspace-level layout, with the footer command's workspace name in
                    // column 9.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyFooterSettingsCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyFooterSettingsCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyFooterSettingsCommand.DisplayStatus) + "\t"
                                        + copyFooterSettingsCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyFooterSettingsCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                //copy custom field definition command
                foreach (SyncCopyCustomFieldDefinitionCommand copyCustomFieldDefCommand in this.copyCustomFieldDefCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyCustomFieldDefCommand.WSBErrorCode)) ? copyCustomFieldDefCommand.ErrorReason : ILResources.GetString(copyCustomFieldDefCommand.WSBErrorCode);
                    // Custom field definition copies are listed by workspace name only. The
                    // individual field definitions are not named in the row.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyCustomFieldDefCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyCustomFieldDefCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyCustomFieldDefCommand.DisplayStatus) + "\t"
                                        + copyCustomFieldDefCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyCustomFieldDefCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }//copy custom field definition command

                //update custom field value commands
                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand updatecustomFieldsValueCommand in this.updateWorkspaceCustomFieldsValueCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updatecustomFieldsValueCommand.WSBErrorCode)) ? updatecustomFieldsValueCommand.ErrorReason : ILResources.GetString(updatecustomFieldsValueCommand.WSBErrorCode);
                    // Custom field value updates are also one row per command, showing only the
                    // workspace name.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updatecustomFieldsValueCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updatecustomFieldsValueCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updatecustomFieldsValueCommand.DisplayStatus) + "\t"
                                        + updatecustomFieldsValueCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(updatecustomFieldsValueCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }//update custom field value commands

                // update workspace data commands
                foreach (SyncUpdateWorkspaceDataCommand updateWorkspaceDataCommand in this.updateWorkspaceDataCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateWorkspaceDataCommand.WSBErrorCode)) ? updateWorkspaceDataCommand.ErrorReason : ILResources.GetString(updateWorkspaceDataCommand.WSBErrorCode);
                    // Workspace data updates use the workspace-level layout.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceDataCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceDataCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateWorkspaceDataCommand.DisplayStatus) + "\t"
                                        + updateWorkspaceDataCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(updateWorkspaceDataCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // update workspace settings data commands
                foreach (SyncUpdateWorkspaceSettingsDataCommand updateWorkspaceSettingsDataCommand in this.updateWorkspaceSettingsDataCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateWorkspaceSettingsDataCommand.WSBErrorCode)) ? updateWorkspaceSettingsDataCommand.ErrorReason : ILResources.GetString(updateWorkspaceSettingsDataCommand.WSBErrorCode);
                    // This is the last workspace-level group before the item rows, which switch to
                    // a different column layout.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceSettingsDataCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateWorkspaceSettingsDataCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateWorkspaceSettingsDataCommand.DisplayStatus) + "\t"
                                        + updateWorkspaceSettingsDataCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(updateWorkspaceSettingsDataCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // write detail one line each CreateUserCommand
                foreach (SyncCreateUserCommand createUserCommand in createUserCommands)
                {
                    // Error text is chosen by the shared rule; it is computed before the row so it
                    // can be quoted into the Details column.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createUserCommand.WSBErrorCode)) ? createUserCommand.ErrorReason : ILResources.GetString(createUserCommand.WSBErrorCode);

                    // User layout: NewItemIndex and NewItemName fill Index and Name; PrevIndex
                    // holds the email, or the localized placeholder label for placeholder users;
                    // PrevName holds "LastName, FirstName" in quotes; PermGroups is empty; the
                    // error goes in Details. The Comment column gets the truncation note only when
                    // IsOrganizationNameTruncated is true and WSBErrorCode is not "IL_CGL_207".
                    logStream.WriteLine(stepNum++ + "\t"
                                         + ILResources.GetEnumString(createUserCommand.CommandType) + "\t"
                                         + ILResources.GetEnumString(createUserCommand.ItemType) + "\t"
                                         + CommonUtilities.EscapeCSVCellValue(createUserCommand.NewItemIndex) + "\t"
                                         + "\"" + CommonUtilities.EscapeCSVCellValue(createUserCommand.NewItemName) + "\"" + "\t"
                                         + ILResources.GetEnumString((SyncCommandStatus)createUserCommand.DisplayStatus) + "\t"
                                         + createUserCommand.EndDateTime.ToString("G") + "\t"
                                         + "\"" + (createUserCommand.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : createUserCommand.User.UserDetails.EmailId) + "\"" + "\t"
                                         + "\"" + createUserCommand.User.UserDetails.LastName + ", " + createUserCommand.User.UserDetails.FirstName + "\"" + "\t\t"
                                         + "\"" + errMsg + "\"" + "\t"
                                         + (createUserCommand.User.UserDetails.IsOrganizationNameTruncated && createUserCommand.WSBErrorCode != "IL_CGL_207" ? ILResources.GetString("SyncRpt_WSNameTruncationComment") : "") + "\t");
                }
                // write detail one line each UpdateUserCommand
                foreach (SyncUpdateUserCommand updateUserCommand in updateUserCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateUserCommand.WSBErrorCode)) ? updateUserCommand.ErrorReason : ILResources.GetString(updateUserCommand.WSBErrorCode);

                    // Same user layout and truncation-note condition as the create-user rows, so
                    // updated users line up in the same columns.
                    logStream.WriteLine(stepNum++ + "\t"
                                         + ILResources.GetEnumString(updateUserCommand.CommandType) + "\t"
                                         + ILResources.GetEnumString(updateUserCommand.ItemType) + "\t"
                                         + CommonUtilities.EscapeCSVCellValue(updateUserCommand.NewItemIndex) + "\t"
                                         + "\"" + CommonUtilities.EscapeCSVCellValue(updateUserCommand.NewItemName) + "\"" + "\t"
                                         + ILResources.GetEnumString((SyncCommandStatus)updateUserCommand.DisplayStatus) + "\t"
                                         + updateUserCommand.EndDateTime.ToString("G") + "\t"
                                         + "\"" + (updateUserCommand.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : updateUserCommand.User.UserDetails.EmailId) + "\"" + "\t"
                                         + "\"" + updateUserCommand.User.UserDetails.LastName + ", " + updateUserCommand.User.UserDetails.FirstName + "\"" + "\t\t"
                                         + "\"" + errMsg + "\"" + "\t"
                                         + (updateUserCommand.User.UserDetails.IsOrganizationNameTruncated && updateUserCommand.WSBErrorCode != "IL_CGL_207" ? ILResources.GetString("SyncRpt_WSNameTruncationComment") : "") + "\t");
                }

                //write detail one like for DeleteUserCommand
                foreach (SyncDeleteUserCommand deleteUserCommand in deleteUserCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteUserCommand.WSBErrorCode)) ? deleteUserCommand.ErrorReason : ILResources.GetString(deleteUserCommand.WSBErrorCode);

                    // Deleted users use the user layout but end with two tabs after the error, so
                    // the Comment column is always empty. No truncation note is written for
                    // deletions.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteUserCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteUserCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteUserCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteUserCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)deleteUserCommand.DisplayStatus) + "\t"
                                        + deleteUserCommand.EndDateTime.ToString("G") + "\t"
                                        + "\"" + (deleteUserCommand.User.UserDetails.IsPlaceHolderUser ? ILResources.GetString("PM_PlaceholderUser") : deleteUserCommand.User.UserDetails.EmailId) + "\"" + "\t"
                                        + "\"" + deleteUserCommand.User.UserDetails.LastName + ", " + deleteUserCommand.User.UserDetails.FirstName + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for CreateGroupCommand
                foreach (SyncCreateGroupCommand createGroupCommand in createGroupCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createGroupCommand.WSBErrorCode)) ? createGroupCommand.ErrorReason : ILResources.GetString(createGroupCommand.WSBErrorCode);

                    // Group layout: PrevIndex holds GroupType written unquoted, PrevName holds the
                    // escaped group name in quotes, PermGroups is empty, and the error goes in
                    // Details.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createGroupCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createGroupCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(createGroupCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createGroupCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)createGroupCommand.DisplayStatus) + "\t"
                                        + createGroupCommand.EndDateTime.ToString("G") + "\t"
                                        + createGroupCommand.Group.GroupDetails.GroupType + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createGroupCommand.Group.GroupDetails.GroupName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for UpdateGroupCommand
                foreach (SyncUpdateGroupCommand updateGroupCommand in updateGroupCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateGroupCommand.WSBErrorCode)) ? updateGroupCommand.ErrorReason : ILResources.GetString(updateGroupCommand.WSBErrorCode);

                    // Updated groups use the same group layout as created groups.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateGroupCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateGroupCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateGroupCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateGroupCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateGroupCommand.DisplayStatus) + "\t"
                                        + updateGroupCommand.EndDateTime.ToString("G") + "\t"
                                        + updateGroupCommand.Group.GroupDetails.GroupType + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateGroupCommand.Group.GroupDetails.GroupName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                  // write detail for UpdateTrancheGroupRelationshipCommand
                foreach (SyncUpdateTrancheGroupRelationshipCommand updateTrancheGroupRelationshipCommand in this.updateTranchCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateTrancheGroupRelationshipCommand.WSBErrorCode)) ? updateTrancheGroupRelationshipCommand.ErrorReason : ILResources.GetString(updateTrancheGroupRelationshipCommand.WSBErrorCode);

                    // Tranche relationship rows put the escaped display name of the command's
                    // WorkspaceUserGroup right after Date, followed by the quoted error text.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateTrancheGroupRelationshipCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateTrancheGroupRelationshipCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateTrancheGroupRelationshipCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateTrancheGroupRelationshipCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateTrancheGroupRelationshipCommand.DisplayStatus) + "\t"
                                        + updateTrancheGroupRelationshipCommand.EndDateTime.ToString("G") + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateTrancheGroupRelationshipCommand.WorkspaceUserGroup.getDisplayName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for DeleteGroupCommand
                foreach (SyncDeleteGroupCommand deleteGroupCommand in deleteGroupCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteGroupCommand.WSBErrorCode)) ? deleteGroupCommand.ErrorReason : ILResources.GetString(deleteGroupCommand.WSBErrorCode);

                    // Deleted groups follow the group layout, so their type and name are still
                    // shown after deletion.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteGroupCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteGroupCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteGroupCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteGroupCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)deleteGroupCommand.DisplayStatus) + "\t"
                                        + deleteGroupCommand.EndDateTime.ToString("G") + "\t"
                                        + deleteGroupCommand.Group.GroupDetails.GroupType + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteGroupCommand.Group.GroupDetails.GroupName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one line each for UpdateFolderCommand
                foreach (SyncUpdateFolderCommand updateFolderCommand in this.updateFolderCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateFolderCommand.WSBErrorCode)) ? updateFolderCommand.ErrorReason : ILResources.GetString(updateFolderCommand.WSBErrorCode);

                    // Folder layout: NewItemIndex and NewItemName, then the folder's own
                    // Indexer.Index and Name in PrevIndex and PrevName, then the result of
                    // GetPermissionedGroups for the folder in quotes in PermGroups, and the error
                    // in Details. Comment is left empty.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateFolderCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateFolderCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateFolderCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateFolderCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateFolderCommand.DisplayStatus) + "\t"
                                        + updateFolderCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateFolderCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateFolderCommand.Folder.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(updateFolderCommand.Folder) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one like for UpdateFolderPermissionCommand
                foreach (SyncUpdateFolderPermissionCommand updateFolderPermissionCommand in this.updFolPermCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateFolderPermissionCommand.WSBErrorCode)) ? updateFolderPermissionCommand.ErrorReason : ILResources.GetString(updateFolderPermissionCommand.WSBErrorCode);

                    // Permission-only updates have no NewItem values, so the folder's own index
                    // and name fill both the Index/Name and PrevIndex/PrevName pairs. PermGroups
                    // shows the folder's permissioned groups.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateFolderPermissionCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateFolderPermissionCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateFolderPermissionCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateFolderPermissionCommand.Folder.Name) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateFolderPermissionCommand.DisplayStatus) + "\t"
                                        + updateFolderPermissionCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateFolderPermissionCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateFolderPermissionCommand.Folder.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(updateFolderPermissionCommand.Folder) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one like for UpdateDocumentCommand
                foreach (SyncUpdateDocumentCommand updateDocumentCommand in updateDocumentCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateDocumentCommand.WSBErrorCode)) ? updateDocumentCommand.ErrorReason : ILResources.GetString(updateDocumentCommand.WSBErrorCode);

                    // Document layout matches the folder layout, plus a Comment cell holding the
                    // localized PDF conversion error when the document's IsErrorConvertingToPDF is
                    // set, and empty otherwise.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateDocumentCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateDocumentCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateDocumentCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateDocumentCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateDocumentCommand.DisplayStatus) + "\t"
                                        + updateDocumentCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateDocumentCommand.Document.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateDocumentCommand.Document.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(updateDocumentCommand.Document) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t"
                                        + (updateDocumentCommand.Document.IsErrorConvertingToPDF ? ILResources.GetString("SyncRpt_PDFConvert_Error") : "") + "\t");
                }

                // write detail one like for UpdateDocumentPermissionCommand
                foreach (SyncUpdateDocumentPermissionCommand updateDocumentPermissionCommand in updDocPermCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateDocumentPermissionCommand.WSBErrorCode)) ? updateDocumentPermissionCommand.ErrorReason : ILResources.GetString(updateDocumentPermissionCommand.WSBErrorCode);

                    // As with folder permissions, the document's own index and name appear twice
                    // because a permission change carries no new index or name.
                    logStream.WriteLine(stepNum++ + "\t"
                                       + ILResources.GetEnumString(updateDocumentPermissionCommand.CommandType) + "\t"
                                       + ILResources.GetEnumString(updateDocumentPermissionCommand.ItemType) + "\t"
                                       + CommonUtilities.EscapeCSVCellValue(updateDocumentPermissionCommand.Document.Indexer.Index) + "\t"
                                       + "\"" + CommonUtilities.EscapeCSVCellValue(updateDocumentPermissionCommand.Document.Name) + "\"" + "\t"
                                       + ILResources.GetEnumString((SyncCommandStatus)updateDocumentPermissionCommand.DisplayStatus) + "\t"
                                       + updateDocumentPermissionCommand.EndDateTime.ToString("G") + "\t"
                                       + CommonUtilities.EscapeCSVCellValue(updateDocumentPermissionCommand.Document.Indexer.Index) + "\t"
                                       + "\"" + CommonUtilities.EscapeCSVCellValue(updateDocumentPermissionCommand.Document.Name) + "\"" + "\t"
                                       + "\"" + GetPermissionedGroups(updateDocumentPermissionCommand.Document) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for CreateFolderCommand
                foreach (SyncCreateFolderCommand createFolderCommand in createFolderCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createFolderCommand.WSBErrorCode)) ? createFolderCommand.ErrorReason : ILResources.GetString(createFolderCommand.WSBErrorCode);
                    
                    // Created folders use the folder layout with an empty Comment column.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createFolderCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createFolderCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(createFolderCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createFolderCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)createFolderCommand.DisplayStatus) + "\t"
                                        + createFolderCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(createFolderCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createFolderCommand.Folder.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(createFolderCommand.Folder) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for CreateDocumentCommand
                foreach (SyncCreateDocumentCommand createDocumentCommand in createDocumentCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createDocumentCommand.WSBErrorCode)) ? createDocumentCommand.ErrorReason : ILResources.GetString(createDocumentCommand.WSBErrorCode);
                    // The Comment value starts as the PDF conversion error or empty. A protection
                    // warning may be appended below.
                    String warningMsg = createDocumentCommand.Document.IsErrorConvertingToPDF ? ILResources.GetString("SyncRpt_PDFConvert_Error") : "";
                    
                    // The protection warning applies only when the document's own workspace is
                    // ArcEnabled and the document reports that protection is not supported.
                    if (createDocumentCommand.Document.Workspace.ArcEnabled && createDocumentCommand.Document.IsProtectionNotSupported())
                    {
                        // With no PDF error, the warning becomes the whole comment.
                        if (string.IsNullOrEmpty(warningMsg))
                        {
                            warningMsg = ILResources.GetString("SyncRpt_Protection_Warning");
                        }
                        else
                        {
                            // With both conditions, the texts are joined by ";" in one cell,
                            // giving "<PDF error text>;<protection warning text>".
                            warningMsg = warningMsg + ";" + ILResources.GetString("SyncRpt_Protection_Warning");
                        }
                    }

                    // Document layout, with the combined warning written into the Comment column
                    // without quotes.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createDocumentCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createDocumentCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(createDocumentCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createDocumentCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)createDocumentCommand.DisplayStatus) + "\t"
                                        + createDocumentCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(createDocumentCommand.Document.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createDocumentCommand.Document.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(createDocumentCommand.Document) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t"
                                        + warningMsg + "\t");

                    // Only documents carrying InnerData also update a bulk-upload report entry.
                    // For others, the report row is the only record.
                    if (!string.IsNullOrEmpty(createDocumentCommand.Document.InnerData))
                    {
                        // Passes the InnerData, the localized status, the document's CurrentID,
                        // the escaped new name and the same error text written in the row. Because
                        // this runs inside the report loop, an exception here goes to the catch
                        // handler and no further rows are written.
                        context.User.UpdateBulkDocumentUploadReportEntry(
                            createDocumentCommand.Document.InnerData,
                            ILResources.GetEnumString((SyncCommandStatus)createDocumentCommand.DisplayStatus),
                            createDocumentCommand.Document.CurrentID,
                            CommonUtilities.EscapeCSVCellValue(createDocumentCommand.NewItemName),
                            errMsg);
                    }

                }
                // write detail one like for CopyDocumentCommand
                foreach (SyncCopyDocumentCommand copyDocumentCommand in copyDocumentCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyDocumentCommand.WSBErrorCode)) ? copyDocumentCommand.ErrorReason : ILResources.GetString(copyDocumentCommand.WSBErrorCode);

                    // Copied documents use the document layout with only the PDF conversion error
                    // in Comment. The protection warning check is not applied to copies.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyDocumentCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyDocumentCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(copyDocumentCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(copyDocumentCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)copyDocumentCommand.DisplayStatus) + "\t"
                                        + copyDocumentCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(copyDocumentCommand.Document.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(copyDocumentCommand.Document.Name) + "\"" + "\t"
                                        + "\"" + GetPermissionedGroups(copyDocumentCommand.Document) + "\"" + "\t"
                                        + "\"" + errMsg + "\"" + "\t"
                                        + (copyDocumentCommand.Document.IsErrorConvertingToPDF ? ILResources.GetString("SyncRpt_PDFConvert_Error") : "") + "\t");

                    // Like created documents, copies with InnerData update the bulk-upload report
                    // entry.
                    if (!string.IsNullOrEmpty(copyDocumentCommand.Document.InnerData))
                    {
                        // The arguments match the created-document call, so both kinds of upload
                        // report entries get the same fields.
                        context.User.UpdateBulkDocumentUploadReportEntry(
                            copyDocumentCommand.Document.InnerData,
                            ILResources.GetEnumString((SyncCommandStatus)copyDocumentCommand.DisplayStatus),
                            copyDocumentCommand.Document.CurrentID,
                            CommonUtilities.EscapeCSVCellValue(copyDocumentCommand.NewItemName),
                            errMsg);
                    }
                }
                // write detail one like for CopyQnACategoriesCommand
                foreach (SyncCopyQnACategoriesCommand copyQnACategoriesCommand in copyQnACategoriesCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyQnACategoriesCommand.WSBErrorCode)) ? copyQnACategoriesCommand.ErrorReason : ILResources.GetString(copyQnACategoriesCommand.WSBErrorCode);

                    // Q&A category copies go back to the workspace-level layout, identified only
                    // by the encoded workspace name.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyQnACategoriesCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyQnACategoriesCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyQnACategoriesCommand.DisplayStatus) + "\t"
                                        + copyQnACategoriesCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyQnACategoriesCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                // write detail one like for CopyCaseProcessesCommand

                foreach (SyncCopyCaseProcessesCommand copyCaseProcessesCommand in copyCaseProcessesCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyCaseProcessesCommand.WSBErrorCode)) ? copyCaseProcessesCommand.ErrorReason : ILResources.GetString(copyCaseProcessesCommand.WSBErrorCode);

                    // Case process copies use the workspace-level layout.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyCaseProcessesCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyCaseProcessesCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyCaseProcessesCommand.DisplayStatus) + "\t"
                                        + copyCaseProcessesCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyCaseProcessesCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // write detail one like for CopyBPMProcessesCommand
                foreach (SyncCopyBPMProcessesCommand copyBPMProcessesCommand in copyBPMProcessesCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyBPMProcessesCommand.WSBErrorCode)) ? copyBPMProcessesCommand.ErrorReason : ILResources.GetString(copyBPMProcessesCommand.WSBErrorCode);

                    // BPM process copies use the workspace-level layout as well.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyBPMProcessesCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyBPMProcessesCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyBPMProcessesCommand.DisplayStatus) + "\t"
                                        + copyBPMProcessesCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(copyBPMProcessesCommand.Workspace.getName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                // write detail one line each for CopyNamingRuleCommand
                foreach (SyncCopyNamingRuleCommand copyNamingRuleCommand in this.copyNamingRuleCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyNamingRuleCommand.WSBErrorCode)) ? copyNamingRuleCommand.ErrorReason : ILResources.GetString(copyNamingRuleCommand.WSBErrorCode);
                    // Naming rules use the workspace-level column positions, but PrevName holds
                    // the rule's escaped display name instead of a workspace name.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyNamingRuleCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyNamingRuleCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(copyNamingRuleCommand.DisplayStatus) + "\t"
                                        + copyNamingRuleCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(copyNamingRuleCommand.NamingRule.getDisplayName()) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                // write detail one line each for CopyBusinessProcessCommand
                foreach (SyncCopyBusinessProcessCommand copyBusinessProcessCommand in this.copyBusinessProcessCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(copyBusinessProcessCommand.WSBErrorCode)) ? copyBusinessProcessCommand.ErrorReason : ILResources.GetString(copyBusinessProcessCommand.WSBErrorCode);
                    // Business process copies use item columns for NewItemIndex and NewItemName,
                    // then TargetWorkspaceId unquoted in PrevIndex and the escaped process name in
                    // PrevName. PermGroups is empty and the error goes in Details.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(copyBusinessProcessCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(copyBusinessProcessCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(copyBusinessProcessCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(copyBusinessProcessCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)copyBusinessProcessCommand.DisplayStatus) + "\t"
                                        + copyBusinessProcessCommand.EndDateTime.ToString("G") + "\t"
                                        + copyBusinessProcessCommand.TargetWorkspaceId + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(copyBusinessProcessCommand.CopyBusinessProcess.ProcessName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one like for MoveFolderCommand
                foreach (SyncMoveFolderCommand moveFolderCommand in moveFolderCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(moveFolderCommand.WSBErrorCode)) ? moveFolderCommand.ErrorReason : ILResources.GetString(moveFolderCommand.WSBErrorCode);

                    // Moved folders show the new index and name, then the folder's own index and
                    // name. PermGroups is left empty because no permissioned groups are computed
                    // for moves.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(moveFolderCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(moveFolderCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(moveFolderCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(moveFolderCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)moveFolderCommand.DisplayStatus) + "\t"
                                        + moveFolderCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(moveFolderCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(moveFolderCommand.Folder.Name) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for MoveDocumentCommand
                foreach (SyncMoveDocumentCommand moveDocumentCommand in moveDocumentCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(moveDocumentCommand.WSBErrorCode)) ? moveDocumentCommand.ErrorReason : ILResources.GetString(moveDocumentCommand.WSBErrorCode);

                    // Moved documents mirror the moved-folder layout, using the document's indexer
                    // and name.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(moveDocumentCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(moveDocumentCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(moveDocumentCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(moveDocumentCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)moveDocumentCommand.DisplayStatus) + "\t"
                                        + moveDocumentCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(moveDocumentCommand.Document.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(moveDocumentCommand.Document.Name) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one like for DeleteDocumentCommand
                foreach (SyncDeleteDocumentCommand deleteDocumentCommand in deleteDocumentCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteDocumentCommand.WSBErrorCode)) ? deleteDocumentCommand.ErrorReason : ILResources.GetString(deleteDocumentCommand.WSBErrorCode);

                    // Deleted documents still report the document's index and name, read from the
                    // command's Document object.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteDocumentCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteDocumentCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteDocumentCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteDocumentCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)deleteDocumentCommand.DisplayStatus) + "\t"
                                        + deleteDocumentCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteDocumentCommand.Document.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteDocumentCommand.Document.Name) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for DeleteFolderCommand
                foreach (SyncDeleteFolderCommand deleteFolderCommand in deleteFolderCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteFolderCommand.WSBErrorCode)) ? deleteFolderCommand.ErrorReason : ILResources.GetString(deleteFolderCommand.WSBErrorCode);

                    // Deleted folders use the same layout as deleted documents.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteFolderCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteFolderCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteFolderCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteFolderCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)deleteFolderCommand.DisplayStatus) + "\t"
                                        + deleteFolderCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(deleteFolderCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(deleteFolderCommand.Folder.Name) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }
                // write detail one like for UpdateSortOrderCommand
                foreach (SyncUpdateSortOrderCommand updateSortOrderCommand in updateSortOrderCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateSortOrderCommand.WSBErrorCode)) ? updateSortOrderCommand.ErrorReason : ILResources.GetString(updateSortOrderCommand.WSBErrorCode);

                    // Sort order changes are reported against the folder whose order changed,
                    // using its index and name in PrevIndex and PrevName.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateSortOrderCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateSortOrderCommand.ItemType) + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateSortOrderCommand.NewItemIndex) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateSortOrderCommand.NewItemName) + "\"" + "\t"
                                        + ILResources.GetEnumString((SyncCommandStatus)updateSortOrderCommand.DisplayStatus) + "\t"
                                        + updateSortOrderCommand.EndDateTime.ToString("G") + "\t"
                                        + CommonUtilities.EscapeCSVCellValue(updateSortOrderCommand.Folder.Indexer.Index) + "\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateSortOrderCommand.Folder.Name) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t\t");
                }

                // write detail one like for CreateCrmContactCommand
                foreach (SyncCreateCrmContactCommand createCrmContactCommand in createCrmContactCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createCrmContactCommand.WSBErrorCode)) ? createCrmContactCommand.ErrorReason : ILResources.GetString(createCrmContactCommand.WSBErrorCode);

                    // CRM contact rows use the workspace-level positions, with the contact's
                    // escaped email in PrevName.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createCrmContactCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createCrmContactCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createCrmContactCommand.DisplayStatus) + "\t"
                                        + createCrmContactCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createCrmContactCommand.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t\t"                                       
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // write detail one like for UpdateCrmContactCommand
                foreach (SyncUpdateCrmContactCommand updateCrmContactCommand in updateCrmContactCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateCrmContactCommand.WSBErrorCode)) ? updateCrmContactCommand.ErrorReason : ILResources.GetString(updateCrmContactCommand.WSBErrorCode);

                    // Updated contacts use the same email-based layout as created ones.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateCrmContactCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateCrmContactCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateCrmContactCommand.DisplayStatus) + "\t"
                                        + updateCrmContactCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateCrmContactCommand.CrmContactItem.CrmContactDetails.Email) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // write detail one like for CreateDealCommand
                foreach (SyncCreateDealCommand createDealCommand in createDealCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createDealCommand.WSBErrorCode)) ? createDealCommand.ErrorReason : ILResources.GetString(createDealCommand.WSBErrorCode);

                    // Deal rows identify the deal by its escaped DealName in PrevName.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createDealCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createDealCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createDealCommand.DisplayStatus) + "\t"
                                        + createDealCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createDealCommand.DealItem.DealDetails.DealName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // write detail one like for UpdateDealCommand
                foreach (SyncUpdateDealCommand updateDealCommand in updateDealCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateDealCommand.WSBErrorCode)) ? updateDealCommand.ErrorReason : ILResources.GetString(updateDealCommand.WSBErrorCode);

                    // Updated deals use the same DealName layout.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateDealCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateDealCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateDealCommand.DisplayStatus) + "\t"
                                        + updateDealCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateDealCommand.DealItem.DealDetails.DealName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                 // write detail one line each for CreateWorkingGroupMemberCommand
                foreach (SyncCreateWorkingGroupMemberCommand createWorkingGroupMembersCommand in this.createWorkingGroupMembersCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createWorkingGroupMembersCommand.WSBErrorCode)) ? createWorkingGroupMembersCommand.ErrorReason : ILResources.GetString(createWorkingGroupMembersCommand.WSBErrorCode);

                    // Working group member rows show WorkingGroupMemberId in quotes without
                    // EscapeCSVCellValue, in the PrevName position.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createWorkingGroupMembersCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createWorkingGroupMembersCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createWorkingGroupMembersCommand.DisplayStatus) + "\t"
                                        + createWorkingGroupMembersCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + createWorkingGroupMembersCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Updated working group members follow the created ones in the step sequence.
                foreach (SyncUpdateWorkingGroupMemberCommand updateWorkingGroupMembersCommand in this.updateWorkingGroupMembersCommands)
                {
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateWorkingGroupMembersCommand.WSBErrorCode)) ? updateWorkingGroupMembersCommand.ErrorReason : ILResources.GetString(updateWorkingGroupMembersCommand.WSBErrorCode);

                    // Same id-based layout as created members.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateWorkingGroupMembersCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateWorkingGroupMembersCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateWorkingGroupMembersCommand.DisplayStatus) + "\t"
                                        + updateWorkingGroupMembersCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + updateWorkingGroupMembersCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Deleted working group members come last in this group, before the investor
                // contact rows.
                foreach (SyncDeleteWorkingGroupMemberCommand deleteWorkingGroupMembersCommand in this.deleteWorkingGroupMembersCommands)
                {
                    
                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteWorkingGroupMembersCommand.WSBErrorCode)) ? deleteWorkingGroupMembersCommand.ErrorReason : ILResources.GetString(deleteWorkingGroupMembersCommand.WSBErrorCode);

                    // Deleted members are identified by the same WorkingGroupMemberId column.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteWorkingGroupMembersCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteWorkingGroupMembersCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(deleteWorkingGroupMembersCommand.DisplayStatus) + "\t"
                                        + deleteWorkingGroupMembersCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + deleteWorkingGroupMembersCommand.WorkingGroupMemberItem.WorkingGroupMemberId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                //Create, Delete investor contact commands
                foreach (SyncCreateInvestorContactCommand createInvestorContactCommand in this.createInvestorContactCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createInvestorContactCommand.WSBErrorCode)) ? createInvestorContactCommand.ErrorReason : ILResources.GetString(createInvestorContactCommand.WSBErrorCode);

                    // Investor contact rows show the item's CrmContactId in quotes in the PrevName
                    // position.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createInvestorContactCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createInvestorContactCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createInvestorContactCommand.DisplayStatus) + "\t"
                                        + createInvestorContactCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + createInvestorContactCommand.InvestorContactItem.CrmContactId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Only create and delete lists are reported for investor contacts, matching the
                // label above.
                foreach (SyncDeleteInvestorContactCommand deleteInvestorContactCommand in this.deleteInvestorContactCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(deleteInvestorContactCommand.WSBErrorCode)) ? deleteInvestorContactCommand.ErrorReason : ILResources.GetString(deleteInvestorContactCommand.WSBErrorCode);

                    // Deleted investor contacts use the same CrmContactId layout.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(deleteInvestorContactCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(deleteInvestorContactCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(deleteInvestorContactCommand.DisplayStatus) + "\t"
                                        + deleteInvestorContactCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + deleteInvestorContactCommand.InvestorContactItem.CrmContactId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Create, update trnache
                foreach (SyncCreateTrancheDetailCommand createTrancheDetailCommand in this.createTrancheDetailCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createTrancheDetailCommand.WSBErrorCode)) ? createTrancheDetailCommand.ErrorReason : ILResources.GetString(createTrancheDetailCommand.WSBErrorCode);

                    // Tranche detail rows show the escaped TrancheName reached through
                    // TrancheDetailItem.Tranche.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createTrancheDetailCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createTrancheDetailCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createTrancheDetailCommand.DisplayStatus) + "\t"
                                        + createTrancheDetailCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createTrancheDetailCommand.TrancheDetailItem.Tranche.TrancheName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Tranche detail updates follow the creates and continue the step numbering.
                foreach (SyncUpdateTrancheDetailCommand updateTrancheDetailCommand in this.updateTrancheDetailCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateTrancheDetailCommand.WSBErrorCode)) ? updateTrancheDetailCommand.ErrorReason : ILResources.GetString(updateTrancheDetailCommand.WSBErrorCode);

                    // Same TrancheName layout as the create rows.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateTrancheDetailCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateTrancheDetailCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateTrancheDetailCommand.DisplayStatus) + "\t"
                                        + updateTrancheDetailCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateTrancheDetailCommand.TrancheDetailItem.Tranche.TrancheName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");

                }
                // Create, updateTranche Allocation

                foreach (SyncCreateTrancheAllocationCommand createTrancheAllocationCommand in this.createTrancheAllocationCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createTrancheAllocationCommand.WSBErrorCode)) ? createTrancheAllocationCommand.ErrorReason : ILResources.GetString(createTrancheAllocationCommand.WSBErrorCode);

                    // Tranche allocation rows are identified by the parent tranche's TrancheId in
                    // quotes, not by a name.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createTrancheAllocationCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createTrancheAllocationCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createTrancheAllocationCommand.DisplayStatus) + "\t"
                                        + createTrancheAllocationCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + createTrancheAllocationCommand.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }

                // Allocation updates follow the allocation creates.
                foreach (SyncUpdateTrancheAllocationCommand updateTrancheAllocationCommand in this.updateTrancheAllocationCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateTrancheAllocationCommand.WSBErrorCode)) ? updateTrancheAllocationCommand.ErrorReason : ILResources.GetString(updateTrancheAllocationCommand.WSBErrorCode);

                    // Same parent TrancheId layout as the allocation create rows.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateTrancheAllocationCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateTrancheAllocationCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateTrancheAllocationCommand.DisplayStatus) + "\t"
                                        + updateTrancheAllocationCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + updateTrancheAllocationCommand.TrancheAllocationItem.Parent.TrancheId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");

                }
                // Commentary creation is reported on its own, with no matching update loop here.
                foreach (SyncCreateCommentaryCommand createCommentaryCommand in this.createCommentaryCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createCommentaryCommand.WSBErrorCode)) ? createCommentaryCommand.ErrorReason : ILResources.GetString(createCommentaryCommand.WSBErrorCode);

                    // Commentary rows show CommentaryDetails.CommentaryId in quotes in the
                    // PrevName position.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createCommentaryCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createCommentaryCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createCommentaryCommand.DisplayStatus) + "\t"
                                        + createCommentaryCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + createCommentaryCommand.Commentary.CommentaryDetails.CommentaryId + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                //create update CRM organization
                foreach (SyncCreateCrmOrganizationCommand createCrmOrganizationCommand in createCrmOrganizationCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(createCrmOrganizationCommand.WSBErrorCode)) ? createCrmOrganizationCommand.ErrorReason : ILResources.GetString(createCrmOrganizationCommand.WSBErrorCode);

                    // CRM organization rows show the escaped CrmOrganizationName in the PrevName
                    // position.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(createCrmOrganizationCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(createCrmOrganizationCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(createCrmOrganizationCommand.DisplayStatus) + "\t"
                                        + createCrmOrganizationCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(createCrmOrganizationCommand.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                // Organization updates are the last command group, so their rows end the report.
                foreach (SyncUpdateCrmOrganizationCommand updateCrmOrganizationCommand in updateCrmOrganizationCommands)
                {

                    // Error text is chosen by the shared rule.
                    string errMsg = String.IsNullOrEmpty(ILResources.GetString(updateCrmOrganizationCommand.WSBErrorCode)) ? updateCrmOrganizationCommand.ErrorReason : ILResources.GetString(updateCrmOrganizationCommand.WSBErrorCode);

                    // Same organization-name layout as the create rows. The last step number
                    // written equals the total number of detail rows.
                    logStream.WriteLine(stepNum++ + "\t"
                                        + ILResources.GetEnumString(updateCrmOrganizationCommand.CommandType) + "\t"
                                        + ILResources.GetEnumString(updateCrmOrganizationCommand.ItemType) + "\t\t\t"
                                        + ILResources.GetEnumString(updateCrmOrganizationCommand.DisplayStatus) + "\t"
                                        + updateCrmOrganizationCommand.EndDateTime.ToString("G") + "\t\t"
                                        + "\"" + CommonUtilities.EscapeCSVCellValue(updateCrmOrganizationCommand.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName) + "\"" + "\t\t"
                                        + "\"" + errMsg + "\"" + "\t");
                }
                                
                
                // Closing flushes the buffered rows and releases the file. Until this call, the
                // file on disk may hold only part of the report.
                logStream.Close();
            }
            catch (Exception e)
            {
                // A fixed message is logged at error level and high priority. The exception
                // details are passed separately in the next call.
                ILCLogging.HandleLogging("Exception raised in Syncjob.generatesyncreportLogfile ", Lanvivio.Common.Utilities.LogMessageType.ERROR, LogMessagePriority.HIGH);
                // What the caller sees after a failure depends on how HandleException treats the
                // exception; this method itself does not rethrow it.
                ILCException.HandleException(e);
            }
            // Returns the final path chosen above (after the path check in non-test mode). It is
            // the empty string only if the failure came before a path was set.
            return fileName;
        }

    }
}
