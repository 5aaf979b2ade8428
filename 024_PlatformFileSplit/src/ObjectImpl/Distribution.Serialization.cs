using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.FileSplit;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using PlatformFileSplit.ObjectImpl.Communicator;
using PlatformFileSplit.ObjectImpl.Jobs;
using FileSplitCommunicator = PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution, ISerializable
    {
        
        #region Fields

        /// <summary>
        /// Conflicting identifiers with the page numbers they occur on.
        /// </summary>
        public Dictionary<string, List<int>> ConflictEntries = new Dictionary<string, List<int>>();

        private object lockObj = new object();

        /// <summary>
        /// Object to store custom fields for tostring()
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string, string>();

        private string postingLog = string.Empty;

        /// <summary>
        /// Get/Set workspace Id. This deals with the actual data persisted from server. For ui , go to Distribution Settings.
        /// </summary>
        public string WorkspaceId { get { if (distributionSettings != null) return distributionSettings.WorkspaceID; return string.Empty; } set { workspaceId = value; } }

        /// <summary>
        /// Get/Set workspace Name. This deals with the actual data persisted from server. For ui , go to Distribution Settings.
        /// </summary>
        public string WorkspaceName { get { return workspaceName; } set { workspaceName = value; } }

        IDataSource IDistribution.DataFileSource
        {
            get
            {
                return dataFileSource;
            }
        }

        /// <summary>
        /// To check distribution is valid file split object or not?
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Method to check if distribtution existing (if server layer has the data, or its the first save).
        /// </summary>
        public bool IsDistributionExisting { get { return ValidateIfDistributionExisting(); } }

        /// <summary>
        /// Method to check if distribtution modified (if server layer's tostring is different than clients).
        /// i.e. the time its loaded, the modified time. To be refreshed after every load.
        /// </summary>
        public bool IsDistributionModified { get { return ValidateIfDistributionModified(); } }

        /// <summary>
        /// Method to check if distribtution has been created and is new.
        /// </summary>
        public bool IsDistributionCreated { get { return IsCreated; } }

        /// <summary>
        /// Property indicating whether Flup has been enabled
        /// </summary>
        public bool IsFlupEnabled
        {
            get { return isFlupEnabled; }
            set { isFlupEnabled = value; }
        }
      

        #endregion

        #region Methods

        /// <summary>
        /// Validates for the available actions based on the distribution state and returns the result
        /// </summary>
        /// <param name="checkAction">action to be check</param>
        /// <param name="currentStatus">Status of the distribution to check against</param>
        /// <returns>
        /// false: if the action is not available for a user
        /// </returns>
        public bool ValidateIfActionAvailable(AvailableActions checkAction, DistributionStatus currentStatus)
        {


            // The list is a shared field rebuilt on every call, so results from an earlier status
            // never carry over; concurrent callers on one instance share it.
            availActionsList.Clear();

            //Can show actions only if user has that workspace

            if ((Context.currentContext.User.getWorkspace(workspaceId) != null) || (string.IsNullOrEmpty(workspaceId)))
            {

                //Unfreeze : Default Enabled.
                if (!availActionsList.Contains(AvailableActions.DISTRIBUTION_UNFREEZE_USER))
                    availActionsList.Add(AvailableActions.DISTRIBUTION_UNFREEZE_USER);

                //Check All Validations : Enabled only for a Draft.
                if (!availActionsList.Contains(AvailableActions.CHECK_ALL_VALIDATIONS) &&
                            currentStatus != DistributionStatus.APPROVAL_DELAYED &&
                            currentStatus != DistributionStatus.VALIDATION_COMPLETED_WITH_WARNING &&
                            currentStatus != DistributionStatus.VALIDATION_INPROGRESS &&
                            currentStatus != DistributionStatus.VALIDATION_COMPLETED &&
                            currentStatus != DistributionStatus.Completed &&
                            currentStatus != DistributionStatus.POSTING_STARTED &&
                            currentStatus != DistributionStatus.POSTING_INPROGRESS &&
                            currentStatus != DistributionStatus.POSTING_CANCELLED &&
                            currentStatus != DistributionStatus.Processing &&
                            currentStatus != DistributionStatus.POSTING_STARTED_MESSAGE_POSTED &&
                            currentStatus != DistributionStatus.PROCESSING_ERROR &&
                            currentStatus != DistributionStatus.PartiallyCompleted &&
                            currentStatus != DistributionStatus.VALIDATION_ERROR &&
                            currentStatus != DistributionStatus.Failed &&
                            currentStatus != DistributionStatus.Pending)

                    availActionsList.Add(AvailableActions.CHECK_ALL_VALIDATIONS);

                //Cancel : Disabled while processing or posting and after posting.
                if (!availActionsList.Contains(AvailableActions.CANCEL) &&
                            currentStatus != DistributionStatus.Completed &&
                            currentStatus != DistributionStatus.POSTING_STARTED &&
                            currentStatus != DistributionStatus.Processing &&
                            currentStatus != DistributionStatus.POSTING_STARTED_MESSAGE_POSTED &&
                            currentStatus != DistributionStatus.POSTING_INPROGRESS
                        )
                    availActionsList.Add(AvailableActions.CANCEL);

                //View Messages: HIDE unless Distribution has errors, warnings or delays.
                if (currentStatus == DistributionStatus.APPROVAL_DELAYED ||
                    currentStatus == DistributionStatus.VALIDATION_ERROR ||
                    currentStatus == DistributionStatus.Failed ||
                    currentStatus == DistributionStatus.Pending ||
                    currentStatus == DistributionStatus.PROCESSING_ERROR ||
                    currentStatus == DistributionStatus.PartiallyCompleted
                )
                    availActionsList.Add(AvailableActions.VIEW_MESSAGE);

                //Refresh : Disabled while processing or posting and after posting.
                if (!availActionsList.Contains(AvailableActions.REFRESH) &&
                    (
                    currentStatus != DistributionStatus.Completed &&
                    currentStatus != DistributionStatus.POSTING_STARTED &&
                    currentStatus != DistributionStatus.Processing &&
                    currentStatus != DistributionStatus.POSTING_STARTED_MESSAGE_POSTED &&
                    currentStatus != DistributionStatus.POSTING_INPROGRESS)
                    )
                    availActionsList.Add(AvailableActions.REFRESH);

                // A delayed approval alone is not enough: the reminder is offered only when some
                // delay alert exists.
                if (currentStatus == DistributionStatus.APPROVAL_DELAYED && HasAnyDelayAlert())
                    availActionsList.Add(AvailableActions.SEND_APPROVAL_REMINDER);

                // Posting with changes needs both the posting-delayed status and at least one
                // delay permission.
                if (currentStatus == DistributionStatus.Pending && HasAnyDelayPermissions())
                    availActionsList.Add(AvailableActions.POST_WITH_CHANGES);

                //View Log: Default : visible
                if (!availActionsList.Contains(AvailableActions.VIEW_LOG))
                    availActionsList.Add(AvailableActions.VIEW_LOG);

                //Set Default Permissions
                if (!availActionsList.Contains(AvailableActions.SET_DEAULT_PERMISSIONS) &&
                        currentStatus != DistributionStatus.APPROVAL_DELAYED &&
                        currentStatus != DistributionStatus.Pending &&
                        currentStatus != DistributionStatus.VALIDATION_COMPLETED_WITH_WARNING &&
                        currentStatus != DistributionStatus.VALIDATION_INPROGRESS &&
                        currentStatus != DistributionStatus.VALIDATION_COMPLETED &&
                        currentStatus != DistributionStatus.Completed &&
                        currentStatus != DistributionStatus.POSTING_STARTED &&
                        currentStatus != DistributionStatus.VALIDATION_ERROR &&
                        currentStatus != DistributionStatus.Processing &&
                        currentStatus != DistributionStatus.POSTING_STARTED_MESSAGE_POSTED &&
                        currentStatus != DistributionStatus.PROCESSING_ERROR &&
                        currentStatus != DistributionStatus.PartiallyCompleted &&
                        currentStatus != DistributionStatus.Failed &&
                        currentStatus != DistributionStatus.POSTING_INPROGRESS
                    )
                    availActionsList.Add(AvailableActions.SET_DEAULT_PERMISSIONS);

                //Rename: only for a Draft.
                if (currentStatus == DistributionStatus.DRAFT)
                {
                    // Rename is the only action tied to DRAFT alone; every other status hides it.
                    availActionsList.Add(AvailableActions.RenameDistribution);
                }

                // Shared posting is offered only once posting has fully completed; completion with
                // warnings does not qualify.
                if (currentStatus == DistributionStatus.Completed )
                {
                    availActionsList.Add(AvailableActions.SHARED_POSTING);
                }

            }

            // When the user cannot see the workspace the list stays empty, so every action,
            // including unfreeze and view log, is reported as unavailable.
            return availActionsList.Contains(checkAction);
        }


        /// <summary>
        /// Fails on null or empty, any not-allowed title character, more than 60 characters, a
        /// double slash, any backslash, or a name already taken. For example, a 61-character name
        /// fails even if it is unique.
        /// </summary>
        public WSBResponse IsValidDistributionName(string distributionName)
        {
            WSBResponse response = new WSBResponse();

            //Default Success.
            response.MainResponse = Response.Success;

            //String is empty OR   <OR>  Length >60 <OR>  Not Unique <OR> not Allowed Chars
            if ((string.IsNullOrEmpty(distributionName)) ||
                (distributionName.IndexOfAny(TitleValidator.NotAllowedChars) >= 0) ||      
                distributionName.Length > 60 ||
                distributionName.Contains("//") || distributionName.Contains("\\") ||
                !IsDistributionNameUnique(null, distributionName)) 
                response.MainResponse = Response.Failure;

            return response;
        }

        /// <summary>
        /// Validates if the name of the distribution is unique. Used by IsValidDistributionName to check 
        /// uniqueness.
        /// </summary>
        /// <param name="oldDistributionName">Current Name of the Distribution</param>
        /// <param name="distributionName">New Name of the Distribution</param>
        /// <returns>true:if the name of distribution is unique</returns>
        private bool IsDistributionNameUnique(string oldDistributionName, string distributionName)
        {
            // Passing null as the old name means no existing name is exempt, so renaming to the
            // current name fails here.
            return FileSplitCommunicator.IsDistributionNameUnique(oldDistributionName, distributionName);

        }

        #region Serialization

        /// <summary>
        /// Non-Argument Constructor added as per framework.
        /// </summary>
        public Distribution()
        {
            // Registers the proxy mapping so this type can later be turned into a
            // DistributionProxy; the deserialization and workspace constructors skip this.
            ProxyConverter.AddProxyTypeMap(typeof(Distribution), typeof(DistributionProxy));
        }

        /// <summary>
        /// <para>
        /// This method init a new instance of Distribution with the given workspace as parent
        /// </para>
        /// </summary>
        /// <param name="workspace">
        /// <para>An object of type <see cref="AbstractWorkspace"/> that represents a parent workspace</para>
        /// </param>
        public Distribution(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Constructor for de-serialization
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public Distribution(SerializationInfo info, StreamingContext context)
        {
            try
            {
                jobException = (ILCBaseApplicationException)PersistenceUtility.GetObjectPropertyValue(info, "jobException", typeof(ILCBaseApplicationException));
                // Missing or null flags in older persisted data fall back to false rather than
                // failing the load.
                bool? isLoaded = PersistenceUtility.GetBoolPropertyValue(info, "IsLoaded");
                this.IsLoaded = (isLoaded == null) ? false : isLoaded.Value;

                this.CurrentJob = (AbstractJob)PersistenceUtility.GetObjectPropertyValue(info, "CurrentJob", typeof(AbstractJob));

                this.name = PersistenceUtility.GetStringPropertyValue(info, "Name");

                this.BatchID = PersistenceUtility.GetStringPropertyValue(info, "BatchID");


                // DistributionType is read with the current value as default, so an absent entry
                // keeps the field's initial value.
                this.distributionType = (DistributionType)Enum.ToObject(typeof(DistributionType),
                    PersistenceUtility.GetEnumPropertyValue(info, "DistributionType",
                        typeof(DistributionType), this.DistributionType));

                this.templateFileSource = (TemplateFile)PersistenceUtility.GetObjectPropertyValue(info, "TemplateFileSource", typeof(TemplateFile));

                this.dataFileSource = (DataFile)PersistenceUtility.GetObjectPropertyValue(info, "DataFileSource", typeof(DataFile));

                this.distributionSettings = (DistributionSetting)PersistenceUtility.GetObjectPropertyValue(info, "DistributionSettings", typeof(DistributionSetting));

                this.DistributionItems = (IDistributionItem[])PersistenceUtility.GetObjectPropertyValue(info, "DistributionItems", typeof(IDistributionItem[]));

                // Absent stage and status default to START and DRAFT respectively.
                this.stage = (DistributionStage)PersistenceUtility.GetEnumPropertyValue(info, "Stage", typeof(DistributionStage), DistributionStage.START);

                this.workspaceId = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceId");

                this.workspaceName = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceName");

                bool? isValid = PersistenceUtility.GetBoolPropertyValue(info, "IsValid");
                this.isValid = (isValid == null) ? false : isValid.Value;

                this.Status = (DistributionStatus)PersistenceUtility.GetEnumPropertyValue(info, "Status", typeof(DistributionStatus), DistributionStatus.DRAFT);
                this.CreateDateTime = PersistenceUtility.GetDatePropertyValue(info, "CreateDateTime");
                this.LastLoginDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastLoginDateTime");
                this.LastUpdateDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastUpdateDateTime");
                this.LastProcessingDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastProcessingDateTime");

                bool? isAnyError = PersistenceUtility.GetBoolPropertyValue(info, "IsAnyError");
                this.IsAnyError = (isAnyError == null) ? false : isAnyError.Value;

                bool? isUnfreezed = PersistenceUtility.GetBoolPropertyValue(info, "IsUnfreezed");
                this.IsUnfreezed = (isUnfreezed == null) ? false : isUnfreezed.Value;

                bool? isFlupEnabled = PersistenceUtility.GetBoolPropertyValue(info, "IsFlupEnabled");
                this.isFlupEnabled = (isFlupEnabled == null) ? false : isFlupEnabled.Value;


                this.Size = PersistenceUtility.GetStringPropertyValue(info, "Size");
                bool? hasAnyUpload = PersistenceUtility.GetBoolPropertyValue(info, "HasAnyUpload");
                this.HasAnyUpload = (hasAnyUpload == null) ? false : hasAnyUpload.Value;
                bool? replaceExistingDocuments = PersistenceUtility.GetBoolPropertyValue(info, "ReplaceExistingDocuments");
                this.ReplaceExistingDocuments = (replaceExistingDocuments == null) ? false : replaceExistingDocuments.Value;
                this.Id = (ObjectId)(PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId)));

                //Intialize ARea
                Object customFieldsObject = PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsList", typeof(Dictionary<string, string>));
                // The dictionary entry is applied first; the array form below overrides it
                // whenever present, so the array is the authoritative copy.
                if (customFieldsObject != null) this.CustomFieldsList = (Dictionary<string, string>)customFieldsObject;

                this.tempPersistCF = (cfType[])PersistenceUtility.GetObjectPropertyValue(info, "tempPersistCF", typeof(cfType[]));
                // ConvertToDictionary throws on a duplicate field id, which surfaces as
                // SaveRetrievePersistedDataException.
                if (tempPersistCF != null) this.CustomFieldsList = ConvertToDictionary(tempPersistCF);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                // Any failure while reading is logged and rethrown wrapped, so a partly filled
                // object is never returned silently.
                throw new SaveRetrievePersistedDataException("Error retrieving Distribution.", e);
            }
        }

        /// <summary>
        /// Returns the List of Cofntlcitied IDs
        /// </summary>
        /// <returns></returns>
        public Tuple<string, string>[] GetConflictedIdentifiers()
        {
            // Stays null, not empty, when there are no conflicts; callers must check for null.
            Tuple<string, string>[] conflictedIdentifiers = null;

            if (ConflictEntries != null && ConflictEntries.Count > 0)
            {

                conflictedIdentifiers = new Tuple<string,string>[ConflictEntries.Count];

                int count = 0;//iterate through Keys. I have added this bz the conflicting identifiers are many for a page or vice versa
                foreach (KeyValuePair<string, List<int>> entry in ConflictEntries)
                {
                    string conflictedId = entry.Key;
                    // Each entry starts with the localized prefix, then sorted pages joined by
                    // commas. For example, pages 7 and 3 give the prefix followed by "3,7".
                    string pageNumberList = ILResources.GetString("FS_PageNumerSuffix");

                    if (entry.Value != null && entry.Value.Count > 0)
                    {
                        // Sorting happens in place, so the stored page list in ConflictEntries is
                        // reordered too.
                        entry.Value.Sort();
                        foreach (int pageNumber in entry.Value)
                            pageNumberList = pageNumberList + pageNumber + ",";

                        // Drops only the trailing comma left by the loop; an entry with no pages
                        // keeps just the prefix.
                        if (!string.IsNullOrEmpty(pageNumberList) && pageNumberList.EndsWith(","))
                            pageNumberList = pageNumberList.Remove(pageNumberList.Length - 1);
                    }

                    conflictedIdentifiers[count] = new Tuple<string, string>(conflictedId, pageNumberList);
                    count++;

                }

            }

            return conflictedIdentifiers;
        }

        /// <summary>
        /// Converts the custom fields dictionary into an array that can be serialized.
        /// </summary>
        /// <param name="dictionary">custom fields</param>
        /// <returns>null if there are no custom fields</returns>
        public cfType[] ConvertDictionaryToArray(Dictionary<string, string> dictionary)
        {
            List<cfType> customFields = null;

            // Returns null for a null or empty dictionary, so an empty field set persists as null.
            if (dictionary != null && dictionary.Count > 0)
            {
                customFields = new List<cfType>();
                foreach (KeyValuePair<string, string> entry in dictionary)
                    customFields.Add(new cfType(entry.Key, entry.Value));

                return customFields.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Converts the serialized custom fields array back into a dictionary.
        /// </summary>
        /// <param name="tempPersistCF">custom fields</param>
        /// <returns>null if there are no custom fields</returns>
        public Dictionary<string, string> ConvertToDictionary(cfType[] tempPersistCF)
        {
            Dictionary<string, string> customFields = null;

            if (tempPersistCF != null && tempPersistCF.Length != 0)
            {
                customFields = new Dictionary<string, string>();
                for (int index = 0; index < tempPersistCF.Length; index++)
                    customFields.Add(tempPersistCF[index].cfId, tempPersistCF[index].cfValue);
            }

            return customFields;
        }

        /// <summary>
        /// Implements ISerializable.GetObjectData
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {

                info.AddValue("jobException", jobException);
                info.AddValue("IsLoaded", this.IsLoaded);

                info.AddValue("CurrentJob", this.CurrentJob);

                info.AddValue("Name", this.name);

                info.AddValue("BatchID", this.BatchID);

                info.AddValue("DistributionType", this.DistributionType);

                info.AddValue("TemplateFileSource", this.templateFileSource);

                info.AddValue("DataFileSource", this.dataFileSource);

                info.AddValue("DistributionSettings", this.distributionSettings);

                info.AddValue("DistributionItems", this.DistributionItems);

                info.AddValue("Stage", this.stage);

                // Written through the property, which reads the id from the settings and gives an
                // empty string when settings are null.
                info.AddValue("WorkspaceId", this.WorkspaceId);

                info.AddValue("IsFlupEnabled", this.isFlupEnabled);

                info.AddValue("WorkspaceName", this.workspaceName);

                info.AddValue("IsValid", this.isValid);

                info.AddValue("Status", this.Status);
                info.AddValue("CreateDateTime", this.CreateDateTime);
                info.AddValue("LastLoginDateTime", this.LastLoginDateTime);
                info.AddValue("LastUpdateDateTime", this.LastUpdateDateTime);
                info.AddValue("LastProcessingDateTime", this.LastProcessingDateTime);

                info.AddValue("IsAnyError", this.IsAnyError);
                info.AddValue("Size", this.Size);
                info.AddValue("HasAnyUpload", this.HasAnyUpload);

                info.AddValue("CustomFieldsList", this.CustomFieldsList);

                // Refreshes the array from the dictionary just before writing, so both persisted
                // forms match.
                tempPersistCF = ConvertDictionaryToArray(this.CustomFieldsList);
                info.AddValue("tempPersistCF", this.tempPersistCF);

                info.AddValue("ReplaceExistingDocuments", this.ReplaceExistingDocuments);

                info.AddValue("Id", this.Id);
                info.AddValue("IsUnfreezed", this.IsUnfreezed);

            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                // Write failures are logged and rethrown wrapped, matching the read path.
                throw new SaveRetrievePersistedDataException("Error saving Distribution", e);
            }

        }



        #endregion

        public Dictionary<string, string> CustomFieldsList { get { return customFieldsList; } set { customFieldsList = value; } }

        public AbstractJob CurrentJob { get { return currentJob; } set { currentJob = value; } }

        /// <summary>
        /// Get/Set the Name of Distribution.
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        /// Get/Set the BatchId of Distribution.
        /// </summary>
        public string BatchID { get; set; }

        ///<summary>Indicating last time the current copy of Distribution is modified on Server</summary>
        public DateTime TempLastModifiedDateTime { get { return tempLastModifiedDateTime; } set { tempLastModifiedDateTime = value; } }

        ///<summary>Indicating last time the current copy of Distribution is loaded in Memory</summary>
        public DateTime LoadingDateTime { get { return loadingDateTime; } set { loadingDateTime = value; } }

        ///<summary>Indicating if distribution is loaded where it was shown..editing/completed/failed.</summary>
        public DistributionStatus StatusWhileLoading { get { return statusWhileLoading; } set { statusWhileLoading = value; } }


        /// <summary>
        /// Is true if the distribution is created NEW and LOADED ( not yet saved).
        /// </summary>
        public bool IsCreated { get { return isCreated; } set { isCreated = value; } }

        #region CustomFields

        /// <summary>
        /// Gets or sets the Distribution Type of the Distribution
        /// TYPE-IMPORT or UPDATE.
        /// </summary>
        public DistributionType DistributionType
        {
            get
            {
                // Converts through Enum.ToObject, so an undefined underlying value passes through
                // without error.
                return (DistributionType)Enum.ToObject(typeof(DistributionType), distributionType);
            }
            set
            {
                if (distributionType == value)
                {
                    return;
                }
                this.distributionType = value;
            }
        }

        /// <summary>
        /// Get/Set template of Distribution.
        /// </summary>
        public TemplateFile TemplateFileSource
        {
            get
            {
                return templateFileSource;
            }
            set
            {
                templateFileSource = value;
            }
        }



        /// <summary>
        /// Get/Set Data Source of Distribution.
        /// </summary>
        public DataFile DataFileSource
        {
            get
            {
                return dataFileSource;
            }
            set
            {
                dataFileSource = value;
            }
        }

        /// <summary>
        /// Get/Set Distribution Settings of Distribution.
        /// </summary>
        public DistributionSetting DistributionSettings
        {
            get
            {
                return distributionSettings;
            }
            set
            {
                distributionSettings = value;

            }
        }


        /// <summary>
        /// Get/Set list of Distribution Items of Distribution.
        /// </summary>
        public IDistributionItem[] DistributionItems
        {
            get
            {
                // Returns a fresh array each time; changing its elements' slots does not change
                // the stored list.
                if (distributionItems != null) return distributionItems.ToArray();
                return null;
            }
            set
            {
                // A null assignment is ignored and keeps the current items; items must be
                // DistributionItem or the cast in the loop throws.
                if (value != null)
                {
                    List<DistributionItem> templist = new List<DistributionItem>();
                    foreach (DistributionItem di in value)
                        templist.Add(di);
                    distributionItems = templist;
                }
            }
        }

        /// <summary>
        /// Get/Set which stage of distribution is running. Among START, LOAD, VALIDATE, POST.
        /// </summary>
        public DistributionStage Stage
        {
            get { return stage; }
            set { stage = value; }
        }

        #endregion

        #region ChecksForUniquenessPermissionsDataRows
        /// <summary>
        /// Method for Renaming a Distribution
        /// 
        /// Scenario Draft to Draft :
        /// If we rename before creating the distribution no need to check for unique Name
        /// as the Save still has to be called. The FS_API always Checks for Unique Name that that will
        /// cause a problem in that scenario.
        /// 
        /// In the case where we rename an existing Distribution .
        /// Case 1- if the Name is same , dont go for IsDistributionNameUnique Check because that itself will return false
        /// as its already existing . So direct rename and create the Distribution.
        /// Case 2- IF they are different do the IsDistributionNameUnique Check and then throw an exception if distribution is
        /// no unique.  Then rename and do the Save.
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        public WSBResponse Rename(string newName)
        {
            WSBResponse newAPIResponse = new WSBResponse();

            FileSplitCommunicator fsc = new FileSplitCommunicator();


           //Check if Distribution with same Name Exists
            Context.currentContext.User.GetDistributionsList(null, true);

            // The check exempts the current name, so renaming to the same name succeeds here.
            newAPIResponse = fsc.IsValidDistributionName(this.name, newName);

            if (newAPIResponse.MainResponse == Response.Success)
            {
                // The cache key is the lowercased old name; it must be removed before the name
                // changes or the old entry cannot be found.
                DistributionNameCache.Instance.Remove(this.Name.ToLower());

                //Since naming convention of Distribution Works on GUID and on Database Unique rename doesn needed the actual object
                //and rename can be passed on.
                Context.currentContext.User.DeleteDistribution(this);

                this.Name = newName;

                // Saved as a draft whatever the earlier status was.
                this.SaveAsDraft(false);

                newAPIResponse.MainResponse = Response.Success;
                return newAPIResponse;

            }
            return newAPIResponse;

        }

        /// <summary>
        /// Method to Validate FileSplit Total Rows Limit
        /// </summary>
        /// <returns>FAIL :if filesplit total rows exceeded the limit, SUCCESS :if filesplit total rows not exceeded the limit</returns>
        public WSBResponse ValidateFileSplitTotalRowsLimit()
        {
            WSBResponse wSBResponse = new WSBResponse();
            wSBResponse.MainResponse = Response.Success;

            // Only UPDATE distributions with settings are checked; others always return SUCCESS.
            if (distributionType == DistributionType.UPDATE && distributionSettings != null 
                && distributionSettings.IsFLUPEnabled == false)
            {
                // Fails when the span from the first imported row to the last reaches the limit.
                // For example, rows 1 to 5001 against a limit of 5000 give 5000, which fails.
                if (dataFileSource.LastRow - dataFileSource.FirstRowToImport >=
                    int.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit")))
                {
                    wSBResponse.MainResponse = Response.Failure;
                    wSBResponse.ErrorCode = "FileSplit_TotalRowsExceedsLimit";
                    // Sets the flag on the settings as well as in the response, and never clears
                    // it on later success.
                    distributionSettings.IsFileSplitTotalRowsExceedsLimit = true;
                }

                return wSBResponse;
            }
            else if (distributionType == DistributionType.UPDATE && distributionSettings != null
                && distributionSettings.IsFLUPEnabled == true)
            {
                if (dataFileSource.LastRow - dataFileSource.FirstRowToImport >=
                    int.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitFlupTotalRowsLimit")))
                {
                    wSBResponse.MainResponse = Response.Failure;
                    wSBResponse.ErrorCode = "FileSplit_Flup_TotalRowsExceedsLimit";
                    distributionSettings.IsFlupTotalRowsExceedsLimit = true;
                }

                return wSBResponse;
            }

           return wSBResponse;
        }
        public bool IsActionAvailable(AvailableActions action)
        {
            // Status comes from the current stored copy, not from this instance.
            Distribution Dist = GetCurrentCopy();
            if (Dist != null)
                return ValidateIfActionAvailable(action, Dist.Status);
            else
            { //as actions cannot be executed without saving a distribution
                // Without a stored copy only unfreeze and rename are offered, since other actions
                // need a saved distribution.
                if (action == AvailableActions.DISTRIBUTION_UNFREEZE_USER || action == AvailableActions.RenameDistribution)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Method for Renaming a Shared Posting by the Destination Project
        /// </summary>        
        public WSBResponse RenameSharedPosting(string newName)
        {
            WSBResponse newAPIResponse = new WSBResponse();

            FileSplitCommunicator fsc = new FileSplitCommunicator();

            // Unlike Rename, this neither clears the name cache nor deletes the stored copy before
            // saving.
            newAPIResponse = fsc.IsValidDistributionName(this.name, newName);

            if (newAPIResponse.MainResponse == Response.Success)
            {
                this.Name = newName;

                this.SaveAsDraft(false);

                newAPIResponse.MainResponse = Response.Success;
                return newAPIResponse;

            }
            return newAPIResponse;
        }


        #endregion

        #region operations


        #endregion

        #region Override Abstract filesplit SerializableObject Methods

        /// <summary>
        /// Returns Dehydrated Distribution Object which has minial information.
        /// </summary>
        /// <returns></returns>
        protected override AbstractProxy createProxy()
        {


            DistributionProxy proxy = new DistributionProxy(this.Id);
            proxy.DistributionType = this.distributionType;
            proxy.Name = this.Name;
            proxy.Stage = this.Stage;
            proxy.BatchID = this.BatchID;
            proxy.CreateDateTime = this.createDateTime;
            proxy.IsAnyError = this.isAnyError;
            proxy.HasAnyUpload = this.HasAnyUpload;
            proxy.LastProcessingDateTime = this.lastProcessingDateTime;
            proxy.LastUpdateDateTime = this.lastUpdateDateTime;
            proxy.Size = this.size;
            proxy.Status = this.Status;

            proxy.WorkspaceId = this.WorkspaceId;
            // Stage is set twice with the same value; the second assignment has no further effect.
            proxy.Stage = this.Stage;
            proxy.IsValid = this.isValid;
            proxy.IsUnfreezed = this.IsUnfreezed;
            proxy.IsFlupEnabled = this.IsFlupEnabled;

            return proxy;

        }

        public override string getDisplayName()
        {
            return this.name;
        }


        #endregion

        public Lanvivio.Common.BusinessObject.Interface.IJob UpdateStage(DistributionStage distributionStage)
        {
            UpdateStageJob job = new UpdateStageJob();
            job.ActiveDistribution = this;
            job.DistributionStage = distributionStage;
            // The job is brought online and registered under the distribution's workspace before
            // it runs, then processed on the calling thread.
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();

            return job;
        }

        #endregion
    }
}
