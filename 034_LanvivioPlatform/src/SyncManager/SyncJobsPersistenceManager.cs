/*
 * Keeps each user's sync jobs in a process-wide map and refreshes them from persisted files.
 * GetSyncJobsCollection reads the user's job map from the sync-jobs file. It rewires every
 * command's workspace and deal-group references to the owning job through SetSyncJobReferences,
 * then stores that map in userSyncJobsMap, replacing any earlier entry. GetSyncJobUpdating reads
 * only that cached map, so it finds nothing for a user until GetSyncJobsCollection has loaded one.
 * It picks the job in Updating status and copies status and progress from per-document files onto
 * its create- and update-document commands. Both public methods log any exception and return null.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl; 
using Lanvivio.Platform.PersistenceHelper;
using System;
using System.Collections.Generic;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Holds no instance state; every member is static, so the cached jobs are shared by all
    /// callers in the same process.
    /// </summary>
    public class SyncJobsPersistenceManager
    {
        /// <summary>
        /// Keyed first by user name and then by job id. Reads and writes of this map are guarded
        /// by userSyncJobsMapLock.
        /// </summary>
        private static Dictionary<string, Dictionary<long, SyncJob>> userSyncJobsMap = new Dictionary<string, Dictionary<long, SyncJob>>();
        /// <summary>
        /// Held only while the map is searched or changed. File reads, the reference fixing and the
        /// command refresh in GetSyncJobUpdating all run without it, so nothing here serializes
        /// access to the SyncJob objects themselves.
        /// </summary>
        private static readonly object userSyncJobsMapLock = new object();
        // For update and review scenario, we have found a new way to manage the sync job of a user.For this method , sync jobs are not saved to local file System.

        public static SyncJob GetSyncJobUpdating(string userName)
        {
            // Returns the user's job in Updating status from the cached map, after refreshing its
            // update- and create-document commands from per-document files. It returns null when
            // the user has no cached map, when no job is Updating, or when anything throws. The
            // map entry exists only after GetSyncJobsCollection has run for this user. That call
            // also set the Workspace references that the file names below depend on.
            string METHOD_NAME = "SyncJobsManager.GetSyncJobsQueue";
            ILCLogging.HandleLogging("Enter Method: " + METHOD_NAME, LogMessageType.Trace);

            try
            {
                // Stays null unless the scan finds a match; null skips the whole refresh and is
                // returned as is.
                SyncJob syncJobUpdating = null;
                // The lock statement covers only the following foreach, so the refresh after it
                // works on the found job without holding the lock.
                lock (userSyncJobsMapLock)
                foreach (KeyValuePair<string, Dictionary<long, SyncJob>> jobSyncJobsMap in userSyncJobsMap)
                {
                    // Every user entry is scanned and compared with ordinal, case-sensitive string
                    // equality, so a name that differs only in case finds nothing.
                    if (jobSyncJobsMap.Key == userName)
                    {
                        foreach (KeyValuePair<long, SyncJob> syncJob in jobSyncJobsMap.Value)
                        {
                            // No break follows a match, so if several jobs are Updating, the last
                            // one in the dictionary's enumeration order is the one returned.
                            if (syncJob.Value.hasStatus(SyncJobStatus.Updating))
                            {
                                syncJobUpdating = syncJob.Value;
                            }
                        }
                    }
                }

                if (syncJobUpdating != null)
                {
                    // Assumes the list is not null: a null list throws here, and the catch below
                    // turns that into a null result for the whole call.
                    if (syncJobUpdating.updateDocumentCommands.Count > 0)
                    {
                        // Each command is changed in place. It belongs to the same SyncJob object
                        // held in userSyncJobsMap, so every holder of that job sees the refreshed
                        // values.
                        foreach (SyncUpdateDocumentCommand updDocCommand in syncJobUpdating.updateDocumentCommands)
                        {
                            // The path is built from the user, the document's workspace id and
                            // DocumentID, not from the document's CurrentID. Document and its
                            // Workspace must be non-null here, otherwise the call throws and the
                            // method returns null.
                            string crateDocSyncItemPath = CommonUtilities.GetSyncReplaceDocFileName(userName, updDocCommand.Document.Workspace.getWorkSpaceID(), updDocCommand.DocumentID.ToString());
                            // Commands without a persisted file keep whatever state they were
                            // loaded with.
                            if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(crateDocSyncItemPath, userName, ""))
                            {
                                // The stored object must be a CreateDocumentField even for update
                                // commands; any other type throws InvalidCastException and the
                                // method returns null.
                                CreateDocumentField createDocInfo = (CreateDocumentField)PersistenceHelper.PersistenceHelper.retrievePersistedData(crateDocSyncItemPath, userName, "");
                                // Start and end times are both overwritten, so a command's timing
                                // comes entirely from the stored record whenever one exists.
                                updDocCommand.StartDateTime = createDocInfo.StartDateTime;

                                // Status goes through setStatus rather than a plain assignment,
                                // unlike the fields around it.
                                updDocCommand.setStatus(createDocInfo.Status);
                                // Progress, ErrorReason and WSBErrorCode are assigned whatever the
                                // record holds, so empty stored values replace any in-memory ones.
                                updDocCommand.Progress = createDocInfo.Progress;
                                updDocCommand.ErrorReason = createDocInfo.ErrorReason;
                                updDocCommand.WSBErrorCode = createDocInfo.WSBErrorCode;

                                updDocCommand.NewItemIndex = createDocInfo.NewItemIndex;
                                updDocCommand.NewItemName = createDocInfo.NewItemName;
                                updDocCommand.OldItemIndex = createDocInfo.OldItemIndex;
                                updDocCommand.OldItemName = createDocInfo.OldItemName;
                                updDocCommand.EndDateTime = createDocInfo.EndDateTime;
                            }
                        }
                    }

                    // Create-document commands get the same field copying as above. They read
                    // their record from the path GetSyncCreateDocFileName builds instead of
                    // GetSyncReplaceDocFileName.
                    if (syncJobUpdating.createDocumentCommands.Count > 0)
                    {
                        foreach (SyncCreateDocumentCommand createDocCommand in syncJobUpdating.createDocumentCommands)
                        {
                            string crateDocSyncItemPath = CommonUtilities.GetSyncCreateDocFileName(userName, createDocCommand.Document.Workspace.getWorkSpaceID(), createDocCommand.DocumentID.ToString());
                            if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(crateDocSyncItemPath, userName, ""))
                            {
                                // Same cast rule as for update commands: a stored object of
                                // another type makes the whole call return null.
                                CreateDocumentField createDocInfo = (CreateDocumentField)PersistenceHelper.PersistenceHelper.retrievePersistedData(crateDocSyncItemPath, userName, "");
                                createDocCommand.StartDateTime = createDocInfo.StartDateTime;

                                createDocCommand.setStatus(createDocInfo.Status);
                                createDocCommand.Progress = createDocInfo.Progress;
                                createDocCommand.ErrorReason = createDocInfo.ErrorReason;
                                createDocCommand.WSBErrorCode = createDocInfo.WSBErrorCode;

                                createDocCommand.NewItemIndex = createDocInfo.NewItemIndex;
                                createDocCommand.NewItemName = createDocInfo.NewItemName;
                                createDocCommand.OldItemIndex = createDocInfo.OldItemIndex;
                                createDocCommand.OldItemName = createDocInfo.OldItemName;
                                createDocCommand.EndDateTime = createDocInfo.EndDateTime;
                            }
                        }
                    }

                }
               

                // Reached both when a job was found and when none was, so this trace does not tell
                // the two apart.
                ILCLogging.HandleLogging("Exit Method: " + METHOD_NAME + " after getting updating sync job.", LogMessageType.Trace);

                // Returns the live cached object, not a copy, so later changes by the caller
                // affect the cached job.
                return syncJobUpdating;
            }
            catch (Exception ex)
            {
                // Any failure is logged as a warning and reported as null, which callers cannot
                // tell apart from having no Updating job. This includes a null Document, Workspace
                // or command list and a failed cast.
                ILCException.HandleException(ex, LogMessageType.WARN);
                ILCLogging.HandleLogging("Exit Method: " + METHOD_NAME + " with Exceptions.", LogMessageType.Trace,
                    LogMessagePriority.Debug);

                return null;
            }
        }

        /// <summary>
        /// Gets the sync jobs collection.
        /// </summary>
        public static Dictionary<long, SyncJob> GetSyncJobsCollection(string userName)
        {
            // Reloads the user's jobs from the persisted sync-jobs file on every call instead of
            // reading the cache, fixes their references and makes that map the cached entry. It
            // returns null without touching the cache when no persisted data exists. It also
            // returns null, after logging, when anything throws.
            string METHOD_NAME = "SyncJobsManager.GetSyncJobsCollection";
            ILCLogging.HandleLogging("Enter Method: " + METHOD_NAME, LogMessageType.Trace);

            try
            {
                Dictionary<long, SyncJob> _syncJobMap;

                // One file name per user; the only input to it is userName.
                string syncJobsFileName = CommonUtilities.GetSyncJobsFileName(userName);

                if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(syncJobsFileName, userName, ""))
                {
                    // The persisted data must be a Dictionary<long, SyncJob>; anything else throws
                    // InvalidCastException and ends in the catch with the cache unchanged. A null
                    // result passes the cast, goes through SetSyncJobReferences as a no-op and is
                    // cached and returned as null.
                    _syncJobMap = (Dictionary<long, SyncJob>)PersistenceHelper.PersistenceHelper.retrievePersistedData(syncJobsFileName, userName, "");

                    // References are fixed before the map is published, so any reader of
                    // userSyncJobsMap sees commands already pointing at their job's Workspace and
                    // DMSDealGroup.
                    SetSyncJobReferences(_syncJobMap);
                    //For operation will change sync job, we need to get user's sync job map from persist frist.If during running, there are other sessions which operation will 
                    //change same user sync job, we will override and save it.
                    lock (userSyncJobsMapLock)
                    if (userSyncJobsMap.ContainsKey(userName))
                    {
                        // Remove followed by Add has the same effect as assigning through the
                        // indexer. Callers still holding the earlier map keep that object, but it
                        // is no longer reachable through userSyncJobsMap.
                        userSyncJobsMap.Remove(userName);
                        userSyncJobsMap.Add(userName, _syncJobMap);
                    }
                    else
                    {
                        userSyncJobsMap.Add(userName, _syncJobMap);
                    }
                    ILCLogging.HandleLogging("Exit Method: " + METHOD_NAME + " after getting list of sync jobs.", LogMessageType.Trace);
                    // The returned dictionary is the instance now cached, so changes made through
                    // it are visible to GetSyncJobUpdating.
                    return _syncJobMap;
                }
                else
                {
                    // No persisted file means null, with no exit trace and no change to any
                    // existing cache entry for this user.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A read failure and a cast failure both end here; in those cases the previous
                // cache entry for this user is left as it was.
                ILCException.HandleException(ex, LogMessageType.WARN);
                ILCLogging.HandleLogging("Exit Method: " + METHOD_NAME + " with Exceptions.", LogMessageType.Trace,
                    LogMessagePriority.Debug);

                return null;
            }
        }

        /// <summary>
        /// Points every command in every job at objects owned by that job. Workspace-based
        /// commands, and their document, folder, group, user or user group, get the job's
        /// Workspace. Deal and CRM commands get the job's DMSDealGroup. Afterwards all rewired
        /// commands in one job share the job's Workspace instance. A command list that is not
        /// handled here keeps whatever Workspace or DMSDealGroup it was loaded with, so new lists
        /// on SyncJob need their own block.
        /// </summary>
        private static void SetSyncJobReferences(Dictionary<long, SyncJob> syncJobMap)    {
            // A null or empty map is a no-op.
            if (syncJobMap != null && syncJobMap.Count > 0)
            {
                foreach (var pair in syncJobMap)
                {
                    // Null jobs are skipped. A job with a null Workspace is still processed, and
                    // its commands are then given a null Workspace.
                    if (pair.Value != null)
                    {
                        if (pair.Value.Workspace != null)
                        {
                            // Called before any command receives this Workspace, so every command
                            // below gets the object after this reset.
                            pair.Value.Workspace.ResetPersistedWSReferences();
                        }

                        // Each list is skipped when null or empty, and null entries inside it are
                        // skipped. A command whose Document is null still has its own Workspace
                        // set.
                        if (pair.Value.createDocumentCommands != null && pair.Value.createDocumentCommands.Count > 0)
                        {
                            foreach (var createDocCmd in pair.Value.createDocumentCommands)
                            {
                                if (createDocCmd != null)
                                {
                                    if (createDocCmd.Document != null)
                                    {
                                        createDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    createDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Copy-document commands follow the same pattern through their Document.
                        if (pair.Value.copyDocumentCommands != null && pair.Value.copyDocumentCommands.Count > 0)
                        {
                            foreach (var copyDocCmd in pair.Value.copyDocumentCommands)
                            {
                                if (copyDocCmd != null)
                                {
                                    if (copyDocCmd.Document != null)
                                    {
                                        copyDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    copyDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Folder commands set the job's Workspace on their Folder in the same way.
                        if (pair.Value.createFolderCommands != null && pair.Value.createFolderCommands.Count > 0)
                        {
                            foreach (var createFolderCmd in pair.Value.createFolderCommands)
                            {
                                if (createFolderCmd != null)
                                {
                                    if (createFolderCmd.Folder != null)
                                    {
                                        createFolderCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    createFolderCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Group commands do the same through their Group.
                        if (pair.Value.createGroupCommands != null && pair.Value.createGroupCommands.Count > 0)
                        {
                            foreach (var createGroupCmd in pair.Value.createGroupCommands)
                            {
                                if (createGroupCmd != null)
                                {
                                    if (createGroupCmd.Group != null)
                                    {
                                        createGroupCmd.Group.Workspace = pair.Value.Workspace;
                                    }
                                    createGroupCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // User commands do the same through their User.
                        if (pair.Value.createUserCommands != null && pair.Value.createUserCommands.Count > 0)
                        {
                            foreach (var createUserCmd in pair.Value.createUserCommands)
                            {
                                if (createUserCmd != null)
                                {
                                    if (createUserCmd.User != null)
                                    {
                                        createUserCmd.User.Workspace = pair.Value.Workspace;
                                    }
                                    createUserCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Delete-document commands are handled like the create and copy commands
                        // above.
                        if (pair.Value.deleteDocumentCommands != null && pair.Value.deleteDocumentCommands.Count > 0)
                        {
                            foreach (var delDocCmd in pair.Value.deleteDocumentCommands)
                            {
                                if (delDocCmd != null)
                                {
                                    if (delDocCmd.Document != null)
                                    {
                                        delDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    delDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.deleteFolderCommands != null && pair.Value.deleteFolderCommands.Count > 0)
                        {
                            foreach (var delFolderCmd in pair.Value.deleteFolderCommands)
                            {
                                if (delFolderCmd != null)
                                {
                                    if (delFolderCmd.Folder != null)
                                    {
                                        delFolderCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    delFolderCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.deleteGroupCommands != null && pair.Value.deleteGroupCommands.Count > 0)
                        {
                            foreach (var delGroupCmd in pair.Value.deleteGroupCommands)
                            {
                                if (delGroupCmd != null)
                                {
                                    if (delGroupCmd.Group != null)
                                    {
                                        delGroupCmd.Group.Workspace = pair.Value.Workspace;
                                    }
                                    delGroupCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.deleteUserCommands != null && pair.Value.deleteUserCommands.Count > 0)
                        {
                            foreach (var delUserCmd in pair.Value.deleteUserCommands)
                            {
                                if (delUserCmd != null)
                                {
                                    if (delUserCmd.User != null)
                                    {
                                        delUserCmd.User.Workspace = pair.Value.Workspace;
                                    }
                                    delUserCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // The removed delete-document and delete-folder lists are rewired just
                        // like the active delete lists.
                        if (pair.Value.removedDelDocCommands != null && pair.Value.removedDelDocCommands.Count > 0)
                        {
                            foreach (var delDocCmd in pair.Value.removedDelDocCommands)
                            {
                                if (delDocCmd != null)
                                {
                                    if (delDocCmd.Document != null)
                                    {
                                        delDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    delDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.removedDelFolCommands != null && pair.Value.removedDelFolCommands.Count > 0)
                        {
                            foreach (var delFolCmd in pair.Value.removedDelFolCommands)
                            {
                                if (delFolCmd != null)
                                {
                                    if (delFolCmd.Folder != null)
                                    {
                                        delFolCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    delFolCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // GetSyncJobUpdating builds file names from Document.Workspace on these
                        // commands, so it relies on this assignment having run.
                        if (pair.Value.updateDocumentCommands != null && pair.Value.updateDocumentCommands.Count > 0)
                        {
                            foreach (var updateDocCmd in pair.Value.updateDocumentCommands)
                            {
                                if (updateDocCmd != null)
                                {
                                    if (updateDocCmd.Document != null)
                                    {
                                        updateDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    updateDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.updateFolderCommands != null && pair.Value.updateFolderCommands.Count > 0)
                        {
                            foreach (var updateFolderCmd in pair.Value.updateFolderCommands)
                            {
                                if (updateFolderCmd != null)
                                {
                                    if (updateFolderCmd.Folder != null)
                                    {
                                        updateFolderCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    updateFolderCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Sort-order and folder-permission commands also carry a Folder and are
                        // handled like the other folder commands.
                        if (pair.Value.updateSortOrderCommands != null && pair.Value.updateSortOrderCommands.Count > 0)
                        {
                            foreach (var updateSortOrderCmd in pair.Value.updateSortOrderCommands)
                            {
                                if (updateSortOrderCmd != null)
                                {
                                    if (updateSortOrderCmd.Folder != null)
                                    {
                                        updateSortOrderCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    updateSortOrderCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.updFolPermCommands != null && pair.Value.updFolPermCommands.Count > 0)
                        {
                            foreach (var updFolPermCmd in pair.Value.updFolPermCommands)
                            {
                                if (updFolPermCmd != null)
                                {
                                    if (updFolPermCmd.Folder != null)
                                    {
                                        updFolPermCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    updFolPermCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Document-permission commands carry a Document and get the same treatment
                        // as the other document commands.
                        if (pair.Value.updDocPermCommands != null && pair.Value.updDocPermCommands.Count > 0)
                        {
                            foreach (var updDocPermCmd in pair.Value.updDocPermCommands)
                            {
                                if (updDocPermCmd != null)
                                {
                                    if (updDocPermCmd.Document != null)
                                    {
                                        updDocPermCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    updDocPermCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Update-group commands follow the group pattern above.
                        if (pair.Value.updateGroupCommands != null && pair.Value.updateGroupCommands.Count > 0)
                        {
                            foreach (var updGroupCmd in pair.Value.updateGroupCommands)
                            {
                                if (updGroupCmd != null)
                                {
                                    if (updGroupCmd.Group != null)
                                    {
                                        updGroupCmd.Group.Workspace = pair.Value.Workspace;
                                    }
                                    updGroupCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Tranche commands hold a WorkspaceUserGroup rather than a document or
                        // folder, and that object receives the Workspace.
                        if (pair.Value.updateTranchCommands != null && pair.Value.updateTranchCommands.Count > 0)
                        {
                            foreach (var updTranchCmd in pair.Value.updateTranchCommands)
                            {
                                if (updTranchCmd != null)
                                {
                                    if (updTranchCmd.WorkspaceUserGroup != null)
                                    {
                                        updTranchCmd.WorkspaceUserGroup.Workspace = pair.Value.Workspace;
                                    }
                                    updTranchCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Update-user commands follow the user pattern above.
                        if (pair.Value.updateUserCommands != null && pair.Value.updateUserCommands.Count > 0)
                        {
                            foreach (var updUserCmd in pair.Value.updateUserCommands)
                            {
                                if (updUserCmd != null)
                                {
                                    if (updUserCmd.User != null)
                                    {
                                        updUserCmd.User.Workspace = pair.Value.Workspace;
                                    }
                                    updUserCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // Move commands carry a Document or Folder and are rewired like the other
                        // commands of their kind.
                        if (pair.Value.moveDocumentCommands != null && pair.Value.moveDocumentCommands.Count > 0)
                        {
                            foreach (var moveDocCmd in pair.Value.moveDocumentCommands)
                            {
                                if (moveDocCmd != null)
                                {
                                    if (moveDocCmd.Document != null)
                                    {
                                        moveDocCmd.Document.Workspace = pair.Value.Workspace;
                                    }
                                    moveDocCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.moveFolderCommands != null && pair.Value.moveFolderCommands.Count > 0)
                        {
                            foreach (var moveFolderCmd in pair.Value.moveFolderCommands)
                            {
                                if (moveFolderCmd != null)
                                {
                                    if (moveFolderCmd.Folder != null)
                                    {
                                        moveFolderCmd.Folder.Workspace = pair.Value.Workspace;
                                    }
                                    moveFolderCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }
                        // From here on, the workspace-level commands have no item of their own, so
                        // only the command's Workspace is set.
                        if (pair.Value.updateWorkspaceCommands != null && pair.Value.updateWorkspaceCommands.Count > 0)
                        {
                            foreach (var updWSCmd in pair.Value.updateWorkspaceCommands)
                            {
                                if (updWSCmd != null)
                                {
                                    updWSCmd.Workspace = pair.Value.Workspace;
                                }
                            }

                        }
                        if (pair.Value.updateWorkspaceCustomFieldsValueCommands != null && pair.Value.updateWorkspaceCustomFieldsValueCommands.Count > 0)
                        {
                            foreach (var updCusFldValCmd in pair.Value.updateWorkspaceCustomFieldsValueCommands)
                            {
                                if (updCusFldValCmd != null)
                                {
                                    updCusFldValCmd.Workspace = pair.Value.Workspace;
                                }
                            }

                        }

                        if (pair.Value.updateWorkspaceDataCommands != null && pair.Value.updateWorkspaceDataCommands.Count > 0)
                        {
                            foreach (var updWsDataCmd in pair.Value.updateWorkspaceDataCommands)
                            {
                                if (updWsDataCmd != null)
                                {
                                    updWsDataCmd.Workspace = pair.Value.Workspace;
                                }
                            }

                        }

                        if (pair.Value.updateWorkspaceSettingsDataCommands != null && pair.Value.updateWorkspaceSettingsDataCommands.Count > 0)
                        {
                            foreach (var updWsSettingsDataCmd in pair.Value.updateWorkspaceSettingsDataCommands)
                            {
                                if (updWsSettingsDataCmd != null)
                                {
                                    updWsSettingsDataCmd.Workspace = pair.Value.Workspace;
                                }
                            }

                        }
                        // Create-workspace commands are also given this job's existing Workspace
                        // object.
                        if (pair.Value.createWorkspaceCommands != null && pair.Value.createWorkspaceCommands.Count > 0)
                        {
                            foreach (var createWSCmd in pair.Value.createWorkspaceCommands)
                            {
                                if (createWSCmd != null)
                                {
                                    createWSCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        // The copy-settings and copy-definition commands below each get only the
                        // job's Workspace.
                        if (pair.Value.copyWorkspaceSettingsDataCommands != null && pair.Value.copyWorkspaceSettingsDataCommands.Count > 0)
                        {
                            foreach (var copyWsSettingsCmd in pair.Value.copyWorkspaceSettingsDataCommands)
                            {
                                if (copyWsSettingsCmd != null)
                                {
                                    copyWsSettingsCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copySplashSettingsCommands != null && pair.Value.copySplashSettingsCommands.Count > 0)
                        {
                            foreach (var copySplashSettingsCmd in pair.Value.copySplashSettingsCommands)
                            {
                                if (copySplashSettingsCmd != null)
                                {
                                    copySplashSettingsCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copyFooterSettingsCommands != null && pair.Value.copyFooterSettingsCommands.Count > 0)
                        {
                            foreach (var copyFooterSettingsCmd in pair.Value.copyFooterSettingsCommands)
                            {
                                if (copyFooterSettingsCmd != null)
                                {
                                    copyFooterSettingsCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copyCustomFieldDefCommands != null && pair.Value.copyCustomFieldDefCommands.Count > 0)
                        {
                            foreach (var copyCustomFieldDefCmd in pair.Value.copyCustomFieldDefCommands)
                            {
                                if (copyCustomFieldDefCmd != null)
                                {
                                    copyCustomFieldDefCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copyQnACategoriesCommands != null && pair.Value.copyQnACategoriesCommands.Count > 0)
                        {
                            foreach (var copyQnACategoriesCmd in pair.Value.copyQnACategoriesCommands)
                            {
                                if (copyQnACategoriesCmd != null)
                                {
                                    copyQnACategoriesCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }
                        if (pair.Value.copyCaseProcessesCommands != null && pair.Value.copyCaseProcessesCommands.Count > 0)
                        {
                            foreach (var copyCaseProcessesCmd in pair.Value.copyCaseProcessesCommands)
                            {
                                if (copyCaseProcessesCmd != null)
                                {
                                    copyCaseProcessesCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copyBPMProcessesCommands != null && pair.Value.copyBPMProcessesCommands.Count > 0)
                        {
                            foreach (var copyBPMProcessesCmd in pair.Value.copyBPMProcessesCommands)
                            {
                                if (copyBPMProcessesCmd != null)
                                {
                                    copyBPMProcessesCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }

                        if (pair.Value.copyNamingRuleCommands != null && pair.Value.copyNamingRuleCommands.Count > 0)
                        {
                            foreach (var copyNamingRuleCmd in pair.Value.copyNamingRuleCommands)
                            {
                                if (copyNamingRuleCmd != null)
                                {
                                    copyNamingRuleCmd.Workspace = pair.Value.Workspace;
                                }
                            }
                        }
                        //DMS

                        if (pair.Value.createCrmContactCommands != null && pair.Value.createCrmContactCommands.Count > 0)
                        {
                            // Deal-related commands get the job's DMSDealGroup instead of its
                            // Workspace; their Workspace is not touched here.
                            foreach (SyncCreateCrmContactCommand crmContactCommand in pair.Value.createCrmContactCommands)
                            {
                                if (crmContactCommand != null)
                                {
                                    crmContactCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateCrmContactCommands != null && pair.Value.updateCrmContactCommands.Count > 0)
                        {
                            foreach (SyncUpdateCrmContactCommand crmContactCommand in pair.Value.updateCrmContactCommands)
                            {
                                if (crmContactCommand != null)
                                {
                                    crmContactCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.createDealCommands != null && pair.Value.createDealCommands.Count > 0)
                        {
                            foreach (SyncCreateDealCommand dealCommand in pair.Value.createDealCommands)
                            {
                                if (dealCommand != null)
                                {
                                    dealCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateDealCommands != null && pair.Value.updateDealCommands.Count > 0)
                        {
                            foreach (SyncUpdateDealCommand dealCommand in pair.Value.updateDealCommands)
                            {
                                if (dealCommand != null)
                                {
                                    dealCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        // Working-group member commands for create, update and delete all share
                        // the job's DMSDealGroup.
                        if (pair.Value.createWorkingGroupMembersCommands != null && pair.Value.createWorkingGroupMembersCommands.Count > 0)
                        {
                            foreach (SyncCreateWorkingGroupMemberCommand workingGroupMemberCommand in pair.Value.createWorkingGroupMembersCommands)
                            {
                                if (workingGroupMemberCommand != null)
                                {
                                    workingGroupMemberCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateWorkingGroupMembersCommands != null && pair.Value.updateWorkingGroupMembersCommands.Count > 0)
                        {
                            foreach (SyncUpdateWorkingGroupMemberCommand workingGroupMemberCommand in pair.Value.updateWorkingGroupMembersCommands)
                            {
                                if (workingGroupMemberCommand != null)
                                {
                                    workingGroupMemberCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.deleteWorkingGroupMembersCommands != null && pair.Value.deleteWorkingGroupMembersCommands.Count > 0)
                        {
                            foreach (SyncDeleteWorkingGroupMemberCommand workingGroupMemberCommand in pair.Value.deleteWorkingGroupMembersCommands)
                            {
                                if (workingGroupMemberCommand != null)
                                {
                                    workingGroupMemberCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.createInvestorContactCommands != null && pair.Value.createInvestorContactCommands.Count > 0)
                        {
                            foreach (SyncCreateInvestorContactCommand investorContactCommand in pair.Value.createInvestorContactCommands)
                            {
                                if (investorContactCommand != null)
                                {
                                    investorContactCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.deleteInvestorContactCommands != null && pair.Value.deleteInvestorContactCommands.Count > 0)
                        {
                            foreach (SyncDeleteInvestorContactCommand investorContactCommand in pair.Value.deleteInvestorContactCommands)
                            {
                                if (investorContactCommand != null)
                                {
                                    investorContactCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        // Tranche detail and tranche allocation commands are given the
                        // DMSDealGroup, not the Workspace used by the tranche commands above.
                        if (pair.Value.createTrancheDetailCommands != null && pair.Value.createTrancheDetailCommands.Count > 0)
                        {
                            foreach (SyncCreateTrancheDetailCommand trancheDetailCommand in pair.Value.createTrancheDetailCommands)
                            {
                                if (trancheDetailCommand != null)
                                {
                                    trancheDetailCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateTrancheDetailCommands != null && pair.Value.updateTrancheDetailCommands.Count > 0)
                        {
                            foreach (SyncUpdateTrancheDetailCommand trancheDetailCommand in pair.Value.updateTrancheDetailCommands)
                            {
                                if (trancheDetailCommand != null)
                                {
                                    trancheDetailCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.createTrancheAllocationCommands != null && pair.Value.createTrancheAllocationCommands.Count > 0)
                        {
                            foreach (SyncCreateTrancheAllocationCommand trancheAllocationCommand in pair.Value.createTrancheAllocationCommands)
                            {
                                if (trancheAllocationCommand != null)
                                {
                                    trancheAllocationCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateTrancheAllocationCommands != null && pair.Value.updateTrancheAllocationCommands.Count > 0)
                        {
                            foreach (SyncUpdateTrancheAllocationCommand trancheAllocationCommand in pair.Value.updateTrancheAllocationCommands)
                            {
                                if (trancheAllocationCommand != null)
                                {
                                    trancheAllocationCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }

                        if (pair.Value.createCommentaryCommands != null && pair.Value.createCommentaryCommands.Count > 0)
                        {
                            foreach (SyncCreateCommentaryCommand commentaryCommand in pair.Value.createCommentaryCommands)
                            {
                                if (commentaryCommand != null)
                                {
                                    commentaryCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        //DMS
                        //Crm
                        if (pair.Value.createCrmOrganizationCommands != null && pair.Value.createCrmOrganizationCommands.Count > 0)
                        {
                            // CRM organization commands use the same DMSDealGroup as the deal
                            // commands.
                            foreach (SyncCreateCrmOrganizationCommand crmOrgCommand in pair.Value.createCrmOrganizationCommands)
                            {
                                if (crmOrgCommand != null)
                                {
                                    crmOrgCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                        if (pair.Value.updateCrmOrganizationCommands != null && pair.Value.updateCrmOrganizationCommands.Count > 0)
                        {
                            foreach (SyncUpdateCrmOrganizationCommand crmOrgCommand in pair.Value.updateCrmOrganizationCommands)
                            {
                                if (crmOrgCommand != null)
                                {
                                    crmOrgCommand.DMSDealGroup = pair.Value.DMSDealGroup;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
