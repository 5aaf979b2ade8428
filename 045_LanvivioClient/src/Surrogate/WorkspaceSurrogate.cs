/*
 * Wraps an IWorkspace and implements IWorkspace by handing each method call, property read and
 * property write, apart from Dispose, straight to that wrapped object. getCore reads the inherited
 * core field and casts it with as on every call, so this class keeps no cached reference, result
 * or state that its members rely on. No member checks arguments, catches exceptions or alters what
 * comes back: nulls, empty arrays, failure responses and thrown exceptions pass between caller and
 * wrapped workspace untouched. Setters write through to the core, so a value read back is whatever
 * the core holds at that moment. The surrogate can answer calls only while core refers to an
 * object that implements IWorkspace.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.BusinessObject.AlertText;
namespace Lanvivio.Client.Surrogate
{
    /// <summary>
    /// Every member reads through the inherited core, so a deserialized copy of this surrogate can
    /// answer calls only if that core was restored along with it.
    /// </summary>
    [Serializable]
    public class WorkspaceSurrogate : AbstractSurrogate, IWorkspace
    {
        private bool isExchangeCloned;

        /// <summary>
        /// Passes nothing to the base class; if core is null or not an IWorkspace when a member
        /// runs, getCore yields null and that member throws NullReferenceException.
        /// </summary>
        public WorkspaceSurrogate()
        {
        }

        /// <summary>
        /// Passes the workspace to the base constructor and does nothing else; the members below
        /// reach the wrapped object only through the inherited core field.
        /// </summary>
        public WorkspaceSurrogate(IWorkspace core)
            : base(core)
        {

        }

        /// <summary>
        /// Uses as rather than a cast, so a core that is null or of another type gives null here
        /// instead of an InvalidCastException. The failure then appears at the dereference in the
        /// calling member: with core set to some other business object, getName() throws
        /// NullReferenceException at getCore().getName(), not inside this method.
        /// </summary>
        private IWorkspace getCore()
        {
            return core as IWorkspace;
        }

        /// <summary>
        /// Returns the wrapped workspace's answer unchanged; since nothing is stored here, two
        /// calls can give different results if the core's state changes between them.
        /// </summary>
        public bool GetMultiFactorEntry()
        {
            return getCore().GetMultiFactorEntry();
        }

        public bool IsExchange2FAValidated()
        {
            return getCore().IsExchange2FAValidated();
        }

        /// <summary>
        /// The surrogate adds no check of its own before or after this call; the boolean is exactly
        /// the core's.
        /// </summary>
        public bool PreCallCheck()
        {
            return getCore().PreCallCheck();
        }
        /// <summary>
        /// The source id and the id from getWorkSpaceID come from two separate core members; this
        /// class does not relate them or compare them.
        /// </summary>
        public string getSourceWorkSpaceID()
        {
            return getCore().getSourceWorkSpaceID();
        }

        public string getName()
        {
            return getCore().getName();
        }
        /// <summary>
        /// A null date from the core is passed on as null; callers must handle the empty case
        /// themselves.
        /// </summary>
        public DateTime? LastUpdatedDate
        {
            get { return getCore().LastUpdatedDate; }
        }

        /// <summary>
        /// getHost() and the Host property forward to two different core members, so they agree
        /// only as far as the core makes them agree.
        /// </summary>
        public string getHost()
        {
            return getCore().getHost();
        }
        public string GetExchangeOrganizationName()
        {
            return getCore().GetExchangeOrganizationName();
        }

        public string getWorkSpaceID()
        {
            return getCore().getWorkSpaceID();
        }

        /// <summary>
        /// The array returned is the one the core returned; no copy is made here, so changing its
        /// elements changes that same array object.
        /// </summary>
        public IFolder[] getTopLevelFolders()
        {
            return getCore().getTopLevelFolders();
        }

        /// <summary>
        /// The wrapped workspace is called with the value the caller passes.
        /// </summary>
        public IFolder[] GetOnlyFolders(bool isLoadFoldersRequired = false)
        {
            // The default of false is bound at each call site from the static type used:
            // surrogate.GetOnlyFolders() passes false, while the same call made through an
            // IWorkspace reference passes whatever default IWorkspace declares.
            return getCore().GetOnlyFolders(isLoadFoldersRequired);
        }

        /// <summary>
        /// The download, time-bound and lazy folder lists each map to their own core method; this
        /// class never derives one list from another.
        /// </summary>
        public IFolder[] getTopLevelFoldersForDownload()
        {
            return getCore().getTopLevelFoldersForDownload();
        }

        public IFolder[] GetTopLevelFoldersForTimeBound()
        {
            return getCore().GetTopLevelFoldersForTimeBound();
        }

        /// <summary>
        /// Set the mount point location from where workspace was retrived and  for all the future
        /// transations for the workspace second closest and mount point pair will be used.
        /// </summary>
        /// <returns>Response object containing the status of operation.</returns>
        public WSBResponse SetAssetLocation()
        {
            // The response object comes straight from the core; any location this records is held
            // by the core, not by the surrogate.
            return getCore().SetAssetLocation();
        }
        /// <param name="workspaceId">WorkspaceId</param>
        /// <returns>Gets the selected URL for workspace</returns>
        public string GetGeoMountPoint(string workspaceId)
        {
            // workspaceId is passed on as given, even when it differs from this surrogate's own
            // WorkSpaceID; no comparison happens here.
            return getCore().GetGeoMountPoint(workspaceId);
        }

        public string Host
        {
            get
            {
                return getCore().Host;
            }
        }

        /// <summary>
        /// Read-only here; the id is asked of the core on every read rather than captured when the
        /// surrogate is built.
        /// </summary>
        public string WorkSpaceID
        {
            get { return getCore().WorkSpaceID; }
        }

        public string AvId
        {
            get { return getCore().AvId; }
            // The setter keeps nothing locally: after surrogate.AvId = x, the next read asks the
            // core again, so it returns x only if the core kept it.
            set { getCore().AvId = value; }
        }

        public string DealCurrency
        {
            get { return getCore().DealCurrency; }
            // Writes through like AvId; the surrogate offers no way to hold a pending value apart
            // from the core.
            set { getCore().DealCurrency = value; }
        }

        /// <summary>
        /// Property indicates whether the Workspace Viewpoint End Date is enabled or not. 
        /// </summary>
        public bool ArcEnabled
        {
            // Only a getter is exposed, so this flag cannot be changed through the surrogate.
            get { return getCore().ArcEnabled; }
        }
        /// <summary>
        /// Property returns true if current workspace is DRM enabled
        /// false otherwise
        /// </summary>
        public bool IsDRMEnabled
        {
            // Read fresh from the core on every access; callers that test it once and act later
            // may see a different value on a second read.
            get { return getCore().IsDRMEnabled; }
        }

        public string PhaseName
        {
            get { return getCore().PhaseName; }
        }

        //(Document Rename)
        public Response DocumentInternalRename(string originalPath, string renamedDocumentPath)
        {
            // Both arguments are strings, so a call with the paths swapped still compiles; callers
            // must keep the order original path first, renamed path second.
            return getCore().DocumentInternalRename(originalPath, renamedDocumentPath);
        }

        public Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // CanMove and Move take the same three arguments but are forwarded separately; Move
            // does not call CanMove first, so any check-then-act order is up to the caller.
            return getCore().CanMove(selectedObjects, destinationObject, contentLocation);
        }

        public Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            return getCore().Move(selectedObjects, destinationObject, contentLocation);
        }

        /// <summary>
        /// Method to Freeze or Unfreeze workapsce index
        /// </summary>
        /// <param name="freezeIndex">parameter which decides weather to freeze or unfreeeze index</param>
        /// <returns>Status of freeze index operation</returns>
        public bool FreezeIndex(bool freezeIndex)
        {
            // A false result is handed back as false; it is not turned into an exception or a
            // response object here.
            return getCore().FreezeIndex(freezeIndex);
        }

        /// <summary>
        /// For the deactivated exchanges,upload shall be blocked and it shall be prevented to give up rollback confirmation
        /// </summary>
        /// <returns>If true success else faliure</returns>
        public Response SetFreezeIndexRollbackRequired(bool isRollBackRequired)
        {
            // The flag goes to the core untouched and the response comes back untouched.
            return getCore().SetFreezeIndexRollbackRequired(isRollBackRequired);
        }

        /// <summary>
        /// Method to determine weather to exchange is frozen or not
        /// </summary>
        /// <returns>true/false</returns>
        public Response isFreezeIndex()
        {
            // Despite the bool-like name this returns a Response, so callers must read the state
            // from that object rather than test the call itself.
            return getCore().isFreezeIndex();
        }

        //Refreshing the workspace setting on drog-n-drop of documents
        public void ResetWorkSpaceSettingLoad()
        {
            // Returns nothing, so a failure in the core can reach the caller only as an exception.
            getCore().ResetWorkSpaceSettingLoad();
        }

        public Response CopyPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, List<ObjectId> copiedSourceIds, ContentLocation contentLocation)
        {
            // The caller's copiedSourceIds list object itself goes to the core, not a copy, so
            // anything the core adds to or removes from it is visible to the caller afterwards.
            return getCore().CopyPaste(selectedObjects, destinationObject, copiedSourceIds, contentLocation);
        }

        /// <summary>
        /// This method checks wether client can perform the copy operation
        /// </summary>
        public Response CanCopy(IBusinessObject[] selectedObjects)
        {
            // CanCopy takes only the selection while CanPaste also takes the destination and
            // location; neither is called automatically by CopyPaste.
            return getCore().CanCopy(selectedObjects);
        }

        public Response RetrieveWorkspaceFromLocally()
        {
            // The local, server and download retrieval routes are separate core calls; the
            // surrogate does not choose between them, so a caller that wants the local copy only
            // when one exists must ask IsWorkspaceAvailableLocally itself.
            return getCore().RetrieveWorkspaceFromLocally();
        }

        public Response RetrieveWorkspaceFromServer()
        {
            return getCore().RetrieveWorkspaceFromServer();
        }

        public Response RetrieveWorkspaceFromServerForDownload()
        {
            return getCore().RetrieveWorkspaceFromServerForDownload();
        }

        public Response RemoveWorkspaceFromCache()
        {
            // Forwarded without touching anything in this class; the surrogate holds no cached
            // workspace of its own to drop.
            return getCore().RemoveWorkspaceFromCache();
        }

        public Response UpdateWorkspace()
        {
            return getCore().UpdateWorkspace();
        }

        public Response CanPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            return getCore().CanPaste(selectedObjects, destinationObject, contentLocation);
        }

        public bool DisableForWork
        {
            get { return getCore().DisableForWork; }
        }

        public Response setDCMSettings(IBusinessObject[] obj, DateTime? p_effectiveDate, bool p_privateContent)
        {
            // A null effective date is passed through as null, along with the private flag, for
            // all objects in obj at once.
            return getCore().setDCMSettings(obj, p_effectiveDate, p_privateContent);
        }

        public Response IsEffectiveDateEnabled()
        {
            return getCore().IsEffectiveDateEnabled();
        }

        public Response IsPublicPrivateEnabled()
        {
            return getCore().IsPublicPrivateEnabled();
        }

        public Response SaveWorkspaceToLocally(string filePath, bool setParamPath)
        {
            // filePath is not checked here; an empty or missing path reaches the core as given.
            return getCore().SaveWorkspaceToLocally(filePath, setParamPath);
        }

        public Response IsWorkspaceAvailableLocally()
        {
            return getCore().IsWorkspaceAvailableLocally();
        }

        public bool HasSortedForEffectiveDate
        {
            get { return getCore().HasSortedForEffectiveDate; }
        }

        public bool IsContainChanged
        {
            get { return getCore().IsContainChanged; }
        }

        /// <summary>
        /// Read from the core on every access; the surrogate does not track changes itself, so this
        /// reflects only the core's own bookkeeping.
        /// </summary>
        public bool HasAnyChangesToBeUploaded
        {
            get { return getCore().HasAnyChangesToBeUploaded; }
        }

        public IndexErrorReport GetIndexErrorReport()
        {
            return getCore().GetIndexErrorReport();
        }

        public WSBResponse SaveWorkspaceOption(WorkspacePreferences workspacePreferences)
        {
            // The preferences object is passed by reference, so the core receives the caller's
            // instance, not a copy.
            return getCore().SaveWorkspaceOption(workspacePreferences);
        }

        public WSBResponse UpdateCustomFielsActiveStauts(bool parActiveStatus)
        {
            return getCore().UpdateCustomFielsActiveStauts(parActiveStatus);
        }

        public WorkspacePreferences RetrieveWorkspaceOption()
        {
            return getCore().RetrieveWorkspaceOption();
        }

        /// <summary>
        /// Separate from RetrieveWorkspaceOption; both calls go to the core and neither result is
        /// remembered here.
        /// </summary>
        public WorkspacePreferences RetrieveDefaultWorkspaceOption()
        {
            return getCore().RetrieveDefaultWorkspaceOption();
        }

        public WSBResponse CancelIndexErrorChanges()
        {
            // Pairs with GetIndexErrorReport only through the core; this class keeps no error list
            // between the two calls.
            return getCore().CancelIndexErrorChanges();
        }

        public bool Indexed
        {
            get { return getCore().Indexed; }
        }

        public bool IsCloneable
        {
            get { return getCore().IsCloneable; }
        }

        public bool PDFLinkRemappingEnabled
        {
            get { return getCore().PDFLinkRemappingEnabled; }
            // Writes through to the core; turning this on here does not start the remapping pass,
            // which happens only through PDFLinkRemappingFirstPass.
            set { getCore().PDFLinkRemappingEnabled = value; }
        }

        public bool IsInSynchQueue()
        {
            return getCore().IsInSynchQueue();
        }

        public SavedWorkspaceFileInfo getSavedWorkspaceDetail()
        {
            return getCore().getSavedWorkspaceDetail();
        }

        public WSBResponse IsPreprocessingEnable()
        {
            return getCore().IsPreprocessingEnable();
        }

        public WSBResponse PreprocessingEnable(bool preProcessingEnable)
        {
            // Setting the option and running Preprocessing are two separate calls; this class does
            // not run one after the other.
            return getCore().PreprocessingEnable(preProcessingEnable);
        }

        public WSBResponse Preprocessing(LocalInfo localInfo)
        {
            return getCore().Preprocessing(localInfo);
        }

        public WSBResponse PDFLinkRemappingFirstPass(string[] contentInfo)
        {
            // The path array goes to the core unchanged; progress and cancellation are read
            // through GetLinkRemappingStatus and CancelLinkRemapping.
            return getCore().PDFLinkRemappingFirstPass(contentInfo);
        }

        public WSBResponse CreateContent(string contentName, CreateContentType contentType, IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed, bool applyCustomFields)
        {
            // One of three CreateContent overloads, told apart only by parameter lists; a call
            // with a name, CreateContentType, destination, location and two bools lands here and
            // returns a WSBResponse.
            return getCore().CreateContent(contentName, contentType, destinationObject, contentLocation, isIndexed, applyCustomFields);
        }

        public Response CreateContent(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, bool trimIndexes, bool replaceContent)
        {
            // A call starting with a string array and ending with three bools picks this overload;
            // the bools are applyCustomFields, trimIndexes and replaceContent in that order, and
            // reordering them still compiles.
            return getCore().CreateContent(contentInfo, destinationObject, contentLocation, applyCustomFields, trimIndexes, replaceContent);
        }

        public Response CreateContent(string contentName, string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields)
        {
            // A call with a name followed by a string array picks this overload rather than the
            // array-first one.
            return getCore().CreateContent(contentName, contentInfo, destinationObject, contentLocation, applyCustomFields);
        }

        public WSBResponse CanCreatePublication(IBusinessObject destinationObject)
        {
            return getCore().CanCreatePublication(destinationObject);
        }

        public WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject)
        {
            return getCore().CanCreatePlaceholder(destinationObject);
        }

        public WSBResponse CanCreateFolder(IBusinessObject destinationObject)
        {
            return getCore().CanCreateFolder(destinationObject);
        }

        public Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool trimIndexes, bool replaceContent)
        {
            // The tuple comes back from the core as is; this class reads none of its three items.
            return getCore().CreateContentWithDragAndDrop(contentInfo, destinationObject, contentLocation, trimIndexes, replaceContent);
        }

        public bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues)
        {
            // Not chained to CreateContentWithDragAndDrop; custom fields are assigned only when a
            // caller makes this second call with the content list.
            return getCore().AssignCustomFieldsToDragAndDropContent(contentList, applyCustomFieldValues);
        }

        public Response Unindex(IBusinessObject[] selectedFolders)
        {
            // Unindex and AddIndex take the same folder array type and are forwarded separately;
            // an empty array still reaches the core.
            return getCore().Unindex(selectedFolders);
        }

        public Response AddIndex(IBusinessObject[] selectedFolders)
        {
            return getCore().AddIndex(selectedFolders);
        }

        public Response Delete(IBusinessObject[] selectedObjects)
        {
            return getCore().Delete(selectedObjects);
        }

        public Response Undelete(IBusinessObject[] selectedObjects)
        {
            return getCore().Undelete(selectedObjects);
        }

        public IBusinessObject[] DeleteWithoutDirtyObjects(IBusinessObject[] selectedObjects)
        {
            // Returns an array from the core, unlike Delete, which returns a Response; the two are
            // not interchangeable at a call site.
            return getCore().DeleteWithoutDirtyObjects(selectedObjects);
        }

        #region PVP Surrogate prototype
        /// <summary>
        /// prototype for retrieving PVP Preferences of the user
        /// </summary>
        public PublicPrivateContent GetMyPVPPreferences()
        {
            // The preference is held by the core; reading it right after SetMyPVPPreferences gives
            // the set value only if the core kept it.
            return getCore().GetMyPVPPreferences();
        }

        public void SetMyPVPPreferences(PublicPrivateContent contentType)
        {
            getCore().SetMyPVPPreferences(contentType);
        }
        #endregion

        public WorkspaceAgreementData GetWorkspaceAgreementData()
        {
            return getCore().GetWorkspaceAgreementData();
        }

        public bool AcceptWorkspaceAgreement()
        {
            // Accepting and cancelling are two independent core calls; this class records no
            // agreement state to check between them.
            return getCore().AcceptWorkspaceAgreement();
        }

        public bool CancelWorkspaceAgreement()
        {
            return getCore().CancelWorkspaceAgreement();
        }

        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool includeSystemGroups)
        {
            // With a single bool this overload is chosen; GetWorkspaceGroups(true) and
            // GetWorkspaceGroups(false, true) are therefore two different core calls.
            return getCore().GetWorkspaceGroups(includeSystemGroups);
        }

        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool excludeDeletedGroups, bool includeSystemGroups)
        {
            // The first bool is excludeDeletedGroups and the second includeSystemGroups; swapping
            // them compiles silently.
            return getCore().GetWorkspaceGroups(excludeDeletedGroups, includeSystemGroups);
        }

        public string[] GetWorkspaceRoles()
        {
            return getCore().GetWorkspaceRoles();
        }

        public IWorkspaceUser[] GetSelfDeletedUsers()
        {
            return getCore().GetSelfDeletedUsers();
        }

        public IWorkspaceUser[] GetCloneableWorkspaceUsers(IWorkspaceTemplate cloneTemplate, bool withoutRoleAssigned)
        {
            // The clone template and flag go to the core unchanged; the pending changes this
            // builds are reverted through CancelChangesCloneableWorkspaceUsers, which also
            // forwards.
            return getCore().GetCloneableWorkspaceUsers(cloneTemplate, withoutRoleAssigned);
        }

        public IWorkspaceUserGroup[] GetCloneableWorkspaceGroups(IWorkspaceTemplate cloneTemplate, bool withoutTypeAssigned)
        {
            return getCore().GetCloneableWorkspaceGroups(cloneTemplate, withoutTypeAssigned);
        }

        public List<WorkspaceUserGroupType> GetCloneableGroupTypes(IWorkspaceTemplate cloneTemplate)
        {
            return getCore().GetCloneableGroupTypes(cloneTemplate);
        }

        public WSBResponse CancelChangesCloneableWorkspaceUsers()
        {
            return getCore().CancelChangesCloneableWorkspaceUsers();
        }

        public WSBResponse CancelChangesCloneableWorkspaceGroups()
        {
            return getCore().CancelChangesCloneableWorkspaceGroups();
        }

        public WSBResponse UpdateUnassignedUsersRole(WorkspaceUserRoleType? userRole)
        {
            // A null role passes through as null; this class does not substitute a default.
            return getCore().UpdateUnassignedUsersRole(userRole);
        }

        public WSBResponse UpdateUnassignedGroupsType(WorkspaceUserGroupType? grpType)
        {
            return getCore().UpdateUnassignedGroupsType(grpType);
        }

        public IWorkspaceUser[] GetWorkspaceUsers()
        {
            return getCore().GetWorkspaceUsers();
        }

        public IWorkspaceUser GetWorkspaceUser(string userEmailId)
        {
            // The email is not checked or normalised here before lookup.
            return getCore().GetWorkspaceUser(userEmailId);
        }

        public void GetTrancheGroupRelationship(string processName)
        {
            // Returns nothing, so whatever the core does with processName is not reported back
            // through this call.
            getCore().GetTrancheGroupRelationship(processName);
        }

        public WSBResponse CanUpdateUserRole(string email, WorkspaceUserRoleType role)
        {
            // Forwarded on its own; it is not run automatically before any change of role.
            return getCore().CanUpdateUserRole(email, role);
        }

        public IWorkspaceUser[] GetRemovedUsers()
        {
            return getCore().GetRemovedUsers();
        }

        public IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects)
        {
            // The input array is passed by reference; whether the result shares elements with it
            // depends on the core alone.
            return getCore().GetFlatContentList(contentObjects);
        }

        public IBusinessObject[] GetNewlyCreatedContentList()
        {
            return getCore().GetNewlyCreatedContentList();
        }

        public IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects)
        {
            // The overload with an array narrows the request to those objects; the parameterless
            // one forwards with no input.
            return getCore().GetNewlyCreatedContentList(contentObjects);
        }

        public IWorkspaceUserGroup[] GetNonPermissionedGroups(IBusinessObject[] contentObjects)
        {
            return getCore().GetNonPermissionedGroups(contentObjects);
        }

        public IGroupPermission[] GetGroupPermissions(IBusinessObject[] contentObjects)
        {
            return getCore().GetGroupPermissions(contentObjects);
        }

        public WSBResponse SetContentGroupPermission(IBusinessObject[] contentObjects, IGroupPermission[] groupPermission)
        {
            // Content objects and group permissions go across as two arrays; this class does not
            // check that they line up.
            return getCore().SetContentGroupPermission(contentObjects, groupPermission);
        }

        public Response AddStagedGroupPermissionToContent(IBusinessObject[] contentObjects, IGroupPermission[] groupPermissions, IWorkspaceUserGroup[] workspaceGroups)
        {
            // The staged add, remove and revert calls all act on the core; this class holds no
            // staged permissions of its own between them.
            return getCore().AddStagedGroupPermissionToContent(contentObjects, groupPermissions, workspaceGroups);
        }

        public Response RemoveStagedGroupPermissionFromContent(IBusinessObject[] contentObjects, IGroupPermission[] permissionsToBeRemoved, IGroupPermission[] groupPermissions)
        {
            return getCore().RemoveStagedGroupPermissionFromContent(contentObjects, permissionsToBeRemoved, groupPermissions);
        }

        public Response RevertStagedPermissionsFromContent(IBusinessObject[] contentObjects)
        {
            return getCore().RevertStagedPermissionsFromContent(contentObjects);
        }

        public Response RevertStagedPermissionsFromContent()
        {
            // Forwards the parameterless revert, which takes no content list, unlike the overload
            // above.
            return getCore().RevertStagedPermissionsFromContent();
        }

        public bool IsAnyNewlyCreatedContentPermissioned()
        {
            return getCore().IsAnyNewlyCreatedContentPermissioned();
        }

        public bool IsConflictingPermissionsForContent(IBusinessObject[] contentObjects)
        {
            return getCore().IsConflictingPermissionsForContent(contentObjects);
        }

        public IWorkspaceUserGroup[] GetAllPermissionedGroups()
        {
            return getCore().GetAllPermissionedGroups();
        }

        public Response SetGroupsToSendAlert(IBusinessObject[] selectedGroups)
        {
            return getCore().SetGroupsToSendAlert(selectedGroups);
        }

        public IWorkspaceUserGroup[] GetGroupsToSendAlert()
        {
            return getCore().GetGroupsToSendAlert();
        }

        public void SetStagingPermissions(IBusinessObject[] contentObjects)
        {
            // Both SetStagingPermissions overloads return nothing, so problems can reach the
            // caller only as exceptions.
            getCore().SetStagingPermissions(contentObjects);
        }

        public void SetStagingPermissions()
        {
            getCore().SetStagingPermissions();
        }

        public Response SaveContentPermissions()
        {
            // Saving is a separate call from staging; nothing here calls it after
            // SetStagingPermissions or AddStagedGroupPermissionToContent.
            return getCore().SaveContentPermissions();
        }

        public void ApplyGroupPermissionOnContent(IWorkspaceUserGroup workspaceGroup)
        {
            getCore().ApplyGroupPermissionOnContent(workspaceGroup);
        }

        public IBusinessObject GetContentAsBusinessObject(string currentID)
        {
            // currentID is passed as given; a missing object shows up however the core reports it.
            return getCore().GetContentAsBusinessObject(currentID);
        }

        public bool CanApplyCreatePermissionOnContent(IBusinessObject[] contentObjects)
        {
            return getCore().CanApplyCreatePermissionOnContent(contentObjects);
        }

        public bool CanApplyCreateFolderPermissionOnContent(IBusinessObject[] contentObjects)
        {
            return getCore().CanApplyCreateFolderPermissionOnContent(contentObjects);
        }

        public bool CanApplyUpdateFolderCFPermissionOnContent(IBusinessObject[] contentObjects)
        {
            return getCore().CanApplyUpdateFolderCFPermissionOnContent(contentObjects);
        }

        public string GetContentNote(IBusinessObject[] contentObjects)
        {
            // The note for several objects comes back as a single string from the core; this class
            // does no merging.
            return getCore().GetContentNote(contentObjects);
        }

        public Response SetContentNote(IBusinessObject[] contentObjects, string note)
        {
            return getCore().SetContentNote(contentObjects, note);
        }

        public DateTime? GetEffectiveDate(IBusinessObject[] contentObjects)
        {
            // A null result passes through; callers must treat it as no date.
            return getCore().GetEffectiveDate(contentObjects);
        }

        public IImportTask CreateImportTask(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes importObjectType)
        {
            // The three enum values go to the core in order; this class builds nothing itself.
            return getCore().CreateImportTask(dataSourceType, operationType, importObjectType);
        }

        public WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            return getCore().CreateWorkspaceGroup(groupDetails);
        }

        public IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            return getCore().AddWorkspaceGroup(groupDetails);
        }

        public WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails)
        {
            // CreateWorkspaceUser returns a response while CreateWorkspaceUserWithoutAdd returns
            // the user object; each maps to its own core method.
            return getCore().CreateWorkspaceUser(userDetails);
        }

        public IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails)
        {
            return getCore().CreateWorkspaceUserWithoutAdd(userDetails);
        }

        public IWorkspaceUser GetUserById(string userId)
        {
            // GetUserById and GetUserByUserId forward to two different core members with the same
            // string argument type; this class does not treat them as the same lookup.
            return getCore().GetUserById(userId);
        }

        public IWorkspaceUser GetUserByUserId(string userId)
        {
            return getCore().GetUserByUserId(userId);
        }

        public WSBResponse DeleteWorkspaceUsers(IBusinessObject[] users, string customAlertNote)
        {
            // The note travels with the user array unchanged; an empty note is not replaced here.
            return getCore().DeleteWorkspaceUsers(users, customAlertNote);
        }

        public WSBResponse UnDeleteWorkspaceGroups(IBusinessObject[] groups, bool unDeleteUsers)
        {
            return getCore().UnDeleteWorkspaceGroups(groups, unDeleteUsers);

        }

        public WSBResponse DeleteWorkspaceGroups(IBusinessObject[] groups, bool deleteUsers)
        {
            // deleteUsers and unDeleteUsers only steer the core; this class removes or restores
            // nothing itself.
            return getCore().DeleteWorkspaceGroups(groups, deleteUsers);

        }

        public Response DeleteNewlyCreatedContent(IBusinessObject[] contentObjects)
        {
            return getCore().DeleteNewlyCreatedContent(contentObjects);
        }

        public long GetNewlyCreatedContentSize()
        {
            // Returns the core's long as is; no sizes are summed here.
            return getCore().GetNewlyCreatedContentSize();
        }

        public bool BuyerGroupEnabled
        {
            get { return getCore().BuyerGroupEnabled; }
        }

        public bool HasAllParticipantPermissionDisabled
        {
            get { return getCore().HasAllParticipantPermissionDisabled; }
        }
        public bool CollaborationGroupEnabled
        {
            get { return getCore().CollaborationGroupEnabled; }
        }

        public bool IsAnyContentToProtect(IBusinessObject[] contentObjects)
        {
            return getCore().IsAnyContentToProtect(contentObjects);
        }

        public bool IsAnyContentPermissioned()
        {
            // Checks with no arguments, unlike IsAnyContentToProtect, which takes a content array.
            return getCore().IsAnyContentPermissioned();
        }

        public bool NeedToAcceptWorkspaceAgreement()
        {
            return getCore().NeedToAcceptWorkspaceAgreement();
        }

        public bool ConvertIRMDocsToPDF
        {
            get { return getCore().ConvertIRMDocsToPDF; }
        }

        public void Synchronize(List<LocalFolderInfo> localInfos)
        {
            // The list object itself is handed on, not a copy.
            getCore().Synchronize(localInfos);
        }

        public Lanvivio.Common.BusinessObject.BackupFolderCollection getBackupFolders()
        {
            return getCore().getBackupFolders();
        }

        public Response RetrieveWorkspaceFromServerForDownload(DateTime retrievalDate)
        {
            // With a DateTime argument this overload is chosen; the value is not nullable, so
            // default(DateTime) reaches the core as a real date.
            return getCore().RetrieveWorkspaceFromServerForDownload(retrievalDate);
        }

        public StageProgress GetLinkRemappingStatus()
        {
            return getCore().GetLinkRemappingStatus();
        }

        public WSBResponse CancelLinkRemapping()
        {
            return getCore().CancelLinkRemapping();
        }

        public string GetLinkRemappingGeneratedReportPath()
        {
            // The report and sync report paths come from two different core members.
            return getCore().GetLinkRemappingGeneratedReportPath();
        }

        public string GetLinkRemappingGeneratedSyncReportPath()
        {
            return getCore().GetLinkRemappingGeneratedSyncReportPath();
        }

        public string[] GetLanguagePreferences()
        {
            return getCore().GetLanguagePreferences();
        }

        public WorkspaceSettings GetWorkspaceSettings()
        {
            // Without an argument this returns a WorkspaceSettings object; the overload taking a
            // WorkspaceSettingType returns an IWorkspaceSetting array.
            return getCore().GetWorkspaceSettings();
        }

        public WSBResponse ValidateChallengeAnswer(string challengeAnswer)
        {
            // The answer, one-time password and delivery method values are all forwarded
            // unchanged; this class neither retries nor counts failed attempts.
            return getCore().ValidateChallengeAnswer(challengeAnswer);
        }

        public WSBResponse ValidateOneTimePassword(string oneTimePassword)
        {
            return getCore().ValidateOneTimePassword(oneTimePassword);
        }

        public WSBResponse ValidateOneTimePasswordByDeliveryMethod(string oneTimePassword, string deliveryMethodValue)
        {
            return getCore().ValidateOneTimePasswordByDeliveryMethod(oneTimePassword, deliveryMethodValue);
        }

        public WSBResponse GetDeliveryMethodsToSendOneTimePassword()
        {
            return getCore().GetDeliveryMethodsToSendOneTimePassword();
        }

        public WorkspaceEntryResponse GetMultiFactorAuthenticationMode()
        {
            return getCore().GetMultiFactorAuthenticationMode();
        }

        public string GetMultiFactorChallengeQuestion()
        {
            return getCore().GetMultiFactorChallengeQuestion();
        }

        public string[] GetUserMobileNumbers()
        {
            return getCore().GetUserMobileNumbers();
        }

        public string GetUserEmail()
        {
            return getCore().GetUserEmail();
        }

        public WSBResponse SendOneTimePasswordToDeliveryMethod(string deliveryMethodValue, bool isViewLoadRequired)
        {
            // The flag goes to the core unchanged along with the delivery method value.
            return getCore().SendOneTimePasswordToDeliveryMethod(deliveryMethodValue, isViewLoadRequired);
        }

        public ICustomField[] GetFieldDefinitions()
        {
            return getCore().GetFieldDefinitions();
        }

        public ICustomField CreateFieldDefinition(ICustomField parent, string parentOptionValue, CustomFieldType type)
        {
            // A null parent and option value pass through as given.
            return getCore().CreateFieldDefinition(parent, parentOptionValue, type);
        }

        public ITag[] GetTagDefinitions()
        {
            // Callers using the surrogate's static type reach this public method; calls made
            // through an IWorkspace reference reach the explicit implementation further down, and
            // both forward to the same core member.
            return getCore().GetTagDefinitions();
        }

        public ICustomField[] GetFieldDefinitions(CustomFieldType customFieldType)
        {
            // The overload taking a CustomFieldType narrows the request; the parameterless one
            // forwards with no filter.
            return getCore().GetFieldDefinitions(customFieldType);
        }

        public bool IsAnyRequiredCustomFields(CustomFieldType cType)
        {
            return getCore().IsAnyRequiredCustomFields(cType);
        }

        public ICustomField[] GetActivePublishedCustomFields(CustomFieldType customFieldType)
        {
            return getCore().GetActivePublishedCustomFields(customFieldType);
        }

        public void SetDefaultValuesToCustomFields(ICustomField[] cfields)
        {
            // Returns nothing, so the caller sees defaults only through the fields array it passed
            // in.
            getCore().SetDefaultValuesToCustomFields(cfields);
        }

        public ICustomField[] GetActivePublishedCustomFields()
        {
            return getCore().GetActivePublishedCustomFields();
        }

        public CustomFieldStatus? GetCustomFieldsStatus()
        {
            // A null status passes through; callers must allow for no status.
            return getCore().GetCustomFieldsStatus();
        }

        public bool IsCustomFieldEnabled
        {
            get { return getCore().IsCustomFieldEnabled; }
        }

        public WSBResponse AddCustomField(FieldDefinition customFields)
        {
            return getCore().AddCustomField(customFields);
        }

        public WSBResponse DeleteCustomFields(ICustomField[] customFields)
        {
            return getCore().DeleteCustomFields(customFields);
        }

        public IJob SaveCustomFieldChanges(CustomFieldStatus customFieldStatus)
        {
            // Returns the core's job object; this class neither waits on it nor tracks it.
            return getCore().SaveCustomFieldChanges(customFieldStatus);
        }

        public WSBResponse DiscardCustomFieldChanges()
        {
            return getCore().DiscardCustomFieldChanges();
        }

        public WSBResponse UpdateCustomFieldsEnable(ICustomField[] customFields, bool enable)
        {
            return getCore().UpdateCustomFieldsEnable(customFields, enable);
        }

        public WSBResponse UpdateCustomFieldIsRequire(ICustomField[] customFields, bool isRequired)
        {
            return getCore().UpdateCustomFieldIsRequire(customFields, isRequired);
        }

        public WSBResponse UpdateCustomFieldIsReadOnly(ICustomField[] customFields, bool isReadOnly)
        {
            return getCore().UpdateCustomFieldIsReadOnly(customFields, isReadOnly);
        }

        public WSBResponse UpdateCustomFieldPermissions(ICustomField[] customFields, ICustomFieldPermission custFieldPerm, CustomFieldPermissionType? custFieldPermType)
        {
            // A null permission type passes through as null together with the permission object.
            return getCore().UpdateCustomFieldPermissions(customFields, custFieldPerm, custFieldPermType);
        }

        public ICustomFieldPermission[] GetCustomFielPermissions(ICustomField[] customFields)
        {
            return getCore().GetCustomFielPermissions(customFields);
        }

        public WSBResponse CanApplyCustomFieldPermissions(ICustomField[] customFields)
        {
            return getCore().CanApplyCustomFieldPermissions(customFields);
        }

        public WSBResponse SaveCustomFieldPreferences()
        {
            return getCore().SaveCustomFieldPreferences();
        }

        public WSBResponse DiscardCustomFieldPreferences()
        {
            return getCore().DiscardCustomFieldPreferences();
        }

        /// <summary>
        /// Forwards without a field type; the overload below adds a CustomFieldType.
        /// </summary>
        public WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects)
        {
            return getCore().ApplyContentCustomFieldValues(businessObjects);
        }

        public WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects, CustomFieldType customFieldType)
        {
            return getCore().ApplyContentCustomFieldValues(businessObjects, customFieldType);
        }

        public WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] businessObjects)
        {
            return getCore().ApplyGroupCustomFieldValues(businessObjects);
        }

        public WSBResponse DiscardCustomFieldValues()
        {
            return getCore().DiscardCustomFieldValues();
        }

        public IBusinessObject[] GetContentWhereCustomFieldsRequire()
        {
            // Content, folder and group lookups each forward to their own core method.
            return getCore().GetContentWhereCustomFieldsRequire();
        }

        public IBusinessObject[] GetFolderWhereCustomFieldsRequire()
        {
            return getCore().GetFolderWhereCustomFieldsRequire();
        }

        public IBusinessObject[] GetGroupWhereCustomFieldsRequire()
        {
            return getCore().GetGroupWhereCustomFieldsRequire();
        }


        public bool IsSecuredWorkspace
        {
            get
            {
                return getCore().IsSecuredWorkspace;
            }
            set
            {
                // Writes through to the core; the two HTML view flags below are separate members
                // and are not changed along with this one.
                getCore().IsSecuredWorkspace = value;
            }
        }
        public bool IsHTMLViewEnabledWorkspace
        {
            get
            {
                return getCore().IsHTMLViewEnabledWorkspace;
            }
            set
            {
                getCore().IsHTMLViewEnabledWorkspace = value;
            }
        }
        public bool IsHTMLViewEnabledSecuredWorkspace
        {
            get
            {
                return getCore().IsHTMLViewEnabledSecuredWorkspace;
            }
            set
            {
                getCore().IsHTMLViewEnabledSecuredWorkspace = value;
            }
        }

        public WSBResponse SetSuppressWelcomeAlert(bool alertValue)
        {
            // Forwarded on its own; it does not call UpdateWelcomeAlertForUsers.
            return getCore().SetSuppressWelcomeAlert(alertValue);
        }

        public bool IsCustomFieldStatusServerPublished
        {
            get { return getCore().IsCustomFieldStatusServerPublished; }
        }

        public IDocument[] PopulateDeletedDocuments()
        {
            // Despite the name, this returns the core's array and changes nothing here.
            return getCore().PopulateDeletedDocuments();
        }

        public IWorkspaceUserGroup FindWorkspaceGroup(string groupName, string groupId)
        {
            // Both name and id go to the core; this class does not decide which one wins.
            return getCore().FindWorkspaceGroup(groupName, groupId);
        }

        public IWorkspaceUser FindUser(WorkspaceUserDetails workspaceUserDetails)
        {
            return getCore().FindUser(workspaceUserDetails);
        }

        public IWorkspaceUser[] FindUsers(string first, string last, string email, string userId)
        {
            // The four strings are positional (first, last, email, userId), so a call with them
            // swapped compiles and searches by the wrong fields.
            return getCore().FindUsers(first, last, email, userId);
        }

        /// <summary>
        /// This method is implemented for Failed sync document rollback.
        /// This method triggers the rollback event for the passed contents
        /// </summary>
        public Dictionary<ContentPartial, WSBResponse> RollbackContent(List<ContentPartial> contents)
        {
            // The dictionary returned is the core's, keyed by the same ContentPartial objects the
            // core puts in it.
            return getCore().RollbackContent(contents);
        }

        /// <summary>
        /// Gets the applicable cloning options for the given workspace
        /// </summary>
        public IWorkspaceCloningOptions GetApplicableCloningOptions()
        {
            return getCore().GetApplicableCloningOptions();
        }

        /// <summary>
        /// Gets the business processes (using the workspace phase to filter non-subscribed business processes)
        /// </summary>
        public IBusinessProcess[] GetBusinessProcesses()
        {
            return getCore().GetBusinessProcesses();
        }

        /// <summary>
        /// Clones the business processes
        /// </summary>
        public WSBResponse CopyBusinessProcesses(string TargetExchangeId)
        {
            // The target id is passed as given; it is not checked against this surrogate's
            // WorkSpaceID.
            return getCore().CopyBusinessProcesses(TargetExchangeId);
        }

        /// <summary>
        /// Explicit implementation reached only through an IWorkspace reference; it forwards to the
        /// same core member as the public GetTagDefinitions.
        /// </summary>
        ITag[] IWorkspace.GetTagDefinitions()
        {
            return getCore().GetTagDefinitions();
        }

        public List<WorkspaceData> GetWorkspaceData()
        {
            return getCore().GetWorkspaceData();
        }

        public IJob SaveWorkspaceData(List<WorkspaceData> workspacesData)
        {
            // The list object itself is passed to the core, and the job comes back untouched.
            return getCore().SaveWorkspaceData(workspacesData);
        }

        public IWorkspaceSetting[] GetWorkspaceSettings(WorkspaceSettingType settingType)
        {
            return getCore().GetWorkspaceSettings(settingType);
        }

        public IWorkspaceSetting[] GetWorkspaceSettingsWithCopyStatus()
        {
            return getCore().GetWorkspaceSettingsWithCopyStatus();
        }

        public IJob SaveWorkspaceSettingsChanges()
        {
            // Saving and cancelling settings are separate calls; this class keeps no pending
            // settings of its own.
            return getCore().SaveWorkspaceSettingsChanges();
        }

        public WSBResponse CancelWorkspaceSettingsChanges()
        {
            return getCore().CancelWorkspaceSettingsChanges();
        }

        public IBusinessObject[] GetContentsWithCustomFieldValues(List<CustomFieldDetail> customFields, CustomFieldType customFieldType)
        {
            // The list and type go to the core in that order; an empty list is not short-circuited
            // here.
            return getCore().GetContentsWithCustomFieldValues(customFields,customFieldType);
        }

        public IBusinessObject[] GetDocumentCriteriaList(IBusinessObject[] iObjs, string queryStr, bool includePlaceholders, string dateFormat)
        {
            // queryStr and dateFormat are both strings and are passed positionally; swapping them
            // compiles.
            return getCore().GetDocumentCriteriaList(iObjs, queryStr, includePlaceholders, dateFormat);
        }

        public ExchangeDC GetDocCentricReport(IBusinessObject[] iObjs)
        {
            return getCore().GetDocCentricReport(iObjs);
        }
        public string[] GetDocAccessReport(IBusinessObject[] iObjs, IBusinessObject[] iGrpsUsers, string path, bool onlyFailedAlerts)
        {
            // With an array of objects this overload returns a string array; the single-object
            // overload below returns one string.
            return getCore().GetDocAccessReport(iObjs, iGrpsUsers, path, onlyFailedAlerts);
        }

        public IBusinessObject[] GetDocumentsForDocAccessReport(IBusinessObject[] downObjs)
        {
            return getCore().GetDocumentsForDocAccessReport(downObjs);
        }

        public string GetDocAccessReport(IBusinessObject downObj, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
        {
            return getCore().GetDocAccessReport(downObj, groupsUsers, path, onlyFailedAlerts);
        }

        public WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // Saving and cancelling a cloning choice both take the option type and keep nothing
            // here between calls.
            return getCore().SaveCloningSelection(cloneOptionType);
        }

        public WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            return getCore().CancelCloningSelection(cloneOptionType);
        }

        public WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            return getCore().SetForCloneAll(selected, cloneOptionType, onlyAssigned);
        }

        public bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // Reads back from the core what SetForCloneAll set there; this class stores nothing
            // between the two.
            return getCore().IsSelectedAllForCloning(cloneOptionType, onlyAssigned);
        }

        public IJob GenerateUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            // The path is not checked here; the job is returned without waiting on it.
            return getCore().GenerateUploadComparisonReport(startBusinessObject, localSystemPath, onlyErrors);
        }

        public IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType)
        {
            // The owning-group and owning-user lookups take the ownership type and forward
            // separately.
            return getCore().GetAvailableOwningGroups(wsUser, ownershipType);
        }

        public IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType)
        {
            return getCore().GetAvailableOwningUsers(wsGroup, ownershipType);
        }

        public DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects)
        {
            return getCore().GetDocumentOwnership(businessObjects);
        }

        public WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType)
        {
            // Setting the type, group and user are three separate calls; none of them calls
            // another.
            return getCore().SetDocumentOwnershipType(businessObjects, ownershipType);
        }

        public WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup)
        {
            return getCore().SetDocumentOwnershipGroup(businessObjects, owningGroup);
        }

        public WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser)
        {
            return getCore().SetDocumentOwnershipUser(businessObjects, owningUser);
        }

        public string[] GetWorkspaceGroupMemberRoles()
        {
            return getCore().GetWorkspaceGroupMemberRoles();
        }

        public WSBResponse ApplyCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            return getCore().ApplyCFValuesToCFDefinitions(businessObject);
        }

        public IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew)
        {
            return getCore().GetProtectionNonSupportedDocuments(onlyNew);
        }

        public GroupPermissionSet GetPermissionApplied(IGroupPermission[] groupPermissions)
        {
            return getCore().GetPermissionApplied(groupPermissions);
        }

        public WSBResponse SetPermissionApplied(IGroupPermission[] groupPermissions, PermissionOptionType optionType, bool optionValue)
        {
            // With a permission array this overload is chosen; passing one group picks the
            // overload below.
            return getCore().SetPermissionApplied(groupPermissions, optionType, optionValue);
        }

        public WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            return getCore().SetPermissionApplied(workspaceGroup, permissionOptionType, optionValue);
        }

        public DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage(DocumentAlertType documentAlertType)
        {
            return getCore().GetDocumentAlertSubjectMessage(documentAlertType);
        }

        public List<KeyValuePair<IBusinessObject, IWorkspaceUser>> GetFailedAlerts()
        {
            // The list of pairs comes back as the core built it.
            return getCore().GetFailedAlerts();
        }

        public WSBResponse SetCustomFieldValuesOnBO(IBusinessObject businessObject, ICustomField[] customFields, string[] fieldValues)
        {
            // The fields and values arrays are not checked for matching length here.
            return getCore().SetCustomFieldValuesOnBO(businessObject, customFields, fieldValues);
        }

        public ContentDeclarationDetails GetContentDeclaration()
        {
            return getCore().GetContentDeclaration();
        }


        public WSBResponse UpdateContentDeclaration(UserPvPDeclaration contentDeclaration)
        {
            return getCore().UpdateContentDeclaration(contentDeclaration);
        }

        public WSBResponse SetContentDeclaration(IBusinessObject[] documents, bool isPrivate)
        {
            // Private or not is set for the whole array in one call.
            return getCore().SetContentDeclaration(documents, isPrivate);
        }

        public ISplashData GetSplashData()
        {
            return getCore().GetSplashData();
        }

        public IJob SaveSplashDataChanges()
        {
            // Splash and footer data each have their own get and save calls; this class saves
            // neither as a side effect.
            return getCore().SaveSplashDataChanges();
        }
        /// <summary>
        /// Get the applicable footer data
        /// </summary>
        public IFooterData GetFooterData()
        {
            return getCore().GetFooterData();
        }
        /// <summary>
        /// Save the footer data 
        /// </summary>
        public IJob SaveFooterDataChanges()
        {
            return getCore().SaveFooterDataChanges();
        }

        /// <summary>
        /// Lazily loads the top level folders and all documents including that folder in a single call
        /// </summary>
        public IFolder[] LazyGetTopLevelFolders()
        {
            return getCore().LazyGetTopLevelFolders();
        }
        /// <summary>
        /// this method centralizes all calls that are required to make when entering inside an exchange
        /// if any of the exchange backend service call mis-representation is done it is returned in enter workspace flag object
        /// </summary>
        public EnterWorkspaceFlags EnterWorkspace()
        {
            // A single call forwarded as is; the flags object is the core's, not built here.
            return getCore().EnterWorkspace();
        }

        /// <summary>
        /// returns a clone of the existing fields with SelectForEdit flag updation
        /// </summary>
        /// <param name="selectAllForEdit">if true all active fields will have SelectForEdit flag true</param>
        public ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit)
        {
            return getCore().GetActivePublishedCustomFieldsForEdit(customFieldType, selectAllForEdit);
        }

        /// <summary>
        /// Loads the custom fileds definition if workspace has custome fields enabled
        /// </summary>
        public WSBResponse LazyLoadCustomFieldDefinitions()
        {
            // No check for enabled custom fields is made here; the core decides.
            return getCore().LazyLoadCustomFieldDefinitions();
        }


        /// <summary>
        /// The only method besides getCore that forwards nothing: it does not dispose the wrapped
        /// workspace.
        /// </summary>
        public void Dispose()
        {
        }

        public WorkspaceDocumentAlertWrapper DocumentAlertWrapper
        {
            get { return getCore().DocumentAlertWrapper; }
        }

        public WSBResponse SaveDocumentAlertDetails(WorkspaceDocumentAlertWrapper documentAlertWrapper)
        {
            // The wrapper passed in is the caller's object; the property DocumentAlertWrapper
            // above is read fresh from the core.
            return getCore().SaveDocumentAlertDetails(documentAlertWrapper);
        }

        public WSBResponse ExportDocumentMetaData(string filePath)
        {
            return getCore().ExportDocumentMetaData(filePath);
        }

        public bool IsCusipEnabled
        {
            get { return getCore().IsCusipEnabled; }
        }

        public bool IsAVEnabled
        {
            get { return getCore().IsAVEnabled; }
        }

        public string CusipId
        {
            get { return getCore().CusipId; }
        }
         
        /// <summary>
        /// The limit comes back as a long from the core; nothing is cached.
        /// </summary>
        public long GetMaxFolderNameLength()
        {
            return getCore().GetMaxFolderNameLength();
        }

        /// <summary>
        /// Public access is read-only; the setter exists only on the explicit IWorkspace
        /// implementation below.
        /// </summary>
        public bool IsNonDCNExchange
        {
            get { return getCore().IsNonDCNExchange; }
        }
        /// <summary>
        /// Reached only through an IWorkspace reference, so
        /// ((IWorkspace)surrogate).IsNonDCNExchange = true compiles while
        /// surrogate.IsNonDCNExchange = true does not; both paths read and write the same core
        /// property.
        /// </summary>
        bool IWorkspace.IsNonDCNExchange
        {
            get
            {
                return getCore().IsNonDCNExchange;
            }
            set
            {
                getCore().IsNonDCNExchange = value;
            }
        }
        public UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails)
        {
            // The nested dictionary goes to the core as the same object, not a copy.
            return getCore().GenerateUserComparisonReport(dicUserDetails);
        }

        public WSBResponse PasteContentPermissions(IBusinessObject[] contentObjects)
        {
            return getCore().PasteContentPermissions(contentObjects);
        }

        public WSBResponse SynchronizeTrancheGroups(AVTrancheGroup[] TrancheGroupArray)
        {
            // The array is passed as given; an empty array still reaches the core.
            return getCore().SynchronizeTrancheGroups(TrancheGroupArray);
        }

        //This function will generate Deal Report for System User
        public List<AVTrancheGroup> GenerateDealReport(string processName)
        {
            // Returns a list built by the core; this class neither filters nor sorts it.
            return getCore().GenerateDealReport(processName);
        }

        public List<AVMVoteCommitment> GenerateXmlDealReport(string processName)
        {
            return getCore().GenerateXmlDealReport(processName);
        }
        public string ValidateLimits()
        {
            return getCore().ValidateLimits();
        }


        public bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields)
        {
            // Returns the core's bool; a false result is not turned into an exception here.
            return getCore().SetCopyDocumentReviewResultCF(uicustomFields);

        }
        public CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult)
        {
            return getCore().GetCopyDocumentReviewResult(reviewResult);
        }

        /// <summary>
        /// Gets the download url and its a blocking invocation.
        /// </summary>
        public IDownloadDocumentResponse InitializeDocumentDownload(IDocument document)
        {
            // The call blocks for as long as the core does; this class adds no timeout.
            return getCore().InitializeDocumentDownload(document);
        }

        /// <summary>
        /// to validate the the files against max individual file size allowed for upload
        /// </summary>
        public string[] CheckFilesExceedsMaxLimit(string[] contentInfo)
        {
            // The array of paths goes to the core unchanged, and the result is the core's array.
            return getCore().CheckFilesExceedsMaxLimit(contentInfo);
        }

        /// <summary>
        /// Determines wheather we are having DCN or non-DCN exchange
        /// </summary>
        public bool IsDCNExchange()
        {
            // Forwarded on its own, not worked out from IsNonDCNExchange, so the two answer
            // independently.
            return getCore().IsDCNExchange();
        }

        public bool PreCallCheckForDownload()
        {
            return getCore().PreCallCheckForDownload();
        }

        public bool UpdateWelcomeAlertForUsers(bool sendAlert)
        {
            return getCore().UpdateWelcomeAlertForUsers(sendAlert);
        }

        /// <summary>
        /// Is welcome alert suppressed during exchange cloning
        /// </summary>
        public bool IsWelcomeAlertForCloningSuppressed()
        {
            return getCore().IsWelcomeAlertForCloningSuppressed();
        }


        /// <summary>
        /// Call to save all the settings to exchange
        /// </summary>
        public bool SaveWorkspaceSettings()
        {
            return getCore().SaveWorkspaceSettings();
        }

        public WSBResponse ValidateExchangeTermination()
        {
            // Validation is not run automatically before ExchangeTermination; callers wanting it
            // must call this first.
            return getCore().ValidateExchangeTermination();
        }

        public WSBResponse ExchangeTermination(DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, DateTime dealClosingDate)
        {
            // The four values are passed in declared order; the closing date is not checked here.
            return getCore().ExchangeTermination(dealComplete, dealCurrency, dealCompleteRange, dealClosingDate);
        }

        public bool ContentPermissionsOverLimit
        {
            get { return getCore().ContentPermissionsOverLimit; }
        }

        public WSBResponse OrderDownloadableArchive(bool includeAuditInfo,
                                                    string viewpointUser,
                                                    ArchiveType archiveType,
                                                    ArchiveDeliveryFormat archiveDeliveryFormat,
                                                    string recipientEmail,
                                                    string countryId)
        {
            // Six arguments are forwarded positionally; the three adjacent strings viewpointUser,
            // recipientEmail and countryId would still compile if swapped.
            return getCore().OrderDownloadableArchive(includeAuditInfo, viewpointUser, archiveType, archiveDeliveryFormat, recipientEmail, countryId);
        }

        public WSBResponse OrderShippingArchive(bool includeAuditInfo,
                                                string viewpointUser,
                                                ArchiveType archiveType,
                                                ArchiveDeliveryFormat archiveDeliveryFormat,
                                                string recipientEmail,
                                                int shippedUSBQuantity,
                                                string shippingFirstName,
                                                string shippingLastName,
                                                string shippingCompany,
                                                string shippingAddress1,
                                                string shippingAddress2,
                                                string shippingCity,
                                                string shippingState,
                                                string shippingPostalCode,
                                                string shippingCountryId,
                                                string shippingPhone)
        {
            // Sixteen arguments are passed in exactly the order of this method's parameters; with
            // so many adjacent strings, a change of order on either side still compiles and sends,
            // for example, a city as a state.
            return getCore().OrderShippingArchive(includeAuditInfo,
                                                  viewpointUser,
                                                  archiveType,
                                                  archiveDeliveryFormat,
                                                  recipientEmail,
                                                  shippedUSBQuantity,
                                                  shippingFirstName,
                                                  shippingLastName,
                                                  shippingCompany,
                                                  shippingAddress1,
                                                  shippingAddress2,
                                                  shippingCity,
                                                  shippingState,
                                                  shippingPostalCode,
                                                  shippingCountryId,
                                                  shippingPhone);
        }
        /// <summary>
        /// Sets the status of Workspace sync processing.
        /// </summary>
        public bool SetWorkspaceSyncProcessing(string operationType, bool syncProcessingStarted)
        {
            // Records the status on the core only; GetSyncProcessingStatus and
            // GetSyncOperationType read it back from there.
            return getCore().SetWorkspaceSyncProcessing(operationType, syncProcessingStarted);
        }
        /// <summary>
        /// Gets the workspace sync processing status.
        /// </summary>
        public bool GetSyncProcessingStatus()
        {
            return getCore().GetSyncProcessingStatus();
        }
        /// <summary>
        /// Gets the operation type of Workspace sync processing.
        /// </summary>
        public string GetSyncOperationType()
        {
            // Returns the operation type string the core holds, which SetWorkspaceSyncProcessing
            // passes in.
            return getCore().GetSyncOperationType();
        }
    }
}
