using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable]
    public class DistributionProxy : FileSplitProxy, IDistribution
    {
        private string name;
        private string size;
        private string workspaceId;
        private string workspaceName;
        private string uniqueExcelField;
        private ITemplateFile templateFileSource;
        private IDataSource dataFileSource;
        private IDistributionSetting distributionSettings;
        private IDistributionItem[] distributionItems;
        private DistributionStage stage;
        private Boolean isAnyError;
        private Boolean hasAnyUpload;
        private Boolean isValid;
        private DateTime? lastProcessingDateTime;
        private DateTime? lastUpdateDateTime;
        private DateTime? createDateTime;
        private DateTime? lastLoginDateTime;
        private DistributionStatus status;
        private DistributionType distributionType;
        private bool isFlupEnabled;

        public DistributionProxy(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Assigning the current value returns early; because the setter does nothing else, the
        /// outcome is the same as a plain store.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name == value)
                {
                    return;
                }
                name = value;
            }
        }

        /// <summary>
        /// Auto-property with no remote counterpart: the value exists only in this proxy instance.
        /// </summary>
        public string BatchID { get; set; }

        /// <summary>
        /// Each read sends a fresh GetDataSourceAction, so every access costs a round trip. Keep
        /// the result in a local variable if it is used several times.
        /// </summary>
        public IDataSource DataFileSource
        {
            get
            {
                GetDataSourceAction action = new GetDataSourceAction(Id);
                return (IDataSource)send(action);
            }

            set
            {
                this.dataFileSource = value;
            }
        }

        /// <summary>
        /// Like DataFileSource, every read queries the remote side. The direct cast throws
        /// InvalidCastException if the reply is not an IDistributionSetting, while a null reply
        /// passes through as null.
        /// </summary>
        public IDistributionSetting DistributionSettings
        {
            get
            {
                GetDistributionSettingsAction action = new GetDistributionSettingsAction(Id);
                return (IDistributionSetting)send(action);
            }

            set
            {
                this.distributionSettings = value;
            }
        }

        /// <summary>
        /// Unboxing with (Boolean) throws NullReferenceException if send returns null, and
        /// InvalidCastException for anything but a boxed bool. The same holds for every Boolean- or
        /// bool-returning call in this class.
        /// </summary>
        public Boolean IsDistributionExisting
        {
            get
            {
                IsDistributionExistingAction action = new IsDistributionExistingAction(Id);
                return (Boolean)send(action);
            }
        }

        public Boolean IsDistributionCreated
        {
            get
            {
                IsDistributionCreatedAction action = new IsDistributionCreatedAction(Id);
                return (Boolean)send(action);
            }
        }

        public Boolean IsDistributionModified
        {
            get
            {
                IsDistributionModifiedAction action = new IsDistributionModifiedAction(Id);
                return (Boolean)send(action);
            }
        }

        public bool IsFlupEnabled
        {
            get
            {
                return this.isFlupEnabled;
            }

            set
            {
                this.isFlupEnabled = value;
            }
        }

        /// <summary>
        /// The question is carried by an IsDistributionInProgressAction with CheckAction set, so
        /// the remote side decides for the requested action. The answer is unboxed like the other
        /// Boolean calls.
        /// </summary>
        public Boolean IsActionAvailable(AvailableActions checkAction)
        {
            var action = new IsDistributionInProgressAction(Id);
            action.CheckAction = checkAction;

            return (Boolean)send(action);
        }

        /// <summary>
        /// Virtual, like Rename and the Update methods below, so a subclass may override it.
        /// </summary>
        public virtual WSBResponse RenameSharedPosting(string newName)
        {
            var action = new DistributionActionRenameSharedPosting(Id);
            action.Newname = newName;

            return (WSBResponse)send(action);
        }
        

        /// <summary>
        /// Same equal-value early return as Name.
        /// </summary>
        public DistributionStage Stage
        {
            get 
            {
                return stage;
            }
            set
            {
                if (stage == value)
                {
                    return;
                }
                stage = value;
            }
        }

        /// <summary>
        /// Only the remote name changes. The local Name field is left as it was, so code displaying
        /// Name has to reassign it after a successful response.
        /// </summary>
        public virtual WSBResponse Rename(string newName)
        {
            var action = new DistributionActionRename(Id);
            action.NewName = newName;

            return (WSBResponse)send(action);
        }

        public StageProgress GetStageProgress()
        {
            var action = new DistributionActionGetStageProgress(Id);
            return (StageProgress)send(action);
        }

        /// <summary>
        /// The Int64 line number is passed through with no range check in this method; the same
        /// applies to UpdateImportLastLine.
        /// </summary>
        public virtual WSBResponse UpdateColumnHeaderLineNo(Int64 columnHeaderLineNo)
        {
            var action = new UpdateColumnHeaderLineNoAction(Id);
            action.ColumnHeaderLineNo = columnHeaderLineNo;

            return (WSBResponse)send(action);
        }

        public virtual WSBResponse UpdateImportLastLine(Int64 importLastLine)
        {
            var action = new UpdateImportLastLineAction(Id);
            action.ImportLastLine = importLastLine;

            return (WSBResponse)send(action);
        }

        public virtual WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            var action = new UpdateSelectedSheetAction(Id);
            action.SelectedSheet = selectedSheet;

            return (WSBResponse)send(action);
        }


        public DistributionType DistributionType
        {
            get { return distributionType; }
            set { distributionType = value; }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// Returns an IJob rather than a WSBResponse. The local Stage field is not set, so Stage
        /// shows the new stage only once some caller assigns it.
        /// </summary>
        public IJob UpdateStage(DistributionStage distributionStage)
        {
            var action = new UpdateStageAction(Id) { DistributionStage = distributionStage };

            return (IJob)send(action);
        }

        public WSBResponse DiscardCurrentStageChanges()
        {
            var action = new DiscardCurrentStageChangesAction(Id);

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// canIgnorePartialSave defaults to false, so a plain SaveAsDraft() call sends
        /// CanIgnorePartialSave = false.
        /// </summary>
        public WSBResponse SaveAsDraft(bool canIgnorePartialSave = false)
        {
            var action = new SaveAsDraftAction(Id) { CanIgnorePartialSave = canIgnorePartialSave };

            return (WSBResponse)send(action);
        }

        public String UniqueExcelField
        {
            get
            {
                return uniqueExcelField;
            }
            set
            {
                uniqueExcelField = value;
            }
        }

        /// <summary>
        /// The argument goes into the action's UniqueExcelField; the local uniqueExcelField field
        /// is not changed.
        /// </summary>
        public WSBResponse UpdateUniqueExcelField(String uniqueExcelFiedl)
        {
            var action = new UpdateUniqueExcelFieldAction(Id);
            action.UniqueExcelField = uniqueExcelFiedl;

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Converts with 'as', so a reply that is not an IDistributionItem[] comes back as null
        /// instead of throwing, and callers check for null.
        /// </summary>
        public IDistributionItem[] GetDistributionItems()
        {
            var action = new GetDistributionItemsAction(Id);

            return send(action) as IDistributionItem[];
        }

        /// <summary>
        /// Sends a different action type from GetDistributionItems but converts the reply the same
        /// way, yielding null for any other reply type.
        /// </summary>
        public IDistributionItem[] RetrieveDistributionItems()
        {
            var action = new RetrieveDistributionItemsAction(Id);

            return send(action) as IDistributionItem[];
        }

        public WSBResponse DoMailMerge()
        {
            var action = new DoMailMergeAction(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The list reference is attached to the action as given; a null or empty list is not
        /// rejected here.
        /// </summary>
        public WSBResponse DeleteDistributionItem(System.Collections.Generic.List<IDistributionItem> distributionItem)
        {
            var action = new DeleteDistributionItemAction(Id);
            action.DistributionItem = distributionItem;

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// targetFolder is sent as SaveFolderPath with no check in this method.
        /// </summary>
        public WSBResponse SaveDocuments(string targetFolder)
        {
            var action = new SaveDocumentsAction(Id);
            action.SaveFolderPath = targetFolder;

            return (WSBResponse)send(action);
        }

        public String WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }

        public DistributionStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public DateTime? CreateDateTime
        {
            get
            {
                return createDateTime;
            }
            set
            {
                createDateTime = value;
            }
        }

        public DateTime? LastUpdateDateTime
        {
            get
            {
                return lastUpdateDateTime;
            }
            set
            {
                lastUpdateDateTime = value;
            }
        }

        public DateTime? LastProcessingDateTime
        {
            get
            {
                return lastProcessingDateTime;
            }
            set
            {
                lastProcessingDateTime = value;
            }
        }

        public DateTime? LastLoginDateTime
        {
            get { return lastLoginDateTime; }
            set { lastLoginDateTime = value; }
        }

        public Boolean IsAnyError
        {
            get
            {
                return isAnyError;
            }
            set
            {
                isAnyError = value;
            }
        }

        /// <summary>
        /// Plain local flag with no remote call. IsUnfreezedCheck is the member that reads and
        /// writes the remote state.
        /// </summary>
        public Boolean IsUnfreezed { get; set; }

        /// <summary>
        /// One action type serves both directions. With IsSet false, the getter asks for the
        /// current value and unboxes the reply. With IsSet true, the setter carries the new value
        /// in IsUnfreezed and discards the reply.
        /// </summary>
        public Boolean IsUnfreezedCheck
        {
            get
            {
                var action = new DistributionActionSetIsUnfreezed(Id);
                action.IsSet = false;

                return (Boolean)send(action);
            }
            set
            {
                var action = new DistributionActionSetIsUnfreezed(Id);
                action.IsSet = true;
                action.IsUnfreezed = value;

                send(action);
            }
        }

        public String Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public Boolean PreCallCheck()
        {
            var action = new DistributionActionPreCallCheck(Id);

            return (Boolean)send(action);
        }

        /// <summary>
        /// Execute, LoadDistributionJob, RollBack, DocumentAlertStatusReport, AlertActivation and
        /// PermissionActivation all cast the reply directly to IJob, so a null reply stays null.
        /// </summary>
        public IJob Execute()
        {
            var action = new ExecuteDistributionAction(Id);

            return (IJob)send(action);
        }

        public IJob LoadDistributionJob()
        {
            var action = new LoadDistributionAction(Id);

            return (IJob)send(action);
        }

        /// <summary>
        /// The reply of send is discarded, so the caller gets no result value.
        /// MergePersistedCFsWithExchangeCFs and PopulateCustomFieldDictionary behave the same way.
        /// </summary>
        public void SetTempDetails()
        {
            var action = new SetTempDetailsAction(Id);

            send(action);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the reply is a different array type; a
        /// null reply stays null.
        /// </summary>
        public Tuple<String, String>[] GetConflictedIdentifiers()
        {
            var action = new DistributionActionGetConflictedEntries(Id);
            return (Tuple<String, String>[])send(action);
        }

        public IJob RollBack()
        {
            var action = new RollbackDistributionAction(Id);

            return (IJob)send(action);
        }

        public IJob DocumentAlertStatusReport()
        {
            DocumentAlertStatusReportAction action = new DocumentAlertStatusReportAction(Id);

            return (IJob)send(action);
        }

        public IJob AlertActivation()
        {
            UserActionAlertActivation action = new UserActionAlertActivation(Id);

            return (IJob)send(action);
        }
        /// <summary>
        /// Sends DistributionActionGetValueSet, a different action type from the
        /// GetDistributionSettingsAction used by the DistributionSettings getter.
        /// </summary>
        public IDistributionSetting GetDistributionSettings()
        {
            DistributionActionGetValueSet action = new DistributionActionGetValueSet(Id);
            return (IDistributionSetting)send(action);
        }

        public void MergePersistedCFsWithExchangeCFs()
        {
            DistributionActionMergePersistedCFsWithExchangeCFs action = new DistributionActionMergePersistedCFsWithExchangeCFs(Id);
            send(action);
        }

        public void PopulateCustomFieldDictionary()
        {
            PopulateCustomFieldDictionaryAction action = new PopulateCustomFieldDictionaryAction(Id);
            send(action);
        }

        public ITemplateFile GetTemplateFileSource()
        {
            GetTemplateSourceAction action = new GetTemplateSourceAction(Id);

            return (ITemplateFile)send(action);
        }

        public Boolean HasAnyUpload
        {
            get
            {
                return hasAnyUpload;
            }
            set
            {
                hasAnyUpload = value;
            }
        }

        /// <summary>
        /// settingName is sent as the action's SettingName, unchecked here.
        /// </summary>
        public WSBResponse SetValueSet(String settingName)
        {
            var action = new SetValueSetIDistributionAction(Id);
            action.SettingName = settingName;

            return (WSBResponse)send(action);
        }

        public Boolean HasContentChanged()
        {
            var action = new DistributionActionHasContentChanged(Id);

            return (Boolean)send(action);
        }

        /// <summary>
        /// Returns the IDistribution the remote side hands back; this proxy keeps its original Id.
        /// </summary>
        public IDistribution SaveAsNew()
        {
            var action = new SaveAsNewDistributionAction(Id);

            return (IDistribution)send(action);
        }

        public Boolean IsReplaceOptionAvailable()
        {
            var action = new DistributionActionIsReplaceOptionAvailable(Id);

            return (Boolean)send(action);
        }

        /// <summary>
        /// Same read/write pattern as IsUnfreezedCheck: IsSet false reads and unboxes, while IsSet
        /// true sends ReplaceDocuments and discards the reply. Nothing is cached, so each get is a
        /// round trip.
        /// </summary>
        public Boolean ReplaceExistingDocuments
        {
            get
            {
                var action = new DistributionActionReplaceDocuments(Id);

                action.IsSet = false;

                return (Boolean)send(action);
            }
            set
            {
                var action = new DistributionActionReplaceDocuments(Id);

                action.IsSet = true;

                action.ReplaceDocuments = value;

                send(action);
            }
        }

        public IJob PermissionActivation()
        {
            var action = new DistributionActionPermissionActivation(Id);

            return (IJob)send(action);
        }

        public WSBResponse ResumePostingExecution()
        {
            ResumePostingExecutionAction action = new ResumePostingExecutionAction(Id);

            return (WSBResponse)send(action);
        }

        public virtual WSBResponse ValidateFileSplitTotalRowsLimit()
        {
            ValidateExchangeLimitsPostingSettingAction action = new ValidateExchangeLimitsPostingSettingAction(Id);

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// A null item throws NullReferenceException before anything is sent; this proxy's Id plays
        /// no part.
        /// </summary>
        public WSBResponse EditDistributionItem(IDistributionItem distributionItem)
        {
            // The item is its own remote object, so its edits are saved through it.
            return distributionItem.SaveChanges();
        }

        /// <summary>
        /// Same delegation as EditDistributionItem, calling the item's own DiscardChanges.
        /// </summary>
        public WSBResponse DiscardDistributionItemChanges(IDistributionItem distributionItem)
        {
            return distributionItem.DiscardChanges();
        }

        public bool CanSaveDistribution()
        {
            var action = new DistributionActionCanSaveDistribution(Id);
            return (bool)send(action);
        }

        public bool IsPersistenceFailed()
        {
            var action = new DistributionActionIsPersistenceFailed(Id);
            return (bool)send(action);
        }

        /// <summary>
        /// Converts with 'as', so a non-string reply yields null rather than an exception.
        /// </summary>
        public string GetBackupPersistencePath()
        {
            var action = new DistributionActionBackupPersistencePath(Id);
            return send(action) as string;
        }
    }
}
