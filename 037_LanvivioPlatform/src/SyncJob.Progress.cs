/*
 * Works out a sync job's progress, sizes and item counts from its per-kind command lists, and
 * packs the job's state into a proxy for remoting. The count helpers each walk one create or
 * update list and count the entries of one ItemType. getUpdateSize and getLargestItemSize sum or
 * scan Document.Size across the copy, create, update and document-permission lists. UpdateProgress
 * tallies finished and errored commands across every list and writes Progress as a whole
 * percentage, guarded by the updatingCommandProgress flag. createProxy copies Progress and
 * UpdateSize as they are stored, so they reflect whatever was last computed before it runs.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Threading;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Counts update-document commands whose ItemType is Attachment; an empty list gives 0.
        /// </summary>
        private int getTotalNumOfUpdateAttachments()
        {
            int numOfAttachments = 0;
            foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
            {
                // Attachments and documents share updateDocumentCommands, so this method and
                // getTotalNumOfUpdateDocuments split that list by ItemType; an entry of any other
                // ItemType is counted by neither.
                if (cmd.ItemType == ItemType.Attachment)
                {
                    numOfAttachments++;
                }

            } 
            return numOfAttachments;
        }

        /// <summary>
        /// Scans the same updateDocumentCommands list as the attachment count but keeps only
        /// ItemType.Document, so the two counts together never exceed the list's Count.
        /// </summary>
        private int getTotalNumOfUpdateDocuments()
        {
            int numOfDocuments = 0;
            foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
            {
                if (cmd.ItemType == ItemType.Document)
                {
                    numOfDocuments++;
                }

            }
            return numOfDocuments;
        }

        /// <summary>
        /// Publications and folders share updateFolderCommands and are told apart only by ItemType;
        /// this keeps the Publication entries.
        /// </summary>
        private int getTotalNumOfUpdatePublications()
        {
            int numOfPublications = 0;
            foreach (SyncUpdateFolderCommand cmd in this.updateFolderCommands)
            {
                if (cmd.ItemType == ItemType.Publication)
                {
                    numOfPublications++;
                }

            }
            return numOfPublications;
        }

        /// <summary>
        /// Counterpart of the publication count over the same updateFolderCommands list, keeping
        /// ItemType.Folder entries only.
        /// </summary>
        private int getTotalNumOfUpdateFolders()
        {
            int numOfFolders = 0;
            foreach (SyncUpdateFolderCommand cmd in this.updateFolderCommands)
            {
                if (cmd.ItemType == ItemType.Folder)
                {
                    numOfFolders++;
                }

            }
            return numOfFolders;
        }

        /// <summary>
        /// Looks only at createDocumentCommands; copy commands are not included, unlike
        /// getTotalNumOfAddedDocuments further down.
        /// </summary>
        private int getTotalNumOfAddedAttachments()
        {
            int numOfAttachments = 0;
            foreach (SyncCreateDocumentCommand cmd in this.createDocumentCommands)
            {
                if (cmd.ItemType == ItemType.Attachment)
                {
                    numOfAttachments++;
                }

            }
            return numOfAttachments;
        }

        /// <summary>
        /// Counts Publication entries among the folder create commands; folder entries in the same
        /// list are left to getTotalNumOfAddedFolders.
        /// </summary>
        private int getTotalNumOfAddedPublications()
        {
            int numOfPublications = 0;
            foreach (SyncCreateFolderCommand cmd in this.createFolderCommands)
            {
                if (cmd.ItemType == ItemType.Publication)
                {
                    numOfPublications++;
                }

            }
            return numOfPublications;
        }
        /// <summary>
        /// Counts Folder entries in createFolderCommands, the complement of the publication count
        /// over the same list.
        /// </summary>
        private int getTotalNumOfAddedFolders()
        {
            int numOfFolders = 0;
            foreach (SyncCreateFolderCommand cmd in this.createFolderCommands)
            {
                if (cmd.ItemType == ItemType.Folder)
                {
                    numOfFolders++;
                }

            }
            return numOfFolders;
        }
        /// <summary>
        /// Only create-group commands tagged ItemType.GroupSharing are counted; a group command
        /// with any other ItemType is left out.
        /// </summary>
        private int getTotalNumOfAddedGroups()
        {
            int numOfGroups = 0;
            foreach (SyncCreateGroupCommand cmd in this.createGroupCommands)
            {
                if (cmd.ItemType == ItemType.GroupSharing)
                {
                    numOfGroups++;
                }

            }
            return numOfGroups;
        }
        /// <summary>
        /// Same filter as the added-group count, applied to updateGroupCommands.
        /// </summary>
        private int getTotalNumOfUpdatedGroups()
        {
            int numOfGroups = 0;
            foreach (SyncUpdateGroupCommand cmd in this.updateGroupCommands)
            {
                if (cmd.ItemType == ItemType.GroupSharing)
                {
                    numOfGroups++;
                }

            }
            return numOfGroups;
        }

		/// <summary>
		/// Counts tranche relationship updates tagged ItemType.TrancheGroupRelationship.
		/// UpdateProgress counts every entry of updateTranchCommands whatever its ItemType, so the
		/// two totals can differ.
		/// </summary>
		private int getTotalNumOfUpdatedTrancheGroups()
		{
			int numOfGroups = 0;
			foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in this.updateTranchCommands)
			{
				if (cmd.ItemType == ItemType.TrancheGroupRelationship)
				{
					numOfGroups++;
				}

			}
			return numOfGroups;
		}


		/// <summary>
		/// Counts user-create commands of ItemType.User. UpdateProgress counts every entry in
		/// createUserCommands, so this can be lower than that list's share of totalCommands.
		/// </summary>
		private int getTotalNumOfAddUsers()
        {
            int totalNumAddUsers = 0;
            foreach (SyncCreateUserCommand cmd in this.createUserCommands)
            {
                if (cmd.ItemType == ItemType.User)
                {
                    totalNumAddUsers++;
                }
            }
            return totalNumAddUsers;
        }

        /// <summary>
        /// Same ItemType.User filter as the add-user count, applied to updateUserCommands.
        /// </summary>
        private int getTotalNumOfUpdateUsers()
        {
            int totalNumUpdateUsers = 0;
            foreach (SyncUpdateUserCommand cmd in this.updateUserCommands)
            {
                if (cmd.ItemType == ItemType.User)
                {
                    totalNumUpdateUsers++;
                }
            }
            return totalNumUpdateUsers;
        }

        /// <summary>
        /// Scans Document.Size over the create, copy, update and document-permission lists and
        /// returns the largest. It compares against and writes to the largestItemSize field, not a
        /// local, and does not reset it first. The result is therefore the larger of the field's
        /// earlier value and every size seen: with 500 already stored and sizes 120 and 300, it
        /// returns 500. With all four lists empty, it returns the field unchanged.
        /// </summary>
        private long getLargestItemSize()
        {
            foreach (SyncCreateDocumentCommand cmd in this.createDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                    largestItemSize = cmd.Document.Size;
            }
            // Copy commands take part in the maximum as well, so a large copied document raises
            // largestItemSize even when no new file is created.
            foreach (SyncCopyDocumentCommand cmd in this.copyDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                    largestItemSize = cmd.Document.Size;
            }
            foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                    largestItemSize = cmd.Document.Size;
            }
            // Permission-update commands carry a Document too, and its Size is considered like any
            // other.
            foreach (SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
            {
                if (cmd.Document.Size > largestItemSize)
                    largestItemSize = cmd.Document.Size;
            }
            return largestItemSize;
        }
        /// <summary>
        /// Returns the total Document.Size of the copy, create, update and document-permission
        /// commands, cached in UpdateSize. The sum is computed only while UpdateSize is zero or
        /// negative. Once a positive total is stored, later calls return it even if the command
        /// lists have changed. If every size is 0, the stored 0 makes each call compute the sum
        /// again.
        /// </summary>
        public override long getUpdateSize()
        {
            if (this.UpdateSize <= 0)
            {
                // The sum is a long, so large sizes add up without int overflow. Example: a copy
                // of 100, creates of 250 and 50, and a permission update of 100 give 100 + 250 +
                // 50 + 100 = 500.
                long updateSize = 0;
                foreach (SyncCopyDocumentCommand cmd in this.copyDocumentCommands)
                {
                    updateSize = updateSize + cmd.Document.Size;
                }
                foreach (SyncCreateDocumentCommand cmd in this.createDocumentCommands)
                {
                    updateSize = updateSize + cmd.Document.Size;
                }
                foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
                {
                    updateSize = updateSize + cmd.Document.Size;
                }
                // The sum is per command: a document that appears in both the update list and the
                // permission list adds its Size twice.
                foreach (SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
                {
                    updateSize = updateSize + cmd.Document.Size;
                }
                // Writing the total back makes it visible to createProxy, which copies UpdateSize
                // as stored.
                this.UpdateSize = updateSize;
            }
            return UpdateSize;
        }

        /// <summary>
        /// Recomputes totalCommands, totalCommandsCompleted and totalErroredOut from scratch across
        /// every command list, then sets Progress to the percentage of commands that are complete
        /// or errored. An errored command advances Progress exactly as a finished one does, so
        /// Progress can reach 100 while some commands have failed. In every list,
        /// hasStatus(Complete) is checked before hasStatus(Error), so a command that reports both
        /// counts only as completed.
        /// </summary>
        public override void UpdateProgress() {
            // Re-entrance semaphore 
            try
            {
                // If the flag is already 1, the call returns at once and leaves Progress and the
                // three counters as they were.
                if (updatingCommandProgress == 1)
                    return;
                // Raises the flag before the shared counters are touched. It is lowered at the end
                // of the try block and again in the catch, so a failing pass does not make every
                // later call return early.
                System.Threading.Interlocked.Exchange(ref updatingCommandProgress, 1);

                // These counters are fields, not locals, and are zeroed here so each pass reflects
                // only the current statuses. While the loops run, anything else reading these
                // fields sees partial counts.
                totalCommands = 0;
                totalCommandsCompleted = 0;
                totalErroredOut = 0;

                // Every loop below follows the same pattern: each command adds one to
                // totalCommands, then at most one to the completed or errored tally. A command
                // with neither status only raises the denominator and so holds Progress down.
                foreach (SyncCopyDocumentCommand cmd in this.copyDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // Create-document commands count one each, whatever their ItemType or Size.
                // Progress is measured by number of commands, not by bytes transferred.
                foreach (SyncCreateDocumentCommand cmd in this.createDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // A folder creation weighs the same as a document upload in the percentage.
                foreach (SyncCreateFolderCommand cmd in this.createFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteDocumentCommand cmd in this.deleteDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteFolderCommand cmd in this.deleteFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateFolderCommand cmd in this.updateFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateSortOrderCommand cmd in this.updateSortOrderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // Folder permission updates are included here, although getUpdateSize leaves them
                // out because they carry no document size.
                foreach (SyncUpdateFolderPermissionCommand cmd in this.updFolPermCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateWorkspaceCommand cmd in this.updateWorkspaceCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateWorkspaceCustomFieldsValueCommand cmd in this.updateWorkspaceCustomFieldsValueCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateWorkspaceDataCommand cmd in this.updateWorkspaceDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateWorkspaceSettingsDataCommand cmd in this.updateWorkspaceSettingsDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncMoveDocumentCommand cmd in this.moveDocumentCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncMoveFolderCommand cmd in this.moveFolderCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // User commands count whatever their ItemType, whereas getTotalNumOfAddUsers and
                // getTotalNumOfUpdateUsers keep only ItemType.User entries.
                foreach (SyncCreateUserCommand cmd in this.createUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateUserCommand cmd in this.updateUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteUserCommand cmd in this.deleteUserCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // Group commands likewise count in full here, unlike the GroupSharing-filtered
                // helpers above.
                foreach (SyncCreateGroupCommand cmd in this.createGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateGroupCommand cmd in this.updateGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // Counts every tranche relationship update, without the
                // ItemType.TrancheGroupRelationship filter used by
                // getTotalNumOfUpdatedTrancheGroups.
                foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in this.updateTranchCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteGroupCommand cmd in this.deleteGroupCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                // The copy commands from here through the footer settings are counted one apiece,
                // like any other command.
                foreach (SyncCopyBusinessProcessCommand cmd in this.copyBusinessProcessCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyCaseProcessesCommand cmd in this.copyCaseProcessesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyBPMProcessesCommand cmd in this.copyBPMProcessesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyNamingRuleCommand cmd in this.copyNamingRuleCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }
               
                foreach (SyncCopyCustomFieldDefinitionCommand cmd in this.copyCustomFieldDefCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyQnACategoriesCommand cmd in this.copyQnACategoriesCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyWorkspaceSettingsDataCommand cmd in this.copyWorkspaceSettingsDataCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopySplashSettingsCommand cmd in this.copySplashSettingsCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCopyFooterSettingsCommand cmd in this.copyFooterSettingsCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateWorkspaceCommand cmd in this.createWorkspaceCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                #region CRM
                // The CRM lists in this region feed the same three totals as the document,
                // workspace, user and group lists above, so a job made only of CRM commands still
                // gets a percentage.
                foreach (SyncCreateCrmContactCommand cmd in this.createCrmContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateCrmContactCommand cmd in this.updateCrmContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateDealCommand cmd in this.createDealCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateDealCommand cmd in this.updateDealCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateWorkingGroupMemberCommand cmd in this.createWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateWorkingGroupMemberCommand cmd in this.updateWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteWorkingGroupMemberCommand cmd in this.deleteWorkingGroupMembersCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateInvestorContactCommand cmd in this.createInvestorContactCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }
                
				foreach (SyncDeleteInvestorContactCommand cmd in this.deleteInvestorContactCommands)
				{
					totalCommands++;
					if (cmd.hasStatus(SyncCommandStatus.Complete))
					{
						totalCommandsCompleted++;
					}
					else if (cmd.hasStatus(SyncCommandStatus.Error))
					{
						totalErroredOut++;
					}
				}
                
                foreach (SyncCreateTrancheDetailCommand cmd in this.createTrancheDetailCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateTrancheDetailCommand cmd in this.updateTrancheDetailCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateTrancheAllocationCommand cmd in this.createTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateTrancheAllocationCommand cmd in this.updateTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncDeleteTrancheAllocationsCommand cmd in this.deleteTrancheAllocationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateCommentaryCommand cmd in this.createCommentaryCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncCreateCrmOrganizationCommand cmd in this.createCrmOrganizationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }

                foreach (SyncUpdateCrmOrganizationCommand cmd in this.updateCrmOrganizationCommands)
                {
                    totalCommands++;
                    if (cmd.hasStatus(SyncCommandStatus.Complete))
                    {
                        totalCommandsCompleted++;
                    }
                    else if (cmd.hasStatus(SyncCommandStatus.Error))
                    {
                        totalErroredOut++;
                    }
                }
                #endregion

                // With no commands, Progress is 100, which also avoids dividing by zero. Otherwise
                // the multiplication comes before the division so the fraction is not cut to 0
                // first. With 7 complete and 2 errored out of 12, this gives 900 / 12 = 75, and 2
                // of 3 gives 200 / 3 = 66. The division truncates, so 100 is reached only when
                // every command is complete or errored.
                if (totalCommands == 0)
                    this.Progress = 100;
                else
                    this.Progress = ((totalCommandsCompleted + totalErroredOut) * 100 /
                        totalCommands);
                // Cleared only after Progress is written, so a caller that found the flag set
                // simply skipped, and the next call recomputes from scratch.
                System.Threading.Interlocked.Exchange(ref updatingCommandProgress, 0);
            }
            catch (Exception e)
            {
                // Any exception from the loops or from hasStatus goes to
                // ILCException.HandleException and is not rethrown. Progress keeps its previous
                // value, and the counters hold whatever partial tallies were reached.
                ILCException.HandleException(e);
                // Clearing the flag here too keeps one failed pass from blocking every later call.
                System.Threading.Interlocked.Exchange(ref updatingCommandProgress, 0);
            }
        }

        /// <summary>
        /// Builds a SyncJobProxy holding a copy of this job's display, workspace, permission,
        /// conversion and timing values. Nothing here recomputes Progress or UpdateSize, so the
        /// proxy gets whatever UpdateProgress and getUpdateSize last stored.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            SyncJobProxy proxy = new SyncJobProxy(this.Id);
            // Any exception while copying is swallowed and the proxy is still returned. Properties
            // assigned before the failing one keep their copied values, and the rest stay as the
            // constructor left them.
            try
            {

                proxy.ClientType = this.ClientType;
                proxy.PostingName = this.PostingName;
                proxy.HasAnyDocumentCommand = this.HasAnyDocumentCommand;
                proxy.ArcEnabled = this.ArcEnabled;
                proxy.IsSecuredWorkspace = this.IsSecuredWorkspace;
                proxy.IsDRMEnabled = this.IsDRMEnabled;
                proxy.DisplayName = this.DisplayName;
                // Id was already given to the constructor; this sets it again from the same
                // source.
                proxy.Id = this.Id;
                proxy.Progress = this.Progress;
                proxy.UpdateSize = this.UpdateSize;
                proxy.IsPDFConversionAvailable = this.IsPDFConversionAvailable;
                proxy.DisplayStatus = this.DisplayStatus;
                proxy.DealGroupID = this.DealGroupID;
                proxy.WorkspaceID = this.WorkspaceID;
                proxy.WorkspaceName = this.WorkspaceName;
                // These four values come from private fields rather than properties.
                proxy.Permissions = this.permissions;
                proxy.SelectedWorkspaceGroup = this.selectedWorkspaceGroup;
                proxy.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                proxy.ConvertImagesToPDF = this.convertImagesToPDF;
                proxy.IsWorkspaceFreezed = this.IsWorkspaceFreezed;
                // Start and end times are copied as they stand; for a job still running,
                // EndDateTime is whatever it currently holds.
                proxy.StartDateTime = this.StartDateTime;
                proxy.EndDateTime = this.EndDateTime;
                proxy.SendAlertEnabled = this.SendAlertEnabled;
                proxy.IsHTMLViewEnabledWorkspace = this.IsHTMLViewEnabledWorkspace;
                proxy.IsHTMLViewEnabledSecuredWorkspace = this.IsHTMLViewEnabledSecuredWorkspace;
            }
            catch (Exception) { }
            return proxy;
        }

        /// <summary>
        /// Picks the alert subject by which lists are non-empty. Creations together with document
        /// updates, document-permission updates or folder-permission updates give Mixed; creations
        /// alone give Create; anything else gives Update. Update is also chosen when every list is
        /// empty, or when only folder permissions changed. Copy commands are not consulted at all.
        /// </summary>
        public override DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage()
        {
            DocumentAlertSubjectMessage result = null;
            // Example: 2 creates and 1 folder-permission update give Mixed; 0 creates and 3
            // document updates fall through to Update.
            if (createDocumentCommands.Count > 0 &&
                (updateDocumentCommands.Count > 0 || updDocPermCommands.Count > 0 || updFolPermCommands.Count > 0))
            {
                // Workspace supplies the subject text; this method only chooses the
                // DocumentAlertType passed to it.
                result = Workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Mixed);
            }
            else if (createDocumentCommands.Count > 0)
            {
                result = Workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
            }
            else
            {
                result = Workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Update);
            }
            return result;
        }

        /// <summary>
        /// Counts documents among the create and copy document commands (ported from the 034
        /// copy of SyncJob, which counted ItemType.File, the same item as ItemType.Document).
        /// </summary>
        private int getTotalNumOfAddedDocuments()
        {
            // Unlike getTotalNumOfAddedAttachments, copies count as additions here. For example, 3
            // Document creates and 2 Document copies give 5, while attachment entries in either
            // list are skipped.
            int num = 0;
            foreach (SyncCreateDocumentCommand createCommand in this.createDocumentCommands)
            {
                if (createCommand.ItemType == ItemType.Document)
                {
                    num++;
                }
            }
            // A copied document counts once for its copy command, separately from any create
            // command for the same document.
            foreach (SyncCopyDocumentCommand copyCommand in this.copyDocumentCommands)
            {
                if (copyCommand.ItemType == ItemType.Document)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Formats a duration for the sync report as hours, minutes and seconds, each shown only
        /// when above zero (ported from the 034 copy of SyncJob).
        /// </summary>
        private string getTimeSpan(TimeSpan timeSpan)
        {
            // Uses the Hours, Minutes and Seconds components rather than the Total values, so a
            // span of 1 day 2 hours shows as 2 hours, and milliseconds are dropped. A zero span, a
            // span under one second, or a negative span (whose components are negative) yields an
            // empty string.
            string time = "";
            if (timeSpan.Hours > 0)
            {
                // Each part is the number, a space, then the resource label. No separator is added
                // between parts, so the spacing between hours and minutes depends on the resource
                // text.
                time = time + timeSpan.Hours.ToString() + " " + ILResources.GetString("TimeSpanHours");
            }
            if (timeSpan.Minutes > 0)
            {
                time = time + timeSpan.Minutes.ToString() + " " + ILResources.GetString("TimeSpanMinutes");
            }
            // Zero components are skipped rather than shown: 1 hour, 0 minutes and 5 seconds gives
            // only the hour and second parts.
            if (timeSpan.Seconds > 0)
            {
                time = time + timeSpan.Seconds.ToString() + " " + ILResources.GetString("TimeSpanSeconds");
            }
            return time;
        }
    }
}
