/*
 * Manages a workspace's settings, footer, splash screen and property data, plus helpers that
 * filter settings and gather matching documents or groups. The Get methods fill cached fields on
 * first use: settings through SynchronizationManager, footer and splash through the communicator,
 * with a cloned snapshot kept for footer and splash. Callers edit the cached objects, and the Save
 * methods each build and process a job bound to this workspace. The internal Process methods send
 * pending changes to SynchronizationManager and report progress on CurrentJob. On success they
 * drop the cache so the next Get reloads from the server, while CancelWorkspaceSettingsChanges
 * restores values from the snapshots.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Text.RegularExpressions;


namespace Lanvivio.Platform.ObjectImpl
{   
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        /// <summary>
        /// Picks out, in input order, the settings whose names are in a fixed administrator list.
        /// Anything else is skipped, including a setting with a null name, because a switch on a
        /// null string falls to default. Duplicates in the input are kept as duplicates. A null
        /// list gives an empty list, but every element and its WorkspaceSettingData must be
        /// non-null. Example: settings named OCR_ENABLED, DOC_WATERMARKING and QA_ENABLED give
        /// [OCR_ENABLED, QA_ENABLED].
        /// </summary>
        public List<WorkspaceSetting> GetILAdminSettings(List<WorkspaceSetting> wsSettings)
        {
            List<WorkspaceSetting> adminWSSettings = new List<WorkspaceSetting>();
            if (wsSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        case "TAG_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_SAVE_DELETED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_VERSIONING":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_PDF_PROTECTION":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "BINDER_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "OCR_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "ARC_NAMING_RULE_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "GEO_MOUNTPOINT":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "FOLDER_LEVEL_PERMISSION":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "LIMITED_PUBLISHER":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "LIMITED_PUBLISHER_CF":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "DISABLE_ALL_PART_PERM":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "QA_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "COLLABORATION_GROUP":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "BUYER_GROUP":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "REMOVE_ME_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "CUSTOM_FIELD_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "WORKFLOW_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "WSB_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "ILC_DROPBOX_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "EFORMS_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "IRM_WATERMARK_OPTION":
                            adminWSSettings.Add(wsSetting);
                            break;
                        case "PLUGINLESS_IRM_ENABLED":
                            adminWSSettings.Add(wsSetting);
                            break;
                        default:
                            break;
                    }
                }
            }
            return adminWSSettings;
        }
        /// <summary>
        /// Same filtering pattern as GetILAdminSettings, but over a separate, smaller name list.
        /// None of its names appears in the administrator list, so a setting lands in at most one
        /// of the two results. Null input gives an empty list.
        /// </summary>
        public List<WorkspaceSetting> GetMgrPlusSettings(List<WorkspaceSetting> wsSettings)
        {
            List<WorkspaceSetting> mgrPlusSettings = new List<WorkspaceSetting>();
            if (wsSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        case "DOC_WATERMARKING":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "FOLDER_COLLAPSE":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "FOLDERS_EXPANDED_DEFAULT":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "CORE_RESTRICT_ADMIN_ACCESS":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "DOC_HIDE_NAMES":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "DOC_HIDE_DATES":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "DOC_ENABLE_INDEXING":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "CORE_WELCOME_ALERT":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "DOC_ENABLE_EFFECTIVE_DATE":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "REMOVE_USER_ALERT_ENABLED":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "PUBLIC_PRIVATE_ENABLED":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        case "REMIND_UNDECLARED_USER_ENABLED":
                            mgrPlusSettings.Add(wsSetting);
                            break;
                        default:
                            break;
                    }
                }
            }
            return mgrPlusSettings;
        }
        public List<WorkspaceSetting> GetNotCopiedWSSettings()
        {
            List<WorkspaceSetting> NotCopiedSettings = null;
            // Called only to make sure workspaceSettingsData is loaded; the returned array is
            // discarded. The filter below then runs over every setting type, not just Advanced.
            GetWorkspaceSettings(WorkspaceSettingType.Advanced);

            // Read-only settings are the ones that must not be copied to another workspace.
            NotCopiedSettings = this.workspaceSettingsData.FindAll(wsSettings => wsSettings.WorkspaceSettingData.IsReadOnly == true);
            if (NotCopiedSettings != null)
            {
                // DOC_PDF_PROTECTION is the one read-only setting whose dependents are also added.
                // They go on the end of the list whatever their own IsReadOnly value, and they
                // come after all top-level entries.
                WorkspaceSetting docProProtectionWSSetting = NotCopiedSettings.Find(wsSetting => wsSetting.WorkspaceSettingData.SettingName.Equals("DOC_PDF_PROTECTION"));
                if (docProProtectionWSSetting != null && docProProtectionWSSetting.DependentSettings() != null)
                {
                    foreach (WorkspaceSetting dependentSetting in docProProtectionWSSetting.DependentSettings())
                    {
                        NotCopiedSettings.Add(dependentSetting);
                    }
                }              
            }
            return NotCopiedSettings;
        }
        
        /// <summary>
        /// Returns only top-level settings with IsReadOnly false, loading the list first.
        /// Dependents are never searched here, so a dependent of DOC_PDF_PROTECTION can show up in
        /// the not-copied list but never in this one.
        /// </summary>
        public List<WorkspaceSetting> GetCopiedWSSettings()
        {
            GetWorkspaceSettings(WorkspaceSettingType.Advanced);
            return this.workspaceSettingsData.FindAll(wsSettings => wsSettings.WorkspaceSettingData.IsReadOnly == false);
            
        }
        /// <summary>
        /// Looks a setting up by exact, case-sensitive name, one dependent level deep. Each
        /// top-level setting is checked before its own dependents, and the first match in list
        /// order wins. Nothing is loaded here, so it returns null until
        /// GetWorkspaceSettings(WorkspaceSettingType) or another loader has filled
        /// workspaceSettingsData.
        /// </summary>
        public WorkspaceSetting GetWorkspaceSettings(string wsSettingName)
        {
            WorkspaceSetting wsSettings = null;
            if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    if (wsSetting.WorkspaceSettingData.SettingName == wsSettingName)
                    {
                        return wsSetting;
                    }

                    else if (wsSetting.DependentSettings() != null)
                    {
                        foreach (WorkspaceSetting dependentSetting in wsSetting.DependentSettings())
                        {
                            if (dependentSetting.WorkspaceSettingData.SettingName == wsSettingName)
                            {
                                return dependentSetting;
                            }
                        }
                    }
                    
                }
            }
            return wsSettings;
        }

        /// <summary>
        /// Lazily loads settings and returns those of one type as a new array, which is empty when
        /// nothing matches.
        /// </summary>
        public IWorkspaceSetting[] GetWorkspaceSettings(WorkspaceSettingType settingType)
        {
            List<WorkspaceSetting> wsSettings = new List<WorkspaceSetting>();
            // Loading happens only when the cache is null or empty. An object still in Created
            // status is skipped because it has no stored settings to fetch, so for it the cache
            // stays as it is.
            if (this.workspaceSettingsData == null || this.workspaceSettingsData.Count == 0)
            {
                if (!this.hasStatus(ChangeStatus.Created))
                    SynchronizationManager.Instance.LoadWorkspaceSettingsData(this);
            }

            // Checked again because the load may still leave the field null.
            if (this.workspaceSettingsData != null)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    if (wsSetting.SettingType == settingType)
                    {
                        wsSettings.Add(wsSetting);
                    }
                }
            }
            return wsSettings.ToArray();
            
        }

        /// <summary>
        /// Synchronization call to process asynchronous call to save footer changes
        /// </summary>
        internal void ProcessSaveFooterDatas()
        {
            try
            {
                // The job is first marked Failed at progress 0. Only a run that reaches the end
                // overwrites this with Completed at 100; each failure branch reports Failed at
                // progress 1.
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, Common.ProcessingStatus.Failed, null, null);
                // Nothing is sent unless footer data is cached and marked Updated. Otherwise the
                // job still ends as Completed.
                if (this.footerDatas != null && this.footerDatas.hasStatus(ChangeStatus.Updated))
                {
                    // Image and text updates are both sent before either result is checked. A
                    // failure in one does not stop the other from being sent.
                    WSBResponse wsbResponseImg = SynchronizationManager.Instance.UpdateFooterImageData(this.footerDatas.FooterImageDatas, this);
                    WSBResponse wsbResponse = SynchronizationManager.Instance.UpdateFooterTextData(this.footerDatas.FooterTextDatas, this);
                    if (wsbResponseImg.MainResponse == Response.Failure || wsbResponse.MainResponse == Response.Failure)
                    {
                        // On failure the pending footer data and its snapshot stay cached, so the
                        // edits can still be retried or cancelled.
                        this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, "SyncRpt_UpdateFailed", null);
                        return;
                    }
                    else
                    {
                        // Clearing both fields makes GetFooterData fetch fresh data from the
                        // server on its next call.
                        this.footerDatas = null;
                        this.oldFooterDatas = null;
                    }

                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Common.ProcessingStatus.Completed, null, null);
            }
            catch (ILCBaseApplicationException ilcBaseEx)
            {
                // On an application exception the pending edits are discarded rather than kept,
                // and isAgreementCallDone is reset. Exceptions of other types are not caught here.
                this.footerDatas = null;
                this.oldFooterDatas = null;
                this.isAgreementCallDone = false;
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, null, ilcBaseEx);
            }
        }

        /// <summary>
        /// Synchronization call to process asynchronous call to save splash changes
        /// </summary>
        internal void ProcessSaveSplashDatas()
        {
            try
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, Common.ProcessingStatus.Failed, null, null);
                
                // Same flow as ProcessSaveFooterDatas: only cached splash data marked Updated is
                // sent.
                if (this.splashDatas != null && this.splashDatas.hasStatus(ChangeStatus.Updated))
                {
                    // The cached SplashData is copied field by field into a SplashDataDetails,
                    // which is the type UpdateSplashData accepts. Text normalised by GetSplashData
                    // is therefore sent back with its \r\n line breaks.
                    SplashDataDetails splashData = new SplashDataDetails();
                    splashData.SplashButtonTitle = this.splashDatas.SplashButtonTitle;                    
                    splashData.SplashImage = this.splashDatas.SplashImage;
                    splashData.SplashImagePath = this.splashDatas.SplashImagePath;
                    splashData.SplashImageTitle = this.splashDatas.SplashImageTitle;
                    splashData.SplashImageURL = this.splashDatas.SplashImageURL;
                    splashData.SplashOption = this.splashDatas.SplashOption;
                    splashData.SplashPrivateText = this.splashDatas.SplashPrivateText;
                    splashData.SplashPublicText = this.splashDatas.SplashPublicText;

                    WSBResponse wsbResponse = SynchronizationManager.Instance.UpdateSplashData(splashData, this);

                    if (wsbResponse.MainResponse == Response.Failure)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, "SyncRpt_UpdateFailed", null);
                        return;
                    }
                    else if (wsbResponse.MainResponse == Response.Success)
                    {
                        this.splashDatas = null;
                        this.oldSplashDatas = null;
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Common.ProcessingStatus.Completed, null, null);
            }

            catch (ILCBaseApplicationException ilcBaseEx)
            {
                // Like the footer path, an application exception throws away the pending splash
                // edits and resets isAgreementCallDone.
                this.splashDatas = null;
                this.oldSplashDatas = null;
                this.isAgreementCallDone = false;
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, null, ilcBaseEx);
            }
        }

        /// <summary>
        ///  Synchronization call to process asynchronous call to save ws settings changes
        /// </summary>
        internal void ProcessSaveWorkspaceSettings()
        {
            try
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, Common.ProcessingStatus.Failed, null, null);
                bool hasSettingValueChanged = false;

                // A single changed setting is enough; the loop stops at the first one. The whole
                // workspace is then passed to UpdateWorkspaceSettingData in one call.
                if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
                {
                    foreach(WorkspaceSetting wsSetting in this.workspaceSettingsData)
                    {
                        hasSettingValueChanged = wsSetting.IsSettingValueChanged();
                        if(hasSettingValueChanged)
                            break;
                    }
                    if (hasSettingValueChanged)
                    {
                        WSBResponse wsbResponse = SynchronizationManager.Instance.UpdateWorkspaceSettingData(this);
                        if (wsbResponse.MainResponse == Response.Failure)
                        {
                            this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, "SyncRpt_UpdateFailed", null);
                            return;
                        }
                        else if(wsbResponse.MainResponse == Response.Success)
                        {
                            // Clear empties the old list object itself, so any code still holding
                            // that reference also sees it empty. The new empty list then makes the
                            // next GetWorkspaceSettings(WorkspaceSettingType) reload from the
                            // server.
                            this.workspaceSettingsData.Clear();
                            this.workspaceSettingsData = new List<WorkspaceSetting>();

                            this.IsWorkSpaceMetaDataLoaded = false;
                        }
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Common.ProcessingStatus.Completed, null, null);
            }
            catch (ILCBaseApplicationException ilcBaseEx)
            {
                // Unlike the footer and splash paths, the cached settings and their edits are left
                // in place when an exception is caught.
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, null, ilcBaseEx);
            }
        }

        /// <summary>
        /// Synchronization call to process asynchronous call to save ws properties
        /// </summary>
        /// <param name="workspaceData"></param>
        internal void ProcessSaveWorskpaceData(List<WorkspaceData> workspaceData)
        {
            try
            {
                // Caller values are merged into the cached workspaceDatas by property name, with
                // nested loops. Every cached entry with a matching name is updated, not only the
                // first.
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 0, Common.ProcessingStatus.Failed, null, null);
                bool dataToUpdate = false;
                // With no caller data or no cached data, nothing is sent and the job ends as
                // Completed.
                if (workspaceData != null && this.workspaceDatas != null)
                {
                    foreach (WorkspaceData wsData in workspaceData)
                    {
                        foreach (WorkspaceData wsDataToUpdate in this.workspaceDatas)
                        {
                            // Read-only properties are never overwritten. Unchanged values do not
                            // set dataToUpdate, so a call where nothing differs skips the server.
                            // Compared with the value last read from the server: in process the
                            // caller may hand back this very list, already edited.
                            if (wsData.PropertyName == wsDataToUpdate.PropertyName &&
                                wsData.PropertyValue != wsDataToUpdate.PropertyOriginalValue &&
                                wsDataToUpdate.IsReadOnly == false)
                            {
                                wsDataToUpdate.PropertyValue = wsData.PropertyValue;
                                // Example: a cached editable Title has original value A. A caller
                                // value of B for Title sets the cached value to B and triggers the
                                // update; a caller value of A leaves it untouched, so no server
                                // call is made.
                                dataToUpdate = true;
                            }
                        }
                    }

                    if (dataToUpdate)
                    {
                        // The full cached property list goes to the server, not only the changed
                        // entries.
                        WSBResponse wsbResponse = SynchronizationManager.Instance.UpdateWorkspaceData(this);
                        if (wsbResponse.MainResponse == Response.Failure)
                        {
                            this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, "WS_Save_Error", null);
                            return;
                        }
                        else
                        {
                            // Any response other than Failure counts as success here. The cache is
                            // dropped and both loaded flags are reset so the properties are
                            // fetched again on next access.
                            this.workspaceDatas.Clear();
                            this.workspaceDatas = new List<WorkspaceData>();
                            Is5xWorkSpaceDataLoaded = false;
                            this.IsWorkSpaceMetaDataLoaded = false;
                        }
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Common.ProcessingStatus.Completed, null, null);
            }
            catch (SessionExpiredException sessionExpires)
            {
                // A session expiry rolls every editable property back to its last server value,
                // but the cache itself is kept. The exception is attached to the failed status.
                foreach (WorkspaceData wsData in this.workspaceDatas)
                {
                    if (wsData.IsReadOnly == false)
                    {
                        wsData.PropertyValue = wsData.PropertyOriginalValue;
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, null, sessionExpires);
            }
            catch (WSBSoapHeaderException)
            {
                // A SOAP header failure does the same rollback but reports WS_Save_Error without
                // an exception object.
                foreach (WorkspaceData wsData in this.workspaceDatas)
                {
                    if (wsData.IsReadOnly == false)
                    {
                        wsData.PropertyValue = wsData.PropertyOriginalValue;
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, "WS_Save_Error", null);
            }
            catch (ILCBaseApplicationException ilcBaseEx)
            {
                // Any other application exception discards the cache and resets the loaded flags,
                // the same as a successful save does, so fresh data is read next time.
                this.workspaceDatas.Clear();
                this.workspaceDatas = new List<WorkspaceData>();
                Is5xWorkSpaceDataLoaded = false;
                this.IsWorkSpaceMetaDataLoaded = false;
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, Common.ProcessingStatus.Failed, null, ilcBaseEx);
            }
        }
        /// <summary>
        /// Gets the Footer Data.
        /// </summary>
        /// <returns>FooterData</returns>
        public IFooterData GetFooterData()
        {
            // Fetches only when nothing is cached and the user is online. Offline it returns
            // whatever is cached, which may be null.
            if (this.footerDatas == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                FooterTextData[] footerTextData = this.getCommunicator().GetFooterTextData(this);
                FooterImageData[] footerImageData = this.getCommunicator().GetFooterImageData(this);
                // If both arrays are null nothing is cached and null is returned, so the next
                // online call tries the server again. If only one is null, the footer holds null
                // for that part.
                if (footerTextData != null || footerImageData != null)
                {
                    this.footerDatas = new FooterData(this);
                    this.footerDatas.FooterImageDatas = footerImageData;
                    this.footerDatas.FooterTextDatas = footerTextData;
                    this.footerDatas.online();
                    // The footer object is marked online and registered under this workspace's id
                    // before the snapshot is taken.
                    this.footerDatas.register(Id.WorkspaceId);

                    // This clone is the snapshot that CancelWorkspaceSettingsChanges restores the
                    // footer from.
                    this.oldFooterDatas = (FooterData)footerDatas.clone();
                }
            }
            return (IFooterData)this.footerDatas;
        }

        /// <summary>
        /// Invokes SaveFooterData job.
        /// </summary>
        /// <returns>SaveFooterDataJob</returns>
        public IJob SaveFooterDataChanges()
        {
            #region Second step - we create our job. "This" object is passed to the job.

            //Create job object
            SaveFooterDataJob job = new SaveFooterDataJob();

            //Point job's Workspace to the one that we are currently working on
            job.Workspace = this;

            //Save undomento in job
            job.OldFooterDatas = this.oldFooterDatas;
            // The job receives references to the current edited and snapshot footer objects at
            // creation. Clearing the workspace fields later does not change what the job holds.
            job.FooterDatas = this.footerDatas;
            #endregion

            #region Third step - After we are done with creating the job, we schedule the job to the JobManager.

            // The job is marked online and registered under the workspace id before Process is
            // called. The job is returned after Process returns.
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();

            #endregion

            #region Return job object
            return (IJob)job;
            #endregion
        }
        /// <summary>
        /// Gets the SplashData.
        /// </summary>
        /// <returns>SplashData</returns>
        public ISplashData GetSplashData()
        {
            // Same lazy, online-only fetch as GetFooterData. A null response leaves the cache
            // empty and returns null.
            if (this.splashDatas == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                SplashDataDetails splashData = this.getCommunicator().GetSplashData(this);
                if (splashData != null)
                {
                    splashDatas = new SplashData(this);                                       

                    splashDatas.SplashButtonTitle = splashData.SplashButtonTitle;
                    splashDatas.SplashImage = splashData.SplashImage;
                    splashDatas.SplashImagePath = splashData.SplashImagePath;
                    splashDatas.SplashImageTitle = splashData.SplashImageTitle;
                    splashDatas.SplashImageURL = splashData.SplashImageURL;
                    splashDatas.SplashOption = splashData.SplashOption;
                    //turn line feeds that have no preceding \r into \r\n
                    Regex r = new Regex("(?<!\r)\n");
                    // Null or empty text is passed through untouched, since Regex.Replace rejects
                    // a null input. Example: "a\nb\r\nc" becomes "a\r\nb\r\nc", and the existing
                    // \r\n is not doubled.
                    splashDatas.SplashPrivateText = string.IsNullOrEmpty(splashData.SplashPrivateText) ? splashData.SplashPrivateText : r.Replace(splashData.SplashPrivateText, "\r\n");
                    splashDatas.SplashPublicText = string.IsNullOrEmpty(splashData.SplashPublicText) ? splashData.SplashPublicText : r.Replace(splashData.SplashPublicText, "\r\n");
					splashDatas.online();
                    splashDatas.register(Id.WorkspaceId);
                    // The snapshot is taken after normalising, so cancelling restores the
                    // normalised text.
                    this.oldSplashDatas = (SplashData)splashDatas.clone();
                }
            }
            return (ISplashData)this.splashDatas;
        }

        /// <summary>
        /// Invokes saveSplashData job.
        /// </summary>
        /// <returns>SaveSplashDataJob</returns>
        public IJob SaveSplashDataChanges()
        {
            #region Second step - we create our job. "This" object is passed to the job.

            //Create job object
            SaveSplashDataJob job = new SaveSplashDataJob();

            //Point job's Workspace to the one that we are currently working on
            job.Workspace = this;

            // Like SaveFooterDataChanges, the job holds the edited splash object and its snapshot
            // as they were at creation.
            job.SplashDatas = this.splashDatas;
            
            //Save undomento in job
            job.OldSplashDatas = this.oldSplashDatas;
            #endregion

            #region Third step - After we are done with creating the job, we schedule the job to the JobManager.

            job.online();
            job.register(Id.WorkspaceId);
            job.Process();

            #endregion

            #region Return job object
            return (IJob)job;
            #endregion
        }

        /// <summary>
        /// Invokes SaveWorkspaceSettings job.
        /// </summary>
        /// <returns>SaveWorkspaceSettingsJob</returns>
        public IJob SaveWorkspaceSettingsChanges()
        {
            #region Second step - we create our job. "This" object is passed to the job.

            //Create job object
            SaveWorkspaceSettingsJob job = new SaveWorkspaceSettingsJob();

            //Point job's Workspace to the one that we are currently working on
            job.Workspace = this;

            #endregion

            #region Third step - After we are done with creating the job, we schedule the job to the JobManager.

            // No settings are handed to this job; it has only the workspace reference to work
            // from.
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();

            #endregion

            #region Return job object
            return (IJob)job;
            #endregion
        }

        /// <summary>
        /// Reverts back all the ws settings to last successful update/retrieve
        /// </summary>
        /// <returns>WSBResponse</returns>
        public WSBResponse CancelWorkspaceSettingsChanges()
        {
            // Starts as Success, so a workspace with no loaded settings reports Success.
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    // Stops at the first setting that fails to revert. Settings after it keep
                    // their edits, and the failure response is returned.
                    wsbResponse = wsSetting.RevertSettingValues();
                    if (wsbResponse.MainResponse == Response.Failure)
                        break;
                }
            }

            // Splash and footer are restored from their snapshots whatever the settings result
            // was. Either one is skipped when it was never loaded.
            if (this.splashDatas != null && this.oldSplashDatas != null)
            {
                this.splashDatas.SetPropertiesFromClone(this.oldSplashDatas);
            }

            if (this.footerDatas != null && this.oldFooterDatas != null)
            {
                this.footerDatas.SetPropertiesFromClone(this.oldFooterDatas);
            }
            // The change flag is cleared even when a setting failed to revert.
            this.IsContainChanged = false;
            return wsbResponse;
        }

        /// <summary>
        /// Checks only the Updated status of top-level settings, without loading. It returns false
        /// when settings were never loaded.
        /// </summary>
        public bool HasWorkspaceSettingsUpdated()
        {
            bool wsSettingChanged = false; 
            if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    if (wsSetting.hasStatus(ChangeStatus.Updated))
                    {
                        wsSettingChanged = true;
                        break;
                    }
                }
            }
            return wsSettingChanged;
        }
        
        /// <summary>
        /// Asks each top-level setting for its own changed settings and merges them into one flat
        /// list. It returns an empty list when none are loaded or none changed.
        /// </summary>
        public List<WorkspaceSetting> GetModifiedWorkspaceSettings()
        {
            List<WorkspaceSetting> workspaceSettings = new List<WorkspaceSetting>();
            if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    List<WorkspaceSetting> changedWSSettings = wsSetting.GetChangedSettings();
                    if (changedWSSettings != null && changedWSSettings.Count > 0)
                        workspaceSettings.AddRange(changedWSSettings);
                }
            }
            return workspaceSettings;
        }

        /// <summary>
        /// Unlike GetModifiedWorkspaceSettings, this returns the top-level settings whose own
        /// status is Updated and does not ask them for changed settings.
        /// </summary>
        public List<WorkspaceSetting> getUpdatedWSSettingsData()
        {
            List<WorkspaceSetting> workspaceSettings = new List<WorkspaceSetting>();
            if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    if (wsSetting.hasStatus(ChangeStatus.Updated))
                        workspaceSettings.Add(wsSetting);
                }
            }
            return workspaceSettings;
        }
        
        /// <summary>
        /// Only the Group type is handled; any other custom field type returns an empty array.
        /// </summary>
        public IBusinessObject[] GetContentsWithCustomFieldValues(List<CustomFieldDetail> customFields, CustomFieldType customFieldType)
        {
            List<AbstractBusinessObject> matchingCustomFieldValueContent = new List<AbstractBusinessObject>();
            if (customFieldType == CustomFieldType.Group)
            {
                // Called to fill the workspaceGroups field; its return value is not used.
                this.GetWorkspaceGroups(false);

                //Perform check for Groups
                if (workspaceGroups != null && workspaceGroups.Count > 0)
                {
                    foreach (WorkspaceUserGroup wsGroup in workspaceGroups)
                    {
                        // Each group decides for itself whether it carries the requested custom
                        // field values. Matching groups are returned in list order.
                        if (wsGroup.HasCustomFieldValues(customFields))
                        {
                            matchingCustomFieldValueContent.Add(wsGroup);
                        }
                    }
                }              
            }           
            return matchingCustomFieldValueContent.ToArray();

        }

        /// <summary>
        /// Recursively flattens a tree of objects into the documents that pass the filters. Folders
        /// themselves are never returned, and a null input returns null. Example: a plain folder
        /// holding document D1 and a placeholder P, with includePlaceholders false and an empty
        /// query, gives [D1].
        /// </summary>
        public IBusinessObject[] GetDocumentCriteriaList(IBusinessObject[] iObjs, string queryStr, bool includePlaceholders, string dateFormat)
        {
            if (iObjs == null)
                return null;

            List<AbstractBusinessObject> workspaceIBusObjList = new List<AbstractBusinessObject>();
            string type;
            bool isDocMeetCriteria;
            foreach (IBusinessObject iObj in iObjs)
            {
                if(iObj is AbstractDocument)
                {
                    AbstractDocument document = iObj as AbstractDocument;
                    isDocMeetCriteria = true;
                    // Placeholders are recognised by comparing display type strings, and only
                    // dropped when includePlaceholders is false.
                    if (!includePlaceholders)
                    {
                        isDocMeetCriteria = (document.getDisplayType() != (Common.TypeCollection.PLACEHOLDER_TYPE).ToString());
                    }
                    // An empty or null query skips the query test, so every remaining document
                    // passes.
                    if (isDocMeetCriteria && !string.IsNullOrEmpty(queryStr))
                    {
                        isDocMeetCriteria = this.IsDocMeetCriteria(document, queryStr, dateFormat);
                    }
                    if (isDocMeetCriteria)
                    {
                        workspaceIBusObjList.Add(document);
                    }
                    
                }
                else if (iObj is AbstractFolder)
                {
                    AbstractFolder folder = iObj as AbstractFolder;
                    type = folder.getDisplayType();
                    if (type == (Common.TypeCollection.FOLDER_TYPE).ToString())
                    {
                        IBusinessObject[] result = this.GetDocumentCriteriaList(folder.Children, queryStr, includePlaceholders,dateFormat);
                        if (result != null && result.Length > 0)
                        {
                            // The cast succeeds because the recursive call builds its result from
                            // a List of AbstractBusinessObject, so the array's runtime type is
                            // AbstractBusinessObject[].
                            workspaceIBusObjList.AddRange(result as AbstractBusinessObject[]);
                        }
                    }
                    else if (type == (Common.TypeCollection.PUBLICATION_TYPE).ToString())
                    {
                        // Publication folders are searched exactly like plain folders. Recursion
                        // depth grows with folder nesting depth.
                        IBusinessObject[] result = this.GetDocumentCriteriaList(folder.Children, queryStr, includePlaceholders, dateFormat);
                        if (result != null && result.Length > 0)
                        {
                            workspaceIBusObjList.AddRange(result as AbstractBusinessObject[]);
                        }
                    }
                }
            }
            return workspaceIBusObjList.ToArray();
        }
    }
}
