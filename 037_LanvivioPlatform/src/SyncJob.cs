/*
 * Collects the sync commands for one run against a workspace or a deal group, with one list per
 * kind of change, along with job options, report paths, start and end times, and progress
 * counters. The reordering methods change those lists in place. For arc-enabled workspaces, root
 * folder updates are regrouped and moved to the end, and deletes already covered by a deleted
 * parent folder are pruned. Document create and update commands are sorted by size. execute then
 * runs the workspace pass before the deal group pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    #region namespace Lanvivio.Platform

    [Serializable]
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Paths of the generated sync and index report logs; both stay null until something
        /// assigns them.
        /// </summary>
        public string generatedSyncReportLogFilePath = null;
        public string generatedIndexReportLogFilePath = null;
        /// <summary>
        /// NonSerialized fields are not written when the job is serialized, so a deserialized copy
        /// has default values here: null for userName, because field initializers do not run on
        /// deserialization, and false for the flags.
        /// </summary>
        [NonSerialized] public string userName = string.Empty;
        [NonSerialized] public bool hasAnyCommandErroredOut;
        [NonSerialized] public bool hasCancelled;


        /// <summary>
        /// One list per command kind, each created empty so callers can add without a null check;
        /// they are serialized with the job.
        /// </summary>
        public List<SyncCreateWorkspaceCommand> createWorkspaceCommands = new List<SyncCreateWorkspaceCommand>();
        public List<SyncUpdateWorkspaceCommand> updateWorkspaceCommands = new List<SyncUpdateWorkspaceCommand>();
        public List<SyncUpdateWorkspaceDataCommand> updateWorkspaceDataCommands = new List<SyncUpdateWorkspaceDataCommand>();
        public List<SyncUpdateWorkspaceSettingsDataCommand> updateWorkspaceSettingsDataCommands = new List<SyncUpdateWorkspaceSettingsDataCommand>();
        public List<SyncCreateDocumentCommand> createDocumentCommands = new List<SyncCreateDocumentCommand>();
        public List<SyncCopyDocumentCommand> copyDocumentCommands = new List<SyncCopyDocumentCommand>();
        public List<SyncCreateFolderCommand> createFolderCommands = new List<SyncCreateFolderCommand>();
        public List<SyncCreateUserCommand> createUserCommands = new List<SyncCreateUserCommand>();
        public List<SyncCreateGroupCommand> createGroupCommands = new List<SyncCreateGroupCommand>();
        public List<SyncCopyBusinessProcessCommand> copyBusinessProcessCommands = new List<SyncCopyBusinessProcessCommand>();
        public List<SyncDeleteDocumentCommand> deleteDocumentCommands = new List<SyncDeleteDocumentCommand>();
        public List<SyncDeleteUserCommand> deleteUserCommands = new List<SyncDeleteUserCommand>();
        public List<SyncDeleteGroupCommand> deleteGroupCommands = new List<SyncDeleteGroupCommand>();
        public List<SyncDeleteFolderCommand> deleteFolderCommands = new List<SyncDeleteFolderCommand>();
        public List<SyncMoveDocumentCommand> moveDocumentCommands = new List<SyncMoveDocumentCommand>();
        public List<SyncMoveFolderCommand> moveFolderCommands = new List<SyncMoveFolderCommand>();
        public List<SyncUpdateDocumentCommand> updateDocumentCommands = new List<SyncUpdateDocumentCommand>();
        public List<SyncUpdateFolderCommand> updateFolderCommands = new List<SyncUpdateFolderCommand>();
        public List<SyncUpdateUserCommand> updateUserCommands = new List<SyncUpdateUserCommand>();
        public List<SyncUpdateGroupCommand> updateGroupCommands = new List<SyncUpdateGroupCommand>();
        public List<SyncUpdateTrancheGroupRelationshipCommand> updateTranchCommands = new List<SyncUpdateTrancheGroupRelationshipCommand>();
        /// <summary>
        /// Filled by ReOrderDeleteCommandsForArcWS with the delete commands it takes out of
        /// deleteDocumentCommands and deleteFolderCommands; that method appends to these lists and
        /// never clears them.
        /// </summary>
        public List<SyncDeleteDocumentCommand> removedDelDocCommands = new List<SyncDeleteDocumentCommand>();
        public List<SyncDeleteFolderCommand> removedDelFolCommands = new List<SyncDeleteFolderCommand>();
        public List<SyncUpdateFolderPermissionCommand> updFolPermCommands = new List<SyncUpdateFolderPermissionCommand>();
        public List<SyncUpdateDocumentPermissionCommand> updDocPermCommands = new List<SyncUpdateDocumentPermissionCommand>();
        public List<SyncCopyCustomFieldDefinitionCommand> copyCustomFieldDefCommands = new List<SyncCopyCustomFieldDefinitionCommand>();
        public List<SyncCopyWorkspaceSettingsDataCommand> copyWorkspaceSettingsDataCommands = new List<SyncCopyWorkspaceSettingsDataCommand>();
        public List<SyncCopySplashSettingsCommand> copySplashSettingsCommands = new List<SyncCopySplashSettingsCommand>();
        public List<SyncCopyFooterSettingsCommand> copyFooterSettingsCommands = new List<SyncCopyFooterSettingsCommand>();
        public List<SyncCopyQnACategoriesCommand> copyQnACategoriesCommands = new List<SyncCopyQnACategoriesCommand>();
        public List<SyncCopyCaseProcessesCommand> copyCaseProcessesCommands = new List<SyncCopyCaseProcessesCommand>();
        public List<SyncCopyBPMProcessesCommand> copyBPMProcessesCommands = new List<SyncCopyBPMProcessesCommand>();
        public List<SyncCopyNamingRuleCommand> copyNamingRuleCommands = new List<SyncCopyNamingRuleCommand>();
        public List<SyncUpdateWorkspaceCustomFieldsValueCommand> updateWorkspaceCustomFieldsValueCommands = new List<SyncUpdateWorkspaceCustomFieldsValueCommand>();
        public List<SyncUpdateSortOrderCommand> updateSortOrderCommands = new List<SyncUpdateSortOrderCommand>();
        public List<SyncCreateDealCommand> createDealCommands = new List<SyncCreateDealCommand>();
        public List<SyncUpdateDealCommand> updateDealCommands = new List<SyncUpdateDealCommand>();

        public List<SyncCreateTrancheDetailCommand> createTrancheDetailCommands = new List<SyncCreateTrancheDetailCommand>();
        public List<SyncUpdateTrancheDetailCommand> updateTrancheDetailCommands = new List<SyncUpdateTrancheDetailCommand>();
        public List<SyncCreateTrancheAllocationCommand> createTrancheAllocationCommands = new List<SyncCreateTrancheAllocationCommand>();
        public List<SyncUpdateTrancheAllocationCommand> updateTrancheAllocationCommands = new List<SyncUpdateTrancheAllocationCommand>();
        public List<SyncDeleteTrancheAllocationsCommand> deleteTrancheAllocationCommands = new List<SyncDeleteTrancheAllocationsCommand>();

        //CRM WORK FLOW API
        public List<SyncCreateCrmOrganizationCommand> createCrmOrganizationCommands = new List<SyncCreateCrmOrganizationCommand>();
        public List<SyncUpdateCrmOrganizationCommand> updateCrmOrganizationCommands = new List<SyncUpdateCrmOrganizationCommand>();
        public List<SyncCreateCommentaryCommand> createCommentaryCommands = new List<SyncCreateCommentaryCommand>();
        public List<SyncCreateCrmContactCommand> createCrmContactCommands = new List<SyncCreateCrmContactCommand>();
        public List<SyncUpdateCrmContactCommand> updateCrmContactCommands = new List<SyncUpdateCrmContactCommand>();


        public List<SyncCreateWorkingGroupMemberCommand> createWorkingGroupMembersCommands = new List<SyncCreateWorkingGroupMemberCommand>();
        public List<SyncUpdateWorkingGroupMemberCommand> updateWorkingGroupMembersCommands = new List<SyncUpdateWorkingGroupMemberCommand>();
        public List<SyncDeleteWorkingGroupMemberCommand> deleteWorkingGroupMembersCommands = new List<SyncDeleteWorkingGroupMemberCommand>();

        // Copy Investor Outreach
        public List<SyncCreateInvestorContactCommand> createInvestorContactCommands = new List<SyncCreateInvestorContactCommand>();
        public List<SyncDeleteInvestorContactCommand> deleteInvestorContactCommands = new List<SyncDeleteInvestorContactCommand>();

        private List<SyncCommand> commandList = new List<SyncCommand>();

        private bool allowReAddForSelfDeletedUsers;
        /// <summary>
        /// Plain wrapper over allowReAddForSelfDeletedUsers with no validation.
        /// </summary>
        public bool AllowReAddForSelfDeletedUsers
        {
            get { return this.allowReAddForSelfDeletedUsers; }
            set { this.allowReAddForSelfDeletedUsers = value; }
        }


        private bool sendAlert;
        private bool convertOfficeDocsToPDF;
        private bool convertImagesToPDF;
        private Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts;
        private bool forceImmediateAlert;
        private KeyValuePair<string, string> selectedWorkspaceGroup;

        /// <summary>
        /// Kept out of serialization, so a deserialized job has no exception here.
        /// </summary>
        [NonSerialized]
        public ILCBaseApplicationException UnhandleException;

        /// <summary>
        /// Builds a job for a single workspace; all setup is left to the base constructor.
        /// </summary>
        public SyncJob(Context pContext, AbstractWorkspace currentWs)
            : base(pContext, currentWs)
        {
        }
        /// <summary>
        /// Builds a job for a deal group; setup is left to the base constructor.
        /// </summary>
        public SyncJob(Context pContext, DealGroup dealGroup)
            : base(pContext, dealGroup)
        {
        }


        public bool ForceImmediateAlert
        {
            get { return this.forceImmediateAlert; }
            set { this.forceImmediateAlert = value; }
        }

        /// <summary>
        /// Static, so one counter is shared by every SyncJob in the process and is not serialized
        /// with any job.
        /// </summary>
        private static int documentIDCounter = 0;

        /// <summary>
        /// Each read increments the shared counter and returns the new value, so the first read
        /// gives 1 and the next gives 2; reading it for logging also consumes a number.
        /// </summary>
        public static int DocumentIDCounter
        {
            get { return documentIDCounter = documentIDCounter + 1; }
        }

        /// <summary>
        /// Separate static counter with the same increment-on-read behaviour as documentIDCounter.
        /// </summary>
        private static int replaceDocumentIDCounter = 0;

        public static int ReplaceDocumentIDCounter
        {
            get { return replaceDocumentIDCounter = replaceDocumentIDCounter + 1; }
        }

        private List<Permissions> permissions;
        private bool isSentAnalyticsData;

        private DateTime startDateTime;
        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        private DateTime endDateTime;
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }
        private SyncDocSettings docSettings;

        public SyncDocSettings DocSettings
        {
            get { return docSettings; }
            set { docSettings = value; }
        }

        /// <summary>
        /// Returns a new, empty report on every call; nothing from this job is copied into it.
        /// </summary>
        public SyncJobDetailReport getJobDetailReport()
        {
            SyncJobDetailReport jobDetailReport = new SyncJobDetailReport();
            return jobDetailReport;
        }
        private IList<CompareResult> compareResultList;

        private long largestItemSize;
        public string BatchID { get; set; }

        /// <summary>
        /// Public progress counters that the class itself does not update in this code.
        /// </summary>
        public int totalCommands;
        public int totalCommandsCompleted;
        public int totalErroredOut;

        private int updatingCommandProgress;

        //updation of folders with arc is being made up to a secondary level when the SyncCompleteThreadAction is called by a secondary thread but this has been optimized
        //to getting parent <null>to primary level and the rest should be supposedly done by the updations from this.
        //Hence a special order of updation has to be done when arc is enablec.
        public void ReOrderUpdateFolderCommandsForArcWS()
        {
            // Only applies to arc-enabled workspaces; otherwise the list is left as it is.
            if (Workspace.ILArcEnabled)
            {
                List<SyncUpdateFolderCommand> tempList = new List<SyncUpdateFolderCommand>();
                List<SyncUpdateFolderCommand> folderStatusPlaceUnion = new List<SyncUpdateFolderCommand>();
                List<SyncUpdateFolderCommand> folderStatusPlacePromoteUnion = new List<SyncUpdateFolderCommand>();

                // Only root folders (Parent null) are examined. Child folder commands keep their
                // position.
                foreach (SyncUpdateFolderCommand item in this.updateFolderCommands)
                {
                    if (item.Folder.Parent == null)
                    {
                        // Root folder with PlacePromote but not UnPlaceUnpromote: goes to the
                        // promote group and is marked for removal.
                        if (item.Folder.hasStatus(ChangeStatus.PlacePromote) && !item.Folder.hasStatus(ChangeStatus.UnPlaceUnpromote))
                        {
                            folderStatusPlacePromoteUnion.Add(item);
                            tempList.Add(item);
                        }
                        else if (!item.Folder.hasStatus(ChangeStatus.PlacePromote) && item.Folder.hasStatus(ChangeStatus.UnPlaceUnpromote))
                        {
                            folderStatusPlaceUnion.Add(item);
                            tempList.Add(item);
                        }
                        else if (item.Folder.hasStatus(ChangeStatus.PlacePromote) && item.Folder.hasStatus(ChangeStatus.UnPlaceUnpromote) && !item.Folder.hasStatus(ChangeStatus.Place))
                        {
                            tempList.Add(item);
                        }

                    }
                }

                // Removal happens after the scan because changing updateFolderCommands inside its
                // own foreach would throw InvalidOperationException.
                foreach (SyncUpdateFolderCommand item in tempList)
                {
                    this.updateFolderCommands.Remove(item);
                }

                // Appending the promote group to the place group makes place-group commands run
                // before promote-group ones.
                foreach (SyncUpdateFolderCommand item in folderStatusPlacePromoteUnion)
                {
                    folderStatusPlaceUnion.Add(item);
                }

                // The regrouped root commands go to the end. Example: [A root promote, B child, C
                // root unplace, D root both flags without Place] becomes [B, C, A].
                foreach (SyncUpdateFolderCommand item in folderStatusPlaceUnion)
                {
                    this.updateFolderCommands.Add(item);
                }
            }
        }

        public void ReOrderCreateDocBySize()
        {
            // The order comes entirely from the SortCreateDocumentCommandsBySize comparer.
            // List.Sort is not stable, so commands that compare equal may change relative order.
            this.createDocumentCommands.Sort(new SortCreateDocumentCommandsBySize());
        }

        public void ReOrderUpdateDocBySize()
        {
            // Skips sorting when the list is null or empty.
            if (this.updateDocumentCommands != null && this.updateDocumentCommands.Count > 0)
            {
                this.updateDocumentCommands.Sort(new SortUpdateDocumentCommandsBySize());
            }
        }

        //For deleting folder with arc, when WS Delete API is called
        //In order to improve performance, delete API is called on only the root level of folders it is removing
        // Hence, we need to remove the child folders
        public void ReOrderDeleteCommandsForArcWS()
        {
            // Only applies to arc-enabled workspaces.
            if (Workspace.ILArcEnabled)
            {
                // For every folder being deleted, collects the document and folder deletes whose
                // direct parent is that folder. Matching is by ParentID against CurrentID only. A
                // deeper item is pruned only when its own parent folder also has a delete command.
                // Example: deletes for F1 (root), F2 (parent F1), and document D (parent F2) leave
                // only F1, because F2 matches F1 and D matches F2.
                foreach (SyncDeleteFolderCommand item in deleteFolderCommands)
                {
                    foreach (SyncDeleteDocumentCommand delDoc in deleteDocumentCommands)
                    {
                        if (item.Folder.CurrentID == delDoc.Document.ParentID)
                        {
                            removedDelDocCommands.Add(delDoc);
                        }
                    }

                    // The inner loop reads the same list as the outer one without changing it, so
                    // nested enumeration is allowed here.
                    foreach (SyncDeleteFolderCommand delFol in deleteFolderCommands)
                    {
                        if (item.Folder.CurrentID == delFol.Folder.ParentID)
                        {
                            removedDelFolCommands.Add(delFol);
                        }
                    }
                }

                // Removal waits until both loops finish, since removing from deleteFolderCommands
                // while enumerating it would throw. Remove drops the first matching entry and does
                // nothing if the command is already gone.
                foreach (SyncDeleteFolderCommand item in removedDelFolCommands)
                {
                    deleteFolderCommands.Remove(item);
                }

                foreach (SyncDeleteDocumentCommand item in removedDelDocCommands)
                {
                    deleteDocumentCommands.Remove(item);
                }

            }
        }

        public void execute()
        {
            // The workspace pass always runs before the deal group pass.
            this.ExecuteWorkspace();
            this.ExecuteDealGroup();
        }
    }


    #endregion namespace Lanvivio.Platform
}
