/*
 * Reconciles rollback delete results onto a distribution's items, reloads a saved distribution
 * from a per-user file, and provides helpers for settings, copying, change detection, the replace
 * option and permission activation. SetRollbackStatus takes the folder, document and group delete
 * commands, matches each one to items by ID, records failures with messages from
 * GetServerErrorMessage, and then moves uploaded items that did not fail to DeleteSuccessful.
 * LoadDistribution copies persisted fields onto the current instance. It then reattaches that
 * instance and its children to the handler registry under the current user's workspace. SaveAsNew
 * searches for a free copy name through the communicator and saves a registered clone as a draft.
 */
namespace PlatformFileSplit.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Platform.FileSplit.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using PlatformFileSplit.ObjectImpl.Communicator;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Text;
    using Lanvivio.Platform.PersistenceHelper;
    using Lanvivio.Common.Utilities.LongPaths;

    using PlatformFileSplit.ObjectImpl.Jobs;

    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution, ISerializable
    {
        #region private functions

        /// <summary>
        /// Every command is compared against every item, so the cost grows with commands times
        /// items. A null command list is skipped. On success, a command sets the matching item's
        /// rollback flag. On failure, it adds a message, marks the item Failed, sets the parent's
        /// isAnyError and marks the item dirty. The final pass decides isRollBackSuccess from
        /// uploaded items only.
        /// </summary>
        private void SetRollbackStatus(List<SyncDeleteFolderCommand> delFolderCommands, List<SyncDeleteDocumentCommand> delDocumentCommands, List<SyncDeleteGroupCommand> delGroupCommands, out bool isRollBackSuccess)
        {
            // Starts true and only the last loop can clear it, so a failed command on an item not
            // flagged Upload leaves the result true.
            isRollBackSuccess = true;
            // Shared by all three loops, but each use is assigned just before AddErrorMessage, so
            // no earlier message is reused.
            string tempErrorCode = "";
            #region Set rest of rollback state to the success, if any concrete failure found

            if (delFolderCommands != null)
            {
                foreach (SyncDeleteFolderCommand fldCmd in delFolderCommands)
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        // The inner loop has no break, so every item whose folderId equals the
                        // command's folder ID is updated, not only the first one.
                        if ((item.folderId == fldCmd.Folder.CurrentID) && !fldCmd.hasStatus(SyncCommandStatus.Error))
                        {
                            item.folderRollbackSuccessful = true;
                        }
                        else if ((item.folderId == fldCmd.Folder.CurrentID) && fldCmd.hasStatus(SyncCommandStatus.Error)) //Failed
                        {
                            if (!string.IsNullOrEmpty(fldCmd.WSBErrorCode))
                            {
                                // One server code is swapped for another resource key before
                                // lookup; any other non-empty code is looked up unchanged.
                                if (fldCmd.WSBErrorCode == "IL_ARC_400_6_2")
                                {
                                    tempErrorCode = GetServerErrorMessage("IL_FX_1_1_1_1");
                                }
                                else
                                {
                                    tempErrorCode = GetServerErrorMessage(fldCmd.WSBErrorCode);
                                }
                                item.AddErrorMessage(tempErrorCode);
                            }
                            // The item fails even when the command carried no error code; in that
                            // case no message is added.
                            item.Status = DistributionItemStatus.Failed;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }
                            item.MarkDirty();
                        }

                        // Publication IDs are checked against the same folder commands. A failure
                        // here only adds a message: Status, the parent flag and the dirty mark
                        // stay as they were, so this alone does not clear isRollBackSuccess.
                        if ((item.publicationId == fldCmd.Folder.CurrentID) && !fldCmd.hasStatus(SyncCommandStatus.Error))
                        {
                            item.publicationRollbackSuccessful = true;
                        }
                        else if ((item.publicationId == fldCmd.Folder.CurrentID) && fldCmd.hasStatus(SyncCommandStatus.Error))
                        {
                            if (!string.IsNullOrEmpty(fldCmd.WSBErrorCode))
                            {
                                tempErrorCode = GetServerErrorMessage(fldCmd.WSBErrorCode);
                                item.AddErrorMessage(tempErrorCode);
                            }
                        }
                    }
                }
            }

            if (delDocumentCommands != null)
            {
                foreach (SyncDeleteDocumentCommand docCmd in delDocumentCommands)
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        // Document commands match on documentId and apply the same failure steps
                        // as folders, with their own substitute resource key.
                        if ((item.documentId == docCmd.Document.CurrentID) && !docCmd.hasStatus(SyncCommandStatus.Error))
                        {
                            item.documentRollbackSuccessful = true;
                        }
                        else if ((item.documentId == docCmd.Document.CurrentID) && docCmd.hasStatus(SyncCommandStatus.Error)) //Failed
                        {
                            if (!string.IsNullOrEmpty(docCmd.WSBErrorCode))
                            {
                                if (docCmd.WSBErrorCode == "IL_ARC_400_6_2")
                                {
                                    tempErrorCode = GetServerErrorMessage("FileSplit_FileCheckedOutDeleted");
                                }
                                else
                                {
                                    tempErrorCode = GetServerErrorMessage(docCmd.WSBErrorCode);
                                }
                                item.AddErrorMessage(tempErrorCode);
                            }
                            item.Status = DistributionItemStatus.Failed;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }
                            item.MarkDirty();
                        }
                    }
                }
            }

            if (delGroupCommands != null)
            {
                foreach (SyncDeleteGroupCommand grpCmd in delGroupCommands)
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        // Group commands match on groupId. On success they set
                        // documentRollbackSuccessful, the same flag the document loop sets.
                        if ((item.groupId == grpCmd.Group.CurrentID) && !grpCmd.hasStatus(SyncCommandStatus.Error))
                        {
                            item.documentRollbackSuccessful = true;
                        }
                        else if ((item.groupId == grpCmd.Group.CurrentID) && grpCmd.hasStatus(SyncCommandStatus.Error)) // Failed
                        {
                            if (!string.IsNullOrEmpty(grpCmd.WSBErrorCode))
                            {
                                // As with folders and documents, one specific group code maps to a
                                // different resource key and all others pass through.
                                if (grpCmd.WSBErrorCode == "IL_CGL_026")
                                {
                                    tempErrorCode = GetServerErrorMessage("IL_ARC_400_4_20_2");
                                }
                                else
                                {
                                    tempErrorCode = GetServerErrorMessage(grpCmd.WSBErrorCode);
                                }
                                item.AddErrorMessage(tempErrorCode);
                            }
                            item.Status = DistributionItemStatus.Failed;
                            if (item.Parent != null)
                            {
                                item.Parent.isAnyError = true;
                            }
                            item.MarkDirty();
                        }
                    }
                }
            }

            //Marking uploaded items as deleted unless their rollback failed
            foreach (DistributionItem item in distributionItems)
            {
                // Only Upload items change here; items without Upload keep their status even when
                // all their commands succeeded.
                if (item.Upload)
                {
                    if (item.Status != DistributionItemStatus.Failed)
                    {
                        item.Status = DistributionItemStatus.DeleteSuccessful;
                        item.MarkDirty();
                    }
                    else
                    {
                        // Any uploaded item left Failed clears the result, including one that was
                        // already Failed before this call. Example: for two uploaded items where
                        // one document delete failed, one item becomes DeleteSuccessful and
                        // isRollBackSuccess ends false.
                        isRollBackSuccess = false;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// An empty code and a code with no resource string both go to ILCException.HandleException
        /// and fall back to the IL_CGL_000 text, so callers do not get null for an unknown code
        /// while that key resolves.
        /// </summary>
        private string GetServerErrorMessage(string errorCode)
        {
            if (string.IsNullOrEmpty(errorCode))
            {
                ILCException.HandleException(new Exception("Got empty server response error code."));
                return ILResources.GetString("IL_CGL_000");
            }
            else
            {
                // The resource is read twice: once to test for null and once to return it.
                if (ILResources.GetString(errorCode) != null)
                {
                    return ILResources.GetString(errorCode);
                }
                else
                {
                    ILCException.HandleException(new Exception("No resource string found for errorcode '" + errorCode + "'"));
                    return ILResources.GetString("IL_CGL_000");
                }
            }
        }



        /// <summary>
        /// Runs under lockObj and does nothing if IsLoaded is already true. Otherwise it reads
        /// Distributions/&lt;Name&gt;.dat under the current user's FileSplit folder and copies its
        /// fields onto this instance. It then brings this object and its children back online under
        /// the current user's workspace. A failure leaves IsLoaded false, so a later call tries
        /// again.
        /// </summary>
        public void LoadDistribution()
        {
            // Concurrent callers are serialized; the second caller finds IsLoaded true and skips
            // the reload.
            Monitor.Enter(lockObj);
            if (!this.IsLoaded)
            {
                try
                {
                    // The persistence helper is configured for FileSplit before the file path is
                    // built and read.
                    Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                    Distribution dist = (Distribution)Lanvivio.Platform.PersistenceHelper.PersistenceHelper.retrievePersistedData(Path.Combine(Path.Combine(Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(Lanvivio.Platform.Context.currentContext.User.Name), "Distributions"), Name + ".dat"));
                    // The loaded name is stored in lower case in the shared name cache when it is
                    // not already present.
                    if (!DistributionNameCache.Instance.Contains(dist.Name.ToLower().Trim()))
                        DistributionNameCache.Instance.Add(dist.Name.ToLower());
                    // Fields are copied onto this instance instead of replacing it, so references
                    // to this object held elsewhere remain valid. Reference fields such as
                    // distributionItems now point to the loaded object's values.
                    this.DataFileSource = dist.DataFileSource;
                    this.distributionItems = dist.distributionItems;
                    this.DistributionType = dist.DistributionType;
                    this.hasAnyUpload = dist.hasAnyUpload;
                    this.BatchID = dist.BatchID;
                    this.HasChanges = dist.HasChanges;
                    this.IsValid = dist.IsValid;
                    this.mailMegeTempFilePath = dist.mailMegeTempFilePath;
                    this.syncJobId = dist.syncJobId;
                    this.TemplateFileSource = dist.TemplateFileSource;
                    this.DistributionSettings= dist.DistributionSettings;
                    this.Workspace = dist.Workspace;
                    this.workspaceName = dist.workspaceName;
                    this.replaceExistingDocuments = dist.replaceExistingDocuments;
                    this.CustomFieldsList = dist.CustomFieldsList;

                    // This object goes offline, has its handler registry cleared and comes back
                    // online before any child is re-registered; each item goes through the same
                    // sequence below.
                    this.offline();
                    this.clearHandlerRegistry();
                    this.online();
                    if (this.DataFileSource != null)
                    {
                        this.DataFileSource.online();
                        // Children are registered under the current user's workspace ID, and
                        // Parent is set to this instance so they refer to the object that now
                        // holds them.
                        this.DataFileSource.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                        this.DataFileSource.Parent = this;
                    }
                    if (this.DistributionItems != null)
                    {
                        foreach (DistributionItem distItm in this.DistributionItems)
                        {
                            // Null entries in the item list are skipped instead of failing the
                            // load.
                            if (distItm != null)
                            {
                                distItm.offline();
                                distItm.clearHandlerRegistry();
                                distItm.online();
                                distItm.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                                distItm.Parent = this;
                                if (distItm.TemplateFieldValues != null)
                                {
                                    foreach (TemplateFieldValue distItmTmFldVal in distItm.TemplateFieldValues)
                                    {
                                        distItmTmFldVal.online();
                                        distItmTmFldVal.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                                        distItmTmFldVal.Parent = distItm;
                                        // The cast requires FieldDetails to be a TemplateField.
                                        // Any other type throws InvalidCastException, which the
                                        // catch below handles, leaving IsLoaded false.
                                        TemplateField distItmTmFld = (TemplateField)distItmTmFldVal.FieldDetails;
                                        distItmTmFld.online();
                                        distItmTmFld.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                                    }
                                }
                        }
                        }
                    }

                    if (this.TemplateFileSource != null)
                    {
                        this.TemplateFileSource.online();
                        this.TemplateFileSource.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                        this.TemplateFileSource.Parent = this;
                        if (this.TemplateFileSource.TemplateFields != null)
                        {
                            foreach (ITemplateField tempField in this.TemplateFileSource.TemplateFields)
                            {
                                TemplateField templatefield = (TemplateField)tempField;
                                templatefield.online();
                                templatefield.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                            }
                        }
                    }
                    if (this.DistributionSettings != null)
                    {
                        this.DistributionSettings.online();
                        this.DistributionSettings.register(Lanvivio.Platform.Context.currentContext.User.Id.WorkspaceId);
                        this.DistributionSettings.Parent = this;
                    }

                    // IsLoaded is set only after every child has been re-registered.
                    this.IsLoaded = true;
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown, and fields already copied stay on this
                    // instance even though IsLoaded is false.
                    ILCException.HandleException(ex);
                    this.IsLoaded = false;
                }
            }
            Monitor.Exit(lockObj);
        }

        /// <summary>
        /// Returns Distribution Settings
        /// </summary>
        /// <returns>DistrubutionSettings</returns>
        public IDistributionSetting GetDistributionSettings()
        {
            // Settings are created lazily: Personalized for MailMerge, Default for other types.
            // The default setting lookup is tried first. If it returns null, a clone of the
            // communicator's CreateDefaultDistributionSetting result is used. The chosen object is
            // brought online and registered under this distribution's workspace, and later calls
            // return the same instance.
            if (distributionSettings == null)
            {
                distributionSettings = new DistributionSetting();
                var settingType = DistributionSettingType.Default;
                if (distributionType == DistributionType.MailMerge)
                {
                    settingType = DistributionSettingType.Personalized;
                }

                distributionSettings = (DistributionSetting)distributionSettings.GetDefaultDistributionSetting(settingType);
                if (distributionSettings == null)
                {
                    FileSplitCommunicator ce = new FileSplitCommunicator();
                    distributionSettings = (DistributionSetting)((DistributionSetting)ce.CreateDefaultDistributionSetting(settingType)).clone();
                }
                distributionSettings.online();
                distributionSettings.register(this.Id.WorkspaceId);
            }
            bool tmp = distributionSettings.CanApplyPermissions;
            return distributionSettings;
        }

        /// <summary>
        /// Does nothing unless settings exist and report custom fields available; MailMerge
        /// distributions are also skipped.
        /// </summary>
        public void MergePersistedCFsWithExchangeCFs()
        {
            if (DistributionSettings != null && DistributionSettings.IsCustomFieldsAvailable)
            {
                if (DistributionType != DistributionType.MailMerge)
                    DistributionSettings.MergePersistedCFsWithExchangeCFs(CustomFieldsList);
            }
        }

        public ITemplateFile GetTemplateFileSource()
        {
            return templateFileSource;
        }

        public bool HasAnyUpload
        {
            get { return hasAnyUpload; }
            set { hasAnyUpload = value; }
        }

        /// <summary>
        /// Returns true at the first item that is marked Upload and has a non-empty
        /// GeneratedFilePath; a null or empty list gives false.
        /// </summary>
        bool HasAnyDistItemForUpload()
        {
            #region check uploaded items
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

        /// <summary>
        /// Checks items first, then the template source, the data source and finally this object,
        /// and returns at the first HasChanges found. Null sources are treated as unchanged.
        /// </summary>
        public bool HasContentChanged()
        {
            if (distributionItems != null)
            {
                foreach (DistributionItem distItem in distributionItems)
                {
                    if (distItem.HasChanges)
                    {
                        return true;
                    }
                }
            }
            if (templateFileSource != null && templateFileSource.HasChanges)
            {
                return true;
            }
            if (dataFileSource != null && dataFileSource.HasChanges)
            { 
                return true;
            }
            if (this.HasChanges)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Always null; the distribution itself exposes no display status value.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Builds candidate names with a rising counter and asks the communicator whether each one
        /// is valid. A name that is taken moves on to the next counter; any other refusal returns
        /// null. Once a name is accepted, it clones this distribution, gives the clone that name,
        /// registers it under this workspace and saves it as a draft.
        /// </summary>
        public IDistribution SaveAsNew()
        {

            Distribution temp = new Distribution();
            FileSplitCommunicator ce = new FileSplitCommunicator();
            bool flag = false;
            int cnt = 1;
            string tempname = null;
            while (!flag)
            {
                // Example: "Report" gives "Copy of Report" at count 1, then "Copy(2) of Report".
                // For "Copy(3) of Report", no branch applies at count 1, so tempname stays null
                // and no check is made. At count 2 the prefix is stripped and the candidate
                // becomes "Copy(2) of Report".
                if ((cnt == 1) && (!this.name.StartsWith("Copy(")))
                {
                    tempname = "Copy of " + this.Name;
                }
                else if (this.Name.StartsWith("Copy of"))
                {
                    tempname = "Copy(" + cnt + ") of " + this.Name;
                }
                else if ((this.Name.StartsWith("Copy(")) && (this.Name.Contains(") of")) && (cnt != 1))
                {
                    // Adding 5 skips ") of" plus the space that follows it. In "Copy(3) of Report"
                    // the index is 6, so the substring starts at 11 and yields "Report".
                    tempname = this.Name.Substring(this.Name.IndexOf(") of") + 5);
                    tempname = "Copy(" + cnt + ") of " + tempname;
                }
                else if (cnt != 1)
                {
                    tempname = "Copy(" + cnt + ") of " + this.Name;
                }
                if (tempname != null)
                {
                    // Candidates longer than 60 characters are cut to their first 60, so a long
                    // name can lose its tail while the counter prefix stays.
                    if (tempname.Trim().Length > 60)
                    {
                        tempname = tempname.Substring(0, 60);
                    }
                    // The next counter is tried only while the candidate name is taken; a name
                    // refused for any other reason gives no copy.
                    WSBResponse nameResponse = ce.IsValidDistributionName(null, tempname);
                    if (nameResponse.MainResponse == Response.Success)
                        flag = true;
                    else if (nameResponse.ErrorCode != "FileSplit_DistributionAlreadyExistsWithNameEntered")
                        return null;
                }
                // The counter rises after every pass, including a pass at count 1 that produced no
                // candidate.
                cnt++;
            }
            temp.Name = tempname;
            Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            lastUpdateDateTime = DateTime.Now;
            createDateTime = DateTime.Now;
            // The clone is taken after the timestamps are set on this object. The name is then
            // written straight to the clone's field before it goes online, is registered and is
            // saved.
            temp = (Distribution)clone();
            temp.name = tempname;
            temp.online();
            temp.register(Id.WorkspaceId);
            temp.SaveAsDraft(false);
            return temp;
        }

        public StageProgress GetStageProgress()
        {
            // Returns the stored stage progress object itself, with no refresh.
            return stageProcessingStatus;           
        }

        #region Existing Distributions

        /// <summary>
        /// True only when a workspaceId is set, the type is not MailMerge, the current user's
        /// workspace is found and ArcEnabled, and at least one non-null item has
        /// MatchingDocumentFound. The loop stops at the first such item.
        /// </summary>
        public bool IsReplaceOptionAvailable()
        {
            bool replaceOption = false;
            if (!string.IsNullOrEmpty(workspaceId) && distributionType != DistributionType.MailMerge)
            {
                AbstractWorkspace w = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
                if (w != null && w.ArcEnabled && distributionItems != null && distributionItems.Count > 0)
                { 
                    // check Matching Documents in distributionitems
                    foreach( DistributionItem dstItem in distributionItems)
                    {
                        if (dstItem != null)
                        {
                            if (dstItem.MatchingDocumentFound) 
                            { 
                                replaceOption = true;
                                break;
                            }
                        }
                    }
                }
            }
            return replaceOption;
        }
        public bool ReplaceExistingDocuments
        {
            get
            {
                return replaceExistingDocuments;
            }
            set
            {
                replaceExistingDocuments = value;
            }
        }
        #endregion
        /// <summary>
        /// The job is bound to this distribution, brought online and registered under its
        /// workspace. Process is called before the job is returned, so the caller receives the job
        /// after that call completes.
        /// </summary>
        public IJob PermissionActivation()
        {
            ActivatePermissionJob job = new ActivatePermissionJob();
            job.ActiveDistribution = this;
            job.online();
            job.register(Id.WorkspaceId);

            job.Process();
            return job;
        }
    }
}
