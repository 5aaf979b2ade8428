/*
 * Presents a workspace through the IWorkspace interface by turning most calls into action objects:
 * each method creates an action constructed with the inherited Id, copies its arguments onto the
 * action's properties, hands it to the inherited send, and casts the returned object to its
 * declared result type. Several properties instead hold plain local fields that are read and
 * written with no send, so their values live only in this instance. Three folder-listing methods
 * share one cached folder array, which RemoveWorkspaceFromCache, a successful UpdateWorkspace and
 * the TopLevelFolders setter clear, while the download folder list keeps a separate cache. Several
 * copy, paste, move and create methods check for null, and in some cases empty, input first and
 * answer INVALID_PARAMS without sending anything.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.CustomFields;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.LinkRemapping;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Because the class is marked Serializable, every instance field without a NonSerialized mark
    /// belongs to its serialized form, including the cached folder arrays and the locally held
    /// flags and strings such as Host, WorkSpaceID and CusipId.
    /// </summary>
    [Serializable]
    public class WorkspaceProxy : AbstractProxy, IWorkspace 
    {
        /// <summary>
        /// Local value only: LastUpdatedDate reads and writes this field with no send, so it is
        /// null until a caller assigns a date and keeps whatever was last assigned.
        /// </summary>
        private DateTime? lastUpdatedDate;

        public DateTime? LastUpdatedDate
        {
            get { return lastUpdatedDate; }
            set { lastUpdatedDate = value; }
        }

        /// <summary>
        /// Starts as null and changes only through the WorkSpaceID setter; no request is made when
        /// it is read or written.
        /// </summary>
        private string workSpaceID = null;
        public string WorkSpaceID
        {
            get { return workSpaceID; }
            set { workSpaceID = value; }
        }

        /// <summary>
        /// Unlike the local properties around it, both accessors make a round trip. The getter
        /// reads the reply with 'as string', so a null or non-string reply becomes null instead of
        /// throwing; the setter copies the value onto a separate set action and drops whatever send
        /// returns.
        /// </summary>
        public string AvId
        {
            get
            {
                WorkspaceActionGetAvID GetAvID = new WorkspaceActionGetAvID(Id);
                return (send(GetAvID) as string);
            }
            set
            {
                WorkspaceActionSetAvID SetAvID = new WorkspaceActionSetAvID(Id);
                SetAvID.AvId = value;
                send(SetAvID);
            }
        }

        /// <summary>
        /// Same round-trip pattern as AvId. Nothing is cached, so two reads in a row issue two
        /// sends and can return different values if the stored currency changes between them.
        /// </summary>
        public string DealCurrency
        {
            get
            {
                WorkspaceActionGetDealCurrency GetDealCurrency = new WorkspaceActionGetDealCurrency(Id);
                return (send(GetDealCurrency) as string);
            }
            set
            {
                WorkspaceActionSetDealCurrency SetDealCurrency = new WorkspaceActionSetDealCurrency(Id);
                SetDealCurrency.DealCurrency = value;
                send(SetDealCurrency);
            }
        }

        /// <summary>
        /// Perform validations before going to publish
        /// </summary>
        /// <returns></returns>
        public bool PreCallCheck()
        {
            // The (Boolean) cast unboxes the reply, so a null reply throws NullReferenceException
            // and a reply of another type throws InvalidCastException; neither is turned into
            // false. The same holds for every method in this class that unboxes a bool, long or
            // other value type.
            WorkspaceActionPreCallCheck PreCallCheck = new WorkspaceActionPreCallCheck(Id);
            return (Boolean)send(PreCallCheck);
        }

        /// <summary>
        /// Checks multifactor authentication enabled or not
        /// </summary>
        /// <returns></returns>
        public bool GetMultiFactorEntry()
        {
            // Only the on/off flag comes back here; the mode of authentication itself is fetched
            // by GetMultiFactorAuthenticationMode further down.
            WorkspaceActionGetMultiFactorEntry getMultiFactorEntryAction = new WorkspaceActionGetMultiFactorEntry(Id);
            return (Boolean)send(getMultiFactorEntryAction);
        }

        /// <summary>
        /// Check for 2 factor authentication was validated for the client(s) trying to download document(s) in the workspace.
        /// This flag updates in the 'GetWorkspaceEntryState' module, which gets called when 'CanSave' enables or clicked explicitly.
        /// </summary>
        /// <returns></returns>
        public bool IsExchange2FAValidated()
        {
            // This proxy never sets the flag itself; every call asks again through send and
            // unboxes the bool, so a stale value is never held here.
            WorkspaceActionIs2FAValidated is2FAValidated = new WorkspaceActionIs2FAValidated(Id);
            return (Boolean)send(is2FAValidated);
        }

        /// <summary>
        /// Gets the clone source workspace id
        /// </summary>
        /// <returns></returns>
        public string getSourceWorkSpaceID()
        {
            // Uses 'as string', so a workspace with no clone source, or any reply that is not a
            // string, yields null rather than an exception.
            WorkspaceActionGetSourceWorkspaceId sourceWorkspaceIDAction = new WorkspaceActionGetSourceWorkspaceId(Id);
            return send(sourceWorkspaceIDAction) as string;
        }


        /// <summary>
        /// Plain local flag, false by default, exchanged without any send.
        /// </summary>
        private bool disableForWork;
        public bool DisableForWork
        {
            get { return disableForWork; }
            set { disableForWork = value; }
        }

        /// <summary>
        /// The setter stores into this field, while the getter below ignores the field and asks
        /// through send on every read, so assigning HasAnyChangesToBeUploaded does not change what
        /// the next read returns.
        /// </summary>
        private bool hasAnyChangesToBeUploaded = false;
        public bool HasAnyChangesToBeUploaded
        {
            get
            {
                WorkspaceActionHasAnyChangesToBeUploaded hasAnyChangesToBeUploaded = new WorkspaceActionHasAnyChangesToBeUploaded(Id);
                return (bool)send(hasAnyChangesToBeUploaded);
            }
            set
            {
                this.hasAnyChangesToBeUploaded = value;
            }
        }

        private bool isExchangeCloned;

        /// <summary>
        /// Read-only and uncached: each read sends a new action and unboxes the bool, so reading it
        /// inside a loop costs one send per iteration.
        /// </summary>
        public bool IsContainChanged
        {
            get
            {
                WorkspaceActionIsContainChanged isChanged = new WorkspaceActionIsContainChanged(Id);
                return (bool)send(isChanged);
            }
        }

        /// <summary>
        /// Another uncached read-only flag; each access builds a new action from Id and unboxes the
        /// reply.
        /// </summary>
        public bool HasSortedForEffectiveDate
        {
            get
            {
                WorkspaceActionHasSortedForEffectiveDate hasSorted = new WorkspaceActionHasSortedForEffectiveDate(Id);
                return (bool)send(hasSorted);
            }
        }

        /// <summary>
        /// Read-only, fetched on every access; there is no setter, so the value can only change on
        /// the other side of send.
        /// </summary>
        public bool BuyerGroupEnabled
        {
            get
            {
                WorkspaceActionBuyerGroupEnabled buyerEnabled = new WorkspaceActionBuyerGroupEnabled(Id);
                return (bool)send(buyerEnabled);
            }
        }

        /// <summary>
        /// Fetched on each read and unboxed as a bool; a null reply throws rather than counting as
        /// false.
        /// </summary>
        public bool HasAllParticipantPermissionDisabled
        {
            get
            {
                WorkspaceActionHasAllParticipantPermissionDisabled groupNoForAllParticipant = new WorkspaceActionHasAllParticipantPermissionDisabled(Id);
                return (bool)send(groupNoForAllParticipant);
            }
        }

        /// <summary>
        /// Same uncached pattern as BuyerGroupEnabled, with its own action type.
        /// </summary>
        public bool CollaborationGroupEnabled
        {
            get
            {
                WorkspaceActionCollaborationGroupEnabled collaborationEnabled = new WorkspaceActionCollaborationGroupEnabled(Id);
                return (bool)send(collaborationEnabled);
            }
        }

        /// <summary>
        /// Local string, null until assigned; Host is not placed on any action in this class.
        /// </summary>
        private string host;
        public string Host
        {
            get { return host; }
            set { this.host = value; }
        }

        /// <summary>
        /// Every read issues a send; callers that check the DRM flag repeatedly may want to keep
        /// the result in a local variable.
        /// </summary>
        public bool IsDRMEnabled
        {
            get
            {
                WorkspaceActionIsDRMEnabled drmEnabled = new WorkspaceActionIsDRMEnabled(Id);
                return (bool)send(drmEnabled);
            }
        }


        /// <summary>
        /// Drops the shared folder cache after send returns, whatever the Response says, so the
        /// next getTopLevelFolders, GetOnlyFolders or GetTopLevelFoldersForTimeBound call fetches
        /// again. topLevelFoldersForDownload is not cleared here.
        /// </summary>
        public Response RemoveWorkspaceFromCache()
        {
            WorkspaceActionRemoveWorkspaceFromCache removeFromCache = new WorkspaceActionRemoveWorkspaceFromCache(Id);
            Response result = (Response)send(removeFromCache);
            // The reset comes after the send, so if send throws the line is never reached and the
            // previously cached folders stay in place.
            topLevelFolders = null;
            return result;
        }

        /// <summary>
        /// Sends the local retrieval action and returns its Response; the folder caches are left as
        /// they are, so folders fetched earlier are still returned until one of the clearing
        /// members runs.
        /// </summary>
        public Response RetrieveWorkspaceFromLocally()
        {
            WorkspaceActionRetrieveWorkspace retrieveLocal = new WorkspaceActionRetrieveWorkspace(Id);
            return (Response)send(retrieveLocal);
        }

        /// <summary>
        /// Same shape as the local retrieval but with its own action type; the folder caches are
        /// not touched here either.
        /// </summary>
        public Response RetrieveWorkspaceFromServer()
        {
            WorkspaceActionRetrieveWorkspaceFromServer retrieveFromServer = new WorkspaceActionRetrieveWorkspaceFromServer(Id);
            return (Response)send(retrieveFromServer);
        }

        /// <summary>
        /// Download variant of the server retrieval; an overload further down adds a retrieval date
        /// and uses a different action type.
        /// </summary>
        public Response RetrieveWorkspaceFromServerForDownload()
        {
            WorkspaceActionRetrieveWorkspaceForDownload retrieveFromServer = new WorkspaceActionRetrieveWorkspaceForDownload(Id);
            return (Response)send(retrieveFromServer);
        }

        /// <summary>
        /// The answer comes back as a Response rather than a bool, so callers compare it against
        /// Response members instead of testing it directly.
        /// </summary>
        public Response IsWorkspaceAvailableLocally()
        {
            WorkspaceActionIsAvailableLocally isAvailable = new WorkspaceActionIsAvailableLocally(Id);
            return (Response)send(isAvailable);
        }

        /// <summary>
        /// Both arguments are copied onto the action as given; no check is made here, so a null or
        /// empty filePath reaches send unchanged.
        /// </summary>
        public Response SaveWorkspaceToLocally(string filePath, bool setParamPath)
        {
            WorkspaceActionSaveWorkspace save = new WorkspaceActionSaveWorkspace(Id);
            save.FilePath = filePath;
            save.ParamLocalStoragePath = setParamPath;
            return (Response)send(save);
        }

        /// <summary>
        /// The flag is forwarded and the unboxed bool reply returned; no local record of the frozen
        /// state is kept, so isFreezeIndex has to ask again.
        /// </summary>
        public bool FreezeIndex(bool freezeIndex)
        {
            WorkspaceActionFreezeIndex freezeIndexAction = new WorkspaceActionFreezeIndex(Id);
            freezeIndexAction.FreezeIndex = freezeIndex;
            return (Boolean)send(freezeIndexAction);
        }

        /// <summary>
        /// Forwards the rollback flag and returns the reply as a Response; nothing here depends on
        /// a prior FreezeIndex call.
        /// </summary>
        public Response SetFreezeIndexRollbackRequired(bool isRollBackRequired)
        {
            WorkspaceActionSetFreezeIndexRollbackRequired setRollBackRequired = new WorkspaceActionSetFreezeIndexRollbackRequired(Id);
            setRollBackRequired.IsRollBackRequired = isRollBackRequired;
            return (Response)send(setRollBackRequired);
        }

        /// <summary>
        /// Despite its boolean-style name, the reply is cast to Response, so callers must compare
        /// it against Response members.
        /// </summary>
        public Response isFreezeIndex()
        {
            WorkspaceActionIsFreezeIndex freezeIndexAction = new WorkspaceActionIsFreezeIndex(Id);
            return (Response)send(freezeIndexAction);
        }

        /// <summary>
        /// The reply of send is discarded, so a failure shows only if send throws.
        /// </summary>
        public void ResetWorkSpaceSettingLoad()
        {
            WorkspaceActionResetWorkSpaceSettingLoad resetWorkSpaceSetting = new WorkspaceActionResetWorkSpaceSettingLoad(Id);
            send(resetWorkSpaceSetting);
        }

        /// <summary>
        /// Returns the reply cast to WSBResponse; PreprocessingEnable below changes the setting and
        /// Preprocessing runs the step.
        /// </summary>
        public WSBResponse IsPreprocessingEnable()
        {
            WorkspaceActionIsPreProcessingEnable preprocessing = new WorkspaceActionIsPreProcessingEnable(Id);
            return (WSBResponse)(send(preprocessing));
        }

        /// <summary>
        /// The new setting travels on the action's PreProcessingEnable property; the reply is cast
        /// directly, so a null reply stays null and a reply of another type throws.
        /// </summary>
        public WSBResponse PreprocessingEnable(bool preProcessingEnable)
        {
            WorkspaceActionPreProcessingEnable preprocessing = new WorkspaceActionPreProcessingEnable(Id);
            preprocessing.PreProcessingEnable = preProcessingEnable;
            return (WSBResponse)(send(preprocessing));
        }

        /// <summary>
        /// The LocalInfo object is handed to the action by reference; this method does not inspect
        /// or check it.
        /// </summary>
        public WSBResponse Preprocessing(LocalInfo localInfo)
        {
            WorkspaceActionPreProcessing preprocessing = new WorkspaceActionPreProcessing(Id);
            preprocessing.LocalInfo = localInfo;
            return (WSBResponse)(send(preprocessing));
        }

        /// <summary>
        /// Local flag only, false by default; ArcEnabled reads and writes it without any send.
        /// </summary>
        private bool arcEnabled;
        public bool ArcEnabled
        {
            get { return arcEnabled; }
            set { arcEnabled = value; }
        }

        /// <summary>
        /// Gets Phase Name
        /// </summary>
        public string PhaseName
        {
            // The direct (string) cast lets a null reply through as null, but a non-string reply
            // throws InvalidCastException, unlike the 'as string' reads used by AvId and getName.
            get
            {
                WorkspaceActionGetPhaseName phaseNameAction = new WorkspaceActionGetPhaseName(Id);
                return (string)send(phaseNameAction);
            }
        }

        /// <summary>
        /// Every action in this class is constructed from the Id passed here to the base
        /// constructor; nothing else is set, so the folder caches start null and the local flags
        /// start at their defaults.
        /// </summary>
        public WorkspaceProxy(ObjectId id) : base(id) { }

        /// <summary>
        /// Shared cache for three fetches. Whichever of getTopLevelFolders, GetOnlyFolders or
        /// GetTopLevelFoldersForTimeBound runs first fills it, and the other two then return that
        /// same array without sending their own action until the field is reset to null.
        /// </summary>
        private IFolder[] topLevelFolders;

        public IFolder[] getTopLevelFolders()
        {
            // Sends only while the field is null. Because the reply is stored with 'as IFolder[]',
            // a null or wrongly typed reply leaves the field null and the next call sends again,
            // while a non-null empty array is cached and returned from then on.
            if (topLevelFolders == null)
            {
                //send WorkspaceActonGetTopLevelFolders
                WorkspaceActionGetTopLevelFolders gtfAction = new WorkspaceActionGetTopLevelFolders(Id);
                topLevelFolders = send(gtfAction) as IFolder[];
            }
            return topLevelFolders;
        }

        #region FTS Functions

        public WSBResponse SetAssetLocation()
        {

            // No argument is needed: the action is built from Id alone and the reply is cast
            // directly to WSBResponse.
            WorkspaceActionSetAssetLocation setAssetLocationAction = new WorkspaceActionSetAssetLocation(Id);
            return (WSBResponse)send(setAssetLocationAction);
        }

        public string GetGeoMountPoint(string workspaceId)
        {
            // Two ids are involved: the action is constructed with this proxy's Id, while the
            // workspaceId argument is set separately on it, so the two can differ.
            WorkspaceActionGetGeoMountPoint assetLocationAction = new WorkspaceActionGetGeoMountPoint(Id);
            assetLocationAction.WorkspaceId = workspaceId;
            return (string)send(assetLocationAction);
        }
        #endregion


        public IFolder[] GetOnlyFolders(bool isLoadFoldersRequired = false)
        {

            // Shares topLevelFolders with getTopLevelFolders, so if that method already filled the
            // cache this one returns its array instead of sending the folders-only action.
            if (topLevelFolders == null)
            {
                WorkspaceActionGetOnlyFolders gtfAction = new WorkspaceActionGetOnlyFolders(Id);
                topLevelFolders = send(gtfAction) as IFolder[];
            }
            return topLevelFolders;
        }

        public IFolder[] GetTopLevelFoldersForTimeBound()
        {
            // Same shared cache: the time-bound action is sent only when no other fetch has filled
            // topLevelFolders first.
            if (topLevelFolders == null)
            {
                WorkspaceActionGetTopLevelFolderForTimeBound gtfAction = new WorkspaceActionGetTopLevelFolderForTimeBound(Id);
                topLevelFolders = send(gtfAction) as IFolder[];
            }
            return topLevelFolders;
        }

        /// <summary>
        /// Separate cache for the download listing, so it never overwrites or reads the shared
        /// array; RemoveWorkspaceFromCache, UpdateWorkspace and the TopLevelFolders setter leave it
        /// untouched.
        /// </summary>
        private IFolder[] topLevelFoldersForDownload;
        public IFolder[] getTopLevelFoldersForDownload()
        {
            // Lazy fetch with the same rule as the shared cache: a null or wrongly typed reply
            // leaves the field null, so the next call sends again.
            if (topLevelFoldersForDownload == null)
            {
                WorkspaceActionGetTopLevelFoldersForDownload gtfAction = new WorkspaceActionGetTopLevelFoldersForDownload(Id);
                topLevelFoldersForDownload = send(gtfAction) as IFolder[];
            }
            return topLevelFoldersForDownload;
        }



        //UAT issue -used in set workspace cloning options to update
        public IFolder[] TopLevelFolders
        {
            // Write-only: a caller can replace the shared cache or clear it with null. A non-null
            // array assigned here is what the three shared fetch methods return until it is reset.
            set
            {
                this.topLevelFolders = value;
            }
        }


        public string getName()
        {
            //send WorkspaceActonGetName
            WorkspaceActionGetName gtnAction = new WorkspaceActionGetName(Id);
            // Read with 'as string', so a null or non-string reply becomes null; the name is
            // fetched on every call and not stored.
            return send(gtnAction) as string;
        }


        public Response Delete(IBusinessObject[] obj)
        {
            //send WorkspaceActionDelete
            WorkspaceActionDelete delAction = new WorkspaceActionDelete(Id);
            // The business objects themselves go onto the action, not their ids, unlike CopyPaste
            // which converts the selection to ObjectId first. No input check is made and the
            // folder caches are not reset afterwards.
            delAction.Items = obj;
            return (Response)send(delAction);
        }

        public Response Undelete(IBusinessObject[] obj)
        {
            //send WorkspaceActonUndelete.
            WorkspaceActionUndelete undelAction = new WorkspaceActionUndelete(Id);
            // Same shape as Delete with the undelete action; the array is forwarded as given, null
            // included.
            undelAction.Items = obj;
            return (Response)send(undelAction);
        }


        public Response DocumentInternalRename(string originalPath, string renamedDocumentPath)
        {
            // Uses a document action type, constructed like the others with the workspace Id, and
            // forwards both paths exactly as supplied.
            DocumentActionInternalRename editRenameAction = new DocumentActionInternalRename(Id);
            editRenameAction.OriginalPath = originalPath;
            editRenameAction.RenamedDocumentPath = renamedDocumentPath;
            return (Response)send(editRenameAction);
        }

        public string getWorkSpaceID()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getHost()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public Response CopyPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, List<ObjectId> copiedSourceIds, ContentLocation contentLocation)
        {
            // A null or zero-length selection, or a null destination, returns INVALID_PARAMS with
            // no send. copiedSourceIds and contentLocation are not checked and are forwarded even
            // when null.
            if (selectedObjects == null || selectedObjects.Length == 0 || destinationObject == null)
                return Response.INVALID_PARAMS;
            WorkspaceActionCopyPaste copypasteAction = new WorkspaceActionCopyPaste(Id);
            // Builds an id array of the same length as the selection: for three selected objects,
            // indexes 0, 1 and 2 each take selectedObjects[i].Id. A null element throws
            // NullReferenceException here, before anything is sent.
            ObjectId[] selectedObjectIds = new ObjectId[selectedObjects.Length];
            for (int index = 0; index < selectedObjects.Length; index++)
            {
                selectedObjectIds[index] = selectedObjects[index].Id;
            }
            copypasteAction.SelectedObjects = selectedObjectIds;
            copypasteAction.CopiedSourceIds = copiedSourceIds;
            // Only the destination's Id goes onto the action, not the destination object itself.
            copypasteAction.DestinationObject = destinationObject.Id;
            copypasteAction.ContentLocation = contentLocation;
            return (Response)send(copypasteAction);
        }

        public Response CanCopy(IBusinessObject[] selectedObjects)
        {
            // Only the selection is checked here, since there is no destination; null or empty
            // returns INVALID_PARAMS without a send.
            if (selectedObjects == null || selectedObjects.Length == 0)
                return Response.INVALID_PARAMS;
            WorkspaceActionCanCopy canCopyAction = new WorkspaceActionCanCopy(Id);
            // Same conversion as CopyPaste: one ObjectId per selected object, in the original
            // order, so a null element throws before sending.
            ObjectId[] selectedObjectIds = new ObjectId[selectedObjects.Length];
            for (int index = 0; index < selectedObjects.Length; index++)
            {
                selectedObjectIds[index] = selectedObjects[index].Id;
            }
            canCopyAction.SelectedObjects = selectedObjectIds;
            return (Response)send(canCopyAction);
        }


        public Response CanPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // Same guard as CopyPaste; contentLocation is not checked and is forwarded as given.
            if (selectedObjects == null || selectedObjects.Length == 0 || destinationObject == null)
            {

                return Response.INVALID_PARAMS;
            }
            WorkspaceActionCanPaste canpasteAction = new WorkspaceActionCanPaste(Id);
            // Converts the selection to ids exactly as CopyPaste does, so a CanPaste answer and a
            // later CopyPaste on the same selection carry the same ids.
            ObjectId[] selectedObjectIds = new ObjectId[selectedObjects.Length];
            for (int index = 0; index < selectedObjects.Length; index++)
            {
                selectedObjectIds[index] = selectedObjects[index].Id;
            }

            canpasteAction.SelectedObjects = selectedObjectIds;
            canpasteAction.DestinationObject = destinationObject.Id;
            canpasteAction.ContentLocation = contentLocation;

            return (Response)send(canpasteAction);
        }


        /// <summary>
        /// UpdateWorkspace Method for Workspace Properties
        /// </summary>
        /// <returns></returns>
        public Response UpdateWorkspace()
        {
            // Unlike RemoveWorkspaceFromCache, the shared folder cache is dropped only when the
            // reply equals Response.Success; any other reply keeps the previously fetched folders,
            // and the download cache is never touched here.
            WorkspaceActionUpdateWorkspace updateWorkspaceAction = new WorkspaceActionUpdateWorkspace(Id);
            Response response = (Response)send(updateWorkspaceAction);
            if (response == Response.Success)
            {
                topLevelFolders = null;
            }
            return response;
        }

        public WSBResponse SaveWorkspaceOption(WorkspacePreferences workspacePreferences)
        {
            // The preferences object is placed on the action as given; RetrieveWorkspaceOption and
            // RetrieveDefaultWorkspaceOption below read the current and default values back.
            SaveWorkspaceOptionAction saveWorkspaceOption = new SaveWorkspaceOptionAction(Id);
            saveWorkspaceOption.Workspace = workspacePreferences;
            return (WSBResponse)send(saveWorkspaceOption);
        }

        public WorkspacePreferences RetrieveWorkspaceOption()
        {
            RetrieveWorkspaceOptionAction retrieveWorkspaceOption = new RetrieveWorkspaceOptionAction(Id);
            // Direct cast: a null reply comes back as null, a reply of another type throws
            // InvalidCastException.
            return (WorkspacePreferences)send(retrieveWorkspaceOption);
        }

        public WorkspacePreferences RetrieveDefaultWorkspaceOption()
        {
            // Separate action for the default preferences, so the result can differ from
            // RetrieveWorkspaceOption even for the same workspace.
            RetrieveDefaultWorkspaceOptionAction retrieveDefaultWorkspaceOptionAction = new RetrieveDefaultWorkspaceOptionAction(Id);
            return (WorkspacePreferences)send(retrieveDefaultWorkspaceOptionAction);
        }

        //setDCMSettings using WorkspaceActionSetDCM
        public Response setDCMSettings(IBusinessObject[] obj, DateTime? p_effectiveDate, bool p_privateContent)
        {
            // A null effective date is forwarded as null and the objects go onto the action as
            // given; nothing is checked before sending.
            WorkspaceActionSetDCM setDCMAction = new WorkspaceActionSetDCM(Id);
            setDCMAction.ObjPub = obj;
            setDCMAction.EffectiveDate = p_effectiveDate;
            setDCMAction.PrivateContent = p_privateContent;
            return (Response)send(setDCMAction);
        }


        public Response IsEffectiveDateEnabled()
        {
            // The reply is a Response rather than a bool, so the caller compares it against
            // Response members.
            WorkspaceActionIsEffectiveDateEnabled isEffectiveDateEnabled = new WorkspaceActionIsEffectiveDateEnabled(Id);
            return (Response)send(isEffectiveDateEnabled);
        }

        public Response IsPublicPrivateEnabled()
        {
            // Same form as IsEffectiveDateEnabled with its own action type.
            WorkspaceActionIsPublicPrivateEnabled isPublicPrivateEnabled = new WorkspaceActionIsPublicPrivateEnabled(Id);
            return (Response)send(isPublicPrivateEnabled);
        }

        /// <summary>
        /// Method used to append additional information related to index error.
        /// </summary>
        /// <returns></returns>
        public IndexErrorReport GetIndexErrorReport()
        {
            // Direct cast to IndexErrorReport: null passes through, a reply of another type
            // throws.
            WorkspaceActionGetIndexErrorReport indexErrorAction = new WorkspaceActionGetIndexErrorReport(Id);
            return (IndexErrorReport)send(indexErrorAction);
        }

        /// <summary>
        /// CancelIndexErrorChanges
        /// </summary>
        /// <returns></returns>
        public WSBResponse CancelIndexErrorChanges()
        {
            // Sends the cancel action built from Id alone and returns the reply as WSBResponse.
            WorkspaceActionCancelIndexErrorChanges indexErrorAction = new WorkspaceActionCancelIndexErrorChanges(Id);
            return (WSBResponse)send(indexErrorAction);
        }

        public bool Indexed
        {
            get
            {
                // Read-only and fetched on each access; there is no local copy of the indexed
                // state.
                WorkspaceActionIndexed indexedAction = new WorkspaceActionIndexed(Id);
                return (bool)send(indexedAction);
            }
        }

        /// <summary>
        /// Check if this workspace is already in the synchronization queue, if yes then do not
        /// trigger sync job, if no then start sync job and add ws to queue.
        /// </summary>
        /// <returns>true if ws is already in the queue, false if ws is not in the queue</returns>
        public bool IsInSynchQueue()
        {
            // Only the unboxed bool comes back here; this proxy keeps no local record of the
            // queue.
            WorkspaceActionIsInSynchQueue isSynch = new WorkspaceActionIsInSynchQueue(Id);
            return (bool)send(isSynch);
        }

        public SavedWorkspaceFileInfo getSavedWorkspaceDetail()
        {
            // Read with 'as', so a null or wrongly typed reply becomes null rather than throwing.
            WorkspaceActionGetSavedWorkspaceDetail getFileDetail = new WorkspaceActionGetSavedWorkspaceDetail(Id);
            return send(getFileDetail) as SavedWorkspaceFileInfo;
        }

        public WSBResponse CreateContent(string contentName, CreateContentType contentType, IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed, bool applyCustomFields)
        {
            // The default is a fresh WSBResponse whose MainResponse is INVALID_PARAMS, returned as
            // is when destinationObject is null. contentName is not checked, so a null or empty
            // name is still sent.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.INVALID_PARAMS;
            if (destinationObject != null)
            {
                CreateContentAction createContentAction = new CreateContentAction(Id);
                createContentAction.ContentName = contentName;
                createContentAction.CreateContentType = contentType;
                createContentAction.DestinationObject = destinationObject.Id;
                createContentAction.ContentLocation = contentLocation;
                createContentAction.IsIndexed = isIndexed;
                createContentAction.ApplyCustomFieldValues = applyCustomFields;
                // On the send path the default object is replaced by the reply, so the
                // INVALID_PARAMS default is never returned once a send has happened.
                response = (WSBResponse)send(createContentAction);
            }
            return response;
        }

        public Response CreateContent(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, bool trimIndexes, bool replaceContent)
        {
            // Needs a non-null, non-empty contentInfo and a destination: for example an empty
            // string array returns INVALID_PARAMS without a send. This overload sets TrimIndexes
            // and ReplaceContent but not ContentName.
            Response response = Response.INVALID_PARAMS;
            if (contentInfo != null && contentInfo.Length > 0 && destinationObject != null)
            {
                CreateLocalContentAction createLocalContentAction = new CreateLocalContentAction(Id);
                createLocalContentAction.ContentInfo = contentInfo;
                createLocalContentAction.DestinationObject = destinationObject.Id;
                createLocalContentAction.ContentLocation = contentLocation;
                createLocalContentAction.ApplyCustomFieldValues = applyCustomFields;
                createLocalContentAction.TrimIndexes = trimIndexes;
                createLocalContentAction.ReplaceContent = replaceContent;
                response = (Response)send(createLocalContentAction);
            }
            return response;
        }

        public Response CreateContent(string contentName, string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields)
        {
            // Same checks and action type as the overload above, but this one sets ContentName and
            // leaves TrimIndexes and ReplaceContent at whatever the action holds by default.
            Response response = Response.INVALID_PARAMS;
            if (contentInfo != null && contentInfo.Length > 0 && destinationObject != null)
            {
                CreateLocalContentAction createLocalContentAction = new CreateLocalContentAction(Id);
                createLocalContentAction.ContentInfo = contentInfo;
                createLocalContentAction.DestinationObject = destinationObject.Id;
                createLocalContentAction.ContentLocation = contentLocation;
                createLocalContentAction.ContentName = contentName;
                createLocalContentAction.ApplyCustomFieldValues = applyCustomFields;
                response = (Response)send(createLocalContentAction);
            }
            return response;
        }

        public WSBResponse CanCreatePublication(IBusinessObject destinationObject)
        {
            // Same INVALID_PARAMS default as the first CreateContent: only a null destination
            // stops the send, and only its Id is sent.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.INVALID_PARAMS;
            if (destinationObject != null)
            {
                CanCreatePublicationAction canCreatePublicationAction = new CanCreatePublicationAction(Id);
                canCreatePublicationAction.DestinationObject = destinationObject.Id;
                response = (WSBResponse)send(canCreatePublicationAction);
            }
            return response;
        }

        public WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject)
        {
            // Same pattern as CanCreatePublication, using the placeholder action type.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.INVALID_PARAMS;
            if (destinationObject != null)
            {
                CanCreatePlaceholderAction canCreatePublicationAction = new CanCreatePlaceholderAction(Id);
                canCreatePublicationAction.DestinationObject = destinationObject.Id;
                response = (WSBResponse)send(canCreatePublicationAction);
            }
            return response;
        }

        public WSBResponse CanCreateFolder(IBusinessObject destinationObject)
        {

            // Same pattern again: the default response is returned only when the destination is
            // null.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.INVALID_PARAMS;
            if (destinationObject != null)
            {
                CanCreateFolderAction canCreateFolderAction = new CanCreateFolderAction(Id);
                canCreateFolderAction.DestinationObject = destinationObject.Id;
                response = (WSBResponse)send(canCreateFolderAction);
            }
            return response;
        }

        //UAT changes --crashing while drag and drop
        public Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool trimIndexes, bool replaceContent)
        {
            // No null checks here: the arguments, including the whole destination object rather
            // than its Id, go straight onto the action. The reply is cast directly to a three-part
            // Tuple, so a reply of another type throws InvalidCastException.
            WSActionCreateContentWithDnD createContentDnD = new WSActionCreateContentWithDnD(Id);
            createContentDnD.ContentInfo = contentInfo;
            createContentDnD.DestinationObject = destinationObject;
            createContentDnD.ContentLocation = contentLocation;
            createContentDnD.TrimIndexes = trimIndexes;
            createContentDnD.ReplaceContent = replaceContent;
            return (Tuple<IBusinessObject[], bool, bool>)send(createContentDnD);
        }

        //UAT changes --crashing while drag and drop
        public bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues)
        {
            // The content list and flag are forwarded as given; the reply is unboxed as a bool, so
            // a null reply throws.
            WSActionAssignCFWithDnD assignCFDnD = new WSActionAssignCFWithDnD(Id);
            assignCFDnD.ContentList = contentList;
            assignCFDnD.ApplyCustomFieldValues = applyCustomFieldValues;
            return (bool)send(assignCFDnD);
        }

        public Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response response = Response.INVALID_PARAMS;
            // Length >= 0 holds for any non-null array, so only a null selection or a null
            // destination returns INVALID_PARAMS; an empty selection is still sent. Whole objects,
            // not ids, are placed on the action.
            if (selectedObjects != null && selectedObjects.Length >= 0 && destinationObject != null)
            {
                WorkspaceActionCanMove canMoveAction = new WorkspaceActionCanMove(Id);
                canMoveAction.SelectedObjects = selectedObjects;
                canMoveAction.DestinationObject = destinationObject;
                canMoveAction.ContentLocation = contentLocation;
                response = (Response)send(canMoveAction);
            }
            return response;
        }

        public Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response response = Response.INVALID_PARAMS;
            // Same guard and same object-not-id payload as CanMove, so an empty selection reaches
            // send here too.
            if (selectedObjects != null && selectedObjects.Length >= 0 && destinationObject != null)
            {
                WorkspaceActionMove moveAction = new WorkspaceActionMove(Id);
                moveAction.SelectedObjects = selectedObjects;
                moveAction.DestinationObject = destinationObject;
                moveAction.ContentLocation = contentLocation;
                response = (Response)send(moveAction);
            }
            return response;
        }

        /// <summary>
        /// Method to Unindex selected/Searched Folders
        /// </summary>
        /// <param name="selectedFolders"></param>
        /// <returns></returns>
        public Response Unindex(IBusinessObject[] selectedFolders)
        {

            // No check is made on the selection; null or empty arrays are forwarded to send
            // unchanged.
            WorkspaceActionUnindex unindexAction = new WorkspaceActionUnindex(Id);
            unindexAction.SelectedFolders = selectedFolders;
            return (Response)send(unindexAction);
        }

        /// <summary>
        /// Method to Make Index selected/Searched Folders
        /// </summary>
        /// <param name="selectedFolders"></param>
        /// <returns></returns>
        public Response AddIndex(IBusinessObject[] selectedFolders)
        {
            // Same shape as Unindex with the add-index action.
            WorkspaceActionAddIndex addIndexAction = new WorkspaceActionAddIndex(Id);
            addIndexAction.SelectedFolders = selectedFolders;
            return (Response)send(addIndexAction);
        }

        /// <summary>
        /// Runs the first pass of PDF Link Remapping for the workspace
        /// </summary>
        /// <param name="contentInfo"></param>
        /// <returns></returns>
        public WSBResponse PDFLinkRemappingFirstPass(string[] contentInfo)
        {
            // Both passes use one action type and the Status value chooses the pass. The first
            // pass carries contentInfo; the second pass below sends none.
            WorkspaceActionPDFLinkRemapping pdfLinkRemapping = new WorkspaceActionPDFLinkRemapping(Id);
            pdfLinkRemapping.ContentInfo = contentInfo;
            pdfLinkRemapping.Status = PDFLinkRemappingStatus.FirstPassStarted;
            return (WSBResponse)send(pdfLinkRemapping);
        }

        /// <summary>
        /// Runs the second pass of PDF Link Remapping for the workspace
        /// </summary>
        /// <returns></returns>
        public WSBResponse PDFLinkRemappingSecondPass()
        {
            WorkspaceActionPDFLinkRemapping pdfLinkRemapping = new WorkspaceActionPDFLinkRemapping(Id);
            // ContentInfo is left unset for the second pass; only the status differs from the
            // first pass.
            pdfLinkRemapping.Status = PDFLinkRemappingStatus.SecondPassStarted;
            return (WSBResponse)send(pdfLinkRemapping);
        }

        public StageProgress GetLinkRemappingStatus()
        {
            WorkspaceActionGetLinkRemappingStatus pdfLinkRemappingStatus = new WorkspaceActionGetLinkRemappingStatus(Id);
            // Direct cast to StageProgress; a null reply passes through as null.
            return (StageProgress)send(pdfLinkRemappingStatus);
        }

        public bool PDFLinkRemappingEnabled
        {
            // Reading and writing share one action type. With IsRetrieval true the reply is
            // unboxed as a bool; with IsRetrieval false the setter carries the new value in
            // PDFLinkRemapping and drops the reply. Every read is a fresh send.
            get
            {
                WorkspaceActionEnablePDFLinkRemapping pdfLinkRemappingEnabled = new WorkspaceActionEnablePDFLinkRemapping(Id);
                pdfLinkRemappingEnabled.IsRetrieval = true;
                return (bool)send(pdfLinkRemappingEnabled);
            }
            set
            {
                WorkspaceActionEnablePDFLinkRemapping pdfLinkRemappingEnabled = new WorkspaceActionEnablePDFLinkRemapping(Id);
                pdfLinkRemappingEnabled.IsRetrieval = false;
                pdfLinkRemappingEnabled.PDFLinkRemapping = value;
                send(pdfLinkRemappingEnabled);
            }

        }

        public bool IsCloneable
        {
            get
            {
                // Read-only and uncached; each access unboxes a bool reply.
                WorkspaceActionGetIsCloneable isCloneableWorkspaceAction = new WorkspaceActionGetIsCloneable(Id);
                return (bool)send(isCloneableWorkspaceAction);
            }
        }

        /// <summary>
        /// Retrieves Public or Private Content Option based on Workspace User Preferences
        /// </summary>
        /// <returns></returns>
        public PublicPrivateContent GetMyPVPPreferences()
        {
            // The reply is cast directly to PublicPrivateContent, so a null reply throws if that
            // type is a value type and passes through if it is a reference type.
            WorkspaceActionGetMyPVPPreferences getMyPVPPreferences = new WorkspaceActionGetMyPVPPreferences(Id);
            return (PublicPrivateContent)send(getMyPVPPreferences);
        }

        /// <summary>
        /// Sets Public or Private Content Option to Workspace User Preferences
        /// </summary>
        /// <returns></returns>
        public void SetMyPVPPreferences(PublicPrivateContent contentType)
        {
            // Forwards the choice and discards the reply; failure shows only if send throws.
            WorkspaceActionSetMyPVPPreferences setMyPVPPreferences = new WorkspaceActionSetMyPVPPreferences(Id);
            setMyPVPPreferences.PublicPrivateContent = contentType;
            send(setMyPVPPreferences);
        }

        /// <summary>
        /// Retrieves workspace agreement data
        /// </summary>
        /// <returns></returns>
        public WorkspaceAgreementData GetWorkspaceAgreementData()
        {
            // Direct cast: a null reply is returned as null, a wrongly typed one throws.
            WorkspaceActionGetWorkspaceAgreementData workspaceAgreementDataAction = new WorkspaceActionGetWorkspaceAgreementData(Id);
            return (WorkspaceAgreementData)send(workspaceAgreementDataAction);
        }

        /// <summary>
        /// Accepts workspace agreement
        /// </summary>
        /// <returns></returns>
        public bool AcceptWorkspaceAgreement()
        {
            // The catch only rethrows with 'throw;', so any exception from send or from the bool
            // unbox reaches the caller with its original stack trace; the try block does not
            // change the outcome.
            try
            {
                WorkspaceActionAcceptWorkspaceAgreement acceptWorkspaceAgreementAction = new WorkspaceActionAcceptWorkspaceAgreement(Id);
                return (bool)send(acceptWorkspaceAgreementAction);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Cancels workspace agreement
        /// </summary>
        /// <returns></returns>
        public bool CancelWorkspaceAgreement()
        {
            // Returns the unboxed bool from send; no local agreement state is changed here.
            WorkspaceActionCancelWorkspaceAgreement cancelWorkspaceAgreementAction = new WorkspaceActionCancelWorkspaceAgreement(Id);
            return (bool)send(cancelWorkspaceAgreementAction);
        }

        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool includeSystemGroups)
        {
            // This overload uses the plain groups action; the two-argument overload below uses a
            // separate active-groups action type.
            WorkspaceActionGetWorkspaceGroups workspaceGroupAction = new WorkspaceActionGetWorkspaceGroups(Id);
            workspaceGroupAction.IncludeSystemGroups = includeSystemGroups;
            return send(workspaceGroupAction) as IWorkspaceUserGroup[];
        }

        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool excludeDeletedGroups, bool includeSystemGroups)
        {
            // Active-groups action type, distinct from the single-argument overload;
            // includeSystemGroups is forwarded as given.
            WorkspaceActionGetWorkspaceActiveGroups workspaceActiveGroupAction = new WorkspaceActionGetWorkspaceActiveGroups(Id);
            workspaceActiveGroupAction.ExcludeDeletedGroups = true;
            workspaceActiveGroupAction.IncludeSystemGroups = includeSystemGroups;

            return send(workspaceActiveGroupAction) as IWorkspaceUserGroup[];
        }



        public string[] GetWorkspaceRoles()
        {
            // Read with 'as string[]', so a null or wrongly typed reply becomes null.
            WorkspaceActionGetWorkspaceRoles workspaceRolesAction = new WorkspaceActionGetWorkspaceRoles(Id);
            return send(workspaceRolesAction) as string[];
        }

        public IWorkspaceUser[] GetSelfDeletedUsers()
        {
            // Same 'as' read as GetWorkspaceUsers, with the self-deleted users action.
            WorkspaceActionGetSelfDeletedUsers workspaceSelfDeletedUsersAction = new WorkspaceActionGetSelfDeletedUsers(Id);
            return send(workspaceSelfDeletedUsersAction) as IWorkspaceUser[];
        }

        public IWorkspaceUser[] GetWorkspaceUsers()
        {
            WorkspaceActionGetWorkspaceUsers workspaceUsersAction = new WorkspaceActionGetWorkspaceUsers(Id);
            // Fetched fresh on each call; nothing is cached.
            return send(workspaceUsersAction) as IWorkspaceUser[];
        }

        public IWorkspaceUser GetWorkspaceUser(string userEmailId)
        {
            // The email is forwarded as given; 'as IWorkspaceUser' turns a null or wrongly typed
            // reply into null, so callers test the result for null.
            WorkspaceActionGetWorkspaceUser workspaceUserAction = new WorkspaceActionGetWorkspaceUser(Id);
            workspaceUserAction.UserEmailId = userEmailId;
            return send(workspaceUserAction) as IWorkspaceUser;
        }

        public void GetTrancheGroupRelationship(String processName)
        {
            // Returns nothing: the reply of send is discarded, so any result has to be read
            // through another member.
            WorkspaceActionGetTrancheGroupRelationship trancheGroupRelationship = new WorkspaceActionGetTrancheGroupRelationship(Id);
            trancheGroupRelationship.ProcessName = processName;
            send(trancheGroupRelationship);
        }

        public List<AVMVoteCommitment> GetVoteCommitments()
        {
            // Uses the same vote-commitment action type as GenerateXmlDealReport, but leaves
            // ProcessName unset and reads the reply with 'as' instead of a direct cast.
            AVMActionGetVoteCommitments action = new AVMActionGetVoteCommitments(Id);
            return send(action) as List<AVMVoteCommitment>;
        }

        public WSBResponse CanUpdateUserRole(string email, WorkspaceUserRoleType role)
        {
            // Email and role are forwarded unchanged; the reply is cast directly to WSBResponse.
            WorkspaceActionCanUpdateUserRole updateUserAction = new WorkspaceActionCanUpdateUserRole(Id);
            updateUserAction.EmailID = email;
            updateUserAction.Role = role;
            return (WSBResponse)send(updateUserAction);
        }

        public IWorkspaceUser[] GetCloneableWorkspaceUsers(IWorkspaceTemplate cloneTemplate, bool withoutRoleAssigned)
        {
            // The template and flag go onto the action; 'as' turns a null or wrongly typed reply
            // into null.
            WorkspaceActionGetCloneableWorkspaceUsers workspaceCloneableUsersAction = new WorkspaceActionGetCloneableWorkspaceUsers(Id);
            workspaceCloneableUsersAction.CloneTemplate = cloneTemplate;
            workspaceCloneableUsersAction.WithoutRoleAssigned = withoutRoleAssigned;
            return send(workspaceCloneableUsersAction) as IWorkspaceUser[];
        }

        public IWorkspaceUserGroup[] GetCloneableWorkspaceGroups(IWorkspaceTemplate cloneTemplate, bool withoutTypeAssigned)
        {
            // Group counterpart of GetCloneableWorkspaceUsers, with a flag about group type
            // instead of role.
            WorkspaceActionGetCloneableWorkspaceGroups workspaceCloneableGroupsAction = new WorkspaceActionGetCloneableWorkspaceGroups(Id);
            workspaceCloneableGroupsAction.CloneTemplate = cloneTemplate;
            workspaceCloneableGroupsAction.WithoutTypeAssigned = withoutTypeAssigned;
            return send(workspaceCloneableGroupsAction) as IWorkspaceUserGroup[];
        }


        public List<WorkspaceUserGroupType> GetCloneableGroupTypes(IWorkspaceTemplate cloneTemplate)
        {
            // Read with 'as', so a null or wrongly typed reply becomes null.
            WorkspaceActionGetCloneableGroupTypes cloneableGroupTypesAction = new WorkspaceActionGetCloneableGroupTypes(Id);
            cloneableGroupTypesAction.CloneTemplate = cloneTemplate;
            return send(cloneableGroupTypesAction) as List<WorkspaceUserGroupType>;
        }

        public WSBResponse CancelChangesCloneableWorkspaceUsers()
        {
            // Cancels with an action built from Id alone; no local state changes.
            WorkspaceActionCancelChangesCloneableWorkspaceUsers cancelCloneableWorkspaceUsersAction = new WorkspaceActionCancelChangesCloneableWorkspaceUsers(Id);
            return (WSBResponse)send(cancelCloneableWorkspaceUsersAction);
        }

        public WSBResponse CancelChangesCloneableWorkspaceGroups()
        {
            // Group counterpart of the call above.
            WorkspaceActionCancelChangesCloneableWorkspaceGroups cancelCloneableWorkspaceGroupsAction = new WorkspaceActionCancelChangesCloneableWorkspaceGroups(Id);
            return (WSBResponse)send(cancelCloneableWorkspaceGroupsAction);
        }

        public WSBResponse UpdateUnassignedUsersRole(WorkspaceUserRoleType? userRole)
        {
            // The nullable role is forwarded unchanged, null included.
            WorkspaceActionUpdateUnassignedUsersRole updateUnassignedUsersRoleAction = new WorkspaceActionUpdateUnassignedUsersRole(Id);
            updateUnassignedUsersRoleAction.UserRole = userRole;
            return (WSBResponse)send(updateUnassignedUsersRoleAction);
        }

        public WSBResponse UpdateUnassignedGroupsType(WorkspaceUserGroupType? grpType)
        {
            // The nullable group type is forwarded unchanged, null included.
            WorkspaceActionUpdateUnassignedGroupsType updateUnassignedGroupsTypeAction = new WorkspaceActionUpdateUnassignedGroupsType(Id);
            updateUnassignedGroupsTypeAction.GroupType = grpType;
            return (WSBResponse)send(updateUnassignedGroupsTypeAction);
        }

        public IWorkspaceUser[] GetRemovedUsers()
        {
            // 'as' read: null on a null or wrongly typed reply.
            WorkspaceActionGetRemovedUsers removedUsersAction = new WorkspaceActionGetRemovedUsers(Id);
            return send(removedUsersAction) as IWorkspaceUser[];
        }

        public IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects)
        {
            // Shares its action type with both GetNewlyCreatedContentList overloads;
            // GetNewlyCreatedDocuments stays at the action's default here, while those set it
            // true.
            WorkspaceActionGetDocumentList documentListAction = new WorkspaceActionGetDocumentList(Id);
            documentListAction.ContentObjects = contentObjects;
            return send(documentListAction) as IBusinessObject[];
        }

        public IBusinessObject[] GetNewlyCreatedContentList()
        {
            WorkspaceActionGetDocumentList documentListAction = new WorkspaceActionGetDocumentList(Id);
            // ContentObjects is set to null together with the newly-created flag; the overload
            // below passes specific objects instead.
            documentListAction.ContentObjects = null;
            documentListAction.GetNewlyCreatedDocuments = true;
            return send(documentListAction) as IBusinessObject[];
        }

        public IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects)
        {
            // Same as the no-argument overload but scoped to the given objects.
            WorkspaceActionGetDocumentList documentListAction = new WorkspaceActionGetDocumentList(Id);
            documentListAction.ContentObjects = contentObjects;
            documentListAction.GetNewlyCreatedDocuments = true;
            return send(documentListAction) as IBusinessObject[];
        }

        public IWorkspaceUserGroup[] GetNonPermissionedGroups(IBusinessObject[] contentObjects)
        {
            // Content objects are forwarded as given; the reply is read with 'as'.
            WorkspaceActionGetNonPermissionedGroups nonPermissionedGroupsAction = new WorkspaceActionGetNonPermissionedGroups(Id);
            nonPermissionedGroupsAction.ContentObjects = contentObjects;
            return send(nonPermissionedGroupsAction) as IWorkspaceUserGroup[];
        }

        public IGroupPermission[] GetGroupPermissions(IBusinessObject[] contentObjects)
        {
            // Same pattern, returning IGroupPermission[] or null.
            WorkspaceActionGetGroupPermissions groupPermissionsAction = new WorkspaceActionGetGroupPermissions(Id);
            groupPermissionsAction.ContentObjects = contentObjects;
            return send(groupPermissionsAction) as IGroupPermission[];
        }

        public WSBResponse SetContentGroupPermission(IBusinessObject[] contentObjects, IGroupPermission[] groupPermission)
        {
            // Both arrays are placed on the action as given; the reply is cast directly to
            // WSBResponse.
            WorkspaceActionSetContentGroupPermission setContentGroupPermissionsAction = new WorkspaceActionSetContentGroupPermission(Id);
            setContentGroupPermissionsAction.ContentObjects = contentObjects;
            setContentGroupPermissionsAction.GroupPermission = groupPermission;
            return (WSBResponse)send(setContentGroupPermissionsAction);
        }

        public Response AddStagedGroupPermissionToContent(IBusinessObject[] contentObjects, IGroupPermission[] groupPermissions, IWorkspaceUserGroup[] workspaceGroups)
        {
            // Content objects, groups and permissions are all forwarded unchanged; the order in
            // which the properties are set does not matter, since nothing is sent until the last
            // line.
            WorkspaceActionAddStagedGroupPermissions addStagedGroupPermissionsAction = new WorkspaceActionAddStagedGroupPermissions(Id);
            addStagedGroupPermissionsAction.ContentObjects = contentObjects;
            addStagedGroupPermissionsAction.WorkspaceGroups = workspaceGroups;
            addStagedGroupPermissionsAction.GroupPermissions = groupPermissions;
            return (Response)send(addStagedGroupPermissionsAction);
        }

        public Response RemoveStagedGroupPermissionFromContent(IBusinessObject[] contentObjects, IGroupPermission[] permissionsToBeRemoved, IGroupPermission[] groupPermissions)
        {
            // Two permission arrays travel separately: permissionsToBeRemoved names what to take
            // out and groupPermissions carries the full set.
            WorkspaceActionRemoveStagedGroupPermissions removeStagedGroupPermissionsAction = new WorkspaceActionRemoveStagedGroupPermissions(Id);
            removeStagedGroupPermissionsAction.ContentObjects = contentObjects;
            removeStagedGroupPermissionsAction.GroupPermissions = groupPermissions;
            removeStagedGroupPermissionsAction.PermissionsToBeRemoved = permissionsToBeRemoved;
            return (Response)send(removeStagedGroupPermissionsAction);
        }

        public Response RevertStagedPermissionsFromContent(IBusinessObject[] contentObjects)
        {
            // Reverts for the given objects; the overload below sends null to cover no specific
            // objects.
            WorkspaceActionRevertStagedPermissions revertStagedPermissionsAction = new WorkspaceActionRevertStagedPermissions(Id);
            revertStagedPermissionsAction.ContentObjects = contentObjects;
            return (Response)send(revertStagedPermissionsAction);
        }

        public Response RevertStagedPermissionsFromContent()
        {
            // ContentObjects is set to null explicitly, which is what distinguishes this overload
            // from the one above.
            WorkspaceActionRevertStagedPermissions revertStagedPermissionsAction = new WorkspaceActionRevertStagedPermissions(Id);
            revertStagedPermissionsAction.ContentObjects = null;
            return (Response)send(revertStagedPermissionsAction);
        }

        public bool IsAnyNewlyCreatedContentPermissioned()
        {
            // Unboxed bool; a null reply throws.
            WorkspaceActionIsAnyNewContentPermissioned isAnyNewContentPermissionedAction = new WorkspaceActionIsAnyNewContentPermissioned(Id);
            return (bool)send(isAnyNewContentPermissionedAction);
        }

        public bool IsConflictingPermissionsForContent(IBusinessObject[] contentObjects)
        {
            // Content objects are forwarded; the reply is unboxed as a bool.
            WorkspaceActionIsConflictingPermission isConflictingPermissionAction = new WorkspaceActionIsConflictingPermission(Id);
            isConflictingPermissionAction.ContentObjects = contentObjects;
            return (bool)send(isConflictingPermissionAction);
        }

        public IWorkspaceUserGroup[] GetAllPermissionedGroups()
        {
            WorkspaceActionGetAllPermissionedGroups getPermissionedGroupsAction = new WorkspaceActionGetAllPermissionedGroups(Id);
            // Direct cast rather than 'as', so a wrongly typed reply throws InvalidCastException
            // instead of becoming null.
            return (IWorkspaceUserGroup[])send(getPermissionedGroupsAction);
        }

        public Response SetGroupsToSendAlert(IBusinessObject[] selectedGroups)
        {
            // The selected groups are forwarded as business objects; GetGroupsToSendAlert below
            // reads the selection back.
            WorkspaceActionSetGroupsToSendAlert setGroupsToSendAlertAction = new WorkspaceActionSetGroupsToSendAlert(Id);
            setGroupsToSendAlertAction.SelectedGroups = selectedGroups;
            return (Response)send(setGroupsToSendAlertAction);
        }

        public IWorkspaceUserGroup[] GetGroupsToSendAlert()
        {
            // Direct cast, unlike the 'as' reads used for most group arrays in this class.
            WorkspaceActionGetGroupsToSendAlert getGroupsToSendAlertAction = new WorkspaceActionGetGroupsToSendAlert(Id);
            return (IWorkspaceUserGroup[])send(getGroupsToSendAlertAction);
        }

        public void SetStagingPermissions(IBusinessObject[] contentObjects)
        {
            // Returns nothing; the overload below sends null ContentObjects instead of specific
            // objects.
            WorkspaceActionSetStagingPermissions stagingPermissionsAction = new WorkspaceActionSetStagingPermissions(Id);
            stagingPermissionsAction.ContentObjects = contentObjects;
            send(stagingPermissionsAction);
        }

        public void SetStagingPermissions()
        {
            // Explicit null distinguishes this overload from the one above.
            WorkspaceActionSetStagingPermissions stagingPermissionsAction = new WorkspaceActionSetStagingPermissions(Id);
            stagingPermissionsAction.ContentObjects = null;
            send(stagingPermissionsAction);
        }

        public Response SaveContentPermissions()
        {
            // Sends the save action built from Id alone and returns the reply as a Response.
            WorkspaceActionSaveContentPermission saveContentPermissionsAction = new WorkspaceActionSaveContentPermission(Id);
            return (Response)(send(saveContentPermissionsAction));
        }

        public void ApplyGroupPermissionOnContent(IWorkspaceUserGroup workspaceGroup)
        {
            // The group is forwarded and the reply discarded.
            WorkspaceActionApplyGroupPermissions applyGroupPermissionsAction = new WorkspaceActionApplyGroupPermissions(Id);
            applyGroupPermissionsAction.WorkspaceGroup = workspaceGroup;
            send(applyGroupPermissionsAction);
        }

        public bool CanApplyCreatePermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Unboxed bool result for the given content objects.
            WorkspaceActionCanApplyCreatePermission canApplyCreatePermissionAction = new WorkspaceActionCanApplyCreatePermission(Id);
            canApplyCreatePermissionAction.ContentObjects = contentObjects;
            return (bool)send(canApplyCreatePermissionAction);
        }

        public bool CanApplyCreateFolderPermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Same pattern with the create-folder permission action.
            WorkspaceActionCanApplyCreateFolderPermission canApplyCreateFolderPermissionAction = new WorkspaceActionCanApplyCreateFolderPermission(Id);
            canApplyCreateFolderPermissionAction.ContentObjects = contentObjects;
            return (bool)send(canApplyCreateFolderPermissionAction);
        }

        public bool CanApplyUpdateFolderCFPermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Same pattern with the folder custom-field update permission action.
            WorkspaceActionCanApplyUpdateFolderCFPermission canApplyUpdateFolderCFPermissionAction = new WorkspaceActionCanApplyUpdateFolderCFPermission(Id);
            canApplyUpdateFolderCFPermissionAction.ContentObjects = contentObjects;
            return (bool)send(canApplyUpdateFolderCFPermissionAction);
        }
        public IImportTask CreateImportTask(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes importObjectType)
        {
            // The three enum values go onto a data-source action and the reply is read with 'as
            // IImportTask', so a null or wrongly typed reply yields null.
            WorkspaceActionGetDataSource dataSourceAction = new WorkspaceActionGetDataSource(Id);
            dataSourceAction.DataSourceType = dataSourceType;
            dataSourceAction.OperationType = operationType;
            dataSourceAction.ImportObjectType = importObjectType;
            return send(dataSourceAction) as IImportTask;
        }

        public WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            // Returns a WSBResponse, while AddWorkspaceGroup below returns the group object
            // itself.
            WorkspaceActionCreateWorkspaceGroup workspaceGroupAction = new WorkspaceActionCreateWorkspaceGroup(Id);
            workspaceGroupAction.GroupDetails = groupDetails;
            return (WSBResponse)send(workspaceGroupAction);
        }

        public IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            // Read with 'as', so a null or wrongly typed reply becomes null rather than throwing.
            WorkspaceActionAddWorkspaceGroup workspaceAddGroupAction = new WorkspaceActionAddWorkspaceGroup(Id);
            workspaceAddGroupAction.GroupDetails = groupDetails;
            //UAT 919: MOP--3. Manage People--Add Workspace Group--Duplicate Group not showing in Group List
            return send(workspaceAddGroupAction) as IWorkspaceUserGroup;
        }

        public WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails)
        {
            // Returns a WSBResponse; CreateWorkspaceUserWithoutAdd below returns the user object
            // instead.
            WorkspaceActionCreateWorkspaceUser workspaceUserAction = new WorkspaceActionCreateWorkspaceUser(Id);
            workspaceUserAction.UserDetails = userDetails;
            return (WSBResponse)send(workspaceUserAction);
        }

        public IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails)
        {
            // Direct cast to IWorkspaceUser: null passes through, another type throws.
            WorkspaceActionCreateWorkspaceUserWithoutAdd workspaceCreateUserAction = new WorkspaceActionCreateWorkspaceUserWithoutAdd(Id);
            workspaceCreateUserAction.UserDetails = userDetails;
            return (IWorkspaceUser)send(workspaceCreateUserAction);
        }

        public IWorkspaceUser GetUserById(string userId)
        {
            // GetUserById and GetUserByUserId below use two different action types even though
            // both take a string id.
            WorkspaceActionGetUserById workspaceUserAction = new WorkspaceActionGetUserById(Id);
            workspaceUserAction.UserId = userId;
            return (IWorkspaceUser)send(workspaceUserAction);
        }

        public IWorkspaceUser GetUserByUserId(string userId)
        {
            // Separate action type from GetUserById; the reply is cast directly.
            WorkspaceActionGetUserByUserId workspaceUserByIdAction = new WorkspaceActionGetUserByUserId(Id);
            workspaceUserByIdAction.UserId = userId;
            return (IWorkspaceUser)send(workspaceUserByIdAction);
        }

        public WSBResponse DeleteWorkspaceUsers(IBusinessObject[] users, string customAlertNote)
        {
            // The users and the alert note are forwarded as given; a null note is sent as null.
            WorkspaceActionDeleteWorkspaceUser workspaceUserDeleteAction = new WorkspaceActionDeleteWorkspaceUser(Id);
            workspaceUserDeleteAction.Items = users;
            workspaceUserDeleteAction.AlertNote = customAlertNote;
            return (WSBResponse)send(workspaceUserDeleteAction);
        }

        public WSBResponse UnDeleteWorkspaceGroups(IBusinessObject[] groups, bool unDeleteUsers)
        {
            // The flag tells the action whether to restore the groups' users too; it is forwarded
            // unchanged.
            WorkspaceActionUnDeleteWorkspaceGroups workspaceUnDeleteAction = new WorkspaceActionUnDeleteWorkspaceGroups(Id);
            workspaceUnDeleteAction.Items = groups;
            workspaceUnDeleteAction.UnDeleteUsers = unDeleteUsers;
            return (WSBResponse)send(workspaceUnDeleteAction);
        }

        public WSBResponse DeleteWorkspaceGroups(IBusinessObject[] groups, bool deleteUsers)
        {
            // Mirror of UnDeleteWorkspaceGroups with the delete action.
            WorkspaceActionDeleteWorkspaceGroups workspaceDeleteAction = new WorkspaceActionDeleteWorkspaceGroups(Id);
            workspaceDeleteAction.Items = groups;
            workspaceDeleteAction.DeleteUsers = deleteUsers;
            return (WSBResponse)send(workspaceDeleteAction);
        }

        public string GetContentNote(IBusinessObject[] contentObjects)
        {
            // Direct (string) cast: null passes through, a non-string reply throws.
            WorkspaceActionGetContentNote getNoteAction = new WorkspaceActionGetContentNote(Id);
            getNoteAction.ContentObjects = contentObjects;
            return (string)send(getNoteAction);
        }

        public Response SetContentNote(IBusinessObject[] contentObjects, string note)
        {
            // Objects and note are forwarded as given; the reply is cast directly to Response.
            WorkspaceActionSetContentNote setNoteAction = new WorkspaceActionSetContentNote(Id);
            setNoteAction.ContentObjects = contentObjects;
            setNoteAction.Note = note;
            return (Response)send(setNoteAction);
        }

        public DateTime? GetEffectiveDate(IBusinessObject[] contentObjects)
        {
            // Casting to DateTime? means a null reply becomes a null date and a boxed DateTime
            // unboxes normally; any other boxed type throws.
            WorkspaceActionGetEffectiveDate getEffectiveDateAction = new WorkspaceActionGetEffectiveDate(Id);
            getEffectiveDateAction.ContentObjects = contentObjects;
            return (DateTime?)send(getEffectiveDateAction);
        }

        public Response DeleteNewlyCreatedContent(IBusinessObject[] contentObjects)
        {
            // Forwards the objects and returns the reply as a Response.
            WorkspaceActionDeleteNewContent deleteNewContentAction = new WorkspaceActionDeleteNewContent(Id);
            deleteNewContentAction.ContentObjects = contentObjects;
            return (Response)send(deleteNewContentAction);
        }

        public string GetExchangeOrganizationName()
        {
            // Direct string cast; null passes through.
            WorkspaceActionGetOrganizationName getOrganizationName = new WorkspaceActionGetOrganizationName(Id);
            return (string)send(getOrganizationName);
        }

        public long GetNewlyCreatedContentSize()
        {
            // The (long) unbox needs a boxed long exactly: a boxed int reply would throw
            // InvalidCastException, and a null reply throws NullReferenceException.
            WorkspaceActionGetNewlyCreatedContentSize getNewContentSize = new WorkspaceActionGetNewlyCreatedContentSize(Id);
            return (long)send(getNewContentSize);
        }

        public bool IsAnyContentToProtect(IBusinessObject[] contentObjects)
        {
            // Content objects forwarded; unboxed bool reply.
            WorkspaceActionIsAnyContentToProtect isAnyContentToProtect = new WorkspaceActionIsAnyContentToProtect(Id);
            isAnyContentToProtect.ContentObjects = contentObjects;
            return (bool)send(isAnyContentToProtect);
        }

        public bool IsAnyContentPermissioned()
        {
            // Built from Id alone; unboxed bool reply.
            WorkspaceActionIsAnyContentPermissioned isAnyContentPermissioned = new WorkspaceActionIsAnyContentPermissioned(Id);
            return (bool)send(isAnyContentPermissioned);
        }

        public IBusinessObject GetContentAsBusinessObject(string currentID)
        {
            // The id string is forwarded as given; 'as' turns a null or wrongly typed reply into
            // null.
            WorkspaceActionGetContentAsBusinessObject contentAsBusinessObjectAction = new WorkspaceActionGetContentAsBusinessObject(Id);
            contentAsBusinessObjectAction.CurrentID = currentID;
            return send(contentAsBusinessObjectAction) as IBusinessObject;
        }

        public bool NeedToAcceptWorkspaceAgreement()
        {
            // Unboxed bool; each call asks again.
            WorkspaceActionNeedToAcceptWorkspaceAgreement needToAcceptWorkspaceAgreement = new WorkspaceActionNeedToAcceptWorkspaceAgreement(Id);
            return (bool)send(needToAcceptWorkspaceAgreement);
        }

        public bool ConvertIRMDocsToPDF
        {
            get
            {
                // Read-only and uncached; each access unboxes a bool reply.
                WorkspaceActionConvertIRMDocsToPDF convertIRMDocsToPDF = new WorkspaceActionConvertIRMDocsToPDF(Id);
                return (bool)send(convertIRMDocsToPDF);
            }
        }


        #region Synchronize ws
        public void Synchronize(List<LocalFolderInfo> localInfos)
        {
            // Returns nothing; the folder list is handed to the action by reference and the reply
            // discarded.
            WorkspaceActionSynchronize sync = new WorkspaceActionSynchronize(Id);
            sync.LocalFolderInfos = localInfos;
            send(sync);

        }
        #endregion

        #region Backup Folders
        public BackupFolderCollection getBackupFolders()
        {
            // 'as' read: null when the reply is null or not a BackupFolderCollection.
            WorkspaceActionGetBackupFolders backupFolderAction = new WorkspaceActionGetBackupFolders(Id);

            return send(backupFolderAction) as BackupFolderCollection;
        }
        #endregion

        public Response RetrieveWorkspaceFromServerForDownload(DateTime retrievalDate)
        {
            // Overload of the no-argument download retrieval that uses its own action type
            // carrying the date.
            WorkspaceActionRetrieveWSByDate retrieveWorkspaceAction = new WorkspaceActionRetrieveWSByDate(Id);
            retrieveWorkspaceAction.RetrievalDate = retrievalDate;
            return (Response)send(retrieveWorkspaceAction);
        }



        #region PDF Link Remapping

        /// <summary>
        /// Cancels PDF Link Remapping Second Pass
        /// </summary>
        /// <returns></returns>
        public WSBResponse CancelLinkRemapping()
        {
            // Sends the cancel action built from Id alone; the reply is cast directly.
            WorkspaceActionCancelLinkRemapping cancelLinkRemapping = new WorkspaceActionCancelLinkRemapping(Id);
            return (WSBResponse)(send(cancelLinkRemapping));
        }

        /// <summary>
        /// Gets the path of Link Remapping PDF Summary Report
        /// </summary>
        /// <returns></returns>
        public string GetLinkRemappingGeneratedReportPath()
        {
            // Direct string cast; null passes through.
            WorkspaceActionGetLinkRemappingGeneratedReportPath getReport = new WorkspaceActionGetLinkRemappingGeneratedReportPath(Id);
            return (string)send(getReport);
        }

        /// <summary>
        /// Gets the path of Link Remapping Sync Error Report
        /// </summary>
        /// <returns></returns>
        public string GetLinkRemappingGeneratedSyncReportPath()
        {
            // Same pattern as the summary report path, for the sync error report.
            WorkspaceActionGetLinkRemappingGeneratedSyncReportPath getReport = new WorkspaceActionGetLinkRemappingGeneratedSyncReportPath(Id);
            return (string)send(getReport);
        }
        #endregion

        /// <summary>
        /// Gets the all language preferences of user
        /// </summary>
        /// <returns></returns>
        public string[] GetLanguagePreferences()
        {
            // Direct cast to string[], so a wrongly typed reply throws rather than becoming null.
            WorkspaceActionGetLanguagePreferences languageAction = new WorkspaceActionGetLanguagePreferences(Id);
            return (string[])send(languageAction);
        }

        /// <summary>
        /// Retrieves WorkspaceSettings Object
        /// </summary>
        /// <returns></returns>
        public WorkspaceSettings GetWorkspaceSettings()
        {
            // Direct cast; a null reply passes through as null.
            WorkspaceActionGetWorkspaceSettings getWorkspaceSettings = new WorkspaceActionGetWorkspaceSettings(Id);
            return (WorkspaceSettings)send(getWorkspaceSettings);
        }

        #region Multi-Factor Authentication

        /// <summary>
        /// Method to get type of multi factor authentication to enter workspaece
        /// </summary>
        /// <returns></returns>
        public WorkspaceEntryResponse GetMultiFactorAuthenticationMode()
        {
            // Sends the entry-state action and returns its WorkspaceEntryResponse; the flag read
            // by IsExchange2FAValidated is a separate request.
            WorkspaceActionGetWorkspaceEntryState getEntryState = new WorkspaceActionGetWorkspaceEntryState(Id);
            return (WorkspaceEntryResponse)send(getEntryState);
        }

        /// <summary>
        /// Validates challenge answer
        /// </summary>
        /// <param name="challengeAnswer"></param>
        /// <returns></returns>
        public WSBResponse ValidateChallengeAnswer(string challengeAnswer)
        {
            // The answer string is forwarded as typed; no trimming or null check happens here.
            WorkspaceActionValidateChallengeAnswer validateanswer = new WorkspaceActionValidateChallengeAnswer(Id);
            validateanswer.ChallengeAnswer = challengeAnswer;
            return (WSBResponse)send(validateanswer);
        }

        /// <summary>
        /// Validates one time password
        /// </summary>
        /// <param name="oneTimePassword"></param>
        /// <returns></returns>
        public WSBResponse ValidateOneTimePassword(string oneTimePassword)
        {
            // The password is forwarded unchanged; the reply is cast directly to WSBResponse.
            WorkspaceActionValidateOneTimePassword validateOTP = new WorkspaceActionValidateOneTimePassword(Id);
            validateOTP.OneTimePassword = oneTimePassword;
            return (WSBResponse)send(validateOTP);
        }

        /// <summary>
        /// Validates one time password by delivery method
        /// </summary>
        /// <param name="oneTimePassword"></param>
        /// <param name="deliveryMethodValue"></param>
        /// <returns></returns>
        public WSBResponse ValidateOneTimePasswordByDeliveryMethod(string oneTimePassword, string deliveryMethodValue)
        {
            // Variant that also sends the delivery method value alongside the password.
            WorkspaceActionValidateOneTimePasswordByDeliveryMethod validateOTP = new WorkspaceActionValidateOneTimePasswordByDeliveryMethod(Id);
            validateOTP.OneTimePassword = oneTimePassword;
            validateOTP.DeliveryMethodValue = deliveryMethodValue;
            return (WSBResponse)send(validateOTP);
        }

        /// <summary>
        /// Gets delivery methods to send one time password
        /// </summary>
        /// <returns></returns>
        public WSBResponse GetDeliveryMethodsToSendOneTimePassword()
        {
            // Built from Id alone; the reply is cast directly.
            WorkspaceActionGetDeliveryMethodsToSendOneTimePassword getMethods = new WorkspaceActionGetDeliveryMethodsToSendOneTimePassword(Id);
            return (WSBResponse)send(getMethods);
        }

        /// <summary>
        /// Gets challenge question
        /// </summary>
        /// <returns></returns>
        public string GetMultiFactorChallengeQuestion()
        {
            // Direct string cast; null passes through.
            WorkspaceActionGetMultiFactorChallengeQuestion getQuestion = new WorkspaceActionGetMultiFactorChallengeQuestion(Id);
            return (string)send(getQuestion);
        }

        /// <summary>
        /// Gets mobile number(s)
        /// </summary>
        /// <returns></returns>
        public string[] GetUserMobileNumbers()
        {
            // Direct cast to string[].
            WorkspaceActionGetUserMobileNumbers GetMobileNos = new WorkspaceActionGetUserMobileNumbers(Id);
            return (string[])send(GetMobileNos);
        }


        /// <summary>
        /// Gets workspace user's email
        /// </summary>
        /// <returns></returns>
        public string GetUserEmail()
        {
            // Direct string cast; null passes through.
            WorkspaceActionGetUserEmail getUserEmailAction = new WorkspaceActionGetUserEmail(Id);
            return (string)send(getUserEmailAction);
        }


        /// <summary>
        /// Sends one time password to delivery method
        /// </summary>
        /// <param name="deliveryMethodValue"></param>
        /// <returns></returns>
        public WSBResponse SendOneTimePasswordToDeliveryMethod(string deliveryMethodValue, bool isViewLoadRequired)
        {
            try
            {
                // Both values are forwarded; the catch only rethrows, so exceptions reach the
                // caller with their stack trace unchanged.
                WorkspaceActionSendDeliveryMethodValue sendDeliveryMethodValueAction = new WorkspaceActionSendDeliveryMethodValue(Id);
                sendDeliveryMethodValueAction.DeliveryMethodValue = deliveryMethodValue;
                sendDeliveryMethodValueAction.IsViewLoadRequired = isViewLoadRequired;
                return (WSBResponse)send(sendDeliveryMethodValueAction);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Method to retrieve fieldDefinitions.
        /// </summary>
        /// <returns>ICustomField[]</returns>
        public ICustomField[] GetFieldDefinitions()
        {
            // Direct cast to ICustomField[]; a wrongly typed reply throws.
            WorkspaceActionGetFieldDefinitions getFDs = new WorkspaceActionGetFieldDefinitions(Id);
            return (ICustomField[])send(getFDs);
        }

        /// <summary>
        /// Method to Create FieldDefinition.
        /// </summary>
        /// <returns>ICustomField</returns>
        public ICustomField CreateFieldDefinition(ICustomField parent, String parentOptionValue, CustomFieldType type)
        {
            // Parent, option value and type are forwarded as given, null parent included; the
            // reply is cast directly to ICustomField.
            WorkspaceActionCreateFieldDefinition createFD = new WorkspaceActionCreateFieldDefinition(Id);
            createFD.Parent = parent;
            createFD.ParentOptionValue = parentOptionValue;
            createFD.FieldType = type;

            return (ICustomField)send(createFD);
        }


        /// <summary>
        /// Get Tag Definition
        /// </summary>
        /// <returns></returns>
        public ITag[] GetTagDefinitions()
        {
            // Direct cast to ITag[].
            WorkspaceActionGetTagDefinitions getTagDefinitions = new WorkspaceActionGetTagDefinitions(Id);
            return (ITag[])send(getTagDefinitions);
        }


        /// <summary>
        /// Method to retrieve custom fields
        /// </summary>
        /// <param name="customFieldType"></param>
        /// <returns></returns>
        public ICustomField[] GetFieldDefinitions(CustomFieldType customFieldType)
        {
            // Type-filtered overload with its own action type, separate from the parameterless
            // GetFieldDefinitions.
            WorkspaceActionGetFieldDefinitionsForType workspaceFieldDefinitionAction = new WorkspaceActionGetFieldDefinitionsForType(Id);
            workspaceFieldDefinitionAction.CustomFieldType = customFieldType;
            return (ICustomField[])send(workspaceFieldDefinitionAction);
        }

        public bool IsAnyRequiredCustomFields(CustomFieldType cType)
        {
            // The type is forwarded and the reply unboxed as a bool.
            WorkspaceActionIsAnyRequiredCustomField isAnyRequiredAction = new WorkspaceActionIsAnyRequiredCustomField(Id);
            isAnyRequiredAction.CustomFieldType = cType;
            return (bool)send(isAnyRequiredAction);
        }


        /// <summary>
        /// Gets active and published(Saved)custom field definitions of a type
        /// </summary>
        /// <param name="customFieldType"></param>
        /// <returns></returns>
        public ICustomField[] GetActivePublishedCustomFields(CustomFieldType customFieldType)
        {
            // Typed overload; GetActivePublishedCustomFields without arguments uses a different
            // action.
            WorkspaceActionGetActivePublishedCustomFieldsForType workspaceCustom = new WorkspaceActionGetActivePublishedCustomFieldsForType(Id);
            workspaceCustom.CustomFieldType = customFieldType;
            return (ICustomField[])send(workspaceCustom);
        }

        public void SetDefaultValuesToCustomFields(ICustomField[] cfields)
        {
            // Returns nothing; the array is forwarded and the reply discarded.
            WorkspaceActionSetDefaultCF SetDefaultValue = new WorkspaceActionSetDefaultCF(Id);
            SetDefaultValue.CustomFields = cfields;
            send(SetDefaultValue);
        }

        /// <summary>
        /// Action to update CustomFiled Enable
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldsEnable(ICustomField[] customFields, bool enable)
        {
            // Applies one enable value to every field in the array in a single send.
            WorkspaceActionUpdateCustomFieldsEnable cfEnableAction = new WorkspaceActionUpdateCustomFieldsEnable(Id);
            cfEnableAction.CustomFields = customFields;
            cfEnableAction.Enable = enable;
            return (WSBResponse)send(cfEnableAction);
        }

        /// <summary>
        /// Update CustomField isRequired
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="isRequired"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldIsRequire(ICustomField[] customFields, bool isRequired)
        {
            // Same single-send pattern for the required flag.
            WorkspaceActionUpdateCustomFieldIsRequire cfIsRequireAction = new WorkspaceActionUpdateCustomFieldIsRequire(Id);
            cfIsRequireAction.CustomFields = customFields;
            cfIsRequireAction.IsRequired = isRequired;
            return (WSBResponse)send(cfIsRequireAction);
        }

        /// <summary>
        /// Method to update read-only status of a custom field definition
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldIsReadOnly(ICustomField[] customFields, bool isReadOnly)
        {
            // Same single-send pattern for the read-only flag.
            WorkspaceActionUpdateCustomFieldIsReadOnly workspaceCustomAction = new WorkspaceActionUpdateCustomFieldIsReadOnly(Id);
            workspaceCustomAction.CustomFields = customFields;
            workspaceCustomAction.IsReadOnly = isReadOnly;
            return (WSBResponse)send(workspaceCustomAction);
        }

        /// <summary>
        ///  Method to update permissions of a custom field definition
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="custFieldPerm"></param>
        /// <param name="custFieldPermType"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldPermissions(ICustomField[] customFields, ICustomFieldPermission custFieldPerm, CustomFieldPermissionType? custFieldPermType)
        {
            // The nullable permission type is forwarded as given, null included.
            WorkspaceActionUpdateCustomFieldPermissions workspaceCustomAction = new WorkspaceActionUpdateCustomFieldPermissions(Id);
            workspaceCustomAction.CustomFields = customFields;
            workspaceCustomAction.CustFieldPerm = custFieldPerm;
            workspaceCustomAction.CustFieldPermType = custFieldPermType;
            return (WSBResponse)send(workspaceCustomAction);
        }

        public ICustomFieldPermission[] GetCustomFielPermissions(ICustomField[] customFields)
        {
            // Direct cast to ICustomFieldPermission[].
            WorkspaceActionGetCustomFielPermissions cusFiPermission = new WorkspaceActionGetCustomFielPermissions(Id);
            cusFiPermission.CustomFields = customFields;
            return (ICustomFieldPermission[])send(cusFiPermission);
        }

        public WSBResponse CanApplyCustomFieldPermissions(ICustomField[] customFields)
        {
            // Forwards the fields and returns the reply as WSBResponse.
            WorkspaceActionCanApplyCustomFieldPermissions applyCusFiPerm = new WorkspaceActionCanApplyCustomFieldPermissions(Id);
            applyCusFiPerm.CustomFields = customFields;
            return (WSBResponse)send(applyCusFiPerm);
        }

        public ICustomField[] GetActivePublishedCustomFields()
        {
            // Untyped overload with its own action type.
            WorkspaceActionGetActivePublishedCustomFields workspaceCustom = new WorkspaceActionGetActivePublishedCustomFields(Id);
            return (ICustomField[])send(workspaceCustom);
        }


        public CustomFieldStatus? GetCustomFieldsStatus()
        {
            // Cast to a nullable, so a null reply yields null and a boxed CustomFieldStatus
            // unboxes normally.
            WorkspaceActionGetCustomFieldsStatus customFieldStatus = new WorkspaceActionGetCustomFieldsStatus(Id);
            return (CustomFieldStatus?)send(customFieldStatus);
        }


        /// <summary>
        /// The setter stores into this field, but the IsCustomFieldEnabled getter asks through send
        /// on every read, so an assignment does not change what the next read returns.
        /// </summary>
        private bool isCustomFieldEnabled;
        public bool IsCustomFieldEnabled
        {
            get
            {
                WorkspaceActionGetIsCustomFieldEnabled customEnable = new WorkspaceActionGetIsCustomFieldEnabled(Id);
                return (bool)send(customEnable);
            }
            set
            {
                isCustomFieldEnabled = value;
            }
        }

        /// <summary>
        /// Action to create a new CustomField including FDResults
        /// </summary>
        /// <param name="customField"></param>
        /// <returns></returns>
        public WSBResponse AddCustomField(FieldDefinition customField)
        {
            // Takes a FieldDefinition rather than the ICustomField interface and forwards it
            // unchanged.
            WorkspaceActionAddCustomField addCustomAction = new WorkspaceActionAddCustomField(Id);
            addCustomAction.NewFieldDefinition = customField;
            return (WSBResponse)send(addCustomAction);
        }

        public WSBResponse DeleteCustomFields(ICustomField[] customFields)
        {
            // Forwards the array and returns the reply as WSBResponse.
            WorkspaceActionDeleteCustomFields deleteFieldAction = new WorkspaceActionDeleteCustomFields(Id);
            deleteFieldAction.CustomFields = customFields;
            return (WSBResponse)send(deleteFieldAction);
        }

        public WSBResponse UpdateCustomFielsActiveStauts(bool parActiveStatus)
        {
            // Its action type is named differently from the WorkspaceAction family but is built
            // the same way from Id.
            CustomFieldActiveStatusAction action = new CustomFieldActiveStatusAction(Id);
            action.ActiveStatus = parActiveStatus;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Action to Save the external Changes on Custom Field screen
        /// </summary>
        /// <param name="customFieldStatus"></param>
        /// <returns></returns>
        public IJob SaveCustomFieldChanges(CustomFieldStatus customFieldStatus)
        {
            // Returns an IJob rather than a response, via a direct cast.
            WorkspaceActionSaveCustomFieldChanges saveCFCAction = new WorkspaceActionSaveCustomFieldChanges(Id);
            saveCFCAction.FieldStatus = customFieldStatus;
            return (IJob)send(saveCFCAction);
        }

        /// <summary>
        /// Action to Discard the external Changes on Custom Field screen
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardCustomFieldChanges()
        {
            // Built from Id alone; reply cast to WSBResponse.
            WorkspaceActionDiscardCustomFieldChanges discCFCAction = new WorkspaceActionDiscardCustomFieldChanges(Id);
            return (WSBResponse)send(discCFCAction);
        }

        /// <summary>
        /// Action to Save the Custom Field Preferences
        /// </summary>
        /// <returns></returns>
        public WSBResponse SaveCustomFieldPreferences()
        {
            // Save counterpart to DiscardCustomFieldPreferences below.
            WorkspaceActionSaveCustomFieldPreferences saveCFPAction = new WorkspaceActionSaveCustomFieldPreferences(Id);
            return (WSBResponse)send(saveCFPAction);
        }

        /// <summary>
        /// Action to Discard the Custom Field Preferences
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardCustomFieldPreferences()
        {
            // Built from Id alone; reply cast directly.
            WorkspaceActionDiscardCustomFieldPreferences discCFPAction = new WorkspaceActionDiscardCustomFieldPreferences(Id);
            return (WSBResponse)send(discCFPAction);
        }

        /// <summary>
        /// Action to Save the Content Custom Field Values
        /// </summary>
        /// <param name="businessObjects"></param>
        /// <returns></returns>
        public WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects)
        {
            // The one-argument overload uses the plain apply action; the overload below uses an
            // edit action that also carries a field type.
            WorkspaceActionApplyCustomFieldValues applyCFAction = new WorkspaceActionApplyCustomFieldValues(Id);
            applyCFAction.BusinessObjects = businessObjects;
            return (WSBResponse)send(applyCFAction);
        }

        public WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects, CustomFieldType customFieldType)
        {
            // Edit variant with its own action type and the field type on CustomFieldTypeForEdit.
            WorkspaceActionApplyCustomFieldValuesForEdit applyCFAction = new WorkspaceActionApplyCustomFieldValuesForEdit(Id);
            applyCFAction.BusinessObjects = businessObjects;
            applyCFAction.CustomFieldTypeForEdit = customFieldType;
            return (WSBResponse)send(applyCFAction);
        }
        /// <summary>
        /// Action to Save the Folder Custom Field values
        /// </summary>
        /// <param name="businessObjects"></param>
        /// <returns></returns>
        public WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] businessObjects)
        {
            // Folder-level counterpart of ApplyContentCustomFieldValues.
            WorkspaceActionApplyGroupCustomFieldValues applyCFAction = new WorkspaceActionApplyGroupCustomFieldValues(Id);
            applyCFAction.BusinessObjects = businessObjects;
            return (WSBResponse)send(applyCFAction);
        }

        /// <summary>
        /// Action to Discard the Custom Field Values on submit dialog
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardCustomFieldValues()
        {
            // Built from Id alone; reply cast directly.
            WorkspaceActionDiscardCustomFieldValues discCFVAction = new WorkspaceActionDiscardCustomFieldValues(Id);
            return (WSBResponse)send(discCFVAction);
        }

        public IBusinessObject[] GetGroupWhereCustomFieldsRequire()
        {
            // 'as' read: null on a null or wrongly typed reply.
            WorkspaceActionGetGroupWhereCustomFieldsRequire getGroupWhereCF = new WorkspaceActionGetGroupWhereCustomFieldsRequire(Id);
            return send(getGroupWhereCF) as IBusinessObject[];
        }

        public IBusinessObject[] GetFolderWhereCustomFieldsRequire()
        {
            // Same 'as' read for folders.
            WorkspaceActionGetFolderWhereCustomFieldsRequire getFolderWhereCF = new WorkspaceActionGetFolderWhereCustomFieldsRequire(Id);
            return send(getFolderWhereCF) as IBusinessObject[];
        }

        public IBusinessObject[] GetContentWhereCustomFieldsRequire()
        {
            // Same 'as' read for content.
            WorkspaceActionGetContentWhereCustomFieldsRequire action = new WorkspaceActionGetContentWhereCustomFieldsRequire(Id);
            return send(action) as IBusinessObject[];
        }

        /// <summary>
        /// Local flag, false by default; read and written with no send.
        /// </summary>
        private bool isSecuredWorkspace;
        public bool IsSecuredWorkspace
        {
            get { return (isSecuredWorkspace); }
            set { isSecuredWorkspace = value; }
        }

        /// <summary>
        /// Local flag only; no action carries it.
        /// </summary>
        private bool isHTMLViewEnabledWorkspace;
        public bool IsHTMLViewEnabledWorkspace
        {
            get
            {
                return isHTMLViewEnabledWorkspace;
            }
            set
            {
                isHTMLViewEnabledWorkspace = value;
            }
        }

        /// <summary>
        /// Local flag only, separate from the unsecured HTML view flag above.
        /// </summary>
        private bool isHTMLViewEnabledSecuredWorkspace;
        public bool IsHTMLViewEnabledSecuredWorkspace
        {
            get
            {
                return isHTMLViewEnabledSecuredWorkspace;
            }
            set
            {
                isHTMLViewEnabledSecuredWorkspace = value;
            }
        }

        public WSBResponse SetSuppressWelcomeAlert(bool alertValue)
        {
            // Forwards the flag and returns the reply as WSBResponse.
            WorkspaceActionSuppressWelcomeAlert suppressWelcomeAlert = new WorkspaceActionSuppressWelcomeAlert(Id);
            suppressWelcomeAlert.SuppressWelcomeAlert = alertValue;
            return (WSBResponse)send(suppressWelcomeAlert);
        }

        /// <summary>
        /// The setter stores into this field, while the getter asks through send on every read, so
        /// an assignment does not change what the next read returns.
        /// </summary>
        private bool isCustomFieldStatusServerPublished;//UAT changes --94
        public bool IsCustomFieldStatusServerPublished//UAT changes --94
        {
            get
            {
                WorkspaceActionGetCustomFieldStatusServerPublished gcfPublished = new WorkspaceActionGetCustomFieldStatusServerPublished(Id);
                return (bool)send(gcfPublished);
            }
            set
            {
                isCustomFieldStatusServerPublished = value;
            }
        }

        public IDocument[] PopulateDeletedDocuments()
        {
            // Direct cast to IDocument[].
            WorkspaceActionPopulateDeletedDocs popDelDoc = new WorkspaceActionPopulateDeletedDocs(Id);
            return (IDocument[])send(popDelDoc);

        }

        public IWorkspaceUserGroup FindWorkspaceGroup(string groupName, string groupId)
        {
            // Both name and id are forwarded; 'as' turns a missing or wrongly typed reply into
            // null.
            WorkspaceActionFindWorkspaceGroup findGrp = new WorkspaceActionFindWorkspaceGroup(Id);
            findGrp.GroupName = groupName;
            findGrp.GroupId = groupId;
            return (send(findGrp) as IWorkspaceUserGroup);
        }

        public IWorkspaceUser FindUser(WorkspaceUserDetails workspaceUserDetails)
        {
            // Details object forwarded; 'as' read gives null when nothing matches the type.
            WorkspaceActionFindUserByID fuAction = new WorkspaceActionFindUserByID(Id);
            fuAction.WorkspaceUserDetails = workspaceUserDetails;
            return (send(fuAction) as IWorkspaceUser);
        }

        public IWorkspaceUser[] FindUsers(string first, string last, string email, string userId)
        {
            // All four search values are forwarded as given, nulls included; the reply is cast
            // directly, so a wrongly typed reply throws.
            WorkspaceActionFindUsers fusAction = new WorkspaceActionFindUsers(Id);
            fusAction.FirstName = first;
            fusAction.LastName = last;
            fusAction.EMail = email;
            fusAction.UserID = userId;
            return (IWorkspaceUser[])send(fusAction);
        }

        #region UAT-929:process for attaching Copied Permissions
        public Dictionary<ContentPartial, WSBResponse> RollbackContent(List<ContentPartial> contents)
        {
            // Returns one WSBResponse per ContentPartial key; 'as' turns a wrongly typed reply
            // into null rather than throwing.
            WorkspaceActionRollbackContent wsaRollbackContent = new WorkspaceActionRollbackContent(Id);
            wsaRollbackContent.Contents = contents;
            return (send(wsaRollbackContent) as Dictionary<ContentPartial, WSBResponse>);
        }
        #endregion

        public IWorkspaceCloningOptions GetApplicableCloningOptions()
        {
            // 'as' read of the cloning options.
            WorkspaceActionGetApplicableCloningOptions wActionCloneOpt =
                new WorkspaceActionGetApplicableCloningOptions(Id);

            return send(wActionCloneOpt) as IWorkspaceCloningOptions;
        }

        public IBusinessProcess[] GetBusinessProcesses()
        {
            // 'as' read of the business process array.
            WorkspaceActionGetBusinessProcesses wActionBusinessProcess = new WorkspaceActionGetBusinessProcesses(Id);
            return send(wActionBusinessProcess) as IBusinessProcess[];
        }

        public WSBResponse CopyBusinessProcesses(string TargetExchangeId)
        {
            WorkspaceActionCloneBusinessProcesses wActionBusinessProcess = new WorkspaceActionCloneBusinessProcesses(Id);
            return (WSBResponse)send(wActionBusinessProcess);
        }

        /// <summary>
        /// Get Workspace Data
        /// </summary>
        /// <returns></returns>
        public List<WorkspaceData> GetWorkspaceData()
        {
            // 'as' read, so a null or wrongly typed reply gives null.
            WorkspaceActionGetWorkspaceData workspaceDataAction = new WorkspaceActionGetWorkspaceData(Id);
            return send(workspaceDataAction) as List<WorkspaceData>;
        }

        /// <summary>
        /// Start Workspace Data Process
        /// </summary>
        /// <param name="workspacesData"></param>
        /// <returns></returns>
        public IJob SaveWorkspaceData(List<WorkspaceData> workspacesData)
        {
            // The list is handed over by reference and an IJob comes back through a direct cast.
            WorkspaceActionSaveWorkspaceData action = new WorkspaceActionSaveWorkspaceData(Id);
            action.WorkspacesData = workspacesData;
            return (IJob)send(action);
        }

        /// <summary>
        /// Get Workspace Settings
        /// </summary>
        /// <param name="settingType"></param>
        /// <returns></returns>
        public IWorkspaceSetting[] GetWorkspaceSettings(WorkspaceSettingType settingType)
        {
            // Typed overload returning IWorkspaceSetting[], unlike the parameterless
            // GetWorkspaceSettings that returns a WorkspaceSettings object.
            WorkspaceActionGetWorkspaceSettingsData action = new WorkspaceActionGetWorkspaceSettingsData(Id);
            action.SettingType = settingType;
            return send(action) as IWorkspaceSetting[];
        }

        /// <summary>
        /// Get Workspace Settings And Copy Status
        /// </summary>
        /// <returns></returns>
        public IWorkspaceSetting[] GetWorkspaceSettingsWithCopyStatus()
        {
            // 'as' read of the settings with their copy status.
            WorkspaceActionGetWorkspaceSettingsWithCopyStatus action = new WorkspaceActionGetWorkspaceSettingsWithCopyStatus(Id);
            return send(action) as IWorkspaceSetting[];
        }

        /// <summary>
        ///  Save Changes of Workspace Setting
        /// </summary>
        /// <returns></returns>
        public IJob SaveWorkspaceSettingsChanges()
        {
            // Save counterpart to CancelWorkspaceSettingsChanges; returns an IJob.
            WorkspaceActionSaveWorkspaceSettingsChanges action = new WorkspaceActionSaveWorkspaceSettingsChanges(Id);
            return (IJob)send(action);
        }

        /// <summary>
        /// Cancel Changes of workspace setting
        /// </summary>
        /// <returns></returns>
        public WSBResponse CancelWorkspaceSettingsChanges()
        {
            // Built from Id alone; reply cast directly.
            WorkspaceActionCancelWorkspaceSettingsChanges action = new WorkspaceActionCancelWorkspaceSettingsChanges(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Get Content forCF values
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="customFieldType"></param>
        /// <returns></returns>
        public IBusinessObject[] GetContentsWithCustomFieldValues(List<CustomFieldDetail> customFields, CustomFieldType customFieldType)
        {
            // The field list and type are forwarded; 'as' read of the matching objects.
            WorkspaceActionGetContentsWithCustomFieldValues customFieldAction = new WorkspaceActionGetContentsWithCustomFieldValues(Id);
            customFieldAction.CustomFields = customFields;
            customFieldAction.CustomFieldType = customFieldType;
            return send(customFieldAction) as IBusinessObject[];
        }

        public IBusinessObject[] GetDocumentCriteriaList(IBusinessObject[] iObjs, string queryStr, bool includePlaceholders, string dateFormat)
        {
            // Objects, query, date format and placeholder flag are all forwarded as given; the
            // query string is not parsed here.
            WorkspaceActionGetDocumentCriteriaList documentCriteriaAction = new WorkspaceActionGetDocumentCriteriaList(Id);
            documentCriteriaAction.SearchObjs = iObjs;
            documentCriteriaAction.QueryString = queryStr;
            documentCriteriaAction.DateFormat = dateFormat;
            documentCriteriaAction.IncludePlaceholders = includePlaceholders;
            return send(documentCriteriaAction) as IBusinessObject[];
        }

        public ExchangeDC GetDocCentricReport(IBusinessObject[] iObjs)
        {
            // 'as' read: null if the reply is not an ExchangeDC.
            WorkspaceActionGetDocCentricReport docCentricReport = new WorkspaceActionGetDocCentricReport(Id);
            docCentricReport.ReportObjs = iObjs;
            return send(docCentricReport) as ExchangeDC;
        }

        public string[] GetDocAccessReport(IBusinessObject[] iObjs, IBusinessObject[] iGrpsUsers, String path)
        {
            // One of three GetDocAccessReport overloads; this one leaves OnlyFailedAlerts at the
            // action's default.
            WorkspaceActionGetDocAccessReport docAccessReport = new WorkspaceActionGetDocAccessReport(Id);
            docAccessReport.ReportObjs = iObjs;
            docAccessReport.GroupsUsers = iGrpsUsers;
            docAccessReport.Path = path;

            return send(docAccessReport) as string[];
        }

        /// <summary>
        /// Save Workspace Cloning Selection
        /// </summary>
        /// <param name="cloneOptionType"></param>
        /// <returns></returns>
        public WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // Forwards the option type; reply cast directly.
            WorkspaceActionSaveCloningSelection action = new WorkspaceActionSaveCloningSelection(Id);
            action.CloningOptionType = cloneOptionType;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Cancel Workspace cloning Changes
        /// </summary>
        /// <returns></returns>
        public WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // Same action shape as SaveCloningSelection, with the cancel action type.
            WorkspaceActionCancelCloningSelection action = new WorkspaceActionCancelCloningSelection(Id);
            action.CloningOptionType = cloneOptionType;
            return (WSBResponse)send(action);
        }

        public WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // All three values are forwarded; IsSelectedAllForCloning below reads the same option
            // type and onlyAssigned flag back.
            WorkspaceActionSetForCloneAll action = new WorkspaceActionSetForCloneAll(Id);
            action.CloningOptionType = cloneOptionType;
            action.Selected = selected;
            action.OnlyAssigned = onlyAssigned;
            return (WSBResponse)send(action);
        }

        public bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // Unboxed bool; a null reply throws.
            WorkspaceActionIsSelectedAllForCloning action = new WorkspaceActionIsSelectedAllForCloning(Id);
            action.CloningOptionType = cloneOptionType;
            action.OnlyAssigned = onlyAssigned;
            return (bool)send(action);
        }

        public IJob GenerateUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            // Start object, path and flag are forwarded; an IJob comes back through a direct cast.
            WorkspaceActionGenerateUploadCompReport action = new WorkspaceActionGenerateUploadCompReport(Id);
            action.StartBusinessObject = startBusinessObject;
            action.LocalSystemPath = localSystemPath;
            action.OnlyErrors = onlyErrors;
            return (IJob)send(action);
        }


        /// <summary>
        /// Get available groups for a user
        /// Pre condition
        /// 1. Ownership Not None
        /// </summary>
        /// <param name="wsUser"></param>
        /// <param name="ownershipType"></param>
        /// <returns></returns>
        public IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType)
        {
            // The user and ownership type are forwarded as given; the precondition in the summary
            // is not checked here.
            WorkspaceActionGetAvailableOwningGroups action = new WorkspaceActionGetAvailableOwningGroups(Id);
            action.OwningUser = wsUser;
            action.OwnershipType = ownershipType;
            return (IWorkspaceUserGroup[])send(action);
        }

        public IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType)
        {
            // Group-to-users counterpart of GetAvailableOwningGroups.
            WorkspaceActionGetAvailableOwningUsers action = new WorkspaceActionGetAvailableOwningUsers(Id);
            action.OwningGroup = wsGroup;
            action.OwnershipType = ownershipType;
            return (IWorkspaceUser[])send(action);
        }

        /// <summary>
        /// Get Document Ownership details for the given objects
        /// </summary>
        /// <param name="businessObjects"></param>
        /// <returns></returns>
        public DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects)
        {
            // Direct cast to DocumentOwnership.
            WorkspaceActionGetDocumentOwnership action = new WorkspaceActionGetDocumentOwnership(Id);
            action.BusinessObjects = businessObjects;
            return (DocumentOwnership)send(action);
        }

        /// <summary>
        /// Set Ownership Type
        /// </summary>
        /// <param name="businessObjects"></param>
        /// <param name="ownershipType"></param>
        /// <returns></returns>
        public WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType)
        {
            // Forwards the objects and type; reply cast to WSBResponse.
            WorkspaceActionSetOwnershipType action = new WorkspaceActionSetOwnershipType(Id);
            action.BusinessObjects = businessObjects;
            action.OwnershipType = ownershipType;
            return (WSBResponse)send(action);
        }

        public WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup)
        {
            // Sets the owning group on all given objects in a single send.
            WorkspaceActionSetOwningGroup action = new WorkspaceActionSetOwningGroup(Id);
            action.BusinessObjects = businessObjects;
            action.OwningGroup = owningGroup;
            return (WSBResponse)send(action);
        }

        public WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser)
        {
            // Sets the owning user on all given objects in a single send.
            WorkspaceActionSetOwningUser action = new WorkspaceActionSetOwningUser(Id);
            action.BusinessObjects = businessObjects;
            action.OwningUser = owningUser;
            return (WSBResponse)send(action);
        }

        public string[] GetWorkspaceGroupMemberRoles()
        {
            // Direct cast to string[].
            WorkspaceActionGetWorkspaceGroupMemberRoles action = new WorkspaceActionGetWorkspaceGroupMemberRoles(Id);
            return (string[])send(action);
        }

        /// <summary>
        /// Apply the default Custom Field Values on the content
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        public WSBResponse ApplyCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            // A single business object is forwarded; reply cast directly.
            WorkspaceActionApplyCFValuesToCFDefinitions action = new WorkspaceActionApplyCFValuesToCFDefinitions(Id);
            action.BusinessObject = businessObject;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Get Protection Non Supported Documents
        /// </summary>
        /// <param name="onlyNew"></param>
        /// <returns></returns>
        public IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew)
        {
            // The flag is forwarded; direct cast to IBusinessObject[].
            WorkspaceActionGetProtectionNonSupportedDocuments action = new WorkspaceActionGetProtectionNonSupportedDocuments(Id);
            action.OnlyNew = onlyNew;
            return (IBusinessObject[])send(action);
        }

        /// <summary>
        /// Gets the permission opted for the option
        /// </summary>
        /// <param name="groupPermissions"></param>
        /// <returns></returns>
        public GroupPermissionSet GetPermissionApplied(IGroupPermission[] groupPermissions)
        {
            // Direct cast to GroupPermissionSet.
            WorkspaceActionGetPermissionApplied action = new WorkspaceActionGetPermissionApplied(Id);
            action.GroupPermissions = groupPermissions;
            return (GroupPermissionSet)send(action);
        }

        public WSBResponse SetPermissionApplied(IGroupPermission[] groupPermissions, PermissionOptionType optionType, bool optionValue)
        {
            // Array overload: sets one option value across the given permissions.
            WorkspaceActionSetPermissionApplied action = new WorkspaceActionSetPermissionApplied(Id);
            action.GroupPermissions = groupPermissions;
            action.OptionType = optionType;
            action.OptionValue = optionValue;
            return (WSBResponse)send(action);
        }

        public WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            // Group overload with its own action type; the option type goes on
            // PermissionOptionType rather than OptionType.
            WorkspaceActionSetGroupPermissionApplied action = new WorkspaceActionSetGroupPermissionApplied(Id);
            action.WorkspaceGroup = workspaceGroup;
            action.PermissionOptionType = permissionOptionType;
            action.OptionValue = optionValue;
            return (WSBResponse)send(action);
        }

        #region UAT:1340-Added Failed alerts delivery alert functionality on Permissioning Modal window

        public DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage(DocumentAlertType documentAlertType)
        {
            // The alert type is forwarded; reply cast directly.
            WorkspaceActionGetDocumentAlertSubjectMessage UIAlert = new WorkspaceActionGetDocumentAlertSubjectMessage(Id);
            UIAlert.DocumentAlertType = documentAlertType;
            return (DocumentAlertSubjectMessage)send(UIAlert);
        }

        public List<KeyValuePair<IBusinessObject, IWorkspaceUser>> GetFailedAlerts()
        {
            // Direct cast to a list of object–user pairs, one per failed alert.
            WorkspaceActionGetFailedAlerts action = new WorkspaceActionGetFailedAlerts(Id);
            return (List<KeyValuePair<IBusinessObject, IWorkspaceUser>>)send(action);
        }
        #endregion

        /// <summary>
        /// Sets CF field Values On BO
        /// </summary>
        /// <param name="businessObject"></param>
        /// <param name="customFields"></param>
        /// <param name="fieldValues"></param>
        public WSBResponse SetCustomFieldValuesOnBO(IBusinessObject businessObject, ICustomField[] customFields, string[] fieldValues)
        {
            // Fields and values travel as two parallel arrays; nothing here checks that their
            // lengths match.
            WorkspaceActionSetCFValuesOnBO setCFValuesAction = new WorkspaceActionSetCFValuesOnBO(Id);
            setCFValuesAction.BusinessObject = businessObject;
            setCFValuesAction.CustomFields = customFields;
            setCFValuesAction.FieldValues = fieldValues;
            return (WSBResponse)(send(setCFValuesAction));
        }


        #region Content Declaration

        /// <summary>
        /// Gets the Content Decleration Details
        /// </summary>
        /// <returns></returns>
        public ContentDeclarationDetails GetContentDeclaration()
        {
            // Direct cast to ContentDeclarationDetails.
            WorkspaceActionGetContentDeclaration getProperty = new WorkspaceActionGetContentDeclaration(Id);
            return (ContentDeclarationDetails)send(getProperty);
        }

        /// <summary>
        /// Updates Content Declaration PVP
        /// </summary>
        /// <param name="contentDeclaration"></param>
        /// <returns></returns>
        public WSBResponse UpdateContentDeclaration(UserPvPDeclaration contentDeclaration)
        {
            // The declaration is forwarded unchanged.
            WorkspaceActionUpdateContentDeclaration setProperty = new WorkspaceActionUpdateContentDeclaration(Id);
            setProperty.ContentDeclaration = contentDeclaration;
            return (WSBResponse)send(setProperty);
        }

        public WSBResponse SetContentDeclaration(IBusinessObject[] documents, bool isPrivate)
        {
            // The same isPrivate value is applied to every document in the array in one send.
            WorkspaceActionSetContentDeclaration setProperty = new WorkspaceActionSetContentDeclaration(Id);
            setProperty.IsPrivate = isPrivate;
            setProperty.Documents = documents;
            return (WSBResponse)send(setProperty);
        }

        #endregion



        #region UAT3212

        public ISplashData GetSplashData()
        {
            // Direct cast to ISplashData.
            WorkspaceActionGetSplashData action = new WorkspaceActionGetSplashData(Id);
            return (ISplashData)send(action);
        }

        public IJob SaveSplashDataChanges()
        {
            // Save takes no data argument; only the action built from Id is sent.
            WorkspaceActionSaveSplashDataChanges action = new WorkspaceActionSaveSplashDataChanges(Id);
            return (IJob)send(action);
        }

        public IFooterData GetFooterData()
        {
            // Direct cast to IFooterData.
            WorkspaceActionGetFooterData action = new WorkspaceActionGetFooterData(Id);
            return (IFooterData)send(action);
        }

        public IJob SaveFooterDataChanges()
        {
            // Same shape as SaveSplashDataChanges.
            WorkspaceActionSaveFooterDataChanges action = new WorkspaceActionSaveFooterDataChanges(Id);
            return (IJob)send(action);
        }

        #endregion

        public IFolder[] LazyGetTopLevelFolders()
        {
            // Not cached: unlike getTopLevelFolders, each call sends and the result is neither
            // stored in nor read from topLevelFolders. The direct cast throws on a wrongly typed
            // reply.
            WorkspaceActionLazyGetTopLevelFolders wsAction = new WorkspaceActionLazyGetTopLevelFolders(Id);
            return (IFolder[])send(wsAction);
        }

        public EnterWorkspaceFlags EnterWorkspace()
        {
            // Direct cast to EnterWorkspaceFlags.
            WorkspaceActionEnterWorkspace wsEnter = new WorkspaceActionEnterWorkspace(Id);
            return (EnterWorkspaceFlags)send(wsEnter);
        }

        public string ValidateLimits()
        {
            // Direct string cast; null passes through.
            WorkspaceActionValidateLimits validateLimitsAction = new WorkspaceActionValidateLimits(Id);
            return (string)send(validateLimitsAction);
        }

        public ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit)
        {
            // Type and select-all flag are forwarded; direct cast to ICustomField[].
            WorkspaceActionGetCFsForValueEdit workspaceCustom = new WorkspaceActionGetCFsForValueEdit(Id);
            workspaceCustom.CFType = customFieldType;
            workspaceCustom.SelectAllForEdit = selectAllForEdit;
            return (ICustomField[])send(workspaceCustom);
        }

        public WSBResponse LazyLoadCustomFieldDefinitions()
        {
            // Built from Id alone; reply cast directly.
            WorkspaceActionLazyLoadCFDefinitions wsLCFDefinitions = new WorkspaceActionLazyLoadCFDefinitions(Id);
            return (WSBResponse)send(wsLCFDefinitions);
        }

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion


        /// <summary>
        /// To get content alerts option
        /// </summary>
        public WorkspaceDocumentAlertWrapper DocumentAlertWrapper
        {
            get
            {
                // Read-only and fetched on every access; SaveDocumentAlertDetails below sends a
                // wrapper back.
                WorkspaceActionGetDocumentAlertWrapper action = new WorkspaceActionGetDocumentAlertWrapper(Id);
                return (WorkspaceDocumentAlertWrapper)send(action);
            }
        }


        /// <summary>
        /// Workspace Menu-->export Metadata
        /// To export document's id,title, cfname and values in a sheet
        /// </summary>
        /// <return></return>
        public WSBResponse ExportDocumentMetaData(string filePath)
        {
            // The path is forwarded as given; no check is made here on whether it can be written.
            ExportDocumentMetaDataIWorkspaceAction action = new ExportDocumentMetaDataIWorkspaceAction(Id);
            action.FilePath = filePath;
            return (WSBResponse)send(action);
        }


        public WSBResponse SaveDocumentAlertDetails(WorkspaceDocumentAlertWrapper documentAlertWrapper)
        {
            // Forwards the wrapper and returns the reply as WSBResponse.
            WorkspaceActionSaveDocumentAlertDetails action = new WorkspaceActionSaveDocumentAlertDetails(Id);
            action.DocumentAlertWrapper = documentAlertWrapper;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Local flag only, false by default.
        /// </summary>
        private bool isCusipEnabled;//UAT changes --94
        public bool IsCusipEnabled//UAT changes --94
        {
            get
            {
                return isCusipEnabled;
            }
            set
            {
                isCusipEnabled = value;
            }
        }

        /// <summary>
        /// The getter asks through send on every read; the setter stores into isAVEnabled further
        /// down, which the getter does not read.
        /// </summary>
        public bool IsAVEnabled
        {
            get
            {
                WorkspaceActionGetIsAVEnabled getAVEbl = new WorkspaceActionGetIsAVEnabled(Id);
                return (bool)send(getAVEbl);
            }
            set
            {
                isAVEnabled = value;
            }
        }

        /// <summary>
        /// Local string, null until assigned.
        /// </summary>
        private string industryTemplateId;
        public string IndustryTemplateId
        {
            get
            {
                return industryTemplateId;
            }
            set
            {
                industryTemplateId = value;
            }
        }

        private bool isAVEnabled;

        /// <summary>
        /// Local string, null until assigned; no action carries it.
        /// </summary>
        private string cusipId;
        public string CusipId
        {
            get
            {
                return cusipId;
            }
            set
            {
                cusipId = value;
            }
        }

        /// <summary>
        /// Local only; IsDCNExchange further down makes its own request instead of reading this
        /// field.
        /// </summary>
        private bool isNonDCNExchange;

        /// <summary>
        /// Returns true if it is a non DCN enabled exchange, else false.
        /// </summary>
        /// <remarks>Set from Authentication action for the user while Login. If we get any missing nondcn error, cancel the login process and logout from the exchange.</remarks>
        public bool IsNonDCNExchange
        {
            get { return isNonDCNExchange; }
            set { isNonDCNExchange = value; }
        }

        /// <summary>
        /// This method gets the maximum folder name length allowed.
        /// </summary>
        /// <returns></returns>
        public long GetMaxFolderNameLength()
        {
            // The (long) unbox needs a boxed long exactly; a boxed int reply would throw
            // InvalidCastException.
            WorkspaceActionGetMaxFolderNameLength getMaxFolderName = new WorkspaceActionGetMaxFolderNameLength(Id);
            return (long)(send(getMaxFolderName));
        }

        /// <summary>
        /// Generate User Comparison Report
        /// </summary>
        /// <returns></returns>
        public UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails)
        {
            // The nested dictionary is handed over by reference; the reply is cast directly to
            // UserComparisonReport.
            WorkspaceActionGenerateUserComparisonReport generateUserComparisonReport = new WorkspaceActionGenerateUserComparisonReport(Id);
            generateUserComparisonReport.DictUserDetails = dicUserDetails;
            return (UserComparisonReport)send(generateUserComparisonReport);
        }

        /// <summary>
        /// It allows user to paste permissions of copied + current previous group permissions retained.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public WSBResponse PasteContentPermissions(IBusinessObject[] contentObjects)
        {
            // Forwards the objects and returns the reply cast to WSBResponse.
            WorkspaceActionPasteContentPermissions pasteContentPermissions = new WorkspaceActionPasteContentPermissions(Id);
            pasteContentPermissions.ContentObjects = contentObjects;
            var data = (WSBResponse)send(pasteContentPermissions);
            return data;
        }

        public WSBResponse SynchronizeTrancheGroups(AVTrancheGroup[] TrancheGroupArray)
        {
            // The tranche group array is forwarded as given.
            WorkspaceActionSynchronizeTrancheGroups syncTG = new WorkspaceActionSynchronizeTrancheGroups(Id);
            syncTG.TrancheGroupArray = TrancheGroupArray;
            return (WSBResponse)send(syncTG);
        }

        public List<AVTrancheGroup> GenerateDealReport(String processName)
        {
            // The process name is forwarded; direct cast to a list of tranche groups.
            WorkspaceActionGenerateDealReport generateReport = new WorkspaceActionGenerateDealReport(Id);
            generateReport.ProcessName = processName;
            return (List<AVTrancheGroup>)send(generateReport);
        }

        public List<AVMVoteCommitment> GenerateXmlDealReport(String processName)
        {
            // Same action type as GetVoteCommitments, but here ProcessName is set and the reply is
            // cast directly.
            AVMActionGetVoteCommitments generateReport = new AVMActionGetVoteCommitments(Id);
            generateReport.ProcessName = processName;
            return (List<AVMVoteCommitment>)send(generateReport);
        }

        /// <summary>
        /// This function set the values for AV CustomFields at Document Review Stage
        /// </summary>
        /// <param name="uicustomFields"></param>
        /// <returns></returns>
        public bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields)
        {
            // The list goes onto the action's lowercase uicustomFields member; the reply is
            // unboxed as a bool.
            WorkSpaceActionSetCopyDocumentReviewResultCF wsaction = new WorkSpaceActionSetCopyDocumentReviewResultCF(Id);
            wsaction.uicustomFields = uicustomFields;
            return (bool)(send(wsaction));
        }



        /// <summary>
        /// This function will return the AV CustomFields Values for Copying Documents
        /// </summary>
        /// <param name="reviewResult"></param>
        /// <returns></returns>
        public CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult)
        {
            // The review result is sent and a CopyDocumentReviewResult comes back through a direct
            // cast.
            WorkspaceActionGetCopyDocumentReviewResult wsaction = new WorkspaceActionGetCopyDocumentReviewResult(Id);
            wsaction.ReviewResult = reviewResult;
            return (CopyDocumentReviewResult)(send(wsaction));
        }

        /// <summary>
        /// Initialization of Document download
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public IDownloadDocumentResponse InitializeDocumentDownload(IDocument document)
        {
            // The document is forwarded; direct cast to IDownloadDocumentResponse.
            WorkspaceActionInitializeDownload action = new WorkspaceActionInitializeDownload(Id);
            action.Document = document;
            return (IDownloadDocumentResponse)send(action);
        }

        /// <summary>
        /// Used for download validation
        /// </summary>
        /// <returns></returns>
        public bool PreCallCheckForDownload()
        {
            // Unboxed bool; a null reply throws.
            WorkspaceActionPreCallCheckForDL action = new WorkspaceActionPreCallCheckForDL(Id);
            return (bool)send(action);
        }


        public string[] GetDocAccessReport(IBusinessObject[] iObjs, IBusinessObject[] iGrpsUsers, string path, bool onlyFailedAlerts)
        {
            // Array overload that also sets OnlyFailedAlerts; returns one string per report via
            // 'as'.
            WorkspaceActionGetDocAccessReport docAccessReport = new WorkspaceActionGetDocAccessReport(Id);
            docAccessReport.ReportObjs = iObjs;
            docAccessReport.GroupsUsers = iGrpsUsers;
            docAccessReport.Path = path;
            docAccessReport.OnlyFailedAlerts = onlyFailedAlerts;
            return send(docAccessReport) as string[];
        }

        public string GetDocAccessReport(IBusinessObject downObj, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
        {
            // Per-document overload with its own action type, returning a single string through
            // 'as'.
            WorkspaceActionGetDocAccessReportPerDoc docAccessReport = new WorkspaceActionGetDocAccessReportPerDoc(Id);
            docAccessReport.DocObj = downObj;
            docAccessReport.GroupsUsers = groupsUsers;
            docAccessReport.Path = path;
            docAccessReport.OnlyFailedAlerts = onlyFailedAlerts;
            return send(docAccessReport) as string;
        }

        public IBusinessObject[] GetDocumentsForDocAccessReport(IBusinessObject[] downObjs)
        {
            // 'as' read: null on a null or wrongly typed reply.
            WorkspaceActionGetDocsForDocAccessReport action = new WorkspaceActionGetDocsForDocAccessReport(Id);
            action.ReportObjs = downObjs;
            return send(action) as IBusinessObject[];
        }

        public IBusinessObject[] DeleteWithoutDirtyObjects(IBusinessObject[] selectedObjects)
        {
            // Returns an array through 'as', so a null or wrongly typed reply gives null.
            WorkspaceActionDeleteWithoutDirty action = new WorkspaceActionDeleteWithoutDirty(Id);
            action.BusinessObjects = selectedObjects;
            return send(action) as IBusinessObject[];
        }

        public bool IsDCNExchange()
        {
            // Makes a fresh request on every call, independent of the locally held
            // IsNonDCNExchange.
            WSActionIsDCNExchange action = new WSActionIsDCNExchange(Id);
            return (bool)send(action);
        }

        public string[] CheckFilesExceedsMaxLimit(string[] contentInfo)
        {
            // 'as' read of the strings returned for the given contentInfo.
            WorkspaceActionCheckFilesExceedsMaxLimit action = new WorkspaceActionCheckFilesExceedsMaxLimit(Id);
            action.ContentInfo = contentInfo;
            return send(action) as string[];
        }

        public WSBResponse OrderDownloadableArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string countryId)
        {
            // All six values are copied onto the action as given; nothing is checked before
            // sending.
            WorkspaceActionOrderDownloadableArchive action = new WorkspaceActionOrderDownloadableArchive(Id);
            action.IncludeAuditInfo = includeAuditInfo;
            action.ViewpointUser = viewpointUser;
            action.ArchiveType = archiveType;
            action.ArchiveDeliveryFormat = archiveDeliveryFormat;
            action.RecipientEmail = recipientEmail;
            action.CountryId = countryId;
            return (WSBResponse)send(action);
        }

        public WSBResponse OrderShippingArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail,
        int shippedUSBQuantity, string shippingFirstName, string shippingLastName, string shippingCompany,
        string shippingAddress1, string shippingAddress2, string shippingCity, string shippingState, string shippingPostalCode, string shippingCountryId, string shippingPhone)
        {
            // All sixteen values are copied onto the action one by one; none is checked here, so
            // empty shipping fields are sent as they are.
            WorkspaceActionOrderShippingArchive action = new WorkspaceActionOrderShippingArchive(Id);
            action.IncludeAuditInfo = includeAuditInfo;
            action.ViewpointUser = viewpointUser;
            action.ArchiveType = archiveType;
            action.ArchiveDeliveryFormat = archiveDeliveryFormat;
            action.RecipientEmail = recipientEmail;
            action.ShippedUSBQuantity = shippedUSBQuantity;
            action.ShippingFirstName = shippingFirstName;
            action.ShippingLastName = shippingLastName;
            action.ShippingCompany = shippingCompany;
            action.ShippingAddress1 = shippingAddress1;
            action.ShippingAddress2 = shippingAddress2;
            action.ShippingCity = shippingCity;
            action.ShippingState = shippingState;
            action.ShippingPostalCode = shippingPostalCode;
            action.ShippingCountryId = shippingCountryId;
            action.ShippingPhone = shippingPhone;
            return (WSBResponse)send(action);
        }

        public bool UpdateWelcomeAlertForUsers(bool sendAlert)
        {
            // The flag is forwarded; the reply is unboxed as a bool.
            WSActionUpdateWelcomeAlert action = new WSActionUpdateWelcomeAlert(Id);
            action.SendAlert = sendAlert;
            return (bool)send(action);
        }

        public bool IsWelcomeAlertForCloningSuppressed()
        {
            // Built from Id alone; unboxed bool.
            WSActionIsWelcomeAlertForCloningSuppressed action = new WSActionIsWelcomeAlertForCloningSuppressed(Id);
            return (bool)send(action);
        }

        public bool SaveWorkspaceSettings()
        {
            // Returns an unboxed bool rather than a response object.
            WSActionSaveSettings action = new WSActionSaveSettings(Id);
            return (bool)send(action);
        }

        public WSBResponse ValidateExchangeTermination()
        {
            // Built from Id alone; reply cast directly.
            WorkspaceActionValidateExchangeTermination action = new WorkspaceActionValidateExchangeTermination(Id);
            return (WSBResponse)send(action);
        }

        public WSBResponse ExchangeTermination(DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, DateTime dealClosingDate)
        {
            // The three deal values and the closing date are forwarded as given.
            WorkspaceActionExchangeTermination action = new WorkspaceActionExchangeTermination(Id);
            action.DealComplete = dealComplete;
            action.DealCurrency = dealCurrency;
            action.DealCompleteRange = dealCompleteRange;
            action.DealClosingDate = dealClosingDate;
            return (WSBResponse)send(action);
        }

        public bool ContentPermissionsOverLimit
        {
            get
            {
                // Read-only, fetched on each access.
                WSActionContentPermissionOverLimit action = new WSActionContentPermissionOverLimit(Id);
                return (bool)send(action);
            }
        }

        public bool SetWorkspaceSyncProcessing(string operationType, bool syncProcessingStarted)
        {
            // The operation type and started flag are forwarded together; GetSyncProcessingStatus
            // and GetSyncOperationType below read them back through separate requests.
            WorkspaceActionSetSyncProcessingStatus action = new WorkspaceActionSetSyncProcessingStatus(Id);
            action.OperationType = operationType;
            action.SyncProcessingStarted = syncProcessingStarted;
            return (bool)send(action);
        }

        public bool GetSyncProcessingStatus()
        {
            // Unboxed bool; a null reply throws.
            WorkspaceActionGetSyncProcessingStatus action = new WorkspaceActionGetSyncProcessingStatus(Id);
            return (bool)send(action);
        }

        public string GetSyncOperationType()
        {
            // 'as' read, so a null or non-string reply gives null.
            WorkspaceActionGetSyncOperationType action = new WorkspaceActionGetSyncOperationType(Id);
            return send(action) as string;
        }
    }
}
