using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ErrorCodes;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.FileContentType;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.WSB;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Exp;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Exp.Content;
using Lanvivio.Common.BusinessObject.Exp.User;
using Lanvivio.Common.BusinessObject.Exp.Workspace;
using Lanvivio.Common.BusinessObject.Exp.Document;
using Lanvivio.Common.BusinessObject.Exp.FileSplit;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Platform;
using Lanvivio.Platform.Document;
using Lanvivio.Platform.Logon;
using Lanvivio.Platform.FileSplit.ExcelImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Workspace;
using Lanvivio.Platform.Workspace.WorkspaceManager;
using Lanvivio.Platform.FileSplit.DatabaseImpl;
using PDFNet = Lanvivio.PDFNet;
using System.IO;
using Lanvivio.Platform.PDFManager;
using FileStream = System.IO.FileStream;
using DistributionSetting = Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;
using ILResources = Lanvivio.Common.ILResources;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Public Methods

        #region Custom Fields - CPIL

        #region Implemented Methods

        public WSBResponse SetValueSet(string settingName)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.SUCCESS;

            IDistributionSetting[] settings;

            if (this.DistributionType == DistributionType.DOCU_BUILDER)
                settings = Context.currentContext.User.GetDistributionsSettingList(DistributionSettingType.DOCU_SPLITTER, true, false);
            else
                settings = Context.currentContext.User.GetDistributionsSettingList(DistributionSettingType.FILE_SPLITTER, true, false);

            if (settings != null && !string.IsNullOrEmpty(settingName))
            {
                foreach (DistributionSetting setting in settings)
                {
                    if (setting.Name == settingName)
                    {
#if DEBUG
                    ILCLogging.HandleLogging("Distribution Common Set Setting Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                        DistributionSettings = (DistributionSetting)setting.clone();
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                        if (DistributionSettings == null)
                        {
                            break;
                        }
                        else
                        {
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Cols Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                            // check for the excel column compatibility
                            if ((this.DistributionType != DistributionType.DOCU_BUILDER) && (this.DataFileSource != null) && (this.DataFileSource.excelDS != null) && (this.DataFileSource.excelDS.Tables[0] != null) && (this.DataFileSource.excelDS.Tables[0].Columns != null))
                            {   
                                if (setting.Name=="None")
                                {
                                   if (DistributionSettings.FolderNameLookup != null &&  DistributionSettings.FolderNameLookup.UseMapingColumn != null)
                                   {
                                       DistributionSettings.FolderNameLookup.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                   }
                                   if (DistributionSettings.FileNameasPDF != null && DistributionSettings.FileNameasPDF.UseMapingColumn != null)
                                   {
                                       DistributionSettings.FileNameasPDF.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                   }
                                   if (DistributionSettings.PublicationTitle != null && DistributionSettings.PublicationTitle.UseMapingColumn != null)
                                   {
                                       DistributionSettings.PublicationTitle.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                   }
                                   if (DistributionSettings.GroupLookup != null && DistributionSettings.GroupLookup.UseMapingColumn != null)
                                   {
                                       DistributionSettings.GroupLookup.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                   }
                                }
                                else
                                {
                                    IDistributionSetting distSettingLocal = Context.currentContext.User.GetDistributionsSettingByName(DistributionSettingType.FILE_SPLITTER, settingName);
                                    if (distSettingLocal != null && distSettingLocal.FolderNameLookup != null && distSettingLocal.FileNameasPDF != null && distSettingLocal.GroupLookup != null)
                                    {
                                        DistributionSettings.FolderNameLookup.UseMapingColumn = distSettingLocal.FolderNameLookup.UseMapingColumn;
                                        DistributionSettings.FileNameasPDF.UseMapingColumn = distSettingLocal.FileNameasPDF.UseMapingColumn;
                                        DistributionSettings.GroupLookup.UseMapingColumn = distSettingLocal.GroupLookup.UseMapingColumn;
                                    }
                                        

                                    if (DistributionSettings.FolderNameLookup != null && DistributionSettings.FolderNameLookup.UseMapingColumn != null && (!this.DataFileSource.excelDS.Tables[0].Columns.Contains(DistributionSettings.FolderNameLookup.UseMapingColumn)))
                                    {
                                        DistributionSettings.FolderNameLookup.UseMapingColumn = string.Empty;
                                    }
                                    if (DistributionSettings.FileNameasPDF != null && DistributionSettings.FileNameasPDF.UseMapingColumn != null && (!this.DataFileSource.excelDS.Tables[0].Columns.Contains(DistributionSettings.FileNameasPDF.UseMapingColumn)))
                                    {
                                        DistributionSettings.FileNameasPDF.UseMapingColumn = string.Empty;
                                    }
                                    if (DistributionSettings.PublicationTitle != null && DistributionSettings.PublicationTitle.UseMapingColumn != null && (!this.DataFileSource.excelDS.Tables[0].Columns.Contains(DistributionSettings.PublicationTitle.UseMapingColumn)))
                                    {
                                        DistributionSettings.PublicationTitle.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                    }
                                    if (DistributionSettings.GroupLookup != null && DistributionSettings.GroupLookup.UseMapingColumn != null && (!this.DataFileSource.excelDS.Tables[0].Columns.Contains(DistributionSettings.GroupLookup.UseMapingColumn)))
                                    {
                                        DistributionSettings.GroupLookup.UseMapingColumn = string.Empty;
                                    }
                                }
                                
                            }
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Cols End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif

                            // set reference for properties
                            distributionSettings.Parent = this;

#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Exch CFs Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                            // Persisting Copy of Settings' FileSplit.CustomFieldList (Column Name -> CustomFieldName mapping)
                            // Clear, if any existing entries are found
                            if (DistributionSettings.CustomFieldsList != null && DistributionSettings.CustomFieldsList.Count > 0)
                            {
                                CustomFieldsList.Clear();
                                foreach (KeyValuePair<string, string> entry in DistributionSettings.CustomFieldsList)
                                {
                                    CustomFieldsList.Add(entry.Key, entry.Value);
                                }
                            }
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Exch CFs End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif

#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Fetch Exch Features Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif

                            // Fetch Features of exchange
                            string WorkspaceIdforSettings = this.workspaceId;
                            if (String.IsNullOrEmpty(WorkspaceIdforSettings))
                            {
                                WorkspaceIdforSettings = DistributionSettings.WorkspaceID;
                            }
                            if (String.IsNullOrEmpty(WorkspaceIdforSettings) && DistributionSettings.Workspace != null)
                            {
                                WorkspaceIdforSettings = DistributionSettings.Workspace.getWorkSpaceID();
                            }
                            // Identify Exchange features. Fetch features is time consuming
                            if (!String.IsNullOrEmpty(WorkspaceIdforSettings))
                            {
                                WorkspaceSettings workspaceSettings = null;
                                IWorkspace workSpace = Context.currentContext.User.GetWorkspaceById(WorkspaceIdforSettings);
                                if (workSpace != null)
                                {
                                    workspaceSettings = workSpace.GetWorkspaceSettings();
                                }
                                if (workSpace != null)
                                {
                                    if (workSpace.IsEffectiveDateEnabled() == Response.SUCCESS)
                                    {
                                        DistributionSettings.IsEffectiveDateEnabled = true;
                                    }
                                    else
                                    {
                                        DistributionSettings.IsEffectiveDateEnabled = false;
                                    }

                                    if (workspaceSettings != null && workspaceSettings.FolderPermissioningEnabled)
                                    {
                                        DistributionSettings.IsFolderPermissionEnabled = true;
                                    }
                                    else
                                    {
                                        DistributionSettings.IsFolderPermissionEnabled = false;
                                    }

                                    if (workspaceSettings != null && workspaceSettings.CustomFieldEnabled)
                                    {
                                        if (workSpace.GetCustomFieldsStatus() == CustomFieldStatus.YES)
                                        {
                                            DistributionSettings.IsCustomFieldsAvailable = true;
                                        }
                                    }
                                }
                            }
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Fetch Exch Features End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif

#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Info Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                            distributionSettings.Id = null;
                            distributionSettings.online();
                            distributionSettings.register(base.Id.WorkspaceId);
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Info End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif

#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Distribution Info Start", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                            // Merge Exchange's current set of CFs with persisted filesplit.CustomField(Prev mapping, if exists)
                            if(setting.CustomFieldsList != null && setting.CustomFieldsList.Count > 0)
                            {
                                DistributionSettings.MergePersistedCFsWithExchangeCFs(setting.CustomFieldsList);
                            }
                            #endregion
#if DEBUG
                        ILCLogging.HandleLogging("Distribution Common Set Setting Update Distribution Info End", LogMessageType.INFORMATION, LogMessagePriority.LOW);
#endif
                            CheckStageValidity();
                            MarkDirty();
                            break;
                        }
                    }
                }
            }
            return response;
        }

        #region DistributionExecution

        public WSBResponse ResumePostingExecution()
        {
            ILCLogging.HandleLogging("Resumed Execution for posting : " + Name, LogMessageType.INFORMATION, LogMessagePriority.LOW);
            WSBResponse wsbResposeData = new WSBResponse();
            wsbResposeData.MainResponse = Response.SUCCESS;
            try
            {
                WSBResponse response = CheckIfWorkspaceInQueue();
                if (response.MainResponse == Response.ERROR)
                {
                    wsbResposeData.MainResponse = response.MainResponse;
                    wsbResposeData.ErrorCode = response.ErrorCode;
                    return wsbResposeData;
                }

                Status = DistributionStatus.IN_PROGRESS;
                SaveAsDraft(false);
                UpdateDistributionItemDetails();
                if (this.Status != DistributionStatus.FAIL)
                {
                    if (IsAnyDelayPermissionDistributionItem())
                    {
                        this.status = DistributionStatus.REQUIRES_FOLDER_PERMISSION;
                    }
                    else
                    {
                        this.status = DistributionStatus.READY_FOR_EXECUTION;
                    }
                }
                this.stage = DistributionStage.FINALIZING;
                MarkDirty();
                (Context.currentContext.User as AbstractBusinessObject).MarkDirty();

                //New Messages are being created here of whether some or all document/s has failed.
                SendAlert();

                SaveAsDraft(false);

                //PRV Change; To clean up the temp files created in the PRV being stored for posting
                CleanupTempFiles();

            }
            catch (Exception e)
            {
                if (this.Status == DistributionStatus.IN_PROGRESS)
                {
                    this.Status = DistributionStatus.FAIL;
                    SaveAsDraft(false);
                }
                ILCException.HandleException(e);
            }
            return wsbResposeData;
        }
        //Added to address ISD-2272	
        private void UpdateDistributionItemDetails()
        {
            ILCLogging.HandleLogging("Started UpdateDistributionItemDetails while resuming execution of posting :" + Name, LogMessageType.INFORMATION, LogMessagePriority.LOW);
            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(this.workspaceId) as AbstractWorkspace;
            bool isAnySuccess = false;
            foreach (DistributionItem distItem in this.distributionItems)
            {
                if (distItem.Upload)
                {
                    AbstractFolder matchedFolder;
                    AbstractUserGroup group;

                    #region Adding/Getting Folder
                    if (string.IsNullOrEmpty(distItem.folderId))
                    {
                        matchedFolder = WSBHelper.GetFolderByPath(distItem.TargetFolderPath, this.workspaceId);
                        if (matchedFolder != null)
                        {
                            distItem.folderId = matchedFolder.CurrentID;
                        }
                    }
                    if (!string.IsNullOrEmpty(distItem.folderId))
                    {
                        if (!distItem.AssignPermissionsOnExecution)
                        {
                            distItem.Status = DistributionItemStatus.COMPLETED;
                        }
                        else
                        {
                            distItem.Status = DistributionItemStatus.INPROGRESS;
                        }
                    }
                    else
                    {
                        distItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_UnableToFindFolder"));
                        distItem.Status = DistributionItemStatus.FAIL;
                    }
                    #endregion
                    #region Adding/Getting Document and Adding Metadata
                    //Attach Existing Document
                    if (distItem.documentList.Count == 0)
                    {
                        IDocument matchedDoc = GetMatchingDocument(distItem, workspace);
                        if (matchedDoc != null)
                        {
                            distItem.documentList.Add(matchedDoc.CurrentID, matchedDoc.getName());
                            distItem.documentId = matchedDoc.CurrentID;
                        }
                    }

                    if (!string.IsNullOrEmpty(distItem.documentId) && (distItem.Status != DistributionItemStatus.FAIL))
                    {
                        if (!distItem.AssignPermissionsOnExecution)
                        {
                            distItem.Status = DistributionItemStatus.COMPLETED;
                        }
                        else
                        {
                            distItem.Status = DistributionItemStatus.INPROGRESS;
                        }
                    }
                    else
                    {
                        distItem.Status = DistributionItemStatus.FAIL;
                        distItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_UnableToFindDocument"));
                    }
                    #endregion
                    #region Adding/Getting Publication
                    // Arc Project
                    if (!workspace.ArcEnabled)
                    {
                        if (String.IsNullOrEmpty(distItem.publicationId))
                        {
                            distItem.publicationId = WSBHelper.GetPublicationId(this.workspaceId, distItem.TargetFolderPath, distItem.PublicationTitle);
                        }

                        if (!string.IsNullOrEmpty(distItem.publicationId) && distItem.Status != DistributionItemStatus.FAIL)
                        {
                            if (!distItem.AssignPermissionsOnExecution)
                            {
                                distItem.Status = DistributionItemStatus.COMPLETED;
                            }
                            else
                            {
                                distItem.Status = DistributionItemStatus.INPROGRESS;
                            }
                        }
                        else
                        {
                            distItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_UnableToFindPublication"));
                            distItem.Status = DistributionItemStatus.FAIL;
                        }
                    }
                    #endregion
                    #region Adding/Getting Group
                    //Setting Group Adding/Adding New Group Code Changes to make faster

                    if (string.IsNullOrEmpty(distItem.groupId))
                    {
                        group = WSBHelper.GetWorkspaceGroup(distItem.GroupName, this.workspaceId);
                        if (group != null)
                            distItem.groupId = group.CurrentID;
                    }

                    if (!string.IsNullOrEmpty(distItem.groupId) && distItem.Status != DistributionItemStatus.FAIL)
                    {
                        if (!distItem.AssignPermissionsOnExecution)
                        {
                            distItem.Status = DistributionItemStatus.COMPLETED;
                        }
                        else
                        {
                            distItem.Status = DistributionItemStatus.INPROGRESS;
                        }
                    }
                    else
                    {
                        distItem.newGroupCreated = false;
                        distItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_UnableToFindGroup"));
                        distItem.Status = DistributionItemStatus.FAIL;
                    }

                    #endregion
                    if (distItem.Status != DistributionItemStatus.FAIL)
                    {
                        isAnySuccess = true;
                    }
                }

            }
            if(isAnySuccess == true)
            {
                this.Status = DistributionStatus.READY_FOR_EXECUTION;
            }
            else
            {
                this.Status = DistributionStatus.FAIL;
            }
        }
        
        #endregion
        #endregion CPIL

        // FS DBR Implementation - START

        public bool IsUnfreezed { get; set; }

        public bool IsUnfreezedCheck { get; set; }
        public bool IsPersistenceFailed()
        {
            return PersistenceFailed;
        }
        public String GetBackupPersistencePath()
        {
            return BackupPersistencePath;
        }

        // FS DBR Implementation - END
        #endregion Public Methods

        #region Overriden Methods
        protected override void addHandlers()
        {
            base.addHandlers();
            base.addHandler(typeof(SaveAsDraftAction), new ActionHandler(HandleSaveAsDraftAction));

            base.addHandler(typeof(SaveAsNewDistributionAction), new ActionHandler(HandleSaveAsNewAction));
            base.addHandler(typeof(DistributionActionRename), new ActionHandler(HandleDistributionRename));
            base.addHandler(typeof(GetTemplateSourceAction), new ActionHandler(HandleGetTemplateSourceAction));
            base.addHandler(typeof(GetDataSourceAction), new ActionHandler(HandleGetDataSourceAction));
            base.addHandler(typeof(GetDistributionSettingsAction), new ActionHandler(HandleGetDistributionSettingsAction));
            base.addHandler(typeof(UpdateStageAction), new ActionHandler(HandleUpdateStageAction));
            base.addHandler(typeof(DiscardCurrentStageChangesAction), new ActionHandler(HandleDiscardCurrentStageChangesAction));
            base.addHandler(typeof(CheckStageValidityAction), new ActionHandler(HandleCheckStageValidityAction));
            base.addHandler(typeof(GetDistributionItemsAction), new ActionHandler(HandleGetDistributionItemsAction));
            base.addHandler(typeof(RetrieveDistributionItemsAction), new ActionHandler(HandleRetrieveDistributionItemsAction));
            base.addHandler(typeof(DoMailMergeAction), new ActionHandler(HandleDoMailMergeAction));
            base.addHandler(typeof(SaveDocumentsAction), new ActionHandler(HandleSaveDocumentsAction));
            base.addHandler(typeof(ExecuteDistributionAction), new ActionHandler(HandleExecuteDistributionAction));
            base.addHandler(typeof(LoadDistributionAction), new ActionHandler(HandleLoadDistributionAction));
            base.addHandler(typeof(ResumePostingExecutionAction), new ActionHandler(HandleResumePostingExecutionAction));
            base.addHandler(typeof(RollbackDistributionAction), new ActionHandler(HandleRollbackDistributionAction));
            base.addHandler(typeof(UserActionAlertActivation), new ActionHandler(HandleExecuteAlertActivationAction));
            base.addHandler(typeof(DocumentAlertStatusReportAction), new ActionHandler(HandleExecuteDocumentAlertStatusReportAction));
            base.addHandler(typeof(DeleteDistributionItemAction), new ActionHandler(HandleDeleteDistributionItemAction));
            base.addHandler(typeof(DistributionActionGetValueSet), new ActionHandler(HandleDistributionActionGetValueSet));
            base.addHandler(typeof(DistributionActionHasContentChanged), new ActionHandler(HandleDistributionActionHasContentChanged));
            base.addHandler(typeof(DistributionActionGetStageProgress), new ActionHandler(HandleDistributionActionGetStageProgress));
            base.addHandler(typeof(DistributionActionIsReplaceOptionAvailable), new ActionHandler(HandleIsReplaceOptionAvailable));
            base.addHandler(typeof(DistributionActionReplaceDocuments), new ActionHandler(HandleReplaceDocuments));
            base.addHandler(typeof(DistributionActionSetIsUnfreezed), new ActionHandler(HandleDistributionActionSetIsUnfreezed));
            base.addHandler(typeof(DistributionActionPermissionActivation), new ActionHandler(HandlePermissionActivation));
            base.addHandler(typeof(SetValueSetIDistributionAction), new ActionHandler(HandleSetValueSetIDistributionAction));
            //Exchange CF
            base.addHandler(typeof(DistributionActionMergePersistedCFsWithExchangeCFs), new ActionHandler(HandleDistributionActionMergePersistedCFsWithExchangeCFs));
            base.addHandler(typeof(PopulateCustomFieldDictionaryAction), new ActionHandler(HandlePopulateCustomFieldDictionaryAction));
            //Added for ISD-2271
            base.addHandler(typeof(IsDistributionExistingAction), new ActionHandler(HandleIsDistributionExistingAction));
            //added for ISD1580
            base.addHandler(typeof(IsDistributionModifiedAction), new ActionHandler(HandleIsDistributionModifiedAction));
            //ISD-1939
            base.addHandler(typeof(IsDistributionCreatedAction), new ActionHandler(HandleIsDistributionCreatedAction));
            //ISD-2446
            base.addHandler(typeof(IsDistributionInProgressAction), new ActionHandler(HandleIsDistributionInProgressAction));
            //InSharedS
            base.addHandler(typeof(DistributionActionRenameSharedPosting), new ActionHandler(HandleDistributionActionRenameSharedPosting));
            //Store Temp Details
            base.addHandler(typeof(SetTempDetailsAction), new ActionHandler(HandleSetTempDetailsAction));
            //ISD 2621
            base.addHandler(typeof(ValidateExchangeLimitsPostingSettingAction), new ActionHandler(HandleValidateFileSplitTotalRowsLimitAction));
            // ISD-2545
            base.addHandler(typeof(DistributionActionPreCallCheck), new ActionHandler(HandleDistributionActionPreCallCheck));
            base.addHandler(typeof(DistributionActionGetConflictedEntries), new ActionHandler(HandleDistributionGetConflictedEntries));
            //2C
            base.addHandler(typeof(DistributionActionCanSaveDistribution), new ActionHandler(HandleCanSaveDistribution));
            // FS DBR Implementation - START
            base.addHandler(typeof(DistributionActionIsPersistenceFailed), new ActionHandler(HandleIsPersistenceFailed));
            base.addHandler(typeof(DistributionActionBackupPersistencePath), new ActionHandler(HandleBackupPersistencePath));
            // FS DBR Implementation - END
        }

        object HandleIsPersistenceFailed(AbstractAction baseAction)
        {
            return this.IsPersistenceFailed();

        }

        object HandleBackupPersistencePath(AbstractAction baseAction)
        {
            return this.GetBackupPersistencePath();

        }

        object HandleCanSaveDistribution(AbstractAction baseAction)
        {
           return this.CanSaveDistribution();
        }


        object HandleIsDistributionExistingAction(AbstractAction baseAction)
        {
            return this.IsDistributionExisting;
        }

        object HandleIsDistributionCreatedAction(AbstractAction baseAction)
        {
            return this.IsDistributionCreated;
        }

        object HandleIsDistributionModifiedAction(AbstractAction baseAction)
        {
            return this.IsDistributionModified;
        }

        object HandleIsDistributionInProgressAction(AbstractAction baseAction)
        {

            IsDistributionInProgressAction isDistInProgressAction = baseAction as IsDistributionInProgressAction;
            return IsActionAvailable(isDistInProgressAction.CheckAction);
        }

        object HandleDistributionActionRenameSharedPosting(AbstractAction baseAction)
        {

            DistributionActionRenameSharedPosting renameS = baseAction as DistributionActionRenameSharedPosting;
            return RenameSharedPosting(renameS.Newname);
        }

        object HandlePopulateCustomFieldDictionaryAction(AbstractAction baseAction)
        {            
            this.PopulateCustomFieldDictionary();
            return null;
        }
        object HandleSetValueSetIDistributionAction(AbstractAction baseAction)
        {

            SetValueSetIDistributionAction setIDist = baseAction as SetValueSetIDistributionAction;
            return SetValueSet(setIDist.SettingName);
        }

        object HandlePermissionActivation(AbstractAction baseAction)
        {            
            return this.PermissionActivation();
        }

        object HandleIsReplaceOptionAvailable(AbstractAction baseAction)
        {
            this.LoadDistribution();
            return IsReplaceOptionAvailable();
        }

        object HandleReplaceDocuments(AbstractAction baseAction)
        {
            LoadDistribution();
            DistributionActionReplaceDocuments replaceAction = baseAction as DistributionActionReplaceDocuments;
            if (replaceAction.IsSet)
            {
                this.ReplaceExistingDocuments = replaceAction.ReplaceDocuments;
                //InSS-To capture whenever replace document checkbox is set if Alert already exists.
                if (this.Status != DistributionStatus.NOT_READY)
                {
                    replaceAlertSubject(replaceExistingDocuments);
                }
            }
            return this.ReplaceExistingDocuments;
        }

        object HandleDistributionActionSetIsUnfreezed(AbstractAction baseAction)
        {
            DistributionActionSetIsUnfreezed isUnfreezedAction = baseAction as DistributionActionSetIsUnfreezed;
            if (isUnfreezedAction.IsSet)
            {
                this.IsUnfreezed = isUnfreezedAction.IsUnfreezed;
                this.SaveAsDraft(false);
            }

            return this.IsUnfreezed;
        }

        object HandleDistributionActionGetStageProgress(AbstractAction baseAction)
        {
            return this.GetStageProgress();
        }

        object HandleDistributionActionHasContentChanged(AbstractAction baseAction)
        {
            this.LoadDistribution();
            return this.HasContentChanged();
        }

        object HandleDistributionActionGetValueSet(AbstractAction baseAction)
        {
            this.LoadDistribution();
            return GetDistributionSettings();
        }

        //Exchange CF
        /// <summary>
        /// Handle DistributionActionMergePersistedCFsWithExchangeCFs action
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        object HandleDistributionActionMergePersistedCFsWithExchangeCFs(AbstractAction baseAction)
        {
            this.LoadDistribution();
            MergePersistedCFsWithExchangeCFs();
            return true;
        }

        object HandleRollbackDistributionAction(AbstractAction baseAction)
        {
            return this.RollBack();
        }

        object HandleDeleteDistributionItemAction(AbstractAction baseAction)
        {
            this.LoadDistribution();
            DeleteDistributionItemAction deleteDistributionItemAction = baseAction as DeleteDistributionItemAction;
            return this.DeleteDistributionItem(deleteDistributionItemAction.DistributionItem);
        }

        object HandleExecuteAlertActivationAction(AbstractAction baseAction)
        {
            return this.AlertActivation();
        }

        object HandleExecuteDocumentAlertStatusReportAction(AbstractAction baseAction)
        {
            return this.DocumentAlertStatusReport();
        }
        object HandleExecuteDistributionAction(AbstractAction baseAction)
        {
            return this.Execute();
        }

        object HandleLoadDistributionAction(AbstractAction baseAction)
        {
            return LoadDistributionJob();
        }

        object HandleSetTempDetailsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();
            SetTempDetails();
            return true;
        }

        object HandleSaveDocumentsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();
            SaveDocumentsAction saveDocumentsAction = baseAction as SaveDocumentsAction;
            return this.SaveDocuments(saveDocumentsAction.SaveFolderPath);
        }

        object HandleResumePostingExecutionAction(AbstractAction baseAction)
        {
            this.LoadDistribution();
            return this.ResumePostingExecution();
        }
        #endregion
    }
}
