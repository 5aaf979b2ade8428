using System;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

using Lanvivio.Platform.ObjectImpl.Alerts;
using Lanvivio.Platform.ObjectImpl.Tags;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;
using Lanvivio.Platform.Preprocess;
using Lanvivio.Platform.PDFLinkRemapping;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        //bool value to check if 2FA validated or not for downloend activity
        public bool is2FAValidated;
        public bool isAgreementCallDone;
        public bool isExchangeLimitValidationDone;
        public bool Is2FAValidatedForClone;
        /// <summary>
        ///Is Workspace Exchange Cloned ? 
        /// </summary>
        public bool IsExchangeCloned
        {
            get { return isExchangeCloned; }
            set { isExchangeCloned = value; }
        }
        //Setting Cusip enabled or not
        public bool IsCusipEnabled
        {
            get { return isCusipEnabled; }
            set { isCusipEnabled = value; }
        }
        private WorkspaceDocumentAlertWrapper workspaceDocumentAlertWrapper;
        public bool TempVarWasExchangeDirty, IsExchangeDirtyFlagSet;
        
        private bool isExchangeCloned = false;
        private bool isCusipEnabled = false;
        private bool? isAVEnabled = null;
        /// <summary>
        /// Function to get the WorkspaceGroupMemberRoles
        /// </summary>
        public List<WorkspaceGroupMemberRole> WorkspaceGroupMemberRoles
        {
            get { return workspaceGroupMemberRoles; }
            set { workspaceGroupMemberRoles = value; }
        }

        private List<WorkspaceGroupMemberRole> workspaceGroupMemberRoles;

        private const string FILEEXT = ".dat";
        public List<WorkspaceUserGroup> workspaceGroups;
        public List<AbstractWorkspaceUser> workspaceUsers;
        public AbstractWorkspaceUser workspaceUser;


        public List<AbstractWorkspaceUser> selfDeletedUsers;
        public List<AbstractWorkspaceUser> removedUsers;

        public List<WorkspaceData> workspaceDatas;
        public SplashData splashDatas;
        public SplashData oldSplashDatas;
        public FooterData footerDatas;
        public FooterData oldFooterDatas;

        public List<WorkspaceSetting> workspaceSettingsData;

        public BackupFolderCollection backupFolderCollection;

        protected string[] workspaceRoles;
        public List<WorkspaceUserRoleType> workspaceUserRoles;
        public List<BusinessProcess> businessProcesses;
        public List<NamingConvention> namingRules;

        private ICommunicator agreementCommunicator;
        private ICommunicator arcAPICommunicator;
        /// <summary>
        /// bool value is used for protection of workspace 
        /// </summary>
        private bool isDRMEnabled;
        private bool hasAnyChangesToBeUploaded;
        private bool hasAllParticipantPermissionDisabled;
        private bool isCustomFieldStatusServerPublished;
        /// <summary>
        /// To Store the Staged PDF Info for Link Re-mapping after Staged Publish
        /// </summary>
        public string[] stagedPDFLinkRemappingContentInfo;
        public StageProgress linkRemappingProcessStatus;
        LinkRemappingMainController linkRemappingMainController;
        private CustomFieldStatus? customFieldStatus;
        private string customFieldCollectionId;
        private bool isCustomFieldEnabled;
        
        // Provides easy access to top folders (whether flat or pretty).
        protected List<AbstractFolder> topFolders;

        // Workspace role of current user
        private WorkspaceUserRoleType workspaceUserRole;
        private string clonedWorkspaceId;

        // When each ws is entered,must do lazy load for business objects,such as group, user, user group ...,
        // This flag will used to check whether it's need or not;
        public bool IsWorkspaceLazyLoaded = false;

        private AbstractJob currentJob;

        private bool isNonDCNExchange;
        private bool? isDCNExchange;

        /// <summary>
        /// Result is cached in isDCNExchange only once a non-empty NonDCNExchangeList has been
        /// read; with no GeoMountPoint or an empty list it returns false and recomputes on the next
        /// call.
        /// </summary>
        public bool IsDCNExchange()
        {
            bool returnVal = false;

            if (isDCNExchange != null)
            {
                returnVal = (bool)isDCNExchange;
            }
            else
            {
                if (workspaceSettings == null)
                {
                    workspaceSettings = GetWorkspaceSettings();
                }

                if (workspaceSettings != null && !String.IsNullOrEmpty(workspaceSettings.GeoMountPoint))
                {
                    // NonDCNExchangeList is a comma-separated list of mount points, for example
                    // "a,b"; empty entries such as those from "a,,b" are dropped by the split.
                    string nonDCNList = BusinessConfiguration.GetConfigurationValue("NonDCNExchangeList");
                    if (!String.IsNullOrEmpty(nonDCNList))
                    {
                        string[] nonDCNSettings = nonDCNList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (nonDCNSettings != null && nonDCNSettings.Length > 0)
                        {
                            // This local shadows the field and is true when the mount point was
                            // found in the non-DCN list, so the meaning is inverted when it is
                            // stored below.
                            bool isDCNExchange = false;
                            foreach (string ss in nonDCNSettings)
                            {
                                // Comparison ignores case, so "Abc" in the list matches a
                                // GeoMountPoint of "ABC".
                                if (String.Compare(ss, workspaceSettings.GeoMountPoint, true) == 0)
                                {
                                    isDCNExchange = true;
                                    break;
                                }
                            }

                            // A mount point absent from the non-DCN list makes the exchange DCN;
                            // one present in it makes it non-DCN.
                            if (!isDCNExchange)
                            {
                                this.isDCNExchange = true;
                            }
                            else
                            {
                                this.isDCNExchange = false;
                            }
                            returnVal = (bool)this.isDCNExchange;
                        }
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// The limit starts from the X5 rule and is raised only for Arc-enabled workspaces; the
        /// long-name flag checked depends on whether the exchange is DCN, and with no current user
        /// the old Arc length stays.
        /// </summary>
        public long GetMaxFolderNameLength()
        {
            long max = X5FolderValidation.Length;
            if (ArcEnabled)
            {
                max = ArcFolderValidation.OldLength;
                if (!IsDCNExchange())
                {
                    if (Context.currentContext.User != null && Context.currentContext.User.IsLongFolderNamesEnabled)
                        max = ArcFolderValidation.NewLength;
                }
                else if (Context.currentContext.User != null && Context.currentContext.User.IsLongFolderNamesDCNEnabled)
                    max = ArcFolderValidation.NewLength;
            }
            return max;
        }

        public bool IsNonDCNExchange
        {
            get { return isNonDCNExchange; }
            set { isNonDCNExchange = value; }
        }

        /// <summary>
        /// Getter and Setter for current running job
        /// </summary>
        public AbstractJob CurrentJob
        {
            get { return currentJob; }
            set { currentJob=value;}
        }

        /// <summary>
        /// Resets the 2FA validation state and triggers the multi factor entry for the current user
        /// </summary>
        /// <returns></returns>
        public bool GetMultiFactorEntry()
        {
            // Clearing the flag first means any download after this call needs a fresh
            // multi-factor pass even if one succeeded earlier in the session.
            is2FAValidated = false;
            // Null password, answer and delivery method start the prompt rather than submit a
            // response; the returned response is discarded and the method always reports true.
            GetMultiFactorEntry(null, null, null);
            return true;
        }

        /// <summary>
        /// Function to retrieve the 2FA validation state
        /// </summary>
        /// <returns></returns>
        public bool IsExchange2FAValidated()
        {
            return is2FAValidated;
        }

        /// <summary>
        /// When DL's chagne their account logon during a session , check to see if their session is
        /// still valid when they download documents.
        /// </summary>
        /// <returns></returns>
        public bool PreCallCheckForDownload()
        {
            // Non-Arc workspaces skip the session probe and return false.
            bool myBool = false;
            if (ArcEnabled)
            {
                try
                {
                    if (getCommunicator() != null)
                        getCommunicator().GetUserId();

                    myBool = true;
                }
                catch (SessionExpiredException ex)
                {
                    // On an expired session both the multi-factor and agreement states are cleared
                    // so they are run again after the user logs back in; the exception is then
                    // rethrown to the caller.
                    is2FAValidated = false;
                    isAgreementCallDone = false;
                    // Rethrowing with "throw ex" resets the stack trace to this method.
                    throw ex;
                }
            }

            return myBool;
        }

        /// <summary>
        /// Unlike PreCallCheckForDownload, a SessionExpiredException here propagates without
        /// clearing is2FAValidated or isAgreementCallDone, and multi-factor entry is always
        /// restarted.
        /// </summary>
        public bool PreCallCheck()
        {
            bool myBool = false;
            if (ArcEnabled)
            {
                if (getCommunicator() != null)
                    getCommunicator().GetUserId();

                this.GetMultiFactorEntry();

                myBool = true;

            }
            return myBool;
        }

        /// <summary>
        /// Flag to enable AV Button realted function in Task Manager / Updated Status Page
        /// </summary>
        public bool IsAVEnabled
        {
            // Computed once and cached; assigning false up front means a non-Arc workspace or an
            // exception in the lookup leaves false cached or the next read retrying only if the
            // exception fired before that line never happens, so later reads return the cached
            // value.
            get
            {
                if (isAVEnabled == null)
                {
                    isAVEnabled = false;
                    if (ArcEnabled)
                    {
                        // Refreshes WorkspaceUserRole for the current user before it is tested;
                        // Context.currentContext.User must not be null here.
                        getCommunicator().GetLoginUserRole(this, Context.currentContext.User.GetUserId());
                        // Administrators, publishers and editors never get the amendment vote
                        // feature, whatever the custom fields say.
                        if (WorkspaceUserRole != WorkspaceUserRoleType.ADMINISTRATOR &&
                            WorkspaceUserRole != WorkspaceUserRoleType.NEWADMINISTRATOR &&
                            WorkspaceUserRole != WorkspaceUserRoleType.PUBLISHER && 
                            WorkspaceUserRole != WorkspaceUserRoleType.EDITOR)
                        {
                            LoadWorksapceData();
                            ICustomFieldValue[] CustomFields = this.CustomFields;
                            if (CustomFields != null)
                            {
                                foreach (ICustomFieldValue customField in CustomFields)
                                {
                                    // Match ignores surrounding spaces and case, so a field "
                                    // Exchange type " with value "amendment vote" enables it; a
                                    // null label or value would throw.
                                    if (customField.CustomField.Label.Trim().ToUpper() == "EXCHANGE TYPE" &&
                                        customField.FieldValue.Trim().ToUpper() == "AMENDMENT VOTE")
                                    {
                                        isAVEnabled = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return (bool)isAVEnabled;
            }
            set { isAVEnabled = value; }
        }

        /// <summary>
        /// Cusip Id
        /// </summary>
        public string CusipId
        {
            get { return cusipId; }
            set { cusipId = value; }
        }
        private string cusipId;
        /// <summary>
        /// AV Id
        /// </summary>
        public string AvId
        {
            get { return avId; }
            set { avId = value; }
        }
        private string avId;

        /// <summary>
        /// Deal Currency
        /// </summary>
        public string DealCurrency
        {
            get { return dealCurrency; }
            set { dealCurrency = value; }
        }
        private string dealCurrency;

        /// <summary>
        /// IndustryTemplateId
        /// </summary>
        public string IndustryTemplateId
        {
            get { return industryTemplateId; }
            set { industryTemplateId = value; }
        }
        private string industryTemplateId;

        /// <summary>
        /// Returns the cloned WS id's
        /// </summary>
        public string ClonedWorkspaceId
        {
            get { return clonedWorkspaceId; }
            set { clonedWorkspaceId = value; }
        }

        /// <summary>
        /// Holds the alert text when user is removed from workspace
        /// </summary>
        public string RemoveUserCustomAlertNote
        {
            get { return removeUserCustomAlertNote; }
            set { removeUserCustomAlertNote = value; }
        }

        /// <summary>
        /// Holds the alert text when user is removed from workspace
        /// </summary>
        private string removeUserCustomAlertNote;

        public List<BusinessProcess> BusinessProcesses
        {
            get { return businessProcesses; }
            set { businessProcesses = value; }
        }

        public WorkspaceUserRoleType WorkspaceUserRole
        {
            get { return workspaceUserRole; }
            set { workspaceUserRole = value; }
        }

        public CustomFieldStatus? CustomFieldStatus
        {
            get { return customFieldStatus; }
            set { customFieldStatus = value; }
        }

        public string CustomFieldCollectionId
        {
            get { return customFieldCollectionId; }
            set { customFieldCollectionId = value; }
        }

        public List<AbstractFolder> TopLevelFolders
        {
            get { return topFolders; }
            set { topFolders = value; }
        }

        private AbstractWorkspace localWorkspace;
        private bool loadFromLocally = false;

        private DateTime? lastUpdatedDate;
        public bool freezeIndex;
        private bool wasIndexFrozen;

        protected bool loaded;
        public bool OnlyFoldersLoaded;
        public bool OnlyDocumentLoaded;
        private string workSpaceID;
        private string host;
        private bool arcEnabled;
        private bool isHTMLViewEnabledWorkspace;
        private bool isHTMLViewEnabledSecuredWorkspace;
        private bool agreementAccepted;
        private bool needToSetPublicPrivatePreferences;
        private bool publicPrivatePreferencesSet;
        private bool areWorkspaceSettingsSet;
        protected bool effectiveDateEnabled;
        protected bool publicPrivateEnabled;
        private bool disableForWork;
        private ChangeStatus aggregateStatus;
        private bool Is5xWorkSpaceDataLoaded;
        private bool IsWorkSpaceDataLoaded;
        private bool isWorkSpaceMetaDataLoaded;
        private bool isDocsDownloaded;
        private bool preProcessingSettingEnable;
        private bool bulkDownloadEnabled;
        protected bool? isCloneable;

        private PublicPrivateContent publicPrivateContent;

        /// <summary>
        /// Returns the public private enum's for content.
        /// </summary>
        /// <returns></returns>
        public PublicPrivateContent PublicPrivateContent
        {
            get { return publicPrivateContent; }
            set { publicPrivateContent = value; }
        }

        /// <summary>
        /// Returns The Smart folder list.
        /// </summary>
        public List<AbstractFolder> SmartFolderList
        {
            get { return smartFolderList; }
            set { smartFolderList = value; }
        }

        /// <summary>
        /// Returns the groups to send alert for the workspace.
        /// </summary>
        public List<WorkspaceUserGroup> GroupsToSendAlert
        {
            get { return groupsToSendAlert; }
            set { groupsToSendAlert = value; }
        }

        /// <summary>
        /// Returns the batch items for current document
        /// </summary>
        public List<AbstractDocument> BatchItems
        {
            get { return batchItems; }
            set { batchItems = value; }
        }

        public WorkspaceSettings WorkspaceSettings
        {
            get { return workspaceSettings; }
            set { workspaceSettings = value; }
        }
        /// <summary>
        /// Holds the Workspace Template settings
        /// </summary>
        public WorkspaceSettings WorkspaceTemplateSettings
        {
            get { return workspaceTemplateSettings; }
            set { workspaceTemplateSettings = value; }
        }
        /// <summary>
        /// Gets Or Sets workspace template settings which are used for cloning a exchange
        /// </summary>
        public WorkspaceSettings CloneWorkspaceTemplateSettings
        {
            get { return cloneWorkspaceTemplateSettings; }
            set { cloneWorkspaceTemplateSettings = value; }
        }

        /// <summary>
        /// Has changes to be uploaded
        /// </summary>
        public bool HasAnyChangesToBeUploaded
        {
            get { return hasAnyChangesToBeUploaded; }
            set { hasAnyChangesToBeUploaded = value; }
        }

        /// <summary>
        /// Returns true if current user has staging permission based on user type
        /// </summary>
        public bool IsStagingPermission
        {
            get { return isStagingPermission; }
            set { isStagingPermission = value; }
        }

        // Fields
        private bool isStagingPermission;

        // Fields
        private bool isSecuredWorkspace;
        private bool suppressWelcomAlert;

        /// <summary>
        /// Indicates whether the workspace is a Secured Workspace
        /// </summary>
        public bool IsSecuredWorkspace
        {
            get { return isSecuredWorkspace; }
            set { isSecuredWorkspace = value; }
        }

        /// <summary>
        /// Indicates whether Welcome Alert needs to send during exchange creation
        /// </summary>
        public bool SuppressWelcomeAlert
        {
            get { return suppressWelcomAlert; }
            // Only stores the value; the setter of SuppressWelcomeAlert is the whole effect and
            // the response is always OK.
            set { suppressWelcomAlert = value; }
        }
        /// <summary>
        /// function to set Suppress Welcome Alert
        /// </summary>
        /// <param name="alertValue"></param>
        /// <returns></returns>
        public WSBResponse SetSuppressWelcomeAlert(bool alertValue)
        {
            WSBResponse response = new WSBResponse();
            SuppressWelcomeAlert = alertValue;
            response.MainResponse = Response.Success;
            return response;
        }
        // Properties
        /// <summary>
        /// method to set Description
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<WorkspaceUserRights> WorkspaceUserRights
        {
            get { return workspaceUserRights; }
            set { workspaceUserRights = value; }
        }

        public virtual Lanvivio.Common.BusinessObject.DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage(Lanvivio.Common.DocumentAlertType documentAlertType)
        {
            // Always null in this class; derived classes may override to supply subject messages.
            Lanvivio.Common.BusinessObject.DocumentAlertSubjectMessage returnValue = null;
            //Server not supporting this call to get subject messages and delivery methods.
            return returnValue;
        }

        /// <summary>
        /// Returns Folders where Cf require
        /// </summary>
        public virtual IBusinessObject[] GetFolderWhereCustomFieldsRequire()
        {
            // Base implementation reports nothing; overrides provide the real lists.
            return null;
        }

        /// <summary>
        /// Returns Content where Cf require
        /// </summary>
        public virtual IBusinessObject[] GetContentWhereCustomFieldsRequire()
        {
            return null;
        }

        /// <summary>
        /// Returns Groups where Cf require
        /// </summary>
        public virtual IBusinessObject[] GetGroupWhereCustomFieldsRequire()
        {
            return null;
        }
        public virtual void AddFieldDefinitions(CustomField[] customFields)
        {
            
        }
        /// <summary>
        /// Copy Exchange Settings from one exchange to another
        /// </summary>
        /// <param name="wsSettings"></param>
        public virtual void CopyWorkspaceSettings(List<WorkspaceSetting> wsSettings)
        {
            // With either list null nothing is copied.
            if (workspaceSettingsData != null && wsSettings != null)
            {
                foreach (WorkspaceSetting setting in wsSettings)
                {
                    // Settings are matched by name and only the first writable match is updated; a
                    // source setting with no match or a read-only target is silently skipped.
                    foreach (WorkspaceSetting wsData in workspaceSettingsData)
                    {
                        if ((setting.WorkspaceSettingData.SettingName == wsData.WorkspaceSettingData.SettingName)
                            && !wsData.WorkspaceSettingData.IsReadOnly)
                        {
                            // Duplicate names in the source list are applied in order, so the last
                            // one wins for that target setting.
                            wsData.CoypWorkspaceSetting(setting);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method to Clone Exchange
        /// </summary>
        /// <param name="cloningOptions"></param>
        /// <param name="wsDetails"></param>
        /// <returns></returns>
        public virtual AbstractWorkspace CloneExchange(WorkspaceCloningOptions cloningOptions, WorkspaceDetails wsDetails)
        {
            // Settings are loaded first so the copied template and flags reflect current server
            // values.
            LoadExchangeSettings();
            //Create new Workspace Object
            AbstractWorkspace clonedWS = this.ObjectFactory.createWorkspace();
            // The clone must be online and registered in a fresh region before its properties are
            // set, so it is tracked apart from this workspace's objects.
            clonedWS.online();

            // Register the new region with the parent workspace, which in this case is the cloned workspace.
            clonedWS.register(ObjectRegistry.getInstance().NextRegionId);

            // Set all the workspace details
            clonedWS.ILname = wsDetails.WorkspaceName;
            clonedWS.Description = wsDetails.Description;
            // Template ids, Arc and IRM flags, CUSIP data and HTML view flags are copied from this
            // workspace; only name, description and host come from wsDetails.
            clonedWS.WorkspaceTemplateId = this.WorkspaceTemplateId;
            clonedWS.CloneWorkspaceTemplateId = this.CloneWorkspaceTemplateId;
            clonedWS.ILhost = wsDetails.HostName;
            clonedWS.IsCusipEnabled = this.IsCusipEnabled;
            clonedWS.IndustryTemplateId = this.IndustryTemplateId;
            clonedWS.CusipId = this.CusipId;
            clonedWS.ILArcEnabled = this.ILArcEnabled;
            clonedWS.ArcEnabled = this.ArcEnabled;
            // The clone's source uri points at this workspace's uri so the new workspace can be
            // traced back to where it was copied from.
            clonedWS.iLSourceuri = this.iLuri;
            // Custom field enablement is carried over only when that cloning option is chosen;
            // otherwise the clone keeps its default.
            if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ExchangeSettingsCustomFields))
                clonedWS.IsCustomFieldEnabled = this.IsCustomFieldEnabled;
            clonedWS.IsIRMEnabled = this.IsIRMEnabled;

            // Mark this object as being NEW.
            clonedWS.setStatus(ChangeStatus.Created);
            //#28442 - V2 Staging - Change Control: HTML view for Workspace,admin user can unlock secure workspace
            clonedWS.IsHTMLViewEnabledWorkspace = this.IsHTMLViewEnabledWorkspace;
            clonedWS.IsHTMLViewEnabledSecuredWorkspace = this.IsHTMLViewEnabledSecuredWorkspace;          
            return clonedWS;
        }
        public bool MarkForBulkDocumentUpload { get; set; }

        #region Not_Implemented_Methods
        public abstract void RearrangeTopLevelFolders(IndexErrorReport indexErrorReportCol);
        #endregion

        #region ABSTRACT_PROPERTIES
        public abstract bool Indexed { get; set; }
        public abstract ContentSort ContentSortOrderBy { get; set; }

        public abstract AbstractFactory ObjectFactory { get; }
        #endregion

        #region ABSTRACT_METHODS
        public abstract WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] iBusinessObject);
        public abstract WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] iBusinessObject, CustomFieldType customFieldType);
        public abstract WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] iBusinessObject);
        /// <summary>
        /// Applies Cf values to exchange
        /// </summary>
        /// <param name="businessObject"></param>
        /// <param name="fieldValues"></param>
        /// <param name="fieldDefinitions"></param>
        public abstract void ApplyCFValues(IBusinessObject businessObject, ICustomFieldValue[] fieldValues, ICustomField[] fieldDefinitions);

        /// <summary>
        /// method to reset Peristed WS References 
        /// </summary>
        public abstract void ResetPersistedWSReferences();

        public abstract string[] GetWorkspaceGroupMemberRoles();
        public abstract UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails);
        public abstract EnterWorkspaceFlags EnterWorkspace();

        /// <summary>
        /// Get preprocess rules from server.
        /// </summary>
        /// <returns></returns>
        public abstract List<PreprocessRule> getPreprocessRules(StagedRoot tree);

        public abstract void addTopLevelFolder(AbstractFolder folder);
        public abstract WSBResponse GetMultiFactorEntry(string oneTimePassword, string challengeAnswer, string deliveryMethodValue);

        public abstract void addTopLevelIndexedFolder(AbstractFolder folder);
        public abstract void removeTopLevelFolder(AbstractFolder folder);
        public abstract AbstractFolder DuplicateValidation(string fname, IFolder Folder);


        /// <summary>
        /// Loads the workspace from local xml storage. Localstore will be create and refreshed 
        /// in loadWrksFromServer if it doesn't exist
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public abstract Response loadWrksFromLocally(string workspaceId);

        public abstract IndexErrorReport GetIndexErrorReport();
        /// <summary>
        /// <para>Method To Sort Top level folders</para>
        /// </summary>
        public abstract void sortTopLevelFolders();

        /// <summary>
        /// <para>Replace Invalid Characters with Folder Name</para>
        /// </summary>
        /// <param name="folderName">Folder Name</param>
        /// <returns>Formated Folder Name</returns>
        public abstract string replaceFolderInvalidCharacters(string folderName);
        /// <summary>
        /// <para>Replace Invalid Characters with Document Name</para>
        /// </summary>
        /// <param name="documentName">Document Name</param>
        /// <returns>Formated Document Name</returns>
        public abstract string replaceDocumentInvalidCharacters(string documentName);
        /// <summary>
        /// Create Smart Folders
        /// </summary>
        public abstract void CreateSmartFolders();

        protected List<string> IndexAvailable;
        protected List<AbstractContent> ContentTarget;
        protected List<AbstractContent> ParentTarget;
        protected Index actualIndexNumber;
        protected Dictionary<string, AbstractFolder> folderMap;
        public List<WorkspaceRoleType> WorkspaceRoles;
        protected AbstractWorkspaceHelper workspaceHelper;
        AbstractIndexManager indexManager;
        private bool isContainChanged = false;
        /// <summary>
        /// The last backup date is not serialized and is reset to its default after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private DateTime lastBackupDate;
        private List<CustomField> fieldDefinitions;
        private List<TagDefinition> tagDefinitions;
        private bool buyerGroupEnabled;
        private bool collaborationGroupEnabled;
        private bool hasSortedForEffectiveDate;
        bool isIRMEnabled;
        bool iLArcEnabled;
        string iLhost;
        DateTime? iLLastUpdatedDate;
        string iLname;
        string iLuri;
        string iLSourceuri;
        bool convertIRMDocsToPDF;
        
        public abstract bool EffectiveDateEnabled
        {
            get;
            set;
        }
        #endregion

        ///<summary>
        /// This method gives Content Communicator which is used to communicate with APIs
        /// </summary>
        /// <returns></returns>
        public abstract ICommunicator getCommunicator();

        /// <summary>
        /// For Comparison Compare the Offline and Online
        /// </summary>
        /// <returns></returns>
        public abstract CompareResult Compare();

        public abstract void checkNameForDupAndAdjustIfNeeded(AbstractContent abc);

        public abstract IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew);
        public abstract DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects);
        public abstract WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType);
        public abstract WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup);
        public abstract WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser);
        public abstract IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType);
        public abstract IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType);

        
        /// <summary>
        /// Rollback Content on Upload Failure
        /// </summary>
        /// <returns></returns>
        public abstract System.Collections.Generic.Dictionary<ContentPartial, WSBResponse> RollbackContent(System.Collections.Generic.List<ContentPartial> contents);

        #region Task_Manager_Methods
        public abstract IFolder[] getTopLevelFoldersForDownload();

        public abstract IFolder[] GetTopLevelFoldersForTimeBound();
        /// <summary>
        /// Get Only Folders from workspace, without any contents. This call returns contents loaded in workspace, not from server.
        /// </summary>
        /// <returns></returns>
        public abstract IFolder[] GetOnlyFolders(bool isLoadFoldersRequired = false);
        /// <summary>
        /// Get Top Level Folders from workspace
        /// </summary>
        /// <returns></returns>
        public abstract IFolder[] getTopLevelFolders();

        public abstract IFolder[] LazyGetTopLevelFolders();

        public abstract WSBResponse LazyLoadCustomFieldDefinitions();

        public abstract Response reindexForFreshCopy();

        public abstract void ResequenceContentByEffectiveDate();
        #endregion
        /// <summary>
        /// it will get all cf objects against given object types
        /// </summary>
        /// <param name="customFieldType"></param>
        /// <returns></returns>
        public abstract ICustomField[] GetFieldDefinitions(CustomFieldType customFieldType);

        /// <summary>
        /// Returns all the tag from the workspace
        /// </summary>
        /// <returns></returns>
        public abstract ITag[] GetTagDefinitions();
        
        /// <summary>
        /// This will populate all CF definitions associated to workspaces.
        /// </summary>
        /// <returns>ICustomField[]</returns>
        public abstract ICustomField[] GetFieldDefinitions();
        
        /// <summary>
        /// poulates the default values to cfs
        /// </summary>
        /// <param name="cfields"></param>
        public abstract void SetDefaultValuesToCustomFields(ICustomField[] cfields);
        /// <summary>
        /// method to get Active published Custom Fields
        /// </summary>
        /// <returns></returns>
        public abstract ICustomField[] GetActivePublishedCustomFields();

        /// <summary>
        /// method to get Active published Custom Fields based on the custom property type
        /// </summary>
        /// <param name="customFieldType"></param>
        /// <param name="selectAllForEdit"></param>
        /// <returns></returns>
        public abstract ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit);

        /// <summary>
        /// <para>Begin function GetFlatContentList</para>
        /// <para>This function will flatten the content list received as parameter.
        /// If any of the content is Smart Folder after reverse the smart folder content. It will be included in the list without smart folders.</para>
        /// </summary>
        /// <param name="contentObjects">List of business objects for the flattening</param>
        /// <returns>Flatten Business Object</returns>
        public abstract IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects);

        /// <summary>
        /// <para>Begin function GetFlatContentList</para>
        /// <para>This function will flatten the content tree in the Local store XML
        /// If any of the content is Smart Folder after reverse the smart folder content. It will be included in the list without smart folders.</para>
        /// </summary>
        /// <returns>Flatten Content List</returns>
        public abstract IBusinessObject[] GetFlatContentList();

        /// <summary>
        /// <para>Begin function GetNewlyCreatedContentList</para>
        /// <para>This function will get the newly created content list in the local store XML</para>
        /// </summary>
        /// <returns>Newly Created Content List</returns>
        public abstract IBusinessObject[] GetNewlyCreatedContentList();

        /// <summary>
        /// <para>Begin function GetNewlyCreatedContentList</para>
        /// <para>This function will get the newly created content list in the local store XML</para>
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns>Newly Created Content List</returns>
        public abstract IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects);


        public abstract bool IsAnyContentToProtect(IBusinessObject[] contentObjects);

        /// <summary>
        /// Returns total no of content(documents/placeholders/publications/links)
        /// excluded newly created content/folders
        /// </summary>
        /// <returns>long</returns>
        public abstract long GetTotalNoOfContents();

        /// <summary>
        /// Returns the exchange statistics
        /// </summary>
        /// <returns>ExchangeStatisticsDetails</returns>
        public abstract ExchangeStatisticsDetails GetStatistics();

        public abstract void PopulateNoteForDocuments(System.Collections.Generic.List<AbstractDocument> documents);
        #region Task_Manager_Response_Methods
        public abstract void ProcessUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors);
        #endregion

        /// <summary>
        /// Export Document Meta Data
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public abstract WSBResponse ExportDocumentMetaData(string filePath);
        public abstract bool IsToMakeTopLevelFolderIndexed();
        public abstract WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails);
        public abstract IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails);
        public abstract WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails);
        public abstract IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails);
        public abstract IWorkspaceUserGroup CreateWorkspaceGroupWithoutAdd(WorkspaceGroupDetails groupDetails);
        public abstract WSBResponse CanCreatePublication(IBusinessObject destinationObject);
        public abstract WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject);
        public abstract WSBResponse CreateContent(string contentName, CreateContentType contentType, IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed, bool applyCustomFields);
        public abstract Response CreateContent(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, bool trimIndexes, bool replaceContent);
        public abstract Response CreateContent(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, string[] guids, bool useCopyAPI, List<CopyDocumentReviewResultCF> copyDocCFs, DateTime? effectiveDate);
        public abstract Response CreateContent(string contentName, string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields);
        public abstract Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool trimIndexes, bool replaceContent);
        public abstract bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues);
        public abstract bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields);
        public abstract CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult);
        public abstract string ValidateLimits();
        private bool pdfLinkRemappingEnabled;

        protected WorkspaceCloningOptions wsCloningOptions;
        /// <summary>
        /// Static, so failed alerts are shared across all workspace instances in the process.
        /// </summary>
        static List<KeyValuePair<IBusinessObject, IWorkspaceUser>> m_failedAlerts;
    }
}
