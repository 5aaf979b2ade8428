/*
 * Handles actions sent to a posting, applies a named value set to it, and resumes a posting run
 * that stopped. addHandlers maps each action class to a private handler; most handlers first call
 * LoadDistribution and then pass the work to a method of the posting. SetValueSet copies a
 * matching value set into the posting's settings, fits its mapping columns to the columns of the
 * loaded data file, and registers the copy under the workspace. ResumePostingExecution saves the
 * posting as Processing and rechecks every upload item through UpdateDistributionItemDetails. It
 * then either hands unposted items to an ExecutePostingJob, or sets the final status, stage and
 * item states, sends alerts, saves and cleans up. These methods share the posting's
 * distributionItems, its status and stage, and its DistributionSettings.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using PlatformFileSplit.ObjectImpl.Jobs;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// The business object that represents the Posting in Platform system. This business object contains all the required
    /// runtime data that is being captured from the users in WSB_Pro and STB.
    /// </summary>
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Handler Methods

        /// <summary>
        /// Applies the value set with the given name to the posting.
        /// </summary>
        /// <param name="settingName">Name of the value set.</param>
        /// <returns>WSBResponse object.</returns>
        public WSBResponse SetValueSet(string settingName)
        {
            // The response starts as Success and nothing later in SetValueSet changes it, so it
            // returns Success even when no value set matches, the name is empty or the clone is
            // null.
            WSBResponse response = new WSBResponse();

            response.MainResponse = Response.Success;

            IDistributionSetting[] distributionSettingList;
            
            // Multi-folder postings choose from the multi-folder value sets; every other
            // distribution type chooses from the user's own value sets.
            if (this.DistributionType == DistributionType.MultiFolder)
            {
                distributionSettingList = Context.currentContext.User.GetDistributionsSettingList(DistributionSettingType.MultiFolderDistribution, true, false);
            }
            else
            {
                distributionSettingList = Context.currentContext.User.GetDistributionsSettingList(DistributionSettingType.UserSetting, true, false);
            }
            // A null list or an empty or null name leaves the posting's settings untouched.
            if (distributionSettingList != null && !string.IsNullOrEmpty(settingName))
            {
                // The foreach casts each IDistributionSetting to DistributionSetting, so an entry
                // of another implementing type would throw InvalidCastException.
                foreach (DistributionSetting setting in distributionSettingList)
                {
                    // The match is an exact string comparison on the name, and the break at the
                    // end of the block stops at the first matching entry.
                    if (setting.Name == settingName)
                    {
                        // The posting takes the clone, not the list entry, as its settings object,
                        // so the edits below are made on the clone.
                        this.DistributionSettings = (DistributionSetting)setting.clone();
                        
                        // If the clone is null, the posting is left with null settings, the search
                        // ends, and none of the steps below run.
                        if (this.DistributionSettings == null)
                            break;


                        //CRM 880680. This is specific to the case when we are setting the value set as "None".
                        if (this.DistributionType != DistributionType.MultiFolder && this.DataFileSource != null && this.DataFileSource.excelDS != null && this.DataFileSource.excelDS.Tables[0] != null && this.DataFileSource.excelDS.Tables[0].Columns != null)
                        {
                            // These mapping adjustments run only for postings that are not
                            // multi-folder and whose data file has a first table with columns. For
                            // the "None" value set, each of the four lookups that already has a
                            // non-null mapping column is pointed at the data file's
                            // UniqueExcelField, so all of them map to that one column. A lookup
                            // whose column is null stays null.
                            if (setting.Name == "None")
                            {
                                if (this.DistributionSettings.FolderNameLookup != null && this.DistributionSettings.FolderNameLookup.UseMapingColumn != null)
                                {
                                    this.DistributionSettings.FolderNameLookup.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                }
                                if (this.DistributionSettings.FileNameasPDF != null && this.DistributionSettings.FileNameasPDF.UseMapingColumn != null)
                                {
                                    this.DistributionSettings.FileNameasPDF.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                }
                                if (this.DistributionSettings.PublicationTitle != null && this.DistributionSettings.PublicationTitle.UseMapingColumn != null)
                                {
                                    this.DistributionSettings.PublicationTitle.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                }
                                if (this.DistributionSettings.GroupLookup != null && this.DistributionSettings.GroupLookup.UseMapingColumn != null)
                                {
                                    this.DistributionSettings.GroupLookup.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                }
                            }
                            else
                            {
                                //Retrieving lookup column details of the selected value set, and using the same while evaluating the items
                                //except for the case where the column is not available in the current datafile.

                                IDistributionSetting valueSetSettings = Context.currentContext.User.GetDistributionsSettingByName(DistributionSettingType.UserSetting, settingName);

                                // The value set is fetched again by name from the user's value
                                // sets. Its folder, file-name and group mapping columns are copied
                                // only when all three lookups exist; otherwise the clone keeps its
                                // own values. The publication title column is not copied here.
                                if (valueSetSettings != null && valueSetSettings.FolderNameLookup != null && valueSetSettings.FileNameasPDF != null && valueSetSettings.GroupLookup != null)
                                {
                                    this.DistributionSettings.FolderNameLookup.UseMapingColumn = valueSetSettings.FolderNameLookup.UseMapingColumn;
                                    this.DistributionSettings.FileNameasPDF.UseMapingColumn = valueSetSettings.FileNameasPDF.UseMapingColumn;
                                    this.DistributionSettings.GroupLookup.UseMapingColumn = valueSetSettings.GroupLookup.UseMapingColumn;
                                    
                                }
                                
                                // A mapping column that the data file's first table lacks is
                                // cleared to an empty string. For example, if the value set maps
                                // folders to "Region" and the loaded file has no "Region" column,
                                // the folder lookup ends with "".
                                if (this.DistributionSettings.FolderNameLookup != null && this.DistributionSettings.FolderNameLookup.UseMapingColumn != null && !this.DataFileSource.excelDS.Tables[0].Columns.Contains(this.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                {
                                    this.DistributionSettings.FolderNameLookup.UseMapingColumn = string.Empty;
                                }
                                if (this.DistributionSettings.FileNameasPDF != null && this.DistributionSettings.FileNameasPDF.UseMapingColumn != null && !this.DataFileSource.excelDS.Tables[0].Columns.Contains(this.DistributionSettings.FileNameasPDF.UseMapingColumn))
                                {
                                    this.DistributionSettings.FileNameasPDF.UseMapingColumn = string.Empty;
                                }
                                // Unlike the other three lookups, a missing publication title
                                // column falls back to the data file's UniqueExcelField instead of
                                // being cleared.
                                if (this.DistributionSettings.PublicationTitle != null && this.DistributionSettings.PublicationTitle.UseMapingColumn != null && !this.DataFileSource.excelDS.Tables[0].Columns.Contains(this.DistributionSettings.PublicationTitle.UseMapingColumn))
                                {
                                    this.DistributionSettings.PublicationTitle.UseMapingColumn = this.DataFileSource.UniqueExcelField;
                                }
                                if (this.DistributionSettings.GroupLookup != null && this.DistributionSettings.GroupLookup.UseMapingColumn != null && !this.DataFileSource.excelDS.Tables[0].Columns.Contains(this.DistributionSettings.GroupLookup.UseMapingColumn))
                                {
                                    this.DistributionSettings.GroupLookup.UseMapingColumn = string.Empty;
                                }
                            }
                        }
                        //WORLD-87495
                        this.distributionSettings.Parent = this;

                        // The posting's custom fields are replaced by those of the value set only
                        // when the value set has at least one; an empty or null list leaves the
                        // posting's existing custom fields as they are.
                        if (this.DistributionSettings.CustomFieldsList != null && this.DistributionSettings.CustomFieldsList.Count > 0)
                        {
                            this.CustomFieldsList.Clear();
                            foreach (KeyValuePair<string, string> entry in this.DistributionSettings.CustomFieldsList)
                            {
                                this.CustomFieldsList.Add(entry.Key, entry.Value);
                            }
                        }

                        // The Id is cleared before online() and register(...) are called, so the
                        // clone does not go on using the id of the list entry it was copied from
                        // when it is registered under the posting's workspace.
                        this.distributionSettings.Id = null;
                        this.distributionSettings.online();
                        this.distributionSettings.register(Id.WorkspaceId);

                        // The merge uses the custom fields of the original list entry, not those
                        // of the clone.
                        if (setting.CustomFieldsList != null && setting.CustomFieldsList.Count > 0)
                        {
                            DistributionSettings.MergePersistedCFsWithExchangeCFs(setting.CustomFieldsList);
                        }
                        

                        // The stage is rechecked because the new settings can change whether the
                        // current stage is still valid. MarkDirty then flags the posting for
                        // saving, and the break ends the search.
                        this.CheckStageValidity();
                        this.MarkDirty();
                        break;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Resumes a run that stopped. It returns Success on every path except a failed queue
        /// check, which returns that check's error code, and an exception, which returns
        /// "Filesplit_ExecutePostingFailed". Most state changes happen only after the queue check
        /// passes.
        /// </summary>
        public WSBResponse ResumePostingExecution()
        {
            ILCLogging.HandleLogging("Resumed Execution for posting : " + Name, LogMessageType.Debug, LogMessagePriority.Low);
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            try
            {
                //Check if the workspace is in queue
                WSBResponse res = CheckIfWorkspaceInQueue();
                // When the queue check fails, its failure and error code are returned before the
                // status or the items are touched.
                if (res.MainResponse == Response.Failure)
                {
                    response.MainResponse = res.MainResponse;
                    response.ErrorCode = res.ErrorCode;
                    return response;
                }

                // The posting is marked as Processing and saved before the items are rechecked. This
                // way the stored state shows it as running while the recheck is in progress.
                this.Status = DistributionStatus.Processing;
                
                // The first save records the Processing status. The second save, after the stage is
                // set to COMPLETE, records the final result.
                this.SaveAsDraft(false);
                //WORLD-257559
                UpdateDistributionItemDetails();

                // The items whose documents the stopped run had not posted are posted now by the
                // run's own steps, which complete the posting.
                if (distributionItems.Exists(item => item.Upload && string.IsNullOrEmpty(item.documentId)))
                {
                    // Every upload item still without a documentId reaches this branch. That
                    // includes items the recheck skipped and items it marked FAILED for want of a
                    // document, since both keep an empty documentId. The job receives this posting
                    // and is set as CurrentJob before ProcessPostingJob runs. The method then
                    // returns at once, skipping the stage, alert, save and cleanup steps below,
                    // and keeps the status the recheck gave.
                    ExecutePostingJob job = new ExecutePostingJob();
                    job.ActiveDistribution = this;
                    CurrentJob = job;
                    ProcessPostingJob();
                    return response;
                }

                //CRM 841221 - To make sure that the failed distributions are set to a failed status. 
                if (Status != DistributionStatus.Failed)
                {
                    // At this point Status is Completed or Failed, as set by
                    // UpdateDistributionItemDetails. A Completed posting becomes Pending when any
                    // item still waits for delayed permissions; a Failed posting keeps Failed. The
                    // code assigns the backing field status directly.
                    if (IsAnyDelayPermissionDistributionItem())
                    {
                        this.status = DistributionStatus.Pending;
                    }
                    else
                    {
                        this.status = DistributionStatus.Completed;
                    }
                }

                // The stage is set to COMPLETE whether the posting ended Failed, Pending or
                // Completed. Both the posting and the current user are marked dirty so the save
                // below records both.
                this.stage = DistributionStage.COMPLETE;
                MarkDirty();
                Context.currentContext.User.MarkDirty();
                // The items found posted end as the run ends a posted item, so their alerts go
                // now.
                foreach (DistributionItem item in distributionItems.Where(originalItem => originalItem.Status == DistributionItemStatus.UPLOADING || originalItem.Status == DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED))
                {
                    // Each item still in an uploading state becomes COMPLETED when it neither
                    // assigns permissions on execution nor has IsFlupEnabled set. If either is
                    // set, it becomes SUCCESS. For example, an item with
                    // AssignPermissionsOnExecution true ends as SUCCESS. Items marked FAILED or in
                    // any other state are not changed.
                    item.Status = !item.AssignPermissionsOnExecution && item.IsFlupEnabled == false ? DistributionItemStatus.COMPLETED : DistributionItemStatus.SUCCESS;
                }
                // Alerts are sent only after the item statuses are final. Temp files are removed
                // last, so an exception in an earlier step reaches the catch without cleanup.
                SendAlert();
                SaveAsDraft(false);
                CleanupTempFiles();
            }
            catch (Exception e)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "Filesplit_ExecutePostingFailed";
                // The exception is handed to ILCException.HandleException and not rethrown. The
                // posting keeps whatever state the last successful SaveAsDraft stored, which may
                // still be Processing.
                ILCException.HandleException(e);
            }
            return response;
        }

        /// <summary>
        /// This method updates the document and publication ids of all the distribution items in the posting during resume execution .
        /// </summary>
        void UpdateDistributionItemDetails()
        {
            // Rechecks each upload item of a resumed posting against the destination workspace. It
            // fills in the missing folder, document, publication and group ids and sets each
            // item's status from the results. It then sets the posting's Status to Completed or
            // Failed.
            ILCLogging.HandleLogging("Started UpdateDistributionItemDetails while resuming execution of posting :" + this.Name, LogMessageType.Debug, LogMessagePriority.Low);
            // The destination workspace is looked up by the posting's workspaceId among the
            // current user's workspaces.
            AbstractWorkspace destinationWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
            // Set to true by any upload item that ends the rechecks without FAILED, and read at
            // the end to choose the posting's status.
            bool hasPublishErrors = false;
            // The documents are looked up among those the workspace holds, loaded as the wizard
            // loads them.
            if (destinationWorkspace != null && destinationWorkspace.ArcEnabled)
            {
                // For ArcEnabled workspaces, a workspace that is not loaded gets its folders and
                // then its documents. One that has only folders loaded gets just its documents.
                // One that is fully loaded is not reloaded.
                if (!destinationWorkspace.isLoaded())
                {
                    destinationWorkspace.GetOnlyFolders(true);
                    destinationWorkspace.GetOnlyDocuments();
                }
                else if (destinationWorkspace.OnlyFoldersLoaded)
                {
                    destinationWorkspace.GetOnlyDocuments();
                }
            }
            // Items not marked for upload are skipped and keep their stored status and ids.
            foreach (DistributionItem distributionItem in this.distributionItems)
            {
                
                  if (distributionItem.Upload)
                  {
                      // An item whose document the workspace does not hold was not posted before
                      // the run stopped; it is left to be posted.
                      if (distributionItem.documentList.Count == 0 && GetMatchingDocument(distributionItem, destinationWorkspace) == null)
                      {
                          // A skipped item keeps its status and its empty documentId, so
                          // ResumePostingExecution sends it to the posting job.
                          continue;
                      }

                      // CRM - 801251: Recheck the folder ids w/ path to make sure it can be uploaded now
                      if (string.IsNullOrEmpty(distributionItem.folderId))
                      {
                          // The folder is looked up by the item's TargetFolderPath only when no
                          // folder id is stored. If no folder is found, folderId stays empty and
                          // the item fails just below.
                          AbstractFolder folder = WSBHelper.GetFolderByPath(distributionItem.TargetFolderPath, this.workspaceId);
                          if (folder != null)
                          {
                              distributionItem.folderId = folder.CurrentID;
                          }
                      }

                      // This first check sets the status without looking at what the item stored
                      // before, so an item saved as FAILED in the earlier run starts over once its
                      // folder id is known. Here and in each later check,
                      // AssignPermissionsOnExecution false gives UPLOADING_WITH_CONTENT_SUCCEEDED,
                      // and true gives UPLOADING.
                      if (!string.IsNullOrEmpty(distributionItem.folderId))
                      {
                          if (distributionItem.AssignPermissionsOnExecution == false)
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED;
                          }
                          else
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING;
                          }
                      }
                      else
                      {
                          // Every later check succeeds only when the status is not FAILED. An item
                          // failed here therefore also falls into their else branches and collects
                          // their error messages as well.
                          distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_UnableToFindFolder"));
                          distributionItem.Status = DistributionItemStatus.FAILED;
                      }
                      // CRM - 801251: Recheck the document ids w/ path to make sure it can be uploaded now
                      if (distributionItem.documentList.Count == 0)
                      {
                          // A document is searched for only when the item has none listed. A match
                          // is added to documentList with its id and name and becomes the item's
                          // documentId.
                          IDocument document = GetMatchingDocument(distributionItem, destinationWorkspace);
                          if (document != null)
                          {
                              distributionItem.documentList.Add(document.CurrentID, document.getName());
                              distributionItem.documentId = document.CurrentID;
                          }
                      }

                      if (!string.IsNullOrEmpty(distributionItem.documentId) && distributionItem.Status != DistributionItemStatus.FAILED)
                      {
                          if (distributionItem.AssignPermissionsOnExecution == false)
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED;
                          }
                          else
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING;
                          }
                      }
                      else
                      {
                          distributionItem.Status = DistributionItemStatus.FAILED;
                          distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_UnableToFindDocument"));
                      }
                     

                      // CRM - 665864:  Recheck the publication ids while resuming the execution.
                      if (!destinationWorkspace.ArcEnabled)
                      {
                          // Publications are rechecked only for workspaces that are not
                          // ArcEnabled. A missing publication id is looked up from the workspace,
                          // the item's target folder path and its PublicationTitle.
                          if (string.IsNullOrEmpty(distributionItem.publicationId))
                          {
                              distributionItem.publicationId = WSBHelper.GetPublicationId(this.workspaceId, distributionItem.TargetFolderPath, distributionItem.PublicationTitle);
                          }
                          if (!string.IsNullOrEmpty(distributionItem.publicationId) && distributionItem.Status != DistributionItemStatus.FAILED)
                          {
                              if (distributionItem.AssignPermissionsOnExecution == false)
                              {
                                  distributionItem.Status = DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED;
                              }
                              else
                              {
                                  distributionItem.Status = DistributionItemStatus.UPLOADING;
                              }
                          }
                          else
                          {
                              distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_UnableToFindPublication"));
                              distributionItem.Status = DistributionItemStatus.FAILED;
                          }
                      }
                      // CRM - 665864:  Recheck the publication ids while resuming the execution.

                      // CRM - 665862:  Recheck the Group ids while resuming the execution.
                      if (string.IsNullOrEmpty(distributionItem.groupId))
                      {
                          // A missing group id is looked up by the item's GroupName in the
                          // posting's workspace.
                          WorkspaceUserGroup group = WSBHelper.GetWorkspaceGroup(distributionItem.GroupName, this.workspaceId);
                          if (group != null)
                          {
                              distributionItem.groupId = group.CurrentID;
                          }
                      }

                      if (!string.IsNullOrEmpty(distributionItem.groupId) && distributionItem.Status != DistributionItemStatus.FAILED)
                      {
                          if (distributionItem.AssignPermissionsOnExecution == false)
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED;
                          }
                          else
                          {
                              distributionItem.Status = DistributionItemStatus.UPLOADING;
                          }
                      }
                      else
                      {
                          // A failed group check also resets newGroupCreated to false.
                          distributionItem.newGroupCreated = false;
                          distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_UnableToFindGroup"));
                          distributionItem.Status = DistributionItemStatus.FAILED;
                      }
                      // CRM - 665862:  Recheck the Group ids while resuming the execution.
                      if (distributionItem.Status != DistributionItemStatus.FAILED)
                      {
                          // Once any item sets the flag, it stays true for the rest of the loop.
                          hasPublishErrors = true;
                      }
                  }
            }

            // The posting counts as Completed when at least one uploaded item came through all
            // four rechecks without failing. It is Failed when every uploaded item failed or no
            // item was marked for upload. For example, three upload items with one failure still
            // gives Completed.
            if (hasPublishErrors)
                Status = DistributionStatus.Completed;
            else
                Status = DistributionStatus.Failed;
        }
        #endregion

        #region Unfreeze
        /// <summary>
        /// Indicator to show whether the posting is in unfreezed state.
        /// </summary>
        public bool IsUnfreezed
        {
            // A plain auto-property: assigning it saves nothing. The handler for
            // DistributionActionSetIsUnfreezed and IsUnfreezedCheck each call SaveAsDraft after
            // writing it.
            get;
            set;
        }

        /// <summary>
        /// To check whether the below given step was unfreezed or not: reads the stored flag, and
        /// saves it when set, as the flag's action does.
        /// </summary>
        public bool IsUnfreezedCheck
        {
            get { return IsUnfreezed; }
            // Every assignment saves the posting, even when the value does not change.
            set { IsUnfreezed = value; SaveAsDraft(false); }
        }

        #endregion

        /// <summary>
        /// The base handlers are registered first, and then each action class is mapped to one
        /// handler of this posting. Each handler receives the action object and returns an object:
        /// a WSBResponse, a boxed bool, a settings or source object, or null, depending on what it
        /// delegates to. Of the handlers defined below, those that read or change the posting's
        /// content call LoadDistribution first. The flag queries, SetValueSet, UpdateStage,
        /// Execute, LoadDistributionJob, RetrieveDistributionItems, RollBack and the alert handlers
        /// do not.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(SaveAsDraftAction), new ActionHandler(this.HandleSaveAsDraftAction));
            addHandler(typeof(SaveAsNewDistributionAction), new ActionHandler(this.HandleSaveAsNewAction));
            addHandler(typeof(DistributionActionRename), new ActionHandler(HandleDistributionRename));
            addHandler(typeof(GetTemplateSourceAction), new ActionHandler(this.HandleGetTemplateSourceAction));
            addHandler(typeof(GetDataSourceAction), new ActionHandler(this.HandleGetDataSourceAction));
            addHandler(typeof(GetDistributionSettingsAction), new ActionHandler(this.HandleGetDistributionSettingsAction));
            addHandler(typeof(UpdateStageAction), new ActionHandler(this.HandleUpdateStageAction));
            addHandler(typeof(DiscardCurrentStageChangesAction), new ActionHandler(this.HandleDiscardCurrentStageChangesAction));
            addHandler(typeof(CheckStageValidityAction), new ActionHandler(this.HandleCheckStageValidityAction));
            addHandler(typeof(GetDistributionItemsAction), new ActionHandler(this.HandleGetDistributionItemsAction));
            addHandler(typeof(RetrieveDistributionItemsAction), new ActionHandler(this.HandleRetrieveDistributionItemsAction));
            addHandler(typeof(DoMailMergeAction), new ActionHandler(this.HandleDoMailMergeAction));
            addHandler(typeof(SaveDocumentsAction), new ActionHandler(this.HandleSaveDocumentsAction));
            addHandler(typeof(ExecuteDistributionAction), new ActionHandler(this.HandleExecuteDistributionAction));
            addHandler(typeof(LoadDistributionAction), new ActionHandler(this.HandleLoadDistributionAction));
            addHandler(typeof(ResumePostingExecutionAction), new ActionHandler(this.HandleResumePostingExecutionAction));
            addHandler(typeof(RollbackDistributionAction), new ActionHandler(this.HandleRollbackDistributionAction));
            addHandler(typeof(UserActionAlertActivation), new ActionHandler(this.HandleExecuteAlertActivationAction));
            addHandler(typeof(DocumentAlertStatusReportAction), new ActionHandler(HandleExecuteDocumentAlertStatusReportAction));
            addHandler(typeof(DeleteDistributionItemAction), new ActionHandler(this.HandleDeleteDistributionItemAction));
            addHandler(typeof(DistributionActionGetValueSet), new ActionHandler(this.HandleDistributionActionGetValueSet));
            addHandler(typeof(DistributionActionHasContentChanged), new ActionHandler(this.HandleDistributionActionHasContentChanged));
            addHandler(typeof(DistributionActionGetStageProgress), new ActionHandler(this.HandleDistributionActionGetStageProgress));
            addHandler(typeof(DistributionActionIsReplaceOptionAvailable), new ActionHandler(this.HandleIsReplaceOptionAvailable));
            addHandler(typeof(DistributionActionReplaceDocuments), new ActionHandler(this.HandleReplaceDocuments));
            addHandler(typeof(DistributionActionSetIsUnfreezed), new ActionHandler(this.HandleDistributionActionSetIsUnfreezed));
            addHandler(typeof(DistributionActionPermissionActivation), new ActionHandler(this.HandlePermissionActivation));
            addHandler(typeof(SetValueSetIDistributionAction), new ActionHandler(this.HandleSetValueSetIDistributionAction));
            addHandler(typeof(DistributionActionMergePersistedCFsWithExchangeCFs), new ActionHandler(this.HandleDistributionActionMergePersistedCFsWithExchangeCFs));
            addHandler(typeof(PopulateCustomFieldDictionaryAction), new ActionHandler(this.HandlePopulateCustomFieldDictionaryAction));
            

            addHandler(typeof(IsDistributionExistingAction), new ActionHandler(this.HandleIsDistributionExistingAction));
            addHandler(typeof(IsDistributionModifiedAction), new ActionHandler(this.HandleIsDistributionModifiedAction));
            addHandler(typeof(IsDistributionCreatedAction), new ActionHandler(this.HandleIsDistributionCreatedAction));
            addHandler(typeof(IsDistributionInProgressAction), new ActionHandler(this.HandleIsDistributionInProgressAction));
            addHandler(typeof(DistributionActionRenameSharedPosting), new ActionHandler(this.HandleDistributionActionRenameSharedPosting));
            addHandler(typeof(SetTempDetailsAction), new ActionHandler(this.HandleSetTempDetailsAction));
            addHandler(typeof(ValidateExchangeLimitsPostingSettingAction), new ActionHandler(this.HandleValidateFileSplitTotalRowsLimitAction));
            addHandler(typeof(DistributionActionPreCallCheck), new ActionHandler(this.HandleDistributionActionPreCallCheck));

            addHandler(typeof(DistributionActionGetConflictedEntries), new ActionHandler(this.HandleDistributionGetConflictedEntries));
            addHandler(typeof(DistributionActionCanSaveDistribution), new ActionHandler(this.HandleCanSaveDistribution));
            addHandler(typeof(DistributionActionIsPersistenceFailed), new ActionHandler(this.HandleIsPersistenceFailed));
            addHandler(typeof(DistributionActionBackupPersistencePath), new ActionHandler(this.HandleBackupPersistencePath));
        }

        private object HandleIsDistributionExistingAction(AbstractAction baseAction)
        {
            return IsDistributionExisting;
        }

        private object HandleIsDistributionCreatedAction(AbstractAction baseAction)
        {
            return IsDistributionCreated;
        }

        private object HandleIsDistributionModifiedAction(AbstractAction baseAction)
        {
            return IsDistributionModified;
        }

        private object HandleIsDistributionInProgressAction(AbstractAction baseAction)
        {
            // Answers whether the action named by CheckAction is available, using
            // IsActionAvailable.
            IsDistributionInProgressAction action = baseAction as IsDistributionInProgressAction;
            return IsActionAvailable(action.CheckAction);
        }

        private object HandleDistributionActionRenameSharedPosting(AbstractAction baseAction)
        {
            DistributionActionRenameSharedPosting action = baseAction as DistributionActionRenameSharedPosting;
            return RenameSharedPosting(action.Newname);
        }

        private object HandlePopulateCustomFieldDictionaryAction(AbstractAction baseAction)
        {
            PopulateCustomFieldDictionary();
            return null;
        }

        private object HandleSetValueSetIDistributionAction(AbstractAction baseAction)
        {
            SetValueSetIDistributionAction action = baseAction as SetValueSetIDistributionAction;
            // Returns the WSBResponse from SetValueSet, which is Success unless an exception
            // escapes it.
            return SetValueSet(action.SettingName);

        }
        
        private object HandlePermissionActivation(AbstractAction baseAction)
        {
            return PermissionActivation();
        }

        private Object HandleIsReplaceOptionAvailable(AbstractAction baseAction)
        {
            // The posting is loaded first so the answer reflects its stored content.
            this.LoadDistribution();
            return IsReplaceOptionAvailable();
        }
        private object HandleReplaceDocuments(AbstractAction baseAction)
        {
            this.LoadDistribution();

            DistributionActionReplaceDocuments action = baseAction as DistributionActionReplaceDocuments;
            // IsSet tells a write from a read. When it is false, only the current
            // ReplaceExistingDocuments value is returned. When it is true, the value is stored and
            // then returned.
            if (action.IsSet)
            {
                this.ReplaceExistingDocuments = action.ReplaceDocuments;
                
                //WORLD-89348
                if(Status != DistributionStatus.VALIDATING)               
                {
                    // The alert subject is updated from the backing field
                    // replaceExistingDocuments, except while the posting is VALIDATING.
                    replaceAlertSubject(this.replaceExistingDocuments);
                }
            }
            return this.ReplaceExistingDocuments;
        }

        private object HandleDistributionActionSetIsUnfreezed(AbstractAction baseAction)
        {
            DistributionActionSetIsUnfreezed action = baseAction as DistributionActionSetIsUnfreezed;
            // The same read-or-write pattern as the replace option, except that a write here saves
            // the posting right away.
            if (action.IsSet)
            {
                this.IsUnfreezed = action.IsUnfreezed;
                this.SaveAsDraft(false);
            }
            return this.IsUnfreezed;
        }

        private object HandleDistributionActionGetStageProgress(AbstractAction baseAction)
        {
            // Returns GetStageProgress without loading the posting first.
            return GetStageProgress();
        }

        private object HandleDistributionActionHasContentChanged(AbstractAction baseAction)
        {
            this.LoadDistribution();
            // HasContentChanged runs on the posting after it has been loaded.
            return HasContentChanged();
        }

        private object HandleDistributionActionGetValueSet(AbstractAction baseAction)
        {
            this.LoadDistribution();
            // Returns the posting's value set from GetDistributionSettings after loading.
            return GetDistributionSettings();
        }

        private object HandleDistributionActionMergePersistedCFsWithExchangeCFs(AbstractAction baseAction)
        {
            this.LoadDistribution();
            // Returns true after the merge finishes. An exception from the merge is not caught
            // here.
            MergePersistedCFsWithExchangeCFs(); 
            return true;
        }

        private object HandleRollbackDistributionAction(AbstractAction baseAction)
        {
            // Returns the result of RollBack without loading the posting first.
            return this.RollBack();
        }

        private object HandleDeleteDistributionItemAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            DeleteDistributionItemAction action = baseAction as DeleteDistributionItemAction;
            // The posting is loaded before the item passed in the action is deleted.
            return DeleteDistributionItem(action.DistributionItem);
        }

        private object HandleExecuteAlertActivationAction(AbstractAction baseAction)
        { 
             // Returns the result of AlertActivation, with no load first.
             return AlertActivation();
        }

        private object HandleExecuteDocumentAlertStatusReportAction(AbstractAction baseAction)
        {        
            // Returns the document alert status report, with no load first.
            return DocumentAlertStatusReport();            
        }
        
        private object HandleExecuteDistributionAction(AbstractAction baseAction)
        {
        
            // Execute runs on the posting's current in-memory state, without LoadDistribution
            // first.
            return this.Execute();        
        }
        
        private object HandleLoadDistributionAction(AbstractAction baseAction)
        {
            // Returns the result of LoadDistributionJob.
            return LoadDistributionJob();
        }

        private object HandleSetTempDetailsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            SetTempDetails();
            // Returns true once SetTempDetails finishes. Exceptions are not caught here.
            return true;
        }

        private object HandleSaveDocumentsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            SaveDocumentsAction action = baseAction as SaveDocumentsAction;
            // The documents are saved to the folder path carried by the action.
            return this.SaveDocuments(action.SaveFolderPath);
        }

        private object HandleResumePostingExecutionAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // The posting must be loaded before resuming so that its items and workspace id are
            // available to the recheck.
            return ResumePostingExecution();            
        }
       
        private object HandleGetDistributionItemsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // Loads first, unlike HandleRetrieveDistributionItemsAction, which calls
            // RetrieveDistributionItems on the state already in memory.
            return GetDistributionItems();
        }

        private object HandleRetrieveDistributionItemsAction(AbstractAction action)
        {
            // No load here; the items come from RetrieveDistributionItems as it stands.
            return RetrieveDistributionItems();
        }

        private object HandleDoMailMergeAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // DoMailMerge runs on the loaded posting.
            return DoMailMerge();
        }

        private object HandleCheckStageValidityAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // The stage check runs on the loaded posting, so it sees its stored settings.
            return CheckStageValidity();
        }

        private object HandleUpdateStageAction(AbstractAction baseAction)
        {
            UpdateStageAction action = baseAction as UpdateStageAction;
            // The stage comes from the action and is applied without loading the posting first.
            return UpdateStage(action.DistributionStage);
        }

        private object HandleDiscardCurrentStageChangesAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // Discards the current stage's changes after loading.
            return DiscardCurrentStageChanges();
        }

        private object HandleGetDataSourceAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            // The handler is registered only for GetDataSourceAction, so this test passes for
            // registered calls. The field itself is returned, not a copy, and any other action
            // type gets null.
            if (baseAction is GetDataSourceAction)
            {
                return this.dataFileSource;
            }
            return null;
        }

        private object HandleGetDistributionSettingsAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            if (baseAction is GetDistributionSettingsAction)
            {
                // Returns the posting's settings field itself, or null when the action is not a
                // GetDistributionSettingsAction.
                return this.distributionSettings;
            }
            return null;
        }

        private object HandleGetTemplateSourceAction(AbstractAction baseAction)
        {
            this.LoadDistribution();

            if (baseAction is GetTemplateSourceAction)
            {
                // Returns the template source field itself, or null for any other action type.
                return this.templateFileSource;
            }
            return null;
        }

        private object HandleSaveAsNewAction(AbstractAction baseAction)
        {
            this.LoadDistribution();
            // Returns the result of SaveAsNew on the loaded posting.
            return this.SaveAsNew();
        }

        private object HandleDistributionRename(AbstractAction baseAction)
        {
            this.LoadDistribution();

            DistributionActionRename action = baseAction as DistributionActionRename;
            WSBResponse response = new WSBResponse();
            // Failure is the default; it is returned when the action is not a
            // DistributionActionRename. Otherwise the response from Rename replaces it.
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = Rename(action.NewName);
            }
            return response;
        }
    }
}
