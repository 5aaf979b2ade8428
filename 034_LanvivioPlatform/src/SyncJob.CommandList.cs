/*
 * Exposes the job's compare results, builds trimmed tranche allocation copies, lists permitted
 * groups, and flattens the job's per-kind sync command lists into one array. GetTrancheAllocation
 * keeps only the investor allocations that carry a given change status, marks the copy online and
 * registers it with the singleton ObjectRegistry, or returns null when none match.
 * GetPermissionedGroups joins the names of groups allowed to see a piece of content into one
 * comma-separated string. getCommandProxyList walks the command fields in a fixed sequence, so the
 * returned array lists the commands grouped by kind in that sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Logger;
using Lanvivio.Common.BusinessObject.Enum;

namespace Lanvivio.Platform
{
    /// <summary>
    /// SyncJob is the .NET class that encapsulates a particular job's information used by 
    /// IGCSyncManager.exe console app.  (i.e. The set of all objects that are to be synced to the target
    /// system, their properties, permissions, etc). Lets shortcut that and call it "sync" job.
    /// </summary>
    /// <remarks>
    /// This class derives from ObjectImpl.AbstractSyncJob.  Classes in the ObjectImpl
    /// namespace usually extend a .NET normalized persistence unaware class to provide read/write.
    /// For objects that have write methods (online/newVersion/offline), ObjectImpl.AbstractSyncJob 
    /// has those too.
    /// </remarks>
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// The getter returns the job's own list object and the setter swaps in the caller's list,
        /// so changes made through either reference are seen by the job.
        /// </summary>
        public IList<CompareResult> CompareResultList
        {
            get
            {
                return compareResultList;
            }
            set
            {
                compareResultList = value;
            }
        }

        #region utilities

        // Helper routine for tranche sync
        // Returns a copy of the tranche allocation record containing only the 
        // investor allocations with required change status.
        // The assumption is that the status of investor allocation will already have been set.
        private TrancheAllocation GetTrancheAllocation(TrancheAllocation trancheAllocation, ChangeStatus status)
        {
            // Stays null unless at least one investor allocation matches, so callers must handle a
            // null result meaning nothing to sync for this status.
            TrancheAllocation newTrancheAllocation = null;

            // Where is deferred, so hasStatus is evaluated by Count() below and again by ToList();
            // the copy ends up holding a list snapshot taken at that second pass.
            IEnumerable<DMSInvestorAllocation> investorAllocations = trancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Where(item => item.hasStatus(status));

            // Example: an allocation with three investor allocations, one of which has the
            // requested status, yields a copy holding just that one; with no matches the method
            // skips all of this and returns null.
            if (investorAllocations != null && investorAllocations.Count() > 0)
            {
                newTrancheAllocation = new TrancheAllocation();

                // Copy required properties - Note that tranch allocation is with the tranch detail but we will transmit the full data
                newTrancheAllocation.DMSDealGroup = trancheAllocation.DMSDealGroup;

                // The item is a fresh DMSTrancheAllocation, so the only value carried over from
                // the source item is the filtered investor allocation list set two lines down.
                newTrancheAllocation.DMSTrancheAllocationItem = new DMSTrancheAllocation();
                // Parent is shared by reference with the source allocation, not duplicated.
                newTrancheAllocation.Parent = trancheAllocation.Parent;
                newTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation = investorAllocations.ToList();
                


                // Set it's state as online
                newTrancheAllocation.online();

                // Register that object
                ObjectRegistry objectRegistry = ObjectRegistry.getInstance();
                // Registration happens only when a copy was built, so a null result leaves the
                // shared registry untouched; the region id is taken from the singleton's
                // NextRegionId.
                newTrancheAllocation.register(objectRegistry.NextRegionId);
            }

            return newTrancheAllocation;
        }


        #endregion utilities

        #region Private Methods
        /*
         * This method returns a ',' delimited string of group names permissioned on the given content.
         * */
        private string GetPermissionedGroups(AbstractContent content)
        {
            // Stays empty when permissions are not applied, when no group permissions come back,
            // when none of them allow viewing, or when an error occurs before any name is added.
            string groupNames = string.Empty;
            try
            {

                // Content without applied permissions yields an empty string rather than a list of
                // every group.
                if (content.IsPermissionApplied)
                {
                    IGroupPermission[] grpPermissions = content.GetGroupPermissions();

                    if (grpPermissions != null && grpPermissions.Length > 0)
                    {
                        foreach (IGroupPermission permissions in grpPermissions)
                        {
                            // Only entries whose see permission is ALLOW contribute; for groups A
                            // allowed, B denied and C allowed the loop builds "A,C,".
                            if (permissions.SeeAllowed == PermissionApplied.ALLOW)
                                groupNames += permissions.WorkspaceUserGroup.GroupDetails.GroupName + ",";
                        }
                        // Every append ends with a comma, so a non-empty string always has one
                        // trailing comma to drop; "A,C," becomes "A,C".
                        if (groupNames.Length > 0 && groupNames.EndsWith(","))
                        {
                            groupNames = groupNames.Substring(0, groupNames.Length - 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If HandleException returns, the method goes on to return whatever had been built
                // so far, which may still end in a comma if the failure came mid-loop.
                ILCException.HandleException(ex);
            }
            return groupNames;
        }
        #endregion Private Methods

        #region public methods
		/// <summary>
		/// Returns the stored report log path field as is, with no check that it has been set.
		/// </summary>
		public override String getGeneratedSyncReportLogFilePath()
        {
            return generatedSyncReportLogFilePath;
        }

        /// <summary>
        /// Each command field is enumerated in turn, so every one of them must be non-null here or
        /// the foreach over it throws.
        /// </summary>
        public override ISyncCommand[] getCommandProxyList()
        {
            // Commands are appended kind by kind, so the array order is the order of these loops
            // and, within a kind, the order of that field's list.
            List<SyncCommand> commands = new List<SyncCommand>();

            // Workspace creation goes first, ahead of the workspace settings, custom field and
            // workspace data commands that follow.
            foreach (SyncCreateWorkspaceCommand command in createWorkspaceCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCopyWorkspaceSettingsDataCommand command in copyWorkspaceSettingsDataCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncCopySplashSettingsCommand command in copySplashSettingsCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncCopyFooterSettingsCommand command in copyFooterSettingsCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncCopyCustomFieldDefinitionCommand command in copyCustomFieldDefCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncUpdateWorkspaceCustomFieldsValueCommand command in updateWorkspaceCustomFieldsValueCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateWorkspaceDataCommand command in updateWorkspaceDataCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateWorkspaceSettingsDataCommand command in updateWorkspaceSettingsDataCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // User create, update and delete commands come after all workspace setup commands and
            // before any group commands.
            foreach (SyncCreateUserCommand command in createUserCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateUserCommand command in updateUserCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncDeleteUserCommand command in deleteUserCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCreateGroupCommand command in createGroupCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateGroupCommand command in updateGroupCommands)
            {
                commands.Add(command as SyncCommand);
            }

			// Tranche group relationship updates sit between group updates and group deletes.
			foreach (SyncUpdateTrancheGroupRelationshipCommand command in updateTranchCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncDeleteGroupCommand command in deleteGroupCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateWorkspaceCommand command in updateWorkspaceCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateFolderCommand command in updateFolderCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateDocumentCommand command in updateDocumentCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // Folder creation comes after folder and document updates but ahead of the document
            // create and copy commands below.
            foreach (SyncCreateFolderCommand command in createFolderCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // document move, copy and create
            foreach (SyncCreateDocumentCommand command in createDocumentCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCopyDocumentCommand command in copyDocumentCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // The QnA category, process, business process and naming rule copies follow document
            // creation and copying and precede any moves.
            foreach (SyncCopyQnACategoriesCommand command in copyQnACategoriesCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCopyCaseProcessesCommand command in copyCaseProcessesCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCopyBPMProcessesCommand command in copyBPMProcessesCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCopyBusinessProcessCommand command in copyBusinessProcessCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncCopyNamingRuleCommand command in copyNamingRuleCommands)
            {
                commands.Add(command as SyncCommand);
            }
            // Folder moves come before document moves, and both follow all create and copy
            // commands.
            foreach (SyncMoveFolderCommand command in moveFolderCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncMoveDocumentCommand command in moveDocumentCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // Document deletes are listed before folder deletes.
            foreach (SyncDeleteDocumentCommand command in deleteDocumentCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncDeleteFolderCommand command in deleteFolderCommands)
            {
                commands.Add(command as SyncCommand);
            }
            // Document and folder permission updates, and then sort order updates, come after all
            // moves and deletes.
            foreach (SyncUpdateDocumentPermissionCommand command in updDocPermCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncUpdateFolderPermissionCommand command in updFolPermCommands)
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncUpdateSortOrderCommand command in updateSortOrderCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // CRM contact create and update commands start the deal-related part of the array.
            foreach (SyncCreateCrmContactCommand command in createCrmContactCommands) //Create CrmContact
            {
                commands.Add(command as SyncCommand);
            }
            foreach (SyncUpdateCrmContactCommand command in updateCrmContactCommands) //Update CrmContact
            {
                commands.Add(command as SyncCommand);
            }

            // Deal commands precede tranche detail commands, which in turn precede tranche
            // allocation commands.
            foreach (SyncCreateDealCommand command in createDealCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateDealCommand command in updateDealCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCreateTrancheDetailCommand command in createTrancheDetailCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateTrancheDetailCommand command in updateTrancheDetailCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCreateTrancheAllocationCommand command in createTrancheAllocationCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateTrancheAllocationCommand command in updateTrancheAllocationCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // Tranche allocation deletes are listed after the allocation creates and updates.
            foreach (SyncDeleteTrancheAllocationsCommand command in deleteTrancheAllocationCommands)
            {
                commands.Add(command as SyncCommand);
            }

            // Commentary creation and then CRM organization create and update commands close the
            // array.
            foreach (SyncCreateCommentaryCommand command in createCommentaryCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncCreateCrmOrganizationCommand command in createCrmOrganizationCommands)
            {
                commands.Add(command as SyncCommand);
            }

            foreach (SyncUpdateCrmOrganizationCommand command in updateCrmOrganizationCommands)
            {
                commands.Add(command as SyncCommand);
            }

          
            // A new array is built on each call, so later changes to the command fields don't
            // affect an array already returned; with every list empty the result is an empty
            // array.
            return commands.ToArray();
        }
        #endregion public methods

    }  // end class SyncJob

}
