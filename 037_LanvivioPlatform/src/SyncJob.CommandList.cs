/*
 * Flattens the sync job's many per-kind command collections into one ordered commandList and hands
 * it to callers of getCommandProxyList as an array. The list is built lazily: getCommandProxyList
 * calls BuildCommandList while commandList is null or empty, and BuildCommandList appends nothing
 * once the list has entries, so the collections are read only on the first build that finds
 * commands. UpdateSize is recomputed only on a build that fills an empty list. Two private helpers
 * sit beside this: one splits a tranche allocation by change status into a newly registered
 * allocation, and one joins the names of groups whose see permission is restore.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using System.Linq;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Gets or sets the compareResultList field directly; the setter stores the given reference
        /// as it is, with no null check.
        /// </summary>
        public IList<CompareResult> CompareResultList
        {
            get { return compareResultList; }
            set { compareResultList = value; }
        }

        /// <summary>
        /// Builds a new TrancheAllocation holding only the investor allocations that report the
        /// given status, or returns null when none do. For example, a source with three investor
        /// allocations, two of which have the status, yields a new allocation holding those two. It
        /// shares the source's DMSDealGroup and Parent but gets a fresh DMSTrancheAllocation item.
        /// </summary>
        private TrancheAllocation GetTrancheAllocation(TrancheAllocation trancheAllocation, ChangeStatus status)
        {
            TrancheAllocation targetTrancheAllocation = null;
            // Where is deferred, so hasStatus is evaluated again for each item by Count() on the
            // next line and again by ToList() below.
            var investorAllocations = trancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Where(item =>
                item.hasStatus(status));
            if (investorAllocations != null && investorAllocations.Count() > 0)
            {
                targetTrancheAllocation = new TrancheAllocation();
                targetTrancheAllocation.DMSDealGroup = trancheAllocation.DMSDealGroup;
                targetTrancheAllocation.DMSTrancheAllocationItem = new DMSTrancheAllocation();
                targetTrancheAllocation.Parent = trancheAllocation.Parent;
                // ToList fills a new list, so the new allocation holds the matched items rather
                // than a live query over the source's collection.
                targetTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation = investorAllocations.ToList();
                // online is called before register, and the new allocation is registered under the
                // next region id of the ObjectRegistry returned by getInstance.
                targetTrancheAllocation.online();

                ObjectRegistry objectRegistry = ObjectRegistry.getInstance();
                targetTrancheAllocation.register(objectRegistry.NextRegionId);
            }
            return targetTrancheAllocation;
        }

        public override string getGeneratedSyncReportLogFilePath() { return generatedSyncReportLogFilePath; }

        /// <summary>
        /// The position of each loop below decides where that kind of command sits in commandList
        /// and therefore in the array from getCommandProxyList. Moving a loop changes that order
        /// for every sync.
        /// </summary>
        public void BuildCommandList()
        {
            // When the list already has entries nothing is appended and UpdateSize is left as it
            // was, so repeated calls do not duplicate commands. An existing but empty list is
            // reused rather than replaced.
            if (commandList == null || commandList.Count == 0)
            {
                if (commandList == null)
                    commandList = new List<SyncManager.SyncCommand>();

                // Workspace creation and the copying of workspace, splash, footer and custom-field
                // settings come first, ahead of any user, group or content command.
                foreach (SyncManager.SyncCreateWorkspaceCommand cmd in this.createWorkspaceCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyWorkspaceSettingsDataCommand cmd in this.copyWorkspaceSettingsDataCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopySplashSettingsCommand cmd in this.copySplashSettingsCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyFooterSettingsCommand cmd in this.copyFooterSettingsCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyCustomFieldDefinitionCommand cmd in this.copyCustomFieldDefCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateWorkspaceCustomFieldsValueCommand cmd in this.updateWorkspaceCustomFieldsValueCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateWorkspaceDataCommand cmd in this.updateWorkspaceDataCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateWorkspaceSettingsDataCommand cmd in this.updateWorkspaceSettingsDataCommands)
                {
                    commandList.Add(cmd);
                }

                // User create, update and delete commands follow the workspace updates and precede
                // every group command.
                foreach (SyncManager.SyncCreateUserCommand cmd in this.createUserCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateUserCommand cmd in this.updateUserCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncDeleteUserCommand cmd in this.deleteUserCommands)
                {
                    commandList.Add(cmd);
                }


                foreach (SyncManager.SyncCreateGroupCommand cmd in this.createGroupCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateGroupCommand cmd in this.updateGroupCommands)
                {
                    commandList.Add(cmd);
                }
                // The tranche-group relationship updates sit between group updates and group
                // deletes.
                foreach (SyncManager.SyncUpdateTrancheGroupRelationshipCommand cmd in this.updateTranchCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncDeleteGroupCommand cmd in this.deleteGroupCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateWorkspaceCommand cmd in this.updateWorkspaceCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateFolderCommand cmd in this.updateFolderCommands)
                {
                    commandList.Add(cmd);
                }

                // Document and folder updates are placed before folder and document creates, which
                // in turn precede the copy, naming-rule and move commands.
                foreach (SyncManager.SyncUpdateDocumentCommand cmd in this.updateDocumentCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateFolderCommand cmd in this.createFolderCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateDocumentCommand cmd in this.createDocumentCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyDocumentCommand cmd in this.copyDocumentCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyQnACategoriesCommand cmd in this.copyQnACategoriesCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyCaseProcessesCommand cmd in this.copyCaseProcessesCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyBPMProcessesCommand cmd in this.copyBPMProcessesCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCopyBusinessProcessCommand cmd in this.copyBusinessProcessCommands)
                {
                    commandList.Add(cmd);
                }

                /* Naming CR */
                foreach (SyncManager.SyncCopyNamingRuleCommand cmd in this.copyNamingRuleCommands)
                {
                    commandList.Add(cmd);
                }

                /* End of Naming CR */

                foreach (SyncManager.SyncMoveFolderCommand cmd in this.moveFolderCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncMoveDocumentCommand cmd in this.moveDocumentCommands)
                {
                    commandList.Add(cmd);
                }

                // Document deletes are listed before folder deletes, and both come after the
                // moves.
                foreach (SyncManager.SyncDeleteDocumentCommand cmd in this.deleteDocumentCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncDeleteFolderCommand cmd in this.deleteFolderCommands)
                {
                    commandList.Add(cmd);
                }

                // Document and folder permission updates come after all content creates, moves and
                // deletes, followed by sort-order updates.
                foreach (SyncManager.SyncUpdateDocumentPermissionCommand cmd in this.updDocPermCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateFolderPermissionCommand cmd in this.updFolPermCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateSortOrderCommand cmd in this.updateSortOrderCommands)
                {
                    commandList.Add(cmd);
                }

                // From here the list continues with CRM contacts, deals, tranche details, tranche
                // allocations (create, update, then delete), commentary and CRM organizations.
                foreach (SyncManager.SyncCreateCrmContactCommand cmd in this.createCrmContactCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateCrmContactCommand cmd in this.updateCrmContactCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateDealCommand cmd in this.createDealCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateDealCommand cmd in this.updateDealCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateTrancheDetailCommand cmd in this.createTrancheDetailCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateTrancheDetailCommand cmd in this.updateTrancheDetailCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateTrancheAllocationCommand cmd in this.createTrancheAllocationCommands)
                {
                    commandList.Add(cmd);
                }
                foreach (SyncManager.SyncUpdateTrancheAllocationCommand cmd in this.updateTrancheAllocationCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncDeleteTrancheAllocationsCommand cmd in this.deleteTrancheAllocationCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateCommentaryCommand cmd in this.createCommentaryCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncCreateCrmOrganizationCommand cmd in this.createCrmOrganizationCommands)
                {
                    commandList.Add(cmd);
                }

                foreach (SyncManager.SyncUpdateCrmOrganizationCommand cmd in this.updateCrmOrganizationCommands)
                {
                    commandList.Add(cmd);
                }

                // Inside the guard, so UpdateSize is taken from getUpdateSize only when this call
                // filled an empty list.
                this.UpdateSize = getUpdateSize();
            }
        }

        /// <summary>
        /// Returns the command list as a new array, building it first if needed. When every
        /// collection is empty the build leaves the list empty, so this returns null rather than an
        /// empty array, and the next call tries to build again. Callers must check for null.
        /// </summary>
        public override Lanvivio.Common.BusinessObject.Interface.ISyncCommand[] getCommandProxyList()
        {
            if (commandList == null || commandList.Count == 0)
            {
                BuildCommandList();
            }

            if (commandList != null && commandList.Count > 0)
            {
                return commandList.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Returns a comma-separated list of the names of groups whose SeeAllowed is
        /// PermissionApplied.restore, or an empty string when content has no permission applied or
        /// no group permissions. For example, groups A (restore), B (another value) and C (restore)
        /// give "A,C".
        /// </summary>
        private string GetPermissionedGroups(AbstractContent content)
        {
            string GroupNames = string.Empty;
            try
            {
                if (content.IsPermissionApplied)
                {
                    IGroupPermission[] gPermisions = content.GetGroupPermissions();
                    if (gPermisions != null && gPermisions.Length != 0)
                    {
                        foreach (IGroupPermission gp in gPermisions)
                        {
                            // Only restore counts; groups with any other SeeAllowed value are left
                            // out.
                            if (gp.SeeAllowed == PermissionApplied.restore)
                            {
                                // Each matched name is added with a trailing comma, which is
                                // stripped once after the loop.
                                GroupNames += gp.WorkspaceUserGroup.GroupDetails.GroupName + ",";
                            }
                        }
                        if (GroupNames.Length > 0 && GroupNames.EndsWith(","))
                        {
                            //Get rid of last "," before returning.
                            GroupNames = GroupNames.Substring(0, GroupNames.Length - 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException is given the exception and, if it returns, the method returns
                // the names gathered so far. If the failure happens inside the loop, the
                // last-comma trim has not run, so the result may still end in a comma.
                ILCException.HandleException(ex);
            }
            return GroupNames;
        }
    }
}
