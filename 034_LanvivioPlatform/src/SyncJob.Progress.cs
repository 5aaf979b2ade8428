/*
 * Tracks how far a sync job has got and builds a snapshot of the job for other layers.
 * UpdateProgress walks the job's typed command lists while holding syncJobMutex. It tallies each
 * command that is in the Success or Errored_Out state and turns those tallies into a whole-number
 * percentage stored in Progress. The private helpers each count the items of one ItemType in a
 * single list, and getLargestItemSize folds document sizes from four lists into the running
 * largestItemSize field. createProxy copies the job's current values, including the last computed
 * Progress, into a SyncJobProxy, and GetDocumentAlertSubjectMessage picks an alert type from which
 * document lists are non-empty and asks the workspace for the matching message.
 */
using System;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Platform
{
	public partial class SyncJob : AbstractSyncJob
	{

        #region Private Methods
        /// <summary>
        /// Counts the entries of updateDocumentCommands whose ItemType is Transmittal and ignores
        /// every other item type in the same list, so an empty list, or one holding only documents,
        /// gives 0. For example, a list of two Transmittal commands and three Document commands
        /// gives 2 here and 3 from getTotalNumOfUpdateDocuments.
        /// </summary>
        private int getTotalNumOfUpdateAttachments()
        {
            int numAttachments = 0;

            foreach (SyncUpdateDocumentCommand cmd in updateDocumentCommands)
            {
                if (cmd.ItemType == Common.ItemType.Transmittal)
                {
                    numAttachments += 1;
                }
            }

            return numAttachments;
        }

        /// <summary>
        /// Scans the same updateDocumentCommands list as getTotalNumOfUpdateAttachments but keeps
        /// only ItemType Document. The two counts therefore split that list by type, and together
        /// they never exceed its Count.
        /// </summary>
        private int getTotalNumOfUpdateDocuments()
        {
            int numDocs = 0;

            foreach (SyncUpdateDocumentCommand cmd in updateDocumentCommands)
            {
                if (cmd.ItemType == Common.ItemType.Document)
                {
                    numDocs += 1;
                }
            }

            return numDocs;
        }

        /// <summary>
        /// Counts the Publication entries in updateFolderCommands. Folder_Worksapce entries of the
        /// same list are counted by getTotalNumOfUpdateFolders instead.
        /// </summary>
        private int getTotalNumOfUpdatePublications()
        {
            int numPublications = 0;

            foreach (SyncUpdateFolderCommand cmd in updateFolderCommands)
            {
                if (cmd.ItemType == Common.ItemType.Publication)
                {
                    numPublications += 1;
                }
            }

            return numPublications;
        }

        /// <summary>
        /// Counts the entries of updateFolderCommands typed Folder_Worksapce. Together with
        /// getTotalNumOfUpdatePublications it partitions that list by the two types, and entries of
        /// any other type fall into neither count.
        /// </summary>
        private int getTotalNumOfUpdateFolders()
        {
            int numFolders = 0;

            foreach (SyncUpdateFolderCommand cmd in updateFolderCommands)
            {
                if (cmd.ItemType == Common.ItemType.Folder_Worksapce)
                {
                    numFolders += 1;
                }
            }

            return numFolders;
        }

        /// <summary>
        /// Counts the Transmittal entries among createDocumentCommands, the created-item
        /// counterpart of getTotalNumOfUpdateAttachments, and returns 0 when the list is empty.
        /// </summary>
        private int getTotalNumOfAddedAttachments()
        {
            int numAttachments = 0;

            foreach (SyncCreateDocumentCommand cmd in createDocumentCommands)
            {
                if (cmd.ItemType == Common.ItemType.Transmittal)
                {
                    numAttachments += 1;
                }
            }

            return numAttachments;
        }

        /// <summary>
        /// Counts the Publication entries among createFolderCommands. Each call rescans the list,
        /// so the result follows the list's contents at call time and is not cached.
        /// </summary>
        private int getTotalNumOfAddedPublications()
        {
            int numPublications = 0;

            foreach (SyncCreateFolderCommand cmd in createFolderCommands)
            {
                if (cmd.ItemType == Common.ItemType.Publication)
                {
                    numPublications += 1;
                }
            }

            return numPublications;
        }

        /// <summary>
        /// Counts the Folder_Worksapce entries of createFolderCommands, the same list that
        /// getTotalNumOfAddedPublications reads for Publication entries.
        /// </summary>
        private int getTotalNumOfAddedFolders()
        {
            int numFolders = 0;

            foreach (SyncCreateFolderCommand cmd in createFolderCommands)
            {
                if (cmd.ItemType == Common.ItemType.Folder_Worksapce)
                {
                    numFolders += 1;
                }
            }

            return numFolders;
        }

        /// <summary>
        /// Counts the createGroupCommands entries typed Group_Workspace; commands of any other
        /// ItemType in the list add nothing.
        /// </summary>
        private int getTotalNumOfAddedGroups()
        {
            int numGroups = 0;

            foreach (SyncCreateGroupCommand cmd in createGroupCommands)
            {
                if (cmd.ItemType == Common.ItemType.Group_Workspace)
                {
                    numGroups += 1;
                }
            }

            return numGroups;
        }

        /// <summary>
        /// Applies the same tally to updateGroupCommands, keeping only Group_Workspace items, so
        /// added and updated groups are reported separately.
        /// </summary>
        private int getTotalNumOfUpdatedGroups()
        {
            int numGroups = 0;

            foreach (SyncUpdateGroupCommand cmd in updateGroupCommands)
            {
                if (cmd.ItemType == Common.ItemType.Group_Workspace)
                {
                    numGroups += 1;
                }
            }

            return numGroups;
        }

        /// <summary>
        /// Counts the updateTranchCommands entries whose ItemType is IPOWorkspaceTrancheGroup;
        /// entries of other types in that list are skipped.
        /// </summary>
        private int getTotalNumOfUpdatedTrancheGroups()
        {
            int numGroups = 0;

            foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in updateTranchCommands)
            {
                if (cmd.ItemType == Common.ItemType.IPOWorkspaceTrancheGroup)
                {
                    numGroups += 1;
                }
            }

            return numGroups;
        }

        /// <summary>
        /// Counts the createUserCommands entries typed User, which gives the number of user records
        /// the job adds.
        /// </summary>
        private int getTotalNumOfAddUsers()
        {
            int numUsers = 0;

            foreach (SyncCreateUserCommand cmd in createUserCommands)
            {
                if (cmd.ItemType == Common.ItemType.User)
                {
                    numUsers += 1;
                }
            }

            return numUsers;
        }

        /// <summary>
        /// Counts the updateUserCommands entries typed User, mirroring getTotalNumOfAddUsers for
        /// updates.
        /// </summary>
        private int getTotalNumOfUpdateUsers()
        {
            int numUsers = 0;

            foreach (SyncUpdateUserCommand cmd in updateUserCommands)
            {
                if (cmd.ItemType == Common.ItemType.User)
                {
                    numUsers += 1;
                }
            }

            return numUsers;
        }
        
        /// <summary>
        /// Finds the size of the largest document touched by create, copy, update or
        /// document-permission commands. It compares against, and writes to, the largestItemSize
        /// field rather than a local, so the scan starts from whatever value the field already
        /// holds and the result never drops below it. With the field at 0 and document sizes of 10,
        /// 40 and 25 spread across the lists, it returns 40, and a later call still returns at
        /// least 40 even if no listed document is that large any more.
        /// </summary>
        private long getLargestItemSize()
        {
            // Each loop reads cmd.Document.Size, so every command in these four lists must carry a
            // Document when this runs.
            foreach (SyncCreateDocumentCommand cmd in createDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                {
                    largestItemSize =cmd.Document.Size;
                }
            }

            // Copy, update and permission commands are scanned the same way. Taking a maximum does
            // not depend on order, so the four loops can run in any sequence.
            foreach (SyncCopyDocumentCommand cmd in copyDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                {
                    largestItemSize = cmd.Document.Size;
                }
            }

            foreach (SyncUpdateDocumentCommand cmd in updateDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                {
                    largestItemSize = cmd.Document.Size;
                }
            }

            foreach (SyncUpdateDocumentPermissionCommand cmd in updDocPermCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                {
                    largestItemSize = cmd.Document.Size;
                }
            }           

            // Returns the field itself, which now also holds the maximum for any later reader of
            // largestItemSize.
            return largestItemSize;
        }
        #endregion



        #region Public methods

        /// <summary>
        /// Returns UpdateSize exactly as stored; nothing here recomputes it from the command lists.
        /// </summary>
        public override long getUpdateSize()
        {
            long updSize = this.UpdateSize;
           return this.UpdateSize;
        }
        

        /// <summary>
        /// This method is used to update the Progress
        /// This will calculate the Percentage of Job will be completed
        /// </summary>
        public override void UpdateProgress()
        {
            // Blocks until syncJobMutex is free, so two calls of UpdateProgress, or other code
            // that waits on the same mutex, never interleave their reads and writes of the shared
            // counters and Progress.
            syncJobMutex.WaitOne();
            try
            {
                // The three counters are fields, so they are reset on every call and rebuilt from
                // scratch. Without the reset, each call would add to the previous totals and
                // Progress could climb past 100.
                totalCommands = 0;
                totalCommandsCompleted = 0;
                totalErroredOut = 0;

                // Every loop below follows one pattern: each command adds 1 to totalCommands, then
                // adds 1 to totalCommandsCompleted if it has Success, or else 1 to totalErroredOut
                // if it has Errored_Out. A command in neither state counts only toward the total
                // and holds Progress below 100.
                foreach (SyncCopyDocumentCommand cmd in copyDocumentCommands)
                {
                    totalCommands++;
                    // Success is tested first, so a command for which hasStatus reports both
                    // states is counted as completed, never as errored.
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Created documents count one per command regardless of their size, so a large
                // upload weighs the same in Progress as a small one.
                foreach (SyncCreateDocumentCommand cmd in createDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Folder creations are tallied for every ItemType, unlike
                // getTotalNumOfAddedFolders, which keeps only Folder_Worksapce items.
                foreach (SyncCreateFolderCommand cmd in createFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Deletions are tallied like any other command, so a failed delete still moves
                // Progress forward through totalErroredOut.
                foreach (SyncDeleteDocumentCommand cmd in deleteDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncDeleteFolderCommand cmd in deleteFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Update commands of every ItemType count here, whereas
                // getTotalNumOfUpdateDocuments keeps only Document items of this same list.
                foreach (SyncUpdateDocumentCommand cmd in updateDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Permission changes on documents are separate commands from the document updates
                // above, so a document that is both updated and re-permissioned adds 2 to the
                // total.
                foreach (SyncUpdateDocumentPermissionCommand cmd in updDocPermCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Both Publication and Folder_Worksapce items count here, as do items of any other
                // type in updateFolderCommands.
                foreach (SyncUpdateFolderCommand cmd in updateFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateSortOrderCommand cmd in updateSortOrderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Folder permission commands are also the commands that
                // GetDocumentAlertSubjectMessage checks when it chooses an alert type.
                foreach (SyncUpdateFolderPermissionCommand cmd in updFolPermCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // The workspace-level lists that follow are each counted on their own, so one
                // workspace change spread across several lists adds one per command.
                foreach (SyncUpdateWorkspaceCommand cmd in updateWorkspaceCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand cmd in updateWorkspaceCustomFieldsValueCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateWorkspaceDataCommand cmd in updateWorkspaceDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateWorkspaceSettingsDataCommand cmd in updateWorkspaceSettingsDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Moves of documents and of folders are tallied in separate lists, with the same
                // per-command weight as creations.
                foreach (SyncMoveDocumentCommand cmd in moveDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncMoveFolderCommand cmd in moveFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Every user command counts here, including any whose ItemType is not User, which
                // getTotalNumOfAddUsers would skip.
                foreach (SyncCreateUserCommand cmd in createUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateUserCommand cmd in updateUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncDeleteUserCommand cmd in deleteUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Group commands of any ItemType count toward the total; the group helpers above
                // filter for Group_Workspace only.
                foreach (SyncCreateGroupCommand cmd in createGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateGroupCommand cmd in updateGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Every entry of updateTranchCommands is counted, not only the
                // IPOWorkspaceTrancheGroup items that getTotalNumOfUpdatedTrancheGroups reports.
                foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in updateTranchCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncDeleteGroupCommand cmd in deleteGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // The copy lists from here on are tallied with the same weight as document work.
                foreach (SyncCopyBusinessProcessCommand cmd in copyBusinessProcessCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyCaseProcessesCommand cmd in copyCaseProcessesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyBPMProcessesCommand cmd in copyBPMProcessesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyNamingRuleCommand cmd in copyNamingRuleCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyCustomFieldDefinitionCommand cmd in copyCustomFieldDefCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyQnACategoriesCommand cmd in copyQnACategoriesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyWorkspaceSettingsDataCommand cmd in copyWorkspaceSettingsDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopySplashSettingsCommand cmd in copySplashSettingsCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCopyFooterSettingsCommand cmd in copyFooterSettingsCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Workspace creation is one command among the rest, so it does not hold back or
                // advance Progress any more than a single document does.
                foreach (SyncCreateWorkspaceCommand cmd in createWorkspaceCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // The contact, deal and organization lists are each tallied in the same way, one
                // unit per command.
                foreach (SyncCreateCrmContactCommand cmd in createCrmContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateCrmContactCommand cmd in updateCrmContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncCreateDealCommand cmd in createDealCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateDealCommand cmd in updateDealCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Working-group member creations, updates and deletions each add one per command,
                // whatever the result.
                foreach (SyncCreateWorkingGroupMemberCommand cmd in createWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateWorkingGroupMemberCommand cmd in updateWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncDeleteWorkingGroupMemberCommand cmd in deleteWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // Investor contact creations are counted like the other create lists.
                foreach (SyncCreateInvestorContactCommand cmd in createInvestorContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // A failed investor contact deletion still counts as finished through
                // totalErroredOut.
                foreach (SyncDeleteInvestorContactCommand cmd in deleteInvestorContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // The tranche detail and allocation lists are counted one per command, independent
                // of the tranche group tally above.
                foreach (SyncCreateTrancheDetailCommand cmd in createTrancheDetailCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // Tranche detail updates are counted with the same weight as their creations.
                foreach (SyncUpdateTrancheDetailCommand cmd in updateTrancheDetailCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Allocation creations, updates and deletions are tallied in three separate lists.
                foreach (SyncCreateTrancheAllocationCommand cmd in createTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // Allocation updates count toward both the total and, once they end, the finished
                // count.
                foreach (SyncUpdateTrancheAllocationCommand cmd in updateTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // This loop reads deleteTrancheAllocationCommands, the list of
                // SyncDeleteTrancheAllocationsCommand items.
                foreach (SyncDeleteTrancheAllocationsCommand cmd in deleteTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // Commentary creations are counted like the other create lists.
                foreach (SyncCreateCommentaryCommand cmd in createCommentaryCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }
                // CRM organization creations and updates are the last lists folded in before the
                // percentage is computed.
                foreach (SyncCreateCrmOrganizationCommand cmd in createCrmOrganizationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                foreach (SyncUpdateCrmOrganizationCommand cmd in updateCrmOrganizationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(Common.SyncCommandStatus.Success))
                    {
                        totalCommandsCompleted += 1;
                    }
                    else if (cmd.hasStatus(Common.SyncCommandStatus.Errored_Out))
                    {
                        totalErroredOut += 1;
                    }
                }

                // Guards the division, so a job with no commands in any of these lists is reported
                // as fully done instead of dividing by zero.
                if (totalCommands == 0)
                {
                    Progress = 100;
                }
                else
                {
                    // Uses integer arithmetic and multiplies before dividing. With 7 commands, 3
                    // succeeded and 1 errored out, the result is (3+1)*100/7 = 400/7 = 57.
                    // Dividing first would give 0 until every command had ended. Errored commands
                    // count as ended, so a job in which every command failed still reaches 100.
                    Progress = (totalCommandsCompleted+totalErroredOut) * 100 / totalCommands;
                } 
            }
            catch (Exception e)
            {
                // Any exception raised during the scan goes to HandleException and is not
                // rethrown. Progress is assigned only at the end, so it keeps its previous value,
                // while the counters may hold partial totals.
                Common.Utilities.Exceptions.ILCException.HandleException(e);
            }
            finally
            {
                // The mutex is released in finally, so it is freed even when the scan throws;
                // otherwise the next WaitOne on syncJobMutex would block. The release runs on the
                // same thread that acquired the mutex, as Mutex requires.
                syncJobMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Builds a SyncJobProxy that carries a copy of the job's current values for the remoting
        /// layer. Values are read at call time. Progress is the last value that was stored, so
        /// UpdateProgress must run first if the proxy should show a current percentage.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            // The proxy starts from the job's Id, and the block below copies the display,
            // security, conversion and workspace settings onto it.
            SyncJobProxy syncJobProxy = new SyncJobProxy(this.Id);
            try
            {
                syncJobProxy.ClientType =this.ClientType;
                syncJobProxy.PostingName =this.PostingName;
                syncJobProxy.HasAnyDocumentCommand = this.HasAnyDocumentCommand;
                syncJobProxy.ArcEnabled = this.ArcEnabled;
                syncJobProxy.IsSecuredWorkspace = this.IsSecuredWorkspace;
                syncJobProxy.IsDRMEnabled = this.IsDRMEnabled;
                syncJobProxy.DisplayName = this.DisplayName;
                syncJobProxy.Id = this.Id;
                // Progress and UpdateSize are copied as stored values; neither UpdateProgress nor
                // getUpdateSize runs here.
                syncJobProxy.Progress = this.Progress;
                syncJobProxy.UpdateSize = this.UpdateSize;
                syncJobProxy.IsPDFConversionAvailable = this.IsPDFConversionAvailable;

                syncJobProxy.DisplayStatus = this.DisplayStatus;
                
                syncJobProxy.DealGroupID = this.DealGroupID;
                syncJobProxy.WorkspaceID = this.WorkspaceID;
                syncJobProxy.WorkspaceName = this.WorkspaceName;
                // permissions, selectedWorkspaceGroup and the two PDF conversion flags are read
                // from fields rather than from properties.
                syncJobProxy.Permissions = permissions;
                syncJobProxy.SelectedWorkspaceGroup = this.selectedWorkspaceGroup;
                syncJobProxy.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                syncJobProxy.ConvertImagesToPDF = this.convertImagesToPDF;
                syncJobProxy.IsWorkspaceFreezed = this.IsWorkspaceFreezed;
                // The start and end times are copied as they stand, so a job that has not finished
                // passes on whatever EndDateTime currently holds.
                syncJobProxy.StartDateTime = this.StartDateTime;
                syncJobProxy.EndDateTime = this.EndDateTime;
                syncJobProxy.SendAlertEnabled = this.SendAlertEnabled;
                syncJobProxy.IsHTMLViewEnabledWorkspace = this.IsHTMLViewEnabledWorkspace;
                syncJobProxy.IsHTMLViewEnabledSecuredWorkspace = this.IsHTMLViewEnabledSecuredWorkspace;
            }
            catch (Exception)
            {
               
            }
            return syncJobProxy;
        }

        /// <summary>
        /// Chooses one of three alert types. If the job creates documents and also has document
        /// updates, document permission changes or folder permission changes, it uses
        /// FilesNewVersion. If it only creates documents, it uses FilesAdded. If it creates none,
        /// it uses FileNewVersion. The first else belongs to the inner if and the second to the
        /// outer one. For example, 2 creates with all three update lists empty gives FilesAdded,
        /// and 0 creates gives FileNewVersion even when every list is empty.
        /// </summary>
        public override Common.BusinessObject.DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage()
        {
           
             // Every branch below assigns this variable, so the method returns whatever
             // Workspace.GetDocumentAlertSubjectMessage returns, and Workspace must be set before
             // the call.
             Common.BusinessObject.DocumentAlertSubjectMessage documentAlertSubjectMessage =null;
            
            if(createDocumentCommands.Count > 0)
                if(updateDocumentCommands.Count > 0 || updDocPermCommands.Count >0 || updFolPermCommands.Count >0)
                    documentAlertSubjectMessage =this.Workspace.GetDocumentAlertSubjectMessage(Common.DocumentAlertType.FilesNewVersion);                
                else
                    documentAlertSubjectMessage =this.Workspace.GetDocumentAlertSubjectMessage(Common.DocumentAlertType.FilesAdded);               
             else
                documentAlertSubjectMessage =this.Workspace.GetDocumentAlertSubjectMessage(Common.DocumentAlertType.FileNewVersion);

            return documentAlertSubjectMessage;
        }
        #endregion
	}
}
