using System;
using System.Collections;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Remoting;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Remoting.CommonServices;
using Lanvivio.Common.Remoting.Common;
using Lanvivio.Platform.PLXML;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.SyncManager;
using DotNet.Collections;
using Lanvivio.Platform.Remoting.Common;

namespace Lanvivio.Platform
{
    [Serializable]
    public class SyncJob : AbstractSyncJob
    {
        #region Variables
        /// <summary>
        /// Fields marked NonSerialized revert to their type defaults after deserialization: null
        /// for strings and false for bools. The initializers shown here do not run again at that
        /// point.
        /// </summary>
        [NonSerialized]
        public string userName = string.Empty;
        public string generatedSyncReportLogFilePath;
        public string generatedIndexReportLogFilePath;
        #endregion Variables

        #region Property definition
        /// <summary>
        /// SyncCreateWorkspaceCommands
        /// </summary>
        public List<SyncCreateWorkspaceCommand> createWorkspaceCommands = new List<SyncCreateWorkspaceCommand>();
        public List<SyncUpdateWorkspaceCommand> updateWorkspaceCommands = new List<SyncUpdateWorkspaceCommand>();
        /// <summary>
        /// SyncUpdateWorkspaceDataCommands
        /// </summary>
        public List<SyncUpdateWorkspaceDataCommand> updateWorkspaceDataCommands = new List<SyncUpdateWorkspaceDataCommand>();
        /// <summary>
        /// SyncUpdateWorkspaceSettingsDataCommands
        /// </summary>
        public List<SyncUpdateWorkspaceSettingsDataCommand> updateWorkspaceSettingsDataCommands = new List<SyncUpdateWorkspaceSettingsDataCommand>();
        /// <summary>
        /// SyncCreateDocumentCommands
        /// </summary>
        public List<SyncCreateDocumentCommand> createDocumentCommands = new List<SyncCreateDocumentCommand>();
        /// <summary>
        /// SyncCopyDocumentCommands
        /// </summary>
        public List<SyncCopyDocumentCommand> copyDocumentCommands = new List<SyncCopyDocumentCommand>();
        /// <summary>
        /// SyncCreateFolderCommands
        /// </summary>
        public List<SyncCreateFolderCommand> createFolderCommands = new List<SyncCreateFolderCommand>();
        /// <summary>
        /// SyncCreateUserCommand
        /// </summary>
        public List<SyncCreateUserCommand> createUserCommands = new List<SyncCreateUserCommand>();
        /// <summary>
        /// SyncCreateGroupCommand
        /// </summary>
        public List<SyncCreateGroupCommand> createGroupCommands = new List<SyncCreateGroupCommand>();
        /// <summary>
        /// SyncCopyBusinessProcessCommand
        /// </summary>
        public List<SyncCopyBusinessProcessCommand> copyBusinessProcessCommands = new List<SyncCopyBusinessProcessCommand>();
        /// <summary>
        /// SyncDeleteDocumentCommand
        /// </summary>
        public List<SyncDeleteDocumentCommand> deleteDocumentCommands = new List<SyncDeleteDocumentCommand>();
        /// <summary>
        /// SyncDeleteUserCommand
        /// </summary>
        public List<SyncDeleteUserCommand> deleteUserCommands = new List<SyncDeleteUserCommand>();
        /// <summary>
        /// SyncDeleteGroupCommand
        /// </summary>
        public List<SyncDeleteGroupCommand> deleteGroupCommands = new List<SyncDeleteGroupCommand>();
        /// <summary>
        /// SyncDeleteFolderCommand
        /// </summary>
        public List<SyncDeleteFolderCommand> deleteFolderCommands = new List<SyncDeleteFolderCommand>();
        /// <summary>
        /// SyncMoveDocumentCommand
        /// </summary>
        public List<SyncMoveDocumentCommand> moveDocumentCommands = new List<SyncMoveDocumentCommand>();
        /// <summary>
        /// SyncMoveFolderCommand
        /// </summary>
        public List<SyncMoveFolderCommand> moveFolderCommands = new List<SyncMoveFolderCommand>();
        /// <summary>
        /// SyncUpdateDocumentCommand
        /// </summary>
        public List<SyncUpdateDocumentCommand> updateDocumentCommands = new List<SyncUpdateDocumentCommand>();
        /// <summary>
        /// SyncUpdateFolderCommand
        /// </summary>
        public List<SyncUpdateFolderCommand> updateFolderCommands = new List<SyncUpdateFolderCommand>();
        /// <summary>
        /// SyncUpdateUserCommand
        /// </summary>
        public List<SyncUpdateUserCommand> updateUserCommands = new List<SyncUpdateUserCommand>();
        /// <summary>
        /// SyncUpdateGroupCommand
        /// </summary>
        public List<SyncUpdateGroupCommand> updateGroupCommands = new List<SyncUpdateGroupCommand>();
        /// <summary>
        /// SyncUpdateTrancheGroupRelationshipCommand
        /// </summary>
        public List<SyncUpdateTrancheGroupRelationshipCommand> updateTranchCommands = new List<SyncUpdateTrancheGroupRelationshipCommand>();

        /// <summary>
        /// Command holder for the Delete Document Commands removed from the delete commands list
        /// </summary>
        public List<SyncDeleteDocumentCommand> removedDelDocCommands = new List<SyncDeleteDocumentCommand>();
        /// <summary>
        /// Command holder for the Delete Folder Commands removed from the delete commands list
        /// </summary>
        public List<SyncDeleteFolderCommand> removedDelFolCommands = new List<SyncDeleteFolderCommand>();

        /// <summary>
        /// SyncUpdateFolderPermissionCommands
        /// </summary>
        public List<SyncUpdateFolderPermissionCommand> updFolPermCommands = new List<SyncUpdateFolderPermissionCommand>();
        /// <summary>
        /// SyncUpdateDocumentPermissionCommands
        /// </summary>
        public List<SyncUpdateDocumentPermissionCommand> updDocPermCommands = new List<SyncUpdateDocumentPermissionCommand>();
        /// <summary>
        /// SyncCopyCustomFieldDefinitionCommand
        /// </summary>
        public List<SyncCopyCustomFieldDefinitionCommand> copyCustomFieldDefCommands = new List<SyncCopyCustomFieldDefinitionCommand>();
        /// <summary>
        /// SyncCopyWorkspaceSettingsDataCommand
        /// </summary>
        public List<SyncCopyWorkspaceSettingsDataCommand> copyWorkspaceSettingsDataCommands = new List<SyncCopyWorkspaceSettingsDataCommand>();
        /// <summary>
        /// SyncCopySplashSettingsCommand
        /// </summary>
        public List<SyncCopySplashSettingsCommand> copySplashSettingsCommands = new List<SyncCopySplashSettingsCommand>();
        /// <summary>
        /// SyncCopyFooterSettingsCommand
        /// </summary>
        public List<SyncCopyFooterSettingsCommand> copyFooterSettingsCommands = new List<SyncCopyFooterSettingsCommand>();
        /// <summary>
        /// SyncCopyQnACategoriesCommands
        /// </summary>
        public List <SyncCopyQnACategoriesCommand> copyQnACategoriesCommands = new List<SyncCopyQnACategoriesCommand>();
        /// <summary>
        /// SyncCopyCaseProcessesCommands
        /// </summary>
        public List<SyncCopyCaseProcessesCommand> copyCaseProcessesCommands = new List<SyncCopyCaseProcessesCommand>();
        /// <summary>
        /// SyncCopyBPMProcessesCommands
        /// </summary>
        public List<SyncCopyBPMProcessesCommand> copyBPMProcessesCommands = new List<SyncCopyBPMProcessesCommand>();

        /// <summary>
        /// SyncCopyNamingRuleCommand
        /// </summary>
        public List<SyncCopyNamingRuleCommand> copyNamingRuleCommands = new List<SyncCopyNamingRuleCommand>();
        public List<SyncUpdateWorkspaceCustomFieldsValueCommand> updateWorkspaceCustomFieldsValueCommands = new List<SyncUpdateWorkspaceCustomFieldsValueCommand>();
        /// <summary>
        /// SyncUpdateSortOrderCommand
        /// </summary>
        public List<SyncUpdateSortOrderCommand> updateSortOrderCommands = new List<SyncUpdateSortOrderCommand>();

        public List<SyncCreateDealCommand> createDealCommands = new List<SyncCreateDealCommand>();
        public List<SyncUpdateDealCommand> updateDealCommands = new List<SyncUpdateDealCommand>();
        public List<SyncCreateTrancheDetailCommand> createTrancheDetailCommands = new List<SyncCreateTrancheDetailCommand>();
        public List<SyncUpdateTrancheDetailCommand> updateTrancheDetailCommands = new List<SyncUpdateTrancheDetailCommand>();
        public List<SyncCreateTrancheAllocationCommand> createTrancheAllocationCommands = new List<SyncCreateTrancheAllocationCommand>();
        public List<SyncUpdateTrancheAllocationCommand> updateTrancheAllocationCommands = new List<SyncUpdateTrancheAllocationCommand>();
        public List<SyncDeleteTrancheAllocationsCommand> deleteTrancheAllocationCommands = new List<SyncDeleteTrancheAllocationsCommand>();
        public List<SyncCreateCrmOrganizationCommand> createCrmOrganizationCommands = new List<SyncCreateCrmOrganizationCommand>();
        public List<SyncUpdateCrmOrganizationCommand> updateCrmOrganizationCommands = new List<SyncUpdateCrmOrganizationCommand>();
        public List<SyncCreateCommentaryCommand> createCommentaryCommands = new List<SyncCreateCommentaryCommand>();
        public List<SyncCreateCrmContactCommand> createCrmContactCommands = new List<SyncCreateCrmContactCommand>();
        public List<SyncUpdateCrmContactCommand> updateCrmContactCommands = new List<SyncUpdateCrmContactCommand>();
        public List<SyncCreateWorkingGroupMemberCommand> createWorkingGroupMembersCommands = new List<SyncCreateWorkingGroupMemberCommand>();
        public List<SyncUpdateWorkingGroupMemberCommand> updateWorkingGroupMembersCommands = new List<SyncUpdateWorkingGroupMemberCommand>();
        public List<SyncDeleteWorkingGroupMemberCommand> deleteWorkingGroupMembersCommands = new List<SyncDeleteWorkingGroupMemberCommand>();
        public List<SyncCreateInvestorContactCommand> createInvestorContactCommands = new List<SyncCreateInvestorContactCommand>();
        public List<SyncDeleteInvestorContactCommand> deleteInvestorContactCommands = new List<SyncDeleteInvestorContactCommand>();

        /// <summary>
        /// Every read of this property increments the static counter shared by all SyncJob
        /// instances in the AppDomain, so even a debugger watch uses up a value. The increment is
        /// not atomic, so concurrent readers can receive the same number. After int.MaxValue it
        /// wraps to a negative value unless the code is compiled as checked.
        /// </summary>
        public static int DocumentIDCounter
        {
            get
            {
                return documentIDCounter = documentIDCounter + 1;
            }
        }
        /// <summary>
        /// Like DocumentIDCounter, each get advances a process-wide counter without locking, and
        /// repeated reads never return the same value twice within one thread.
        /// </summary>
        public static int ReplaceDocumentIDCounter
        {
            get
            {
                return replaceDocumentIDCounter = replaceDocumentIDCounter + 1;
            }
        }

        private List<Permissions> permissions = null;
        private bool sendAlert = false;
        private bool convertOfficeDocsToPDF = false;
        private bool convertImagesToPDF = false;
        /// <summary>
        /// The job is Serializable, so a dictionary or permissions list assigned to these fields
        /// must hold serializable keys and values, or serializing the job fails at runtime.
        /// </summary>
        private Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts;
        private bool forceImmediateAlert = false;
        private KeyValuePair<string, string> selectedWorkspaceGroup;
        /// <summary>
        /// NonSerialized, so an error or cancel flag set on a job does not survive a serialize
        /// round-trip.
        /// </summary>
        [NonSerialized]
        public bool hasAnyCommandErroredOut = false;
        [NonSerialized]
        public bool hasCancelled = false;

        /// <summary>
        /// NonSerialized, so this exception reference is lost when the job is serialized. That also
        /// keeps the exception's own serializability from affecting the job.
        /// </summary>
        [NonSerialized]
        public ILCBaseApplicationException UnhandleException = null;
        public bool AllowReAddForSelfDeletedUsers
        {
            get { return allowReAddForSelfDeletedUsers; }
            set { allowReAddForSelfDeletedUsers = value; }
        }

        public bool ForceImmediateAlert
        {
            get { return forceImmediateAlert; }
            set { forceImmediateAlert = value; }
        }

        #endregion Property definition

        #region Local Variable
        public int totalCommands = 0;
        public int totalCommandsCompleted = 0;
        public int totalErroredOut = 0;
        bool allowReAddForSelfDeletedUsers = false;

        bool isSentAnalyticsData = false;

        DateTime startDateTime;
        DateTime endDateTime;

        /// <summary>
        /// These static fields are not instance state, so serializing a job does not capture them,
        /// and they keep counting across every job until the process restarts.
        /// </summary>
        static int documentIDCounter = 0;
        static int replaceDocumentIDCounter = 0;

        SyncDocSettings docSettings;
        IList<CompareResult> compareResultList;
        long largestItemSize = 0;
        #endregion Local Variable

        #region Constructor
        /// <summary>
        /// Both constructors only forward to the base class; every command list starts empty from
        /// its field initializer.
        /// </summary>
        public SyncJob(Context pContext, AbstractWorkspace currentWs)
            : base(pContext, currentWs)
        {

        }

        public SyncJob(Context pContext, DealGroup dealGroup)
            : base(pContext, dealGroup)
        {

        }
        #endregion Constructor

        #region Properties
        public DateTime StartDateTime
        {
            get
            {
                return startDateTime;
            }
            set
            {
                startDateTime = value;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return endDateTime;
            }
            set
            {
                endDateTime = value;
            }
        }

        public SyncDocSettings DocSettings
        {
            get
            {
                return this.docSettings;
            }

            set
            {
                this.docSettings = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Always returns a new, empty report and gathers nothing from this job.
        /// </summary>
        public SyncJobDetailReport getJobDetailReport()
        {
            SyncJobDetailReport report = new SyncJobDetailReport();
            return report;
        }

        #region Batching properties
        public string BatchID { get; set; }
        #endregion
        /// <summary>
        /// Reorder all of the update folder commands to make sure everything is in the proper order for Domino replication to work
        /// the reason these commands are reordered is because we were getting the error "domino database parent doc not found"
        /// this occurs when we are trying to move a doc into a folder before the new parent folder has been created
        /// </summary>
        public void ReOrderUpdateFolderCommandsForArcWS()
        {
            // The reordering applies only when the workspace has ILArcEnabled set. Otherwise the
            // command order is left as it was.
            if (this.Workspace.ILArcEnabled)
            {
                //create lists here for all of the update folder commands. We will then iterate though each list to reorder these in the corret order.
                List<SyncUpdateFolderCommand> removedUpdateFolderCommands = new List<SyncUpdateFolderCommand>();
                List<SyncUpdateFolderCommand> removedRenameFolderCommands = new List<SyncUpdateFolderCommand>();
                List<SyncUpdateFolderCommand> removedSecurityFolderCommands = new List<SyncUpdateFolderCommand>();
                //iterate though all the update folder commands
                foreach (SyncUpdateFolderCommand updateFolderCommand in this.updateFolderCommands)
                {
                    //if any of the upate folder commands are at the root level then we need to move them to the end of the list
                    if (updateFolderCommand.Folder.Parent == null)
                    {
                        //if a folder has a security only command we need to move it to the end of the list
                        if (updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDSECURITYCHANGE) == true && updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDNAMECHANGE) == false)
                        {
                            removedRenameFolderCommands.Add(updateFolderCommand);
                            removedUpdateFolderCommands.Add(updateFolderCommand);
                        }
                        //if a folder has a rename only command we need to move it to the end of the list
                        else if (updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDSECURITYCHANGE) == false && updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDNAMECHANGE) == true)
                        {
                            removedSecurityFolderCommands.Add(updateFolderCommand);
                            removedUpdateFolderCommands.Add(updateFolderCommand);
                        }
                        //if a folder has a rename and a security command on it and was not moved we need to remove it from the list
                        else if (updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDSECURITYCHANGE) == true && updateFolderCommand.Folder.hasStatus(ChangeStatus.REMOVEDNAMECHANGE) == true && updateFolderCommand.Folder.hasStatus(ChangeStatus.MOVED) == false)
                        {
                            removedUpdateFolderCommands.Add(updateFolderCommand);
                        }
                    }
                }
                //iterate though all teh updated folder commands to make sure all of them have been deleted
                foreach (SyncUpdateFolderCommand updateFolderCommand in removedUpdateFolderCommands)
                {
                    //delete all of the folders that are checked above
                    this.updateFolderCommands.Remove(updateFolderCommand);
                }
                //iterate though the rename folder commands
                foreach (SyncUpdateFolderCommand updateFolderCommand in removedRenameFolderCommands)
                {
                    //add them to the security folder commands list
                    removedSecurityFolderCommands.Add(updateFolderCommand);
                }
                //iterate though the security folder command list
                foreach (SyncUpdateFolderCommand updateFolderCommand in removedSecurityFolderCommands)
                {
                    //add to the end of the list
                    this.updateFolderCommands.Add(updateFolderCommand);
                }
            }
        }
        /// <summary>
        /// sort the create document commands by size fo the doc
        /// this way we can run large docs seperatly from the rest of the commands
        /// </summary>
        public void ReOrderCreateDocBySize()
        {
            //create a sorting class and sort using it
            this.createDocumentCommands.Sort(new SortCreateDocumentCommandsBySize());
        }
        /// <summary>
        /// Reorder the delete folder commands to make sure they are in the proper order
        /// this will increase the chances of the batching coming out right for these commands
        /// </summary>
        public void ReOrderDeleteCommandsForArcWS()
        {
            // This method only changes anything for workspaces with ILArcEnabled; for the rest the
            // delete lists are left untouched.
            if (this.Workspace.ILArcEnabled)
            {

                // For every folder being deleted, find the delete commands whose item sits
                // directly inside that folder by comparing CurrentID with ParentID. Only direct
                // children match, but deeper items still get caught because each deleted subfolder
                // also gets its own pass of this outer loop. The loops only read the lists and the
                // removals wait until afterwards, since changing a List<T> during foreach throws
                // InvalidOperationException.
                foreach (SyncDeleteFolderCommand folCommand in this.deleteFolderCommands)
                {

                    foreach (SyncDeleteDocumentCommand docCommand in this.deleteDocumentCommands)
                    {
                        if (folCommand.Folder.CurrentID == docCommand.Document.ParentID)
                        {
                            this.removedDelDocCommands.Add(docCommand);
                        }
                    }

                    // A folder never matches itself here unless its CurrentID equals its own
                    // ParentID. A child found from two parent folders is added to the holder list
                    // twice.
                    foreach (SyncDeleteFolderCommand innerFolCommand in this.deleteFolderCommands)
                    {
                        if (folCommand.Folder.CurrentID == innerFolCommand.Folder.ParentID)
                        {
                            this.removedDelFolCommands.Add(innerFolCommand);
                        }
                    }
                }

                // Each child folder or document whose parent folder is also being deleted was
                // collected above and is dropped here, so only the topmost deletes in each deleted
                // subtree stay in the lists. The dropped commands stay in removedDelFolCommands
                // and removedDelDocCommands. Because these holder lists are fields and are never
                // cleared here, a second call on the same job appends duplicates; List.Remove on a
                // missing or repeated entry just returns false.
                foreach (SyncDeleteFolderCommand folCommand in removedDelFolCommands)
                {
                    this.deleteFolderCommands.Remove(folCommand);
                }

                foreach (SyncDeleteDocumentCommand docCommand in removedDelDocCommands)
                {
                    this.deleteDocumentCommands.Remove(docCommand);
                }

            }

        }
        /// <summary>
        /// The workspace part always runs before the deal group part. If ExecuteWorkspace throws,
        /// ExecuteDealGroup does not run here.
        /// </summary>
        public void execute()
        {
            this.ExecuteWorkspace();
            this.ExecuteDealGroup();
        }
        #endregion Methods
    }
}
