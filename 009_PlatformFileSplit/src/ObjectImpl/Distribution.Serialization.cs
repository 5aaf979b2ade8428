/*
 * Represents a file-split distribution: its sources, settings, items and custom fields, how its
 * name is checked and changed, and which actions its current status allows. Action checks and the
 * modified check read a fresh copy through GetCurrentCopy, and the action check rebuilds the
 * shared availActionsList on every call. Persistence uses ISerializable: GetObjectData writes
 * named keys and the serialization constructor reads the same keys back through
 * PersistenceUtility, using defaults where a key is missing. Custom fields are stored twice, as a
 * dictionary and as a cfType array, and on load the array wins when present. createProxy copies a
 * subset of the state into a DistributionProxy.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.ObjectImpl.Transactions;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.Protocol.WSServices.ProxyObject.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;

using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;

using PlatformFileSplit.ObjectImpl.Jobs;
using Lanvivio.Common.FileSplit;
using Lanvivio.Platform.Core.ObjectImpl;
using System.Runtime.Serialization;
using System.IO;
using PlatformFileSplit.ObjectImpl.Communicator;
using System.Linq;
using System.Diagnostics;
using Lanvivio.Platform.InterceptorImpl;
using Lanvivio.Common.BusinessObject.Interface.Security;
using Lanvivio.Platform.InterceptorImpl.SecurityPolicies;
using System.Security.Permissions;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Represents a FileSplit distribution
    /// </summary>
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution, ISerializable
    {
        #region Instance Variables

        private object lockValidateObj = new object();

        /// <summary>
        /// Maps each conflicting identifier value to the page numbers where it occurs;
        /// GetConflictedIdentifiers sorts these lists in place when it formats them.
        /// </summary>
        public Dictionary<string, List<int>> ConflictEntries = new Dictionary<string, List<int>>();
        private object lockObj_SaveAsDraft = new object();
        private object lockObj_GetCurrCopy = new object();
        private object lockObj_LoadDist = new object();
        private string postingLog = string.Empty;
        internal string persistedDataFilePath = string.Empty;

        #endregion //Instance Variables

        #region Properties

        /// <summary>
        /// Gets or sets the TempLastModifiedDateTime
        /// </summary>
        public DateTime TempLastModifiedDateTime
        {
            get { return tempLastModifiedDateTime; }
            set { tempLastModifiedDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the LoadingDateTime
        /// </summary>
        public DateTime LoadingDateTime
        {
            get { return loadingDateTime; }
            set { loadingDateTime = value; }
        }

        /// <summary>
        /// Private variable to check distribution modified status while loading
        /// </summary>
        public DistributionStatus StatusWhileLoading
        {
            get { return statusWhileLoading; }
            set { statusWhileLoading = value; }
        }

        /// <summary>
        /// Gets or sets the IsCreated
        /// </summary>
        public bool IsCreated
        {
            get { return isCreated; }
            set { isCreated = value; }
        }

        /// <summary>
        /// Gets or sets the DistributionType.
        /// </summary>
        public DistributionType DistributionType
        {
            get { return distributionType; }
            set
            {
                if (distributionType == value)
                    return;
                distributionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the TemplateFileSource.
        /// </summary>
        public TemplateFile TemplateFileSource
        {
            get { return templateFileSource; }
            set { templateFileSource = value; }
        }

        /// <summary>
        /// Gets or sets the DataFileSource.
        /// </summary>
        public DataFile DataFileSource
        {
            get { return dataFileSource; }
            set { dataFileSource = value; }
        }

        /// <summary>
        /// Gets or sets the DistributionSettings.
        /// </summary>
        public DistributionSetting DistributionSettings
        {
            get { return distributionSettings; }
            set { distributionSettings = value; }
        }

        /// <summary>
        /// Gets or sets the DistributionItems
        /// </summary>
        public IDistributionItem[] DistributionItems
        {
            // Returns a new array built from the stored list on every read, so changing the
            // returned array leaves the stored items unchanged; null when no list exists.
            get
            {
                if (this.distributionItems != null)
                {
                    return this.distributionItems.ToArray();
                }
                return null;
            }
            // A null value is ignored, so the existing list is kept rather than cleared. The typed
            // foreach casts each element to DistributionItem, so any other IDistributionItem
            // implementation throws InvalidCastException.
            set
            {
                if (value != null)
                {
                    List<DistributionItem> list = new List<DistributionItem>();
                    foreach (DistributionItem distributionItem in value)
                    {
                        list.Add(distributionItem);
                    }
                    this.distributionItems = list;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Stage
        /// </summary>
        public DistributionStage Stage
        {
            get { return stage; }
            set { stage = value; }
        }

        /// <summary>
        /// Checks if new name can be set for this object and does rename operation
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>        
        public WSBResponse Rename(string newName)
        {
            // The communicator's name check decides the outcome; on failure its response is
            // returned unchanged and nothing is modified.
            WSBResponse wsbResponse = new WSBResponse();
            FileSplitCommunicator commObj = new FileSplitCommunicator();
            // The user's distribution list is requested before the name check runs.
            Context.currentContext.User.GetDistributionsList(null, true);
            wsbResponse = commObj.IsValidDistributionName(this.name, newName);
            if (wsbResponse.MainResponse == Response.Success)
            {
                // The cache entry is keyed by the lower-cased old name, so it must be removed
                // before Name is overwritten below.
                DistributionNameCache.Instance.Remove(this.Name.ToLower());
                Context.currentContext.User.DeleteDistribution(this);

                // After the old entry is deleted from the user's list, the new name is applied and
                // the distribution is saved as a draft under it.
                this.Name = newName;
                this.SaveAsDraft(false);
                wsbResponse.MainResponse = Response.Success;
                return wsbResponse;
            }
            return wsbResponse;
        }

        /// <summary>
        /// Validates if the Distribution Data is within limits
        /// </summary>
        /// <returns></returns>
        public WSBResponse ValidateFileSplitTotalRowsLimit()
        {
            // Starts as Success and changes only when a file-split distribution exceeds its row
            // limit; other distribution types, or a null DistributionSettings, always succeed.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            //validate the File split Destination option and the total rows to be imported.
            if (this.distributionType == DistributionType.FileSplit && this.DistributionSettings != null && !this.DistributionSettings.IsFLUPEnabled)
            {
                // Row count is LastRow minus FirstRowToImport, compared inclusively with the
                // configured limit. For example, LastRow 5000, FirstRowToImport 2 and a limit of
                // 4000 give 4998 >= 4000, so an error. int.Parse throws if the configured value is
                // not a number. The exceeded flag on the settings is set here but never cleared.
                if ((this.dataFileSource.LastRow - this.dataFileSource.FirstRowToImport) >= int.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit")))
                {
                    response.MainResponse = Response.Error;
                    response.ErrorCode = "FileSplit_TotalRowsExceedsLimit";
                    this.distributionSettings.IsFileSplitTotalRowsExceedsLimit = true;
                }
                return response;
            }

            else if (this.distributionType == DistributionType.FileSplit && this.DistributionSettings != null && this.DistributionSettings.IsFLUPEnabled)
            {
                // The FLUP branch uses its own configuration key, error code and settings flag,
                // with the same arithmetic as the branch above.
                if ((this.dataFileSource.LastRow - this.dataFileSource.FirstRowToImport) >= int.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitFlupTotalRowsLimit")))
                {
                    response.MainResponse = Response.Error;
                    response.ErrorCode = "FileSplit_Flup_TotalRowsExceedsLimit";
                    this.distributionSettings.IsFlupTotalRowsExceedsLimit = true;
                }
                return response;
            }
            return response;
        }

        /// <summary>
        /// Validates if the distribution is Existing in the repository
        /// </summary>
        public bool IsDistributionExisting
        {
            get
            {
                return this.ValidateIfDistributionExisting();
            }
        }

        /// <summary>
        /// Validates if the Distribution is Modified
        /// </summary>
        public bool IsDistributionModified
        {
            get
            {
                // Recomputed on every read through GetCurrentCopy, never cached.
                return this.ValidateIfDistributionModified();
            }
        }
        /// <summary>
        /// Validates if the Distribution is Created
        /// </summary>
        public bool IsDistributionCreated
        {
            get
            {
                return this.IsCreated;
            }
        }

        #endregion //Properties
        #region Methods

        /// <summary>
        /// ValidateIfDistributionModified
        /// </summary>
        /// <returns>bool</returns>
        public bool ValidateIfDistributionModified()
        {
            // Modified means the current copy's TempLastModifiedDateTime differs from this
            // instance's LoadingDateTime; when no current copy exists the result is false. For
            // example, loaded at 10:00 and last modified at 10:05 gives true.
            Distribution currentDistribution = GetCurrentCopy();
            return ((currentDistribution != null) && (!(DateTime.Compare(this.LoadingDateTime, currentDistribution.TempLastModifiedDateTime).Equals(0))));
        }

        /// <summary>
        /// IsActionAvailable
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool IsActionAvailable(AvailableActions action)
        {
            // The status comes from the current copy, not from this instance. When there is no
            // copy, only Freeze and Rename are reported as available.
            Distribution currentDistribution = GetCurrentCopy();
            if (currentDistribution != null)
            {
                return ValidateIfActionAvailable(action, currentDistribution.Status);
            }
            else if (action == AvailableActions.Freeze || action == AvailableActions.Rename)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ValidateIfActionAvailable
        /// </summary>
        /// <param name="checkAction"></param>
        /// <param name="currentStatus"></param>
        /// <returns></returns>
        public bool ValidateIfActionAvailable(AvailableActions checkAction, DistributionStatus currentStatus)
        {
            // The list is an instance field cleared and rebuilt on each call, so it holds only the
            // result for the last status checked.
            availActionsList.Clear();
            // The lookup uses the workspaceId backing field, which the WorkspaceId setter writes;
            // the WorkspaceId getter reads the settings instead. If a workspace id is set but no
            // workspace is found, the list stays empty and every action is unavailable.
            AbstractWorkspace ws = Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            
            if ((ws != null) || string.IsNullOrEmpty(workspaceId))
            {

                // Once the workspace check passes, Rename and GetStatus are added for every
                // status.
                if (!(availActionsList.Contains(AvailableActions.Rename)))
                {
                    availActionsList.Add(AvailableActions.Rename);
                }

                // Delete is offered only outside the listed running, processing, finished,
                // partially complete and frozen states; for example REMOVE_SCHEDULE qualifies.
                if (!(availActionsList.Contains(AvailableActions.Delete))
                    && currentStatus != DistributionStatus.IN_PROGRESS
                    && currentStatus != DistributionStatus.DELETE_PARTIALLY_COMPLETE
                    && currentStatus != DistributionStatus.DELETE_FINISHED_WITH_ERROR
                    && currentStatus != DistributionStatus.PARTIALLY_COMPLETE
                    && currentStatus != DistributionStatus.FINISHED
                    && currentStatus != DistributionStatus.DELETE_FINISHED
                    && currentStatus != DistributionStatus.COPY_FINISHED
                    && currentStatus != DistributionStatus.FROZEN
                    && currentStatus != DistributionStatus.FINISHED_WITH_ERROR
                    && currentStatus != DistributionStatus.REDISTRIBUTE_FINISHED
                    && currentStatus != DistributionStatus.COPY_IN_PROGRESS
                    && currentStatus != DistributionStatus.DELIVER_IN_PROGRESS
                    && currentStatus != DistributionStatus.DELETE_IN_PROGRESS
                    && currentStatus != DistributionStatus.REDISTRIBUTE_IN_PROGRESS
                    && currentStatus != DistributionStatus.PROCESSING)
                {
                    availActionsList.Add(AvailableActions.Delete);
                }

                // Remove and ShowPostingLog share the same exclusions: any of the five
                // finished-type statuses.
                if (!(availActionsList.Contains(AvailableActions.Remove))
                    && currentStatus != DistributionStatus.FINISHED
                    && currentStatus != DistributionStatus.DELETE_FINISHED
                    && currentStatus != DistributionStatus.FINISHED_WITH_ERROR
                    && currentStatus != DistributionStatus.REDISTRIBUTE_FINISHED
                    && currentStatus != DistributionStatus.COPY_FINISHED)
                {
                    availActionsList.Add(AvailableActions.Remove);
                }

                // Stop is added only for the six active states listed here.
                switch (currentStatus)
                {
                    case DistributionStatus.IN_PROGRESS:
                    case DistributionStatus.DELETE_IN_PROGRESS:
                    case DistributionStatus.REDISTRIBUTE_IN_PROGRESS:
                    case DistributionStatus.PROCESSING:
                    case DistributionStatus.COPY_IN_PROGRESS:
                    case DistributionStatus.DELIVER_IN_PROGRESS:
                        {
                            availActionsList.Add(AvailableActions.Stop);
                            break;
                        }
                }

                if (!(availActionsList.Contains(AvailableActions.ShowPostingLog))
                    && currentStatus != DistributionStatus.FINISHED
                    && currentStatus != DistributionStatus.DELETE_FINISHED
                    && currentStatus != DistributionStatus.FINISHED_WITH_ERROR
                    && currentStatus != DistributionStatus.REDISTRIBUTE_FINISHED
                    && currentStatus != DistributionStatus.COPY_FINISHED)
                {
                    availActionsList.Add(AvailableActions.ShowPostingLog);
                }

                // Delay actions need both the matching status and a positive result from the
                // corresponding check.
                if (currentStatus == DistributionStatus.IN_PROGRESS && HasAnyDelayAlert())
                {
                    availActionsList.Add(AvailableActions.DelayAlert);
                }
                if (currentStatus == DistributionStatus.PROCESSING && HasAnyDelayPermissions())
                {
                    availActionsList.Add(AvailableActions.DelayPermissions);
                }

                if (!(availActionsList.Contains(AvailableActions.GetStatus)))
                {
                    availActionsList.Add(AvailableActions.GetStatus);
                }

                // FROZEN is not excluded here, so a frozen distribution gets UnFreeze; for example
                // FROZEN yields Rename, Remove, ShowPostingLog, GetStatus and UnFreeze, but not
                // Delete or Stop.
                if (!(availActionsList.Contains(AvailableActions.UnFreeze))
                && currentStatus != DistributionStatus.IN_PROGRESS
                && currentStatus != DistributionStatus.PROCESSING
                && currentStatus != DistributionStatus.DELETE_PARTIALLY_COMPLETE
                && currentStatus != DistributionStatus.DELETE_FINISHED_WITH_ERROR
                && currentStatus != DistributionStatus.PARTIALLY_COMPLETE
                && currentStatus != DistributionStatus.FINISHED
                && currentStatus != DistributionStatus.DELETE_FINISHED
                && currentStatus != DistributionStatus.DELETE_IN_PROGRESS
                && currentStatus != DistributionStatus.FINISHED_WITH_ERROR
                && currentStatus != DistributionStatus.REDISTRIBUTE_FINISHED
                && currentStatus != DistributionStatus.COPY_IN_PROGRESS
                && currentStatus != DistributionStatus.DELIVER_IN_PROGRESS
                && currentStatus != DistributionStatus.REDISTRIBUTE_IN_PROGRESS
                && currentStatus != DistributionStatus.COPY_FINISHED)
                {
                    availActionsList.Add(AvailableActions.UnFreeze);
                }

                // Freeze is offered only in REMOVE_SCHEDULE, and Unstop only in FINISHED.
                if (currentStatus == DistributionStatus.REMOVE_SCHEDULE)
                {
                    availActionsList.Add(AvailableActions.Freeze);
                }

                if (currentStatus == DistributionStatus.FINISHED)
                {
                    availActionsList.Add(AvailableActions.Unstop);
                }

            }

            return availActionsList.Contains(checkAction);
        }

        /// <summary>
        /// Checks if Distribution Name passed is valid distribution name
        /// </summary>
        /// <param name="distributionName"></param>
        /// <returns></returns>
        public WSBResponse IsValidDistributionName(string distributionName)
        {
            // Starts as Error and becomes Success only when every check passes.
            WSBResponse wsbResponse = new WSBResponse();
            
            wsbResponse.MainResponse = Response.Error;

            // The checks short-circuit in order, so the uniqueness call is made only for a
            // non-empty name of at most 60 characters with no disallowed characters, no double
            // slash and no backslash. A 61-character name fails before uniqueness is tested. A
            // single forward slash passes this check unless NotAllowedChars contains it.
            if (!string.IsNullOrEmpty(distributionName)
                && distributionName.IndexOfAny(TitleValidator.NotAllowedChars) < 0 
                && distributionName.Length <= 60
                && !distributionName.Contains("//")
                && !distributionName.Contains("\\")
                && this.IsDistributionNameUnique(null, distributionName))
            {
                wsbResponse.MainResponse = Response.Success;
            }

            return wsbResponse;
        }

        /// <summary>
        /// Checks if the Distribution Name is unique.
        /// </summary>
        /// <param name="oldDistributionName"></param>
        /// <param name="distributionName"></param>
        /// <returns></returns>
        bool IsDistributionNameUnique(string oldDistributionName, string distributionName)
        {
            // Delegates to the static communicator; IsValidDistributionName passes null as the old
            // name.
            return FileSplitCommunicator.IsDistributionNameUnique(oldDistributionName, distributionName);
        }

        /// <summary>
        /// FolderDocumentLoadFailed
        /// </summary>
        public bool FolderDocumentLoadFailed
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for Distribution file persited to disk
        /// </summary>
        public bool PersistenceFailed
        {
            get;
            set;
        }

        /// <summary>
        /// BackupPersistencePath
        /// </summary>
        public string BackupPersistencePath
        {
            // The serialization constructor resets this and the two flags above, so they never
            // survive a save and load.
            get;
            set;
        } = string.Empty;
        #endregion Methods

        /// <summary>
        /// Starts empty, but the setter accepts null, and loading can set it to null when the
        /// persisted cfType array is empty.
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string,string>();
        public Dictionary<string, string> CustomFieldsList { get { return this.customFieldsList; } set { this.customFieldsList = value; } }
        public AbstractJob CurrentJob { get { return this.currentJob; } set { this.currentJob = value; } }
        public string Name { get { return this.name; } set { this.name = value; } }
        public string BatchID { get; set; }
        

        /// <summary>
        /// Only this constructor registers the Distribution to DistributionProxy type map; the
        /// workspace and serialization constructors do not.
        /// </summary>
        public Distribution()
        {
            ProxyConverter.AddProxyTypeMap(typeof(Distribution), typeof(DistributionProxy));
        }

        public Distribution(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Restores state from the keys written by GetObjectData, so each key name must match on
        /// both sides. Missing booleans become false, and missing enums take the defaults given per
        /// call. Any failure is passed to ILCException.HandleException and rethrown as
        /// SaveRetrievePersistedDataException wrapping the cause.
        /// </summary>
        public Distribution(SerializationInfo info, StreamingContext context)
        {
            
            try
            {
                jobException = (ILCBaseApplicationException)PersistenceUtility.GetObjectPropertyValue(info, "jobException", typeof(ILCBaseApplicationException));
                var retValIsLoaded = PersistenceUtility.GetBoolPropertyValue(info, "IsLoaded");
                if (retValIsLoaded == null)
                {
                    this.IsLoaded = false;
                }
                else
                {
                    this.IsLoaded = (bool)retValIsLoaded;
                }
                this.CurrentJob = (AbstractJob)PersistenceUtility.GetObjectPropertyValue(info, "CurrentJob", typeof(AbstractJob));
                this.Name = PersistenceUtility.GetStringPropertyValue(info, "Name");
                this.BatchID = PersistenceUtility.GetStringPropertyValue(info, "BatchID");
                // The fallback is the field's current value, which at this point is its initial
                // value.
                this.DistributionType = (DistributionType)PersistenceUtility.GetEnumPropertyValue(info, "DistributionType", typeof(DistributionType), this.DistributionType);
                this.TemplateFileSource = (TemplateFile)PersistenceUtility.GetObjectPropertyValue(info, "TemplateFileSource", typeof(TemplateFile));
                this.DataFileSource = (DataFile)PersistenceUtility.GetObjectPropertyValue(info, "DataFileSource", typeof(DataFile));
                this.DistributionSettings = (DistributionSetting)PersistenceUtility.GetObjectPropertyValue(info, "DistributionSettings", typeof(DistributionSetting));
                // The DistributionItems setter ignores null, so a missing key leaves the items
                // list as it was initialized.
                this.DistributionItems = (IDistributionItem[])PersistenceUtility.GetObjectPropertyValue(info, "DistributionItems", typeof(IDistributionItem[]));
                this.Stage = (DistributionStage)PersistenceUtility.GetEnumPropertyValue(info, "Stage", typeof(DistributionStage), DistributionStage.PREPARE);
                // GetObjectData writes the getter's value, which comes from the settings, and this
                // setter stores it into the backing field.
                this.WorkspaceId = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceId");
                this.WorkspaceName = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceName");

                var retVal = PersistenceUtility.GetBoolPropertyValue(info, "IsValid");
                if (retVal == null)
                {
                    this.IsValid = false;
                }
                else
                {
                    this.IsValid = (bool)retVal;
                }
                // A missing status falls back to REMOVE_SCHEDULE, which permits Freeze in
                // ValidateIfActionAvailable.
                this.Status = (DistributionStatus)PersistenceUtility.GetEnumPropertyValue(info, "Status", typeof(DistributionStatus), DistributionStatus.REMOVE_SCHEDULE);
                this.CreateDateTime = PersistenceUtility.GetDatePropertyValue(info, "CreateDateTime");
                this.LastLoginDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastLoginDateTime");
                this.LastUpdateDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastUpdateDateTime");
                this.LastProcessingDateTime = PersistenceUtility.GetDatePropertyValue(info, "LastProcessingDateTime");
                var retVal1 = PersistenceUtility.GetBoolPropertyValue(info, "IsAnyError");
                if (retVal1 == null)
                {
                    this.IsAnyError = false;
                }
                else
                {
                    this.IsAnyError = (bool)retVal1;
                }
                var retVal2 = PersistenceUtility.GetBoolPropertyValue(info, "IsUnfreezed");
                if (retVal2 == null)
                {
                    this.IsUnfreezed = false;
                }
                else
                {
                    this.IsUnfreezed = (bool)retVal2;
                }
                
                var retVal5 = PersistenceUtility.GetBoolPropertyValue(info, "IsFlupEnabled");
                if (retVal5 == null)
                {
                    this.IsFlupEnabled = false;
                }
                else
                {
                    this.IsFlupEnabled = (bool)retVal5;
                }
                this.Size = PersistenceUtility.GetStringPropertyValue(info, "Size");
                var retVal3 = PersistenceUtility.GetBoolPropertyValue(info, "HasAnyUpload");
                if (retVal3 == null)
                {
                    this.HasAnyUpload = false;
                }
                else
                {
                    this.HasAnyUpload = (bool)retVal3;
                }
                var retVal4 = PersistenceUtility.GetBoolPropertyValue(info, "ReplaceExistingDocuments");
                if (retVal4 == null)
                {
                    this.ReplaceExistingDocuments = false;
                }
                else
                {
                    this.ReplaceExistingDocuments = (bool)retVal4;
                }
                base.Id = (ObjectId) PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                // The dictionary is restored first, then replaced by the cfType array whenever
                // that array is present. An empty array makes CustomFieldsList null, and a
                // duplicate cfId throws inside ConvertToDictionary; that exception is wrapped by
                // the catch below.
                object value = PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsList", typeof(Dictionary<string, string>));
                if (value != null)
                    this.CustomFieldsList = (Dictionary<string, string>)value;
                this.tempPersistCF = (cfType[])PersistenceUtility.GetObjectPropertyValue(info, "tempPersistCF", typeof(cfType[]));
                if (this.tempPersistCF != null)
                    this.CustomFieldsList = ConvertToDictionary(this.tempPersistCF);
                // These flags describe runtime state and are reset on every load instead of being
                // read from the stream.
                PersistenceFailed = false;
                FolderDocumentLoadFailed = false;
                BackupPersistencePath = string.Empty;

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving Distribution.", ex);
            }
        }        

        /// <summary>
        /// Returns null when there are no entries. Otherwise it builds one tuple per entry, in
        /// dictionary enumeration order: the conflicting value and a message of the localized
        /// prefix followed by the sorted page numbers.
        /// </summary>
        public Tuple<string, string>[] GetConflictedIdentifiers()
        {
            Tuple<string, string>[] conflictedIdentifiers = null;
            if (ConflictEntries != null && ConflictEntries.Count > 0)
            {
                conflictedIdentifiers = new Tuple<string, string>[ConflictEntries.Count];
                int count = 0;
                foreach (var item in ConflictEntries)
                {
                    string conflictValue = item.Key;
                    string message = ILResources.GetString("FS_PageNumerSuffix");

                    if (item.Value != null && item.Value.Count > 0)
                    {
                        // Sorting mutates the list stored in ConflictEntries. For example, pages
                        // 7, 3, 5 become 3, 5, 7 and produce the prefix followed by "3,5,7".
                        item.Value.Sort();
                        foreach (int page in item.Value)
                        {
                            message += "" + page + ",";
                        }
                        // Drops the trailing comma left by the loop. An entry with a null or empty
                        // page list keeps only the prefix.
                        if (!string.IsNullOrEmpty(message) && message.EndsWith(","))
                        {
                            message = message.Remove(message.Length - 1);
                        }
                    }
                    conflictedIdentifiers[count] = new Tuple<string, string>(conflictValue, message);
                    count++;
                }
            }

            return conflictedIdentifiers;
        }


        /// <summary>
        /// Returns null, not an empty array, for a null or empty dictionary; pairs are emitted in
        /// dictionary enumeration order.
        /// </summary>
        public cfType[] ConvertDictionaryToArray(Dictionary<string, string> dictionary)
        {
            List<cfType> cfArray = null;
            if (dictionary != null && dictionary.Count > 0)
            {
                cfArray = new List<cfType>();
                foreach (KeyValuePair<string, string> pair in dictionary)
                {
                    cfArray.Add(new cfType(pair.Key, pair.Value));
                }
                return cfArray.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null or empty array. Dictionary.Add throws ArgumentException on a
        /// repeated cfId and ArgumentNullException on a null one.
        /// </summary>
        public Dictionary<string, string> ConvertToDictionary(cfType[] tempPersistCF)
        {
            Dictionary<string, string> dictionary = null;
            if (tempPersistCF != null && tempPersistCF.Length > 0)
            {
                dictionary = new Dictionary<string, string>();
                for (int i = 0; i < tempPersistCF.Length; i++)
                {
                    dictionary.Add(tempPersistCF[i].cfId, tempPersistCF[i].cfValue);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Writes every key that the serialization constructor reads. Any failure is passed to
        /// ILCException.HandleException and rethrown as SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("jobException", jobException);
                info.AddValue("IsLoaded", this.IsLoaded);
                info.AddValue("CurrentJob", this.CurrentJob);
                info.AddValue("Name", this.Name);
                info.AddValue("BatchID", this.BatchID);
                info.AddValue("DistributionType", this.DistributionType);
                info.AddValue("TemplateFileSource", this.TemplateFileSource);
                info.AddValue("DataFileSource", this.DataFileSource);
                info.AddValue("DistributionSettings", this.DistributionSettings);
                info.AddValue("DistributionItems", this.DistributionItems);
                info.AddValue("Stage", this.Stage);
                // The getter's value is written here, which comes from DistributionSettings and is
                // empty when the settings are null, not the backing field.
                info.AddValue("WorkspaceId", this.WorkspaceId);
                info.AddValue("IsFlupEnabled", this.IsFlupEnabled);
                info.AddValue("WorkspaceName", this.WorkspaceName);
                info.AddValue("IsValid", this.IsValid);
                info.AddValue("Status", this.Status);
                info.AddValue("CreateDateTime", this.CreateDateTime);
                info.AddValue("LastLoginDateTime", this.LastLoginDateTime);
                info.AddValue("LastUpdateDateTime", this.LastUpdateDateTime);
                info.AddValue("LastProcessingDateTime", this.LastProcessingDateTime);
                info.AddValue("IsAnyError", this.IsAnyError);
                info.AddValue("Size", this.Size);
                info.AddValue("HasAnyUpload", this.HasAnyUpload);
                info.AddValue("CustomFieldsList", this.CustomFieldsList);
                // Refreshes the tempPersistCF field from the current dictionary just before
                // writing it, so both persisted forms carry the same pairs; the array is null when
                // the dictionary is null or empty.
                tempPersistCF = this.ConvertDictionaryToArray(CustomFieldsList);
                info.AddValue("tempPersistCF", this.tempPersistCF);

                info.AddValue("ReplaceExistingDocuments", this.ReplaceExistingDocuments);
                info.AddValue("Id", base.Id);
                info.AddValue("IsUnfreezed", this.IsUnfreezed);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error saving Distribution", e);
            }
        }

        /// <summary>
        /// Object visual name
        /// </summary>
        /// <returns>string</returns>
        public override string getDisplayName()
        {
            return this.name;
        }

        /// <summary>
        /// Reading and writing use different storage: the getter returns the settings' WorkspaceID,
        /// or empty when settings are null, while the setter writes workspaceId. For example,
        /// setting "A" while the settings hold "B" still reads back "B".
        /// </summary>
        public string WorkspaceId
        {
            get
            {
                if (this.DistributionSettings != null)
                {
                    return this.DistributionSettings.WorkspaceID;
                }
                return string.Empty;
            }
            set { this.workspaceId = value; }
        }

        public string WorkspaceName
        {
            get { return this.workspaceName; }
            set { this.workspaceName = value; }
        }

        /// <summary>
        /// Exposes the data file through the interface as a read-only IDataSource.
        /// </summary>
        IDataSource IDistribution.DataFileSource
        {
            get { return this.dataFileSource; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Builds the job for this distribution and stage, then calls online, register and Process
        /// in that order before returning it. Registration uses the workspace id carried by this
        /// object's Id, not the WorkspaceId property.
        /// </summary>
        public IJob UpdateStage(DistributionStage distributionStage)
        {
            UpdateStageJob updateStageJob = new UpdateStageJob{ActiveDistribution = this, DistributionStage = distributionStage};
            updateStageJob.online();
            updateStageJob.register(this.Id.WorkspaceId);
            updateStageJob.Process();
            return updateStageJob;
        }

        /// <summary>
        /// createProxy
        /// </summary>
        /// <returns></returns>
        protected override AbstractProxy createProxy()
        {
            // Copies a subset of the state into a proxy keyed by this object's Id. WorkspaceId
            // goes through the getter, so the proxy receives the settings' workspace id.
            DistributionProxy proxy = new DistributionProxy(base.Id);
            proxy.DistributionType = distributionType;
            proxy.Name = Name;
            proxy.Stage = Stage;
            proxy.BatchID = BatchID;
            proxy.CreateDateTime = createDateTime;
            proxy.IsAnyError = isAnyError;
            proxy.HasAnyUpload = HasAnyUpload;
            proxy.LastProcessingDateTime = lastProcessingDateTime;
            proxy.LastUpdateDateTime = lastUpdateDateTime;
            proxy.Size = size;
            proxy.Status = Status;
            proxy.WorkspaceId = WorkspaceId;
            proxy.Stage = Stage;
            proxy.IsValid = isValid;
            proxy.IsUnfreezed = IsUnfreezed;
            proxy.IsFlupEnabled = IsFlupEnabled;
            return proxy;
        }

        // Only for fileSplit sharedPosting Rename
        public WSBResponse RenameSharedPosting(string newName)
        {
            // Same validation and save as Rename, but the user's list is not requested, the name
            // cache is not updated and the distribution is not removed from the user's list.
            WSBResponse wsbResponse = new WSBResponse();
            FileSplitCommunicator commObj = new FileSplitCommunicator();
            wsbResponse = commObj.IsValidDistributionName(this.name, newName);
            if (wsbResponse.MainResponse == Response.Success)
            {
                this.Name = newName;
                this.SaveAsDraft(false);
                wsbResponse.MainResponse = Response.Success;
                return wsbResponse;
            }
            return wsbResponse;
        }

        /// <summary>
        /// IsFlupEnabled
        /// </summary>
        public bool IsFlupEnabled
        {
            // Stored separately from DistributionSettings.IsFLUPEnabled, which is the flag the
            // row-limit validation reads.
            get
            {
                return isFlupEnabled;
            }
            set
            {
                isFlupEnabled = value;
            }
        }
    }
}
