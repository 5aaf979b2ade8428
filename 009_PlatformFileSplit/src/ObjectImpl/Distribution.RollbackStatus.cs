/*
 * Rolls back a distribution's upload and loads, checks, copies and prepares it for saving.
 * SetRollbackStatus matches the results of folder, document and group delete commands to
 * distribution items by id and records failures through GetServerErrorMessage. LoadDistribution
 * reads the persisted copy under a lock, copies its state into this instance and brings it and its
 * children back online under the current user's workspace. Other members report pending changes,
 * check whether saving is possible, pick a free name for a copy, decide whether replacing is
 * offered and start the permission activation job.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;
using Lanvivio.Common;
using Lanvivio.Common.Business;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Enum;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Communication;
using Lanvivio.Common.Communication.Container;
using Lanvivio.Common.Communication.Container.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using PlatformFileSplit.ObjectImpl.Jobs;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using PersistenceHelper = Lanvivio.Platform.PersistenceHelper;


namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Funtion
        /// <summary>
        /// Sets the rollback status.
        /// If any operation is failed then status of that Doc will be Sync Failed,
        /// rest distrubution items are set to sync cancelled.
        /// </summary>
        /// <param name="delFolderCommands">The del folder commands.</param>
        /// <param name="delDocumentCommands">The del document commands.</param>
        /// <param name="delGroupCommands">The del group commands.</param>
        /// <param name="isRollBackSuccess">if set to <c>true</c> [is roll back success].</param>
        private void SetRollbackStatus(List<SyncDeleteFolderCommand> delFolderCommands, List<SyncDeleteDocumentCommand> delDocumentCommands, List<SyncDeleteGroupCommand> delGroupCommands, out bool isRollBackSuccess)
        {
            // Starts as true and is cleared only by the final loop, when an upload item ends up
            // SYNC_FAILED. Failures on items whose Upload flag is false never clear it.
            isRollBackSuccess = true;
            // Shared by all three sections. Each failure overwrites it before it is added to an
            // item, so no message carries over between items.
            string error = String.Empty;

            #region Folder delete
            // A null list skips this section. Each delete command is checked against every item,
            // so the cost is commands times items.
            if (delFolderCommands != null)
            {
                foreach (SyncDeleteFolderCommand delCmd in delFolderCommands)
                {
                    // The content-folder check and the publication-folder check below are separate
                    // if statements. The same command can therefore match one item on both its
                    // folderId and its publicationId.
                    foreach (DistributionItem item in distributionItems)
                    {
                        // Content folders
                        if (item.folderId == delCmd.Folder.CurrentID && (!delCmd.hasStatus(SyncCommandStatus.FAILURE)))
                        {
                            item.folderRollbackSuccessful = true;
                        }
                        else if (item.folderId == delCmd.Folder.CurrentID && delCmd.hasStatus(SyncCommandStatus.FAILURE))
                        {
                            // A failed command with an empty error code adds no message, but the
                            // item is still marked SYNC_FAILED below.
                            if (!string.IsNullOrEmpty(delCmd.WSBErrorCode))
                            {
                                #region update error text
                                // This one server code is shown through a different resource key
                                // in the folder case. Every other code is used as a resource key
                                // directly.
                                if (delCmd.WSBErrorCode == "IL_ARC_400_6_2")
                                {
                                    error = GetServerErrorMessage("IL_FX_1_1_1_1");
                                }
                                else
                                {
                                    error = GetServerErrorMessage(delCmd.WSBErrorCode);
                                }
                                item.AddErrorMessage(error);
                            #endregion

                            }

                            // Flagging the parent lets the owning distribution see that at least
                            // one item failed. MarkDirty flags the changed status for saving.
                            item.Status = DistributionItemStatus.SYNC_FAILED;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }
                            item.MarkDirty();
                        }
                        // Publication Folders
                        if (item.publicationId == delCmd.Folder.CurrentID && (!delCmd.hasStatus(SyncCommandStatus.FAILURE)))
                        {
                            item.publicationRollbackSuccessful = true;
                        }
                        else if (item.publicationId == delCmd.Folder.CurrentID && delCmd.hasStatus(SyncCommandStatus.FAILURE) && !string.IsNullOrEmpty(delCmd.WSBErrorCode))
                        {
                            // A failed publication-folder delete only adds a message. It neither
                            // sets SYNC_FAILED nor flags the parent, so it does not affect
                            // isRollBackSuccess.
                            error = GetServerErrorMessage(delCmd.WSBErrorCode);
                            item.AddErrorMessage(error);
                        }
                    }
                }
            }
            #endregion
            #region Document delete
            // A null list skips this section. Items are matched on documentId against the current
            // id of the command's document.
            if (delDocumentCommands != null)
            {
                foreach (SyncDeleteDocumentCommand delDocCmd in delDocumentCommands)
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        if (item.documentId == delDocCmd.Document.CurrentID && (!delDocCmd.hasStatus(SyncCommandStatus.FAILURE)))
                        {
                            item.documentRollbackSuccessful = true;
                        }
                        else if (item.documentId == delDocCmd.Document.CurrentID && delDocCmd.hasStatus(SyncCommandStatus.FAILURE))
                        {
                            #region update error text
                            if (!string.IsNullOrEmpty(delDocCmd.WSBErrorCode))
                            {
                                // The same server code as in the folder section maps to a
                                // different resource key here, so the message depends on which
                                // kind of object failed.
                                if (delDocCmd.WSBErrorCode == "IL_ARC_400_6_2")
                                {
                                    error = GetServerErrorMessage("FileSplit_FileCheckedOutDeleted");
                                }
                                else
                                {
                                    error = GetServerErrorMessage(delDocCmd.WSBErrorCode);
                                }
                                item.AddErrorMessage(error);
                            #endregion

                            }
                            item.Status = DistributionItemStatus.SYNC_FAILED;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }

                            item.MarkDirty();
                        }

                    }
                }
            }
            #endregion
            #region Group delete
            // Items are matched on groupId. On success this section sets
            // documentRollbackSuccessful, the same flag the document section sets.
            if (delGroupCommands != null)
            {
                foreach (SyncDeleteGroupCommand delGroup in delGroupCommands)
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        if (item.groupId == delGroup.Group.CurrentID && (!delGroup.hasStatus(SyncCommandStatus.FAILURE)))
                        {
                            item.documentRollbackSuccessful = true;
                        }
                        else if (item.groupId == delGroup.Group.CurrentID && delGroup.hasStatus(SyncCommandStatus.FAILURE))
                        {
                            #region update error text
                            if (!string.IsNullOrEmpty(delGroup.WSBErrorCode))
                            {
                                // A group-specific server code is redirected to another resource
                                // key. Any other non-empty code is looked up as is.
                                if (delGroup.WSBErrorCode == "IL_CGL_026")
                                {
                                    error = GetServerErrorMessage("IL_ARC_400_4_20_2");
                                }
                                else
                                {
                                    error = GetServerErrorMessage(delGroup.WSBErrorCode);
                                }
                                item.AddErrorMessage(error);
                            #endregion

                            }

                            item.Status = DistributionItemStatus.SYNC_FAILED;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }
                            item.MarkDirty();
                        }
                    }
                }
            }

            #endregion
            // Runs after every command has been applied, so the failures are already recorded.
            // Example: with three upload items and one failed document delete, that item stays
            // SYNC_FAILED, the other two become SYNC_CANCELLED, and isRollBackSuccess ends false.
            // Items with Upload false keep whatever status they had.
            foreach (DistributionItem item in distributionItems)
            {
                if (item.Upload)
                {
                    if (item.Status != DistributionItemStatus.SYNC_FAILED)
                    {
                        item.Status = DistributionItemStatus.SYNC_CANCELLED;
                        item.MarkDirty();
                    }
                    else
                    {
                        isRollBackSuccess = false;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the server error message as per the error message
        /// </summary>
        /// <param name="errorCode">The error string.</param>
        /// <returns></returns>
        private string GetServerErrorMessage(string errorCode)
        {
            // An empty or null code is logged and answered with the generic resource instead of
            // being looked up.
            if (String.IsNullOrEmpty(errorCode))
            {
                ILCException.HandleException(new Exception("Got empty server response error code."));
                return ILResources.GetString("IL_CGL_000");
            }

            // The resource is looked up twice, once to test for null and once to return it. A code
            // with no resource is logged with the code in the text and falls back to the same
            // generic resource.
            if (ILResources.GetString(errorCode) != null)
            {
                return ILResources.GetString(errorCode);
            }
            else
            {
                ILCException.HandleException(new Exception("No resource string found for errorcode '" + errorCode + "'"));
                return ILResources.GetString("IL_CGL_000"); // unknown error
            }
        }
        #endregion

        public void LoadDistribution()
        {
            // The lock on lockObj_LoadDist covers the IsLoaded check and the whole load. Two
            // threads calling at once therefore load the file only once, and the second sees
            // IsLoaded set.
            Monitor.Enter(lockObj_LoadDist);
            if (!IsLoaded)
            {
                try
                {

                    // checking for distribution on workspace/user folder.
                    // live folder should be looked up first followed by distribution context.

                    // setting Platform in persistence helper- to get persistence path correctly for user/workspace
                    PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.Desktop);    //before calling GetPersistencePath(); should be called

                    // The per-user path is built as the user's file-split folder, then
                    // "Distributions", then Name plus ".dat". It is tried first.
                    string filePath = LongPath.Combine(LongPath.Combine(PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(Context.currentContext.User.Name), "Distributions"), Name + ".dat");
                    //added for LiveFoldedr Workarea
                    if (!File.Exists(filePath) && File.Exists(persistedDataFilePath))
                    {
                        // persistedDataFilePath is used only when the per-user file is missing and
                        // this one exists. When neither exists, the retrieve call below gets the
                        // per-user path.
                        filePath = persistedDataFilePath;
                    }

                    PlatformFileSplit.ObjectImpl.Distribution d = null;
                    // If retrieval yields null, reading d.Name below throws. The catch then logs
                    // the error and leaves IsLoaded false, so a later call tries the load again.
                    d = (PlatformFileSplit.ObjectImpl.Distribution)PersistenceHelper.PersistenceHelper.retrievePersistedDataWithRetry(filePath);

                    // added for distribution name cache update during loading each distribution
                    if (!DistributionNameCache.Instance.Contains(d.Name.ToLower().Trim()))
                    {
                        // The cache is checked with a lowercased, trimmed name, but the lowercased
                        // name is added without trimming.
                        DistributionNameCache.Instance.Add(d.Name.ToLower());
                    }
                    // Loading fills this existing instance with the persisted state, field by
                    // field, instead of replacing the object. References held by callers stay
                    // valid.
                    DataFileSource = d.DataFileSource;
                    distributionItems = d.distributionItems;
                    DistributionType = d.DistributionType;
                    hasAnyUpload = d.hasAnyUpload;
                    BatchID = d.BatchID;
                    HasChanges = d.HasChanges;
                    IsValid = d.IsValid;
                    mailMegeTempFilePath = d.mailMegeTempFilePath;
                    syncJobId = d.syncJobId;
                    TemplateFileSource = d.TemplateFileSource;
                    DistributionSettings = d.DistributionSettings;
                    base.Workspace = d.Workspace;
                    workspaceName = d.workspaceName;
                    replaceExistingDocuments = d.replaceExistingDocuments;
                    CustomFieldsList = d.CustomFieldsList;

                    // Going offline and clearing the handler registry before going online drops
                    // any earlier registration. The instance then starts from a clean
                    // registration.
                    base.offline();
                    base.clearHandlerRegistry();
                    online();

                    // not taking up in context as it is a file, which only contains reference to Data file.
                    if (DataFileSource != null)
                    {
                        DataFileSource.online();
                        // Each child is registered under the current user's workspace id. Its
                        // Parent is set back to this instance or to its owning item.
                        DataFileSource.register(Context.currentContext.User.Id.WorkspaceId);
                        DataFileSource.Parent = this;
                    }

                    #region distribution items
                    if (DistributionItems != null)
                    {
                        foreach (PlatformFileSplit.ObjectImpl.DistributionItem item in DistributionItems)
                        {
                            if (item != null)
                            {
                                // Each item goes through the same offline, clear and online cycle
                                // as the distribution. Its template field values and their field
                                // details are then brought online too.
                                item.offline();
                                item.clearHandlerRegistry();
                                item.online();
                                item.register(Context.currentContext.User.Id.WorkspaceId);
                                item.Parent = this;
                                if (item.TemplateFieldValues != null)
                                {
                                    foreach (PlatformFileSplit.ObjectImpl.TemplateFieldValue field in item.TemplateFieldValues)
                                    {
                                        field.online();
                                        field.register(Context.currentContext.User.Id.WorkspaceId);
                                        field.Parent = item;
                                        // FieldDetails is cast to the concrete TemplateField. A
                                        // field whose details are another type throws, and the
                                        // load ends in the catch.
                                        PlatformFileSplit.ObjectImpl.TemplateField field1 = (PlatformFileSplit.ObjectImpl.TemplateField)field.FieldDetails;
                                        field1.online();
                                        field1.register(Context.currentContext.User.Id.WorkspaceId);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region template file
                    if (TemplateFileSource != null)
                    {
                        TemplateFileSource.online();
                        TemplateFileSource.register(Context.currentContext.User.Id.WorkspaceId);
                        TemplateFileSource.Parent = this;

                        if (TemplateFileSource.TemplateFields != null)
                        {
                            foreach (ITemplateField field in TemplateFileSource.TemplateFields)
                            {
                                PlatformFileSplit.ObjectImpl.TemplateField field1 = (PlatformFileSplit.ObjectImpl.TemplateField)field;
                                field1.online();
                                field1.register(Context.currentContext.User.Id.WorkspaceId);
                            }
                        }
                    }
                    #endregion

                    #region distribution setting
                    if (DistributionSettings != null)
                    {
                        DistributionSettings.online();
                        DistributionSettings.register(Context.currentContext.User.Id.WorkspaceId);
                        DistributionSettings.Parent = this;
                    }
                    #endregion

                    // Set only after every child is online. Any exception before this point leaves
                    // the instance unloaded.
                    IsLoaded = true;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    // The exception is logged and not rethrown. Callers have to check IsLoaded to
                    // learn whether the load worked.
                    IsLoaded = false;
                }
            }
            Monitor.Exit(lockObj_LoadDist);
        }

        /// <summary>
        /// Gets the distribution settings, creating the default settings when none are set.
        /// </summary>
        /// <returns></returns>
        public IDistributionSetting GetDistributionSettings()
        {
            // Settings are created lazily, only on the first call while the field is null. Later
            // calls return the same object.
            if (distributionSettings == null)
            {
                // This instance serves only to call GetDefaultDistributionSetting. It is replaced
                // by that call's result on the next step.
                distributionSettings = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();
                DistributionSettingType settingType;
                // An FM_BASED distribution gets FM_BASED default settings. Every other type gets
                // STANDARD.
                if (distributionType == DistributionType.FM_BASED)
                {
                    settingType = DistributionSettingType.FM_BASED;
                }
                else
                {
                    settingType = DistributionSettingType.STANDARD;
                }
                distributionSettings = distributionSettings.GetDefaultDistributionSetting(settingType);
                if (distributionSettings == null)
                {
                    PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator comm = new PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator();
                    // When no local default exists, the server communicator creates one and a
                    // clone of it is kept.
                    distributionSettings = (Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting)((Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting)comm.CreateDefaultDistributionSetting(settingType)).clone();
                }
                distributionSettings.online();
                // New settings are registered under this distribution's own workspace id, not the
                // current user's.
                distributionSettings.register(base.Id.WorkspaceId);
            }
            // The property is read and its value discarded. Its getter still runs on every call,
            // whether or not the settings were just created.
            _ = distributionSettings.CanApplyPermissions;
            return distributionSettings;
        }

        public void MergePersistedCFsWithExchangeCFs()
        {
            // Merging needs settings that offer custom fields, and it is skipped for FM_BASED
            // distributions. CustomFieldsList is passed in as the persisted side.
            if (DistributionSettings != null && DistributionSettings.IsCustomFieldsAvailable && DistributionType != DistributionType.FM_BASED)
            {
                DistributionSettings.MergePersistedCFsWithExchangeCFs(CustomFieldsList);
            }
        }

        public ITemplateFile GetTemplateFileSource()
        {
            return templateFileSource;
        }


        /// <summary>
        /// check if exchange has any upload file.
        /// </summary>
        public bool HasAnyUpload
        {
            get
            {
                // Returns the stored flag only. HasAnyDistItemForUpload computes the same kind of
                // answer from the items themselves.
                return hasAnyUpload;
            }
            set
            {
                hasAnyUpload = value;
            }

        }

        /// <summary>
        /// this methods checks if the distribution has atleast one distribution item with upload flag set to true and Generated file path is not empty. 
        /// Because there can be upload false distribution items. but for those there will not be any generated file.
        /// </summary>
        /// <returns></returns>
        private bool HasAnyDistItemForUpload()
        {
            #region distributionItems
            // A null item list counts as nothing to upload. The loop returns on the first upload
            // item that has a generated file path.
            if (distributionItems != null)
            {
                foreach (DistributionItem item in distributionItems)
                {
                    if (item.Upload && !string.IsNullOrEmpty(item.GeneratedFilePath))
                    {
                        return true;
                    }
                }
            }
            #endregion

            return false;
        }

        public bool HasContentChanged()
        {
            #region distributionItems
            // Checks item flags, then the template file, then the data file, then this instance's
            // own flag. It returns true at the first one set.
            if (distributionItems != null)
            {
                foreach (DistributionItem item in distributionItems)
                {
                    if (item.HasChanges)
                    {
                        return true;
                    }
                }
            }
            #endregion

            #region template file
            if (templateFileSource != null)
            {
                if (templateFileSource.HasChanges)
                {
                    return true;
                }
            }
            #endregion

            #region data file
            if (dataFileSource != null)
            {
                if (dataFileSource.HasChanges)
                {
                    return true;
                }
            }
            #endregion
            // Checked last, so a change limited to the distribution's own fields is still reported
            // when no child has changed.
            if (this.HasChanges)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance [can save distribution].
        /// </summary>
        /// <returns></returns>
        public bool CanSaveDistribution()
        {
            // Defaults to true. When GetPersistencePath returns an empty path, no file checks are
            // made and saving is allowed.
            bool canSave = true;

            string user = Context.currentContext.User.Name;

            if (!String.IsNullOrEmpty(PersistenceHelper.PersistenceHelper.GetPersistencePath(Name, user, "", false, CommonUtilities.GetDistributionsFolderPath())))
            {
                try
                {
                    if (File.Exists(persistedDataFilePath))
                    {
                        // An existing persisted file that another process holds locked blocks
                        // saving.
                        if (CommonUtilities.IsFileLocked(persistedDataFilePath))
                            canSave = false;
                    }
                    else
                    {
                        try
                        {
                            // With no file yet, writing is tested by creating a randomly named
                            // file in the target folder. DeleteOnClose removes it when the using
                            // block ends. Any failure, such as a missing folder or no write
                            // access, makes saving impossible.
                            using (File.Create(LongPath.Combine(LongPath.GetDirectoryName(persistedDataFilePath), LongPath.GetRandomFileName()), 1, System.IO.FileOptions.DeleteOnClose))
                            {
                            }
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                            canSave = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors outside the write test are only logged, and canSave keeps its value.
                    ILCException.HandleException(ex);
                }
            }

            return canSave;
        }

        public override ValueType DisplayStatus
        {
            get
            {
                // Always null for a distribution.
                return null;
            }
        }

        public IDistribution SaveAsNew()
        {
            PlatformFileSplit.ObjectImpl.Distribution copyDistribution = new PlatformFileSplit.ObjectImpl.Distribution();
            PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator comm = new PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator();
            bool valid = false;
            int i = 1;
            // Stays null on a pass where no naming branch applies. That pass then skips the server
            // check and only raises i.
            string distributionName = null;
            // The loop ends when the server accepts a name, and i goes up each pass while the name
            // is taken. For example, with the name "Report": "Copy of Report" first, then
            // "Copy(2) of Report", "Copy(3) of Report" and so on.
            while (!valid)
            {
                // Example for "Copy(3) of Report": on pass 1 no branch applies. On pass 2 the
                // third branch strips everything up to ") of " (five characters) and builds
                // "Copy(2) of Report". For "Copy of Report", pass 1 gives "Copy of Copy of Report"
                // and later passes give "Copy(2) of Copy of Report".
                if (i == 1 && !name.StartsWith("Copy("))
                {
                    distributionName = "Copy of " + this.Name;
                }
                else if (Name.StartsWith("Copy of"))
                {
                    distributionName = "Copy(" + i + ") of " + Name;

                }
                else if (Name.StartsWith("Copy(") && Name.Contains(") of") && i != 1)
                {
                    distributionName = Name.Substring(Name.IndexOf(") of") + 5);
                    distributionName = "Copy(" + i + ") of " + distributionName;
                }
                else if (i != 1)
                {
                    distributionName = "Copy(" + i + ") of " + this.Name;
                }

                if (distributionName != null)
                {
                    // The length test uses the trimmed name, but the cut keeps the first 60
                    // characters of the untrimmed name.
                    if (distributionName.Trim().Length > 60)
                    {
                        distributionName = distributionName.Substring(0, 60);

                    }

                    // Each candidate is checked with the server. The loop repeats only while the
                    // server reports the name as already taken.
                    WSBResponse nameResponse = comm.IsValidDistributionName(null, distributionName);
                    if (nameResponse.MainResponse == Response.SUCCESS)
                    {
                        valid = true;
                    }
                    else if (nameResponse.ErrorCode != "FileSplit_DistributionAlreadyExistsWithNameEntered")
                    {
                        // Only a taken name is helped by the next counter.
                        return null;
                    }
                }
                i++;
            }
            copyDistribution.Name = distributionName;
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.Desktop);
            // Both timestamps are set to the current time on this instance just before it is
            // cloned.
            lastUpdateDateTime = DateTime.Now;
            createDateTime = DateTime.Now;

            // The clone replaces the empty instance created at the top. The chosen name is then
            // written into the clone's name field directly.
            copyDistribution = (PlatformFileSplit.ObjectImpl.Distribution)this.clone();

            copyDistribution.name = distributionName;
            copyDistribution.online();
            copyDistribution.register(base.Id.WorkspaceId);
            // The copy is saved as a draft right away. Callers receive a copy that has already
            // been saved.
            copyDistribution.SaveAsDraft(false);


            return copyDistribution;
        }

        public StageProgress GetStageProgress()
        {
            return stageProcessingStatus;
        }

        public bool IsReplaceOptionAvailable()
        {
            bool replace = false;
            // Replacing is never offered without a workspace id or for FM_BASED distributions.
            if (string.IsNullOrEmpty(workspaceId) || distributionType == DistributionType.FM_BASED)
            {
                return replace;
            }
            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
            // The workspace is looked up through the current user. A workspace that is not found,
            // or one without ArcEnabled, also rules replacing out.
            if (workspace == null || !workspace.ArcEnabled)
            {
                return replace;
            }
            if (distributionItems == null || distributionItems.Count == 0)
            {
                return replace;
            }
            // Null items are skipped. The first item with a matching document found makes
            // replacing available.
            foreach (DistributionItem item in distributionItems)
            {
                if (item == null)
                {
                    continue;
                }
                if (item.MatchingDocumentFound)
                {
                    replace = true;
                    break;
                }

            }

            return replace;
        }

        public bool ReplaceExistingDocuments
        {
            get
            {
                return replaceExistingDocuments;
            }
            // Stores the caller's choice only. IsReplaceOptionAvailable decides whether the choice
            // is offered.
            set { replaceExistingDocuments = value; }
        }
        public IJob PermissionActivation()
        {
            // The job gets this distribution and is registered under its workspace id. Process is
            // called before the job is returned, so the caller gets a job that has already been
            // started.
            ActivatePermissionJob permissionJob = new ActivatePermissionJob();
            permissionJob.ActiveDistribution = this;
            permissionJob.online();
            permissionJob.register(base.Id.WorkspaceId);
            permissionJob.Process();
            return permissionJob;
        }
    }
}
