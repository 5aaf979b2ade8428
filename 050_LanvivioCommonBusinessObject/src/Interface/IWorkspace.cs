using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;

namespace Lanvivio.Common.BusinessObject.Interface
{    
    /// <summary>
    /// A workspace with its content tree, users, groups, permissions, custom fields and settings.
    /// Many changes are staged locally and only take effect through the matching Save method.
    /// </summary>
    public interface IWorkspace : IBusinessObject
    {
        /// <summary>
        /// Get Multifactor challenge question mode
        /// </summary>
        /// <returns></returns>
        bool GetMultiFactorEntry();

        /// <summary>
        /// Get Mobile authenticator value , is Validated OTP . Default is false ,In case of Exchange with Mobile authenticator specified to true
        /// </summary>
        /// <returns></returns>
        bool IsExchange2FAValidated();

        /// <summary>
        /// Check run before a server call; a false result means the caller should not go on with
        /// the call.
        /// </summary>
        bool PreCallCheck();

        /// <summary>
        /// Get/Set for IsNonDCNExchange
        /// </summary>
        bool IsNonDCNExchange { get; set; }

        /// <summary>
        /// Companion to the settable IsNonDCNExchange property.
        /// </summary>
        bool IsDCNExchange();

        /// <summary>
        /// Get Max folder name length.
        /// </summary>
        /// <returns></returns>
        long GetMaxFolderNameLength();

        /// <summary>
        /// Get parent WorkSpaceID
        /// </summary>
        /// <returns></returns>
        string getSourceWorkSpaceID();

        /// <summary>
        /// Last updated date
        /// </summary>
        DateTime? LastUpdatedDate { get; }

        /// <summary>
        /// Retrieve exchange organization name
        /// </summary>
        /// <returns>organization name</returns>
        string GetExchangeOrganizationName();

        /// <summary>
        /// Gets the name of the workspace.
        /// </summary>
        /// <returns>Workspace name</returns>
        string getName();

        /// <summary>
        /// Gets the host of the workspace.
        /// </summary>
        /// <returns>Workspace host</returns>
        string getHost();

        /// <summary>
        /// Gets the ID of the workspace.
        /// </summary>
        /// <returns>Workspace ID</returns>
        string getWorkSpaceID();


        /// <summary>
        /// Returns the top level folders inside the given  workspace.
        /// </summary>
        /// <returns></returns>
        IFolder[] getTopLevelFolders();

        /// <summary>
        /// Get a list of all folders in this workspace (foldes only, no documents/placeholders).
        /// </summary>
        /// <returns></returns>
        IFolder[] GetOnlyFolders(bool isLoadFoldersRequired = false);

        /// <summary>
        /// Set the asset location.
        /// </summary>
        /// <returns>True if success</returns>
        WSBResponse SetAssetLocation();

        /// <summary>
        /// Returns the geo mount point for the given workspace id.
        /// </summary>
        string GetGeoMountPoint(string workspaceId);

        /// <summary>
        /// Get the DealCurrency
        /// </summary>
        string DealCurrency { get; set; }        

         /// <summary>
        /// Get the workspace host name.
        /// </summary>
        string Host { get; }

        /// <summary>
        /// Get the WorkSpaceID.
        /// </summary>
        string WorkSpaceID { get; }

        /// <summary>
        /// Get/Set the AvId.
        /// </summary>
        string AvId { get; set; }

        /// <summary>
        /// Get the document alert wrapper.
        /// </summary>
        WorkspaceDocumentAlertWrapper DocumentAlertWrapper { get; }

        /// <summary>
        /// Retrieve cusip enabled
        /// </summary>
        bool IsCusipEnabled
        {
            get;
        }

        /// <summary>
        /// Retrieve AV enabled
        /// </summary>
        bool IsAVEnabled
        {
            get;
        }

        /// <summary>
        /// To synchronize tranche group with dbstting
        /// </summary>
        WSBResponse SynchronizeTrancheGroups(AVTrancheGroup[] TrancheGroupArray);

        /// <summary>
        /// Builds the deal report for the named voting process, one entry for each tranche group.
        /// </summary>
        List<AVTrancheGroup> GenerateDealReport(string processName);

        /// <summary>
        /// XML form of the deal report for the named process, as vote commitments.
        /// </summary>
        List<AVMVoteCommitment> GenerateXmlDealReport(string processName);

        /// <summary>
        /// To get cusip id
        /// </summary>
        string CusipId
        {
            get;
        }

        /// <summary>
        /// ARC Enabled
        /// </summary>
        bool ArcEnabled { get; }

        /// <summary>
        /// DRM Enabled
        /// </summary>
        bool IsDRMEnabled { get; }


        /// <summary>
        /// Subgroup enabled
        /// </summary>
        bool BuyerGroupEnabled { get; }


        /// <summary>
        /// Check whether the workspace has all participants permission disabled.
        /// </summary>
        bool HasAllParticipantPermissionDisabled { get; }

        /// <summary>
        /// Check whether collaboration group enabled in this workspace
        /// </summary>
        bool CollaborationGroupEnabled { get; }

        /// <summary>
        /// True when the custom field status has been published to the server.
        /// </summary>
        bool IsCustomFieldStatusServerPublished { get; }
        

        /// <summary>
        /// Checks to see if the workspace has any changes to upload, otherwise skip upload process
        /// </summary>
        bool HasAnyChangesToBeUploaded { get; }
        /// <summary>
        /// to check if a synchronized workspace is cloneable
        /// </summary>
        /// <returns></returns>
        bool IsCloneable { get; }
        /// <summary>
        /// Set the freeze index option of the workspace.
        /// </summary>
        /// <param name="freezeIndex">Freeze index option</param>
        /// <returns>True if success</returns>
        bool FreezeIndex(bool freezeIndex);

        /// <summary>
        /// Records whether a freeze index change must be rolled back.
        /// </summary>
        Response SetFreezeIndexRollbackRequired(bool isRollBackRequired);

        /// <summary>
        /// Get indexed workspace folders
        /// </summary>
        /// <returns>Freeze index option</returns>
        Response isFreezeIndex();

        /// <summary>
        /// Get the information on user roles that are enabled for participation in groups.
        /// </summary>
        /// <returns></returns>
        string[] GetWorkspaceGroupMemberRoles();

        /// <summary>
        /// Get the name of the phase associated with the workspace.
        /// </summary>
        string PhaseName { get; }

        /// <summary>
        /// Writes the document metadata of the workspace to the given file path.
        /// </summary>
        WSBResponse ExportDocumentMetaData(string filePath);
        /// <summary>
        /// Remove index for folders.
        /// </summary>
        /// <param name="businessObjects">selected folders</param>
        /// <returns></returns>
        Response Unindex(IBusinessObject[] selectedFolders);

        /// <summary>
        /// Index folders.
        /// </summary>
        /// <param name="businessObjects">Selected folders</param>
        /// <returns></returns>
        Response AddIndex(IBusinessObject[] selectedFolders);

        /// <summary>
        /// Check if copy operation is possible.
        /// </summary>
        /// <param name="selectedObjects">Objects to be copied</param>
        /// <returns></returns>
        Response CanCopy(IBusinessObject[] selectedObjects);

        /// <summary>
        /// Check if paste operation is possible.
        /// </summary>
        /// <param name="selectedObjects">Selected objects</param>
        /// <param name="destinationObject">Destination object</param>
        /// <returns></returns>
        Response CanPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation);

        /// <summary>
        /// Paste objects in the folder.
        /// </summary>
        /// <param name="selectedObjects">Selected objects</param>
        /// <param name="destinationObject">Destination folder</param>
        /// <returns></returns>
        Response CopyPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, List<ObjectId> copiedSourceIds, ContentLocation contentLocation);

        /// <summary>
        /// Create worspace content
        /// </summary>
        /// <param name="contentName">content name/note</param>
        /// <param name="contentType">content type - folder/publication/placeholder</param>
        /// <param name="destinationObject">Destination object</param>
        /// <param name="contentLocation">content location - Path, in case of Publication replaceholder</param>
        /// <param name="isIndexed">content indexed</param>
        /// <returns></returns>
        WSBResponse CreateContent(string contentName, CreateContentType contentType, IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed, bool applyCustomFields);

        /// <summary>
        /// Create documents.
        /// </summary>
        /// <param name="contentFilePath">Documents array</param>
        /// <param name="destinationObject">Destination folder</param>
        /// <returns></returns>
        Response CreateContent(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, bool trimIndexes, bool replaceContent);


        /// <summary>
        /// Overload that also takes a content name together with the content info array.
        /// </summary>
        Response CreateContent(string contentName, string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields);
         /// <summary>
        /// Check if we can publish a document to a destination folder
        /// </summary>
        /// <param name="destinationObject">destination folder to test</param>
        /// <returns>yes or no</returns>
        WSBResponse CanCreatePublication(IBusinessObject destinationObject);

        /// <summary>
        /// Check if we can create a placehloder within a destination folder
        /// </summary>
        /// <param name="destinationObject">Destination folder to test</param>
        /// <returns>yes or no</returns>
        WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject);

        /// <summary>
        /// Check if we can create a folder within given folder.
        /// </summary>
        /// <param name="destinationObject">Destination folder to check</param>
        /// <returns>True or False</returns>
        WSBResponse CanCreateFolder(IBusinessObject destinationObject);

        /// <summary>
        /// Make Business Objects (newly created) for uploaded content with given information
        /// </summary>
        /// <param name="contentInfo">information of content - format - Dragdroptype-Filepath/Folderpath-name  ex: "f-c:/tempf/d-c:/temp1.pdf-n1.pdf";
        /// </param>
        /// <param name="destinationObject">Destinationobject of folder</param>
        /// <returns>list of new objects</returns>
        Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation,  bool trimIndexes, bool replaceContent);

        /// <summary>
        /// Assign custom field values to newly created content through DragAndDrop(folders, docs, placeholders)
        /// </summary>
        /// <param name="contentList"></param>
        /// <param name="applyCustomFieldValues"></param>
        /// <returns>status</returns>
        bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues);

        /// <summary>
        /// Check if move operation is possible.
        /// </summary>
        /// <param name="selectedObjects">Objects to be moved</param>
        /// <param name="destinationObject">folder to move the objects</param>
        /// <returns></returns>
        Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation);

        /// <summary>
        /// Move objects in the folder.
        /// </summary>
        /// <param name="selectedObjects">Selected objects</param>
        /// <param name="destinationObject">Destination folder</param>
        /// <returns></returns>
        Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation);

        /// <summary>
        /// Delete documents/folders.
        /// </summary>
        /// <param name="List of IBusinessObject (folders)">Business object containing folder information</param>
        /// <returns>True/False</returns>
        Response Delete(IBusinessObject[] selectedObjects);

        /// <summary>
        /// Undelete documents/folders.
        /// </summary>
        /// <param name="List of IBusinessObject (folders)">Business object containing folder information</param>
        /// <returns>True/False</returns>
        Response Undelete(IBusinessObject[] selectedObjects);

        /// <summary>
        /// Returns the objects that were deleted without leaving dirty objects behind.
        /// </summary>
        IBusinessObject[] DeleteWithoutDirtyObjects(IBusinessObject[] selectedObjects);

        /// <summary>
        /// Save workspace structure to file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="setParamPath">User call or internal call (can remove the input)</param>
        /// <returns></returns>
        Response SaveWorkspaceToLocally(string filePath, bool setParamPath);

        /// <summary>
        /// Remove workspace xml from cache
        /// </summary>
        /// <returns>Indication for successful removal</returns>
        Response RemoveWorkspaceFromCache();

        /// <summary>
        /// Load all workspace information from file saved on local machine.
        /// </summary>
        /// <returns></returns>
        Response RetrieveWorkspaceFromLocally();

        /// <summary>
        /// Load all top level workspace content
        /// </summary>
        Response RetrieveWorkspaceFromServer();


        /// <summary>
        /// Identify if workspace is saved locally
        /// </summary>
        /// <returns></returns>
        Response IsWorkspaceAvailableLocally();

        /// <summary>
        /// Retrieve workspace from server for download
        /// </summary>
        /// <returns></returns>
        Response RetrieveWorkspaceFromServerForDownload();

        /// <summary>
        /// Retrieve top level folders for download
        /// </summary>
        /// <returns></returns>
        IFolder[] getTopLevelFoldersForDownload();

        /// <summary>
        /// To Retrieve the collection of top level content.
        /// </summary>
        /// <returns>Collection of Top level folders</returns>
        IFolder[] GetTopLevelFoldersForTimeBound();

        /// <summary>
        /// Check if the workspace is in synch queue
        /// </summary>
        /// <returns>status</returns>
        bool IsInSynchQueue();

        /// <summary>
        /// Update workspace with changes.
        /// </summary>
        /// <returns></returns>
        Response UpdateWorkspace();

        /// <summary>
        /// Sets DCM Options for Exchange
        /// </summary>
        /// <param name="p_Exchange"></param>
        /// <param name="p_effectiveDate"></param>
        /// <returns></returns>
        Response setDCMSettings(IBusinessObject[] obj, DateTime? p_effectiveDate, bool p_privateContent);

        /// <summary>
        /// Checks if the given workspace supports effective date
        /// </summary>
        /// <param name="p_Exchange"></param>
        /// <param name="p_BusinessWorkSpace"></param>
        /// <returns></returns>
        Response IsEffectiveDateEnabled();

        /// <summary>
        /// Check whether public/private setting is enabled in workspace
        /// </summary>
        /// <returns></returns>
        Response IsPublicPrivateEnabled();

        /// <summary>
        /// To save workspace preferences
        /// </summary>
        /// <param name="workspacePreferences"></param>
        /// <returns></returns>
        WSBResponse SaveWorkspaceOption(WorkspacePreferences workspacePreferences);

        /// <summary>
        /// To retrieve workspace preferences
        /// </summary>
        WorkspacePreferences RetrieveWorkspaceOption();

        /// <summary>
        /// To retrieve default workspace preferences
        /// </summary>
        WorkspacePreferences RetrieveDefaultWorkspaceOption();

        /// <summary>
        /// To retrieve preprocess enable or not
        /// </summary>
        WSBResponse IsPreprocessingEnable();
        /// <summary>
        /// To lock workspace
        /// </summary>
        WSBResponse PreprocessingEnable(bool preProcessingEnable);

        #region preprocess

        /// <summary>
        /// Check whether PDFLinkRemapping option is enabled or not
        /// </summary>
        /// <returns></returns>
        bool PDFLinkRemappingEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// To remap stage 1 - To the link reference in docs using exhanges navigation - pdf and office docs
        /// </summary>
        /// <param name="preProcessingEnable"></param>
        /// <returns></returns>
        WSBResponse PDFLinkRemappingFirstPass(string[] contentInfo);

        /// <summary>
        /// To get the link remapping status
        /// </summary>
        /// <returns></returns>
        StageProgress GetLinkRemappingStatus();

        /// <summary>
        /// To cancel the preprocessing
        /// </summary>
        /// <returns></returns>
        WSBResponse CancelLinkRemapping();

        /// <summary>
        /// To get the workspace preprocessed report folderpath
        /// </summary>
        string GetLinkRemappingGeneratedReportPath();

        /// <summary>
        /// To get the workspace preprocessed sync report folderpath
        /// </summary>
        string GetLinkRemappingGeneratedSyncReportPath();

        #endregion

        #region Index Parsing

        /// <summary>
        /// Preprocessing to Index parsing - Create folder and or Rename parsed documents 
        /// </summary>
        /// <param name="localInfo"></param>
        /// <returns></returns>
        WSBResponse Preprocessing(LocalInfo localInfo);

        /// <summary>
        /// TO Indicate whether the docs are indexed or not
        /// </summary>
        bool Indexed
        {
            get;
        }

        /// <summary>
        /// To reset all containers
        /// </summary>
        WSBResponse CancelIndexErrorChanges();

        /// <summary>
        /// To get the Error report to be shown to the user
        /// </summary>
        /// <returns></returns>
        IndexErrorReport GetIndexErrorReport();

        /// <summary>
        /// To get the status of containers - to identify that the index are parsed and the containers are created / doc moved --  
        /// </summary>
        bool IsContainChanged
        {
            get;
        }

        /// <summary>
        /// To check if docs are Sorted for Effective date.
        /// </summary>
        bool HasSortedForEffectiveDate
        {
            get;
        }

        /// <summary>
        /// To disable all the operations available for the user - Docs upload to be possible -Index parsing notification o user
        /// </summary>
        bool DisableForWork
        {
            get;
        }
        #endregion

        /// <summary>
        /// Details of the workspace file saved on this machine.
        /// </summary>
        SavedWorkspaceFileInfo getSavedWorkspaceDetail();
        /// <summary>
        /// renames document renamedDocument to originalPath in all docitems
        /// </summary>
        /// <param name="originalPath">original document get replacement</param> 
        /// <param name="renamedDocument">duplicate document after renaming</param>
        Response DocumentInternalRename(string originalPath, string renamedDocumentPath);


        /// <summary>
        /// GetMyPVPPreferences
        /// </summary>
        /// <returns></returns>
        PublicPrivateContent GetMyPVPPreferences();

        /// <summary>
        /// Stores the user's public or private content preference read by GetMyPVPPreferences.
        /// </summary>
        void SetMyPVPPreferences(PublicPrivateContent contentType);

        /// <summary>
        /// GetWorkspaceAgreementData
        /// </summary>
        /// <returns></returns>
        WorkspaceAgreementData GetWorkspaceAgreementData();

        /// <summary>
        /// AcceptWorkspaceAgreement
        /// </summary>
        /// <returns></returns>
        bool AcceptWorkspaceAgreement();

        /// <summary>
        /// CancelWorkspaceAgreement
        /// </summary>
        /// <returns></returns>
        bool CancelWorkspaceAgreement();

        /// <summary>
        /// GetWorkspaceGroups
        /// </summary>
        /// <returns></returns>
        IWorkspaceUserGroup[] GetWorkspaceGroups(bool includeSystemGroups);
        /// <summary>
        /// GetWorkspaceGroups
        /// </summary>
        /// <returns></returns>
        IWorkspaceUserGroup[] GetWorkspaceGroups(bool excludeDeletedGroups, bool includeSystemGroups);

        /// <summary>
        /// GetWorkspaceRoles
        /// </summary>
        /// <returns></returns>
        string[] GetWorkspaceRoles();

        /// <summary>
        /// GetWorkspaceUsers
        /// </summary>
        /// <returns></returns>
        IWorkspaceUser[] GetWorkspaceUsers();

        /// <summary>
        /// returns a wrspace user object using its email id
        /// </summary>
        /// <param name="userEmailId"></param>
        /// <returns></returns>
        IWorkspaceUser GetWorkspaceUser(string userEmailId);

        /// <summary>
        /// To update user role
        /// </summary>
        /// <param name="email"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        WSBResponse CanUpdateUserRole(string email, WorkspaceUserRoleType role);

        /// <summary>
        /// Loads the tranche to group relationships for the named voting process.
        /// </summary>
        void GetTrancheGroupRelationship(string processName);

        /// <summary>
        /// GetRemovedUsers
        /// </summary>
        /// <returns></returns>
        IWorkspaceUser[] GetRemovedUsers();

        /// <summary>
        /// GetSelfDeletedUsers
        /// </summary>
        /// <returns></returns>
        IWorkspaceUser[] GetSelfDeletedUsers();

        /// <summary>
        /// GetLanguagePreferences
        /// </summary>
        /// <returns></returns>
        string[] GetLanguagePreferences();

        /// <summary>
        /// CreateWorkspaceUser
        /// </summary>
        /// <param name="userDetails"></param>
        /// <returns></returns>
        WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails);		

        /// <summary>
        /// DeleteMultipleUsers
        /// </summary>
        /// <param name="users"></param>
        /// <param name="customAlertNote"></param>
        /// <returns></returns>
        WSBResponse DeleteWorkspaceUsers(IBusinessObject[] users, string customAlertNote);

        /// <summary> 
        /// Create users.
        /// </summary>
        /// <param name="userDetails">WorkspaceUserDetail class object</param>
        /// <returns>User object created</returns>
        IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails);

        /// <summary>
        /// GetUserById
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        IWorkspaceUser GetUserById(string userId);

        /// <summary>
        /// GetUserByUserId
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        IWorkspaceUser GetUserByUserId(string userId);

        /// <summary>
        /// CreateWorkspaceGroup
        /// </summary>
        /// <param name="groupDetails"></param>
        /// <returns></returns>
        WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails);

        /// <summary> 
        /// Create groups in the workspace.
        /// </summary>
        /// <param name="groupDetails">WorkspaceGroupDetail class object</param>
        /// <returns>created workspace group</returns>
        IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails);

        /// <summary>
        /// DeleteWorkspaceGroup
        /// </summary>
        /// <param name="groups"></param>        
        /// <param name="deleteUsers"></param>
        /// <returns></returns>
        WSBResponse DeleteWorkspaceGroups(IBusinessObject[] groups, bool deleteUsers);

        /// <summary>
        /// UnDeleteWorkspaceGroups
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="unDeletemUsers"></param>
        /// <returns></returns>
        WSBResponse UnDeleteWorkspaceGroups(IBusinessObject[] groups, bool unDeleteUsers);

        /// <summary>
        /// Get the list of users whose roles can be changed during cloning
        /// </summary>
        /// <param name="cloneTemplate"></param>
        /// <param name="withoutRoleAssigned"></param>
        /// <returns></returns>
        IWorkspaceUser[] GetCloneableWorkspaceUsers(IWorkspaceTemplate cloneTemplate, bool withoutRoleAssigned);

        /// <summary>
        /// Get the list of usergroups whose type can be changed during cloning.
        /// </summary>
        /// <param name="cloneTemplate"></param>
        /// <param name="withoutTypeAssigned"></param>
        /// <returns></returns>
        IWorkspaceUserGroup[] GetCloneableWorkspaceGroups(IWorkspaceTemplate cloneTemplate, bool withoutTypeAssigned);

        /// <summary>
        /// Saves changes made to user roles
        /// </summary>
        /// <returns></returns>
        WSBResponse CancelChangesCloneableWorkspaceUsers();

        /// <summary>
        /// Saves changes made to group types.
        /// </summary>
        /// <returns></returns>
        WSBResponse CancelChangesCloneableWorkspaceGroups();

        /// <summary>
        /// Updates the role for unassigned users
        /// </summary>
        /// <param name="userRole">userRole</param>
        WSBResponse UpdateUnassignedUsersRole(Nullable<WorkspaceUserRoleType> userRole);

        /// <summary>
        /// Updates the group type for unassigned groups
        /// </summary>
        /// <param name="groupType">userRole</param>
        WSBResponse UpdateUnassignedGroupsType(Nullable<WorkspaceUserGroupType> groupType);

        /// <summary>
        /// Get group types supported by the destination template
        /// </summary>
        /// <param name="cloneTemplate"></param>
        /// <returns></returns>
        List<WorkspaceUserGroupType> GetCloneableGroupTypes(IWorkspaceTemplate cloneTemplate);

        /// <summary>
        /// Get a flat list of passed objects and their child objects
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects);

        /// <summary>
        /// Get list of newly created documents in the workspace.
        /// </summary>
        /// <returns></returns>
        IBusinessObject[] GetNewlyCreatedContentList();

        /// <summary>
        /// Get the list of newly created contents in the chosen folder/content hierarchy.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects);

        /// <summary>
        /// Get the workspace groups that have not been permissioned for the
        /// passed contentObjects.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        IWorkspaceUserGroup[] GetNonPermissionedGroups(IBusinessObject[] contentObjects);


        /// <summary>
        /// Get all workspace content objects that are shared with the given Group.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="workspaceGroup"></param>
        /// <returns></returns>
        IGroupPermission[] GetGroupPermissions(IBusinessObject[] contentObjects);
        /// <summary>
        /// Apply permission to the content that is shared with group.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="permission"></param>
        /// <param name="workspaceGroup"></param>
        /// <returns></returns>
        WSBResponse SetContentGroupPermission(IBusinessObject[] contentObjects, IGroupPermission[] groupPermission);

        /// <summary>
        /// To Add in the stage for the Group and the content
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="groupPermissions"></param>
        /// <param name="workspaceGroups"></param>
        /// <returns></returns>
        Response AddStagedGroupPermissionToContent(IBusinessObject[] contentObjects, IGroupPermission[] groupPermissions, IWorkspaceUserGroup[] workspaceGroups);

        /// <summary>
        /// To remove from staging area.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="groupPermissions"></param>
        /// <returns></returns>
        Response RemoveStagedGroupPermissionFromContent(IBusinessObject[] contentObjects, IGroupPermission[] permissionsToBeRemoved, IGroupPermission[] groupPermissions);

        /// <summary>
        /// To remove all unsaved content permissions.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        Response RevertStagedPermissionsFromContent(IBusinessObject[] contentObjects);

        /// <summary>
        /// To revert all staged permissions of newly created content
        /// </summary>
        /// <returns></returns>
        Response RevertStagedPermissionsFromContent();


        /// <summary>
        /// Check if any of the newly created content in the workspace has permissions assigned.
        /// </summary>
        /// <returns></returns>
        bool IsAnyNewlyCreatedContentPermissioned();

        /// <summary>
        /// To check any content has been permissioned to any of the groups in workspace.
        /// </summary>
        /// <returns></returns>
        bool IsAnyContentPermissioned();

        /// <summary>
        /// To check any permission is set at the staging for given contents.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        bool IsConflictingPermissionsForContent(IBusinessObject[] contentObjects);

        /// <summary>
        /// To get all the groups that have permissions on workspace content.
        /// </summary>
        /// <returns></returns>
        IWorkspaceUserGroup[] GetAllPermissionedGroups();

        /// <summary>
        /// To set the group as selected for 'group alert' in doc settings
        /// </summary>
        /// <param name="group"></param>
        /// <param name="selectedVal"></param>
        /// <returns></returns>
        Response SetGroupsToSendAlert(IBusinessObject[] selectedGroups);
       
        /// <summary>
        /// Saves the alert settings held in the wrapper also exposed by DocumentAlertWrapper.
        /// </summary>
        WSBResponse SaveDocumentAlertDetails(WorkspaceDocumentAlertWrapper documentAlertWrapper);

        /// <summary>
        /// Groups chosen through SetGroupsToSendAlert.
        /// </summary>
        IWorkspaceUserGroup[] GetGroupsToSendAlert();
        /// <summary>
        /// Set staging area with all the content permissions   
        /// </summary>
        /// <param name="contentObjects"></param>
        void SetStagingPermissions(IBusinessObject[] contentObjects);

        /// <summary>
        /// DCM : Contact Support
        /// Set staging area with all the content permissions   
        /// </summary>
        void SetStagingPermissions();

        /// <summary>
        /// To save the changes on the content permission from staging.
        /// For both existing and newly created documents
        /// </summary>
        /// <returns></returns>
        Response SaveContentPermissions();

        /// <summary>
        /// To apply permission on the contents based on the group

        /// Applies permissions to all the contents for the given group.
        /// </summary>
        /// <param name="workspaceGroup"></param>
        void ApplyGroupPermissionOnContent(IWorkspaceUserGroup workspaceGroup);

        /// <summary>
        /// To get the content can create permission applied or not
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        bool CanApplyCreatePermissionOnContent(IBusinessObject[] contentObjects);

        /// <summary>
        /// To get the content folder can create permission applied or not
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        bool CanApplyCreateFolderPermissionOnContent(IBusinessObject[] contentObjects);
        /// <summary>
        /// Tells whether the update folder custom field permission can be applied to the given
        /// content.
        /// </summary>
        bool CanApplyUpdateFolderCFPermissionOnContent(IBusinessObject[] contentObjects);

        /// <summary>
        /// Identify if applied permission is All or None or some permission for the contents are set.
        /// </summary>
        /// <param name="groupPermissions"></param>
        /// <returns></returns>
        GroupPermissionSet GetPermissionApplied(IGroupPermission[] groupPermissions);

        /// <summary>
        /// Set all the content permissions to all or none
        /// </summary>
        /// <param name="groupPermissions"></param>
        /// <param name="permissionType"></param>
        /// <returns></returns>
        WSBResponse SetPermissionApplied(IGroupPermission[] groupPermissions, PermissionOptionType optionType, bool optionValue);

        /// <summary>
        /// To set and apply the permission options to all the content in the given workspace group.
        /// </summary>
        /// <param name="workspaceGroup"></param>
        /// <param name="permissionOptionType"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue);

        /// <summary>
        /// To copy the staged permissions and new created contents from one user to many users.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        WSBResponse PasteContentPermissions(IBusinessObject[] contentObjects);
                
        /// <summary>
        /// To get the note for the selected content
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        string GetContentNote(IBusinessObject[] contentObjects);

        /// <summary>
        /// To set the note for the selected content.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        Response SetContentNote(IBusinessObject[] contentObjects, string note);

        /// <summary>
        /// To get the effective date for selected content(common for all)
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
         DateTime? GetEffectiveDate(IBusinessObject[] contentObjects);

        /// <summary>
        /// To create import task
        /// </summary>
        /// <param name="dataSourceType"></param>
        /// <param name="operationType"></param>
        /// <param name="importObjectType"></param>
        /// <returns></returns>
         IImportTask CreateImportTask(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes importObjectType);


        /// <summary>
        /// Removes only content that was newly created and not yet uploaded.
        /// </summary>
        Response DeleteNewlyCreatedContent(IBusinessObject[] contentObjects);

        /// <summary>
        /// Total size of the newly created content waiting for upload.
        /// </summary>
        long GetNewlyCreatedContentSize();

        /// <summary>
        /// True when any of the given content needs protection.
        /// </summary>
        bool IsAnyContentToProtect(IBusinessObject[] contentObjects);

        /// <summary>
        /// True when the user must accept the workspace agreement before going on.
        /// </summary>
        bool NeedToAcceptWorkspaceAgreement();


        /// <summary>
        /// True when IRM protected documents are converted to PDF.
        /// </summary>
        bool ConvertIRMDocsToPDF { get; }

        /// <summary>
        /// Synchronizes the workspace with the given local folders.
        /// </summary>
        void Synchronize(List<LocalFolderInfo> localInfos);

        /// <summary>
        /// Backup folders kept for this workspace.
        /// </summary>
        BackupFolderCollection getBackupFolders();

        /// <summary>
        /// Overload that retrieves workspace content for download as of the given date.
        /// </summary>
        Response RetrieveWorkspaceFromServerForDownload(DateTime retrievalDate);

        /// <summary>
        /// To Get Workspace Preferences
        /// </summary>
        /// <returns></returns>
        WorkspaceSettings GetWorkspaceSettings();      
        /// <summary>
        /// The members from here through GetUserEmail make up the multi factor entry flow; the
        /// validate calls check what the user typed.
        /// </summary>
        WSBResponse ValidateChallengeAnswer(string challengeAnswer);

        WSBResponse ValidateOneTimePassword(String oneTimePassword);

        /// <summary>
        /// Checks the password against the delivery method it was sent to, as a value returned by
        /// GetDeliveryMethodsToSendOneTimePassword.
        /// </summary>
        WSBResponse ValidateOneTimePasswordByDeliveryMethod(String oneTimePassword, String deliveryMethodValue);

        WSBResponse GetDeliveryMethodsToSendOneTimePassword();

        /// <summary>
        /// Sends a one-time password to the chosen method; isViewLoadRequired says whether a view
        /// must be loaded after sending.
        /// </summary>
        WSBResponse SendOneTimePasswordToDeliveryMethod(String deliveryMethodValue, bool isViewLoadRequired);

        /// <summary>
        /// Tells which multi factor mode applies before any of the validate calls are made.
        /// </summary>
        WorkspaceEntryResponse GetMultiFactorAuthenticationMode();

        /// <summary>
        /// The challenge question that ValidateChallengeAnswer checks against.
        /// </summary>
        String GetMultiFactorChallengeQuestion();

        /// <summary>
        /// Mobile numbers on file that can receive a one-time password.
        /// </summary>
        String[] GetUserMobileNumbers();

        /// <summary>
        /// Email address of the current user.
        /// </summary>
        String GetUserEmail();

        #region Custom Field Methods

        /// <summary>
        /// Get All Custom (active) field definitions and folder path publish status to handle absolute error
        /// </summary>
        /// <param name="customFieldType"></param>
        /// <returns></returns>
        ICustomField[] GetFieldDefinitions(CustomFieldType customFieldType);

        /// <summary>
        /// Get All Custom (active) field definitions and folder path publish status to handle absolute error
        /// </summary>        
        /// <returns></returns>
        ICustomField[] GetFieldDefinitions();

        /// <summary>
        /// Create field definition with field properties get/set value in the property panel
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="parentOptionValue"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        ICustomField CreateFieldDefinition(ICustomField parent, string parentOptionValue, CustomFieldType type);

        /// <summary>
        /// To get the tag definitions defined for the current template.
        /// </summary>
        /// <returns></returns>
        ITag[] GetTagDefinitions();

        /// <summary>
        /// Get the list of top level active cutomfields
        /// </summary>        
        /// <returns></returns>
        ICustomField[] GetActivePublishedCustomFields();

        /// <summary>
        /// Get customfields active for all users
        /// </summary>      
        ICustomField[] GetActivePublishedCustomFields(CustomFieldType customFieldType);

        /// <summary>
        /// Get CustomFields Status
        /// </summary>
        /// <returns></returns>
        CustomFieldStatus? GetCustomFieldsStatus();

        
        /// <summary>
        /// Set default values  to customfields definitions in define tab.
        /// </summary>      
        void SetDefaultValuesToCustomFields(ICustomField[] cfields);

        #endregion

        #region Custom Field Methods

        /// <summary>
        /// Get IsCustomFieldEnabled flag value
        /// </summary>
        bool IsCustomFieldEnabled { get; }

        /// <summary>
        /// Add new custom field
        /// </summary>
        /// <param name="customFields"></param>
        /// <returns></returns>
        WSBResponse AddCustomField(Lanvivio.Common.BusinessObject.CustomFields.FieldDefinition customFields);

        /// <summary>
        /// delete custom fieilds  in define_tab
        /// </summary>
        /// <param name="customFields"></param>
        /// <returns></returns>
        WSBResponse DeleteCustomFields(ICustomField[] customFields);

        /// <summary>
        /// Save custom field changes
        /// </summary>
        /// <param name="customFieldStatus"></param>
        /// <returns></returns>
        IJob SaveCustomFieldChanges(CustomFieldStatus customFieldStatus);

        /// <summary>
        /// update customfields parentActive status
        /// </summary>
        /// <param name="parActiveStatus"></param>
        /// <returns></returns>
        WSBResponse UpdateCustomFielsActiveStauts(bool parActiveStatus);

        /// <summary>
        /// Save custom fields changes in the exchnage preferences
        /// </summary>
        /// <returns></returns>
        WSBResponse SaveCustomFieldPreferences();

        /// <summary>
        /// To cancel all the custom field changes
        /// </summary>
        /// <returns></returns>
        WSBResponse DiscardCustomFieldChanges();

        /// <summary>
        /// To cancel all the custom field values changes
        /// </summary>
        /// <returns></returns>
        WSBResponse DiscardCustomFieldValues();

        /// <summary>
        /// Discard all the custom field preferences
        /// </summary>
        /// <returns></returns>
        WSBResponse DiscardCustomFieldPreferences();

        /// <summary>
        /// update customfields active status
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        WSBResponse UpdateCustomFieldsEnable(ICustomField[] customFields, bool enable);

        /// <summary>
        /// update customfields isrequire
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="isRequired"></param>
        /// <returns></returns>
        WSBResponse UpdateCustomFieldIsRequire(ICustomField[] customFields, bool isRequired);

        /// <summary>
        /// update customfileds isreadonly
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        WSBResponse UpdateCustomFieldIsReadOnly(ICustomField[] customFields, bool isReadOnly);

        /// <summary>
        /// To update Custom Field Permissions
        /// </summary>
        /// <param name="customFields"></param>
        /// <param name="custFieldPerm"></param>
        /// <param name="custFieldPermType"></param>
        /// <returns></returns>
        WSBResponse UpdateCustomFieldPermissions(ICustomField[] customFields, ICustomFieldPermission custFieldPerm, CustomFieldPermissionType? custFieldPermType);

        /// <summary>
        /// To get Custom Field Permissions
        /// </summary>
        /// <param name="customFields"></param>
        /// <returns></returns>
        ICustomFieldPermission[] GetCustomFielPermissions(ICustomField[] customFields);

        /// <summary>
        /// To Check Custom Field Permissions can apply not for the selected documents
        /// </summary>
        /// <param name="customFields"></param>
        /// <returns></returns>
        WSBResponse CanApplyCustomFieldPermissions(ICustomField[] customFields);

        /// <summary>
        /// Identify and refresh Business Objjects as well as custom field values in the content tree
        /// </summary>
        /// <param name="currentID"></param>
        /// <returns></returns>
        IBusinessObject GetContentAsBusinessObject(string currentID);

        /// <summary>
        /// Apply Custom field values to contents and folder
        /// </summary>
        /// <param name="businessObjects">contents</param>
        /// <returns></returns>
        WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects);

        /// <summary>
        /// Apply Custom field values to contents and folder with cftype
        /// </summary>
        /// <param name="businessObjects">contents</param>
        /// <param name="customFieldType">customfield type</param>
        /// <returns></returns>
        WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects, CustomFieldType customFieldType);

        /// <summary>
        /// Apply Custom field values to groups
        /// </summary>
        /// <param name="businessObjects">groups</param>
        /// <returns></returns>
        WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] businessObjects);

        /// <summary>
        /// Get folder List to check active required customfields is there or not.
        /// </summary>
        /// <returns></returns>
        IBusinessObject[] GetFolderWhereCustomFieldsRequire();

        /// <summary>
        /// Get list of contents (only docment placeholder publication)
        /// </summary>
        /// <returns></returns>
        IBusinessObject[] GetContentWhereCustomFieldsRequire();

        /// <summary>
        /// Get list of groups to apply custom field 
        /// </summary>
        /// <returns></returns>
        IBusinessObject[] GetGroupWhereCustomFieldsRequire();

        /// <summary>
        /// To check whether the given custom fields type has any required customfields
        /// </summary>
        /// <param name="cType">Custom field type</param>
        /// <returns></returns>
        bool IsAnyRequiredCustomFields(CustomFieldType cType);

        /// <summary>
        /// To apply the custom fild values to that content
        /// </summary>
        /// <param name="businessObject">content</param>
        /// <returns></returns>
        WSBResponse ApplyCFValuesToCFDefinitions(IBusinessObject businessObject);

        /// <summary>
        /// return Customfields based on defined  type and saveall changes to edit custom field values in contents
        /// </summary>
        /// <param name="customFieldType">custom field type</param>
        /// <param name="selectAllForEdit">selectAll custom field changes</param>
        /// <returns></returns>
        ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit);

        #endregion

        /// <summary>
        /// To get/ set Security alert  flag
        /// </summary>
        bool IsSecuredWorkspace { get; set; }

        /// <summary>
        /// To get/ set HTML only viewing flag
        /// </summary>
        bool IsHTMLViewEnabledWorkspace { get; set; }

        /// <summary>
        /// To get/ set HTML only viewing & secured workspace flag
        /// </summary>
        bool IsHTMLViewEnabledSecuredWorkspace { get; set; }

        /// <summary>
        /// To set the suppress welcome alert flag to given template
        /// </summary>
        /// <param name="alertValue"></param>
        /// <returns></returns>
        WSBResponse SetSuppressWelcomeAlert(bool alertValue);

        /// <summary>
        /// To Populate the list of deleted documents
        /// </summary>
        /// <returns></returns>
        IDocument[] PopulateDeletedDocuments();

        /// <summary>
        /// To find a workspace user.
        /// </summary>
        /// <param name="workspaceUserDetails">Details of the user to find</param>
        /// <returns>Workspace user</returns>
        IWorkspaceUser FindUser(WorkspaceUserDetails workspaceUserDetails);

        /// <summary>
        /// To find set of workspace users.
        /// </summary>
        /// <param name="first">first name</param>
        /// <param name="last">last name</param>
        /// <param name="email">email</param>
        /// <param name="userId">userId</param>
        /// <returns>List of workspace users</returns>
        IWorkspaceUser[] FindUsers(string first, string last, string email, string userId);

        /// <summary>
        /// To find given workspace group in the given list of workspace groups
        /// </summary>
        /// <param name="groupName">Group Name</param>
        /// <param name="groupId">Group Id</param>
        IWorkspaceUserGroup FindWorkspaceGroup(string groupName, string groupId);

        /// <summary>
        /// To rollback the content which was failed to upload (not just rename)
        /// </summary>
        /// <param name="contents"></param>
        /// <returns></returns>
        Dictionary<ContentPartial, WSBResponse> RollbackContent(List<ContentPartial> contents);

        /// <summary>
        /// To get available cloning options
        /// </summary>
        /// <returns></returns>
        IWorkspaceCloningOptions GetApplicableCloningOptions();

        /// <summary>
        /// To save user selection on the cloning option
        /// </summary>
        /// <param name="cloneOptionType"></param>
        /// <returns></returns>
        WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType);

        /// <summary>
        /// To cancel user selection on the cloning option
        /// </summary>
        /// <param name="cloneOptionType"></param>
        /// <returns></returns>
        WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType);

        /// <summary>
        /// To set given cloning option selection to all
        /// </summary>
        /// <param name="selected"></param>
        /// <param name="cloneOptionType"></param>
        /// <returns></returns>
        WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned);

        /// <summary>
        /// To check whether all options of the given cloning option type are selected
        /// </summary>
        /// <param name="cloneOptionType"></param>
        /// <param name="onlyAssigned"></param>
        /// <returns></returns>
        bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned);

        /// <summary>
        /// To get business processes in the template
        /// </summary>
        IBusinessProcess[] GetBusinessProcesses();

        /// <summary>
        /// To copy business process from source to target template
        /// </summary>
        /// <param name="TargetExchangeId"></param>
        /// <returns></returns>
        WSBResponse CopyBusinessProcesses(string TargetExchangeId);

        /// <summary>
        /// To get the list of WorkspaceData(LocalId, Nmae, Active, Cusip, Settings, Groups, Users) of the given workspace
        /// </summary>
        /// <returns></returns>
        List<WorkspaceData> GetWorkspaceData();

        /// <summary>
        /// To save changes in workspace data
        /// </summary>
        /// <param name="workspacesData"></param>
        IJob SaveWorkspaceData(List<WorkspaceData> workspacesData);

        /// <summary>
        /// To get the workspace settings of the given type
        /// </summary>
        /// <param name="settingType"></param>
        /// <returns></returns>
        IWorkspaceSetting[] GetWorkspaceSettings(WorkspaceSettingType settingType);
        
        /// <summary>
        /// To get the list of workspace settings which is updated (custom field and custom field changes) during the cloning operation.
        /// </summary>
        /// <returns>List of workspace setting.</returns>
        IWorkspaceSetting[] GetWorkspaceSettingsWithCopyStatus();

        /// <summary>
        /// Saves the setting changes staged through IWorkspaceSetting.SetSettingValue as a job.
        /// </summary>
        IJob SaveWorkspaceSettingsChanges();

        /// <summary>
        /// Throws away setting changes that have not been saved.
        /// </summary>
        WSBResponse CancelWorkspaceSettingsChanges();

        /// <summary>
        /// Content whose custom fields of the given type hold the given values.
        /// </summary>
        IBusinessObject[] GetContentsWithCustomFieldValues(List<CustomFieldDetail> customFields, CustomFieldType customFieldType);

        /// <summary>
        /// Get DocumentCriteriaList - only documents 
        /// </summary>
        /// <returns></returns>
        IBusinessObject[] GetDocumentCriteriaList(IBusinessObject[] iObjs, string queryStr, bool includePlaceholders, string dataFormat);

        /// <summary>
        /// Builds the document centric report for the given objects.
        /// </summary>
        ExchangeDC GetDocCentricReport(IBusinessObject[] iObjs);

        /// <summary>
        /// Writes one access report under the given path for each object and returns the written
        /// files; onlyFailedAlerts limits the report to failed alerts.
        /// </summary>
        string[] GetDocAccessReport(IBusinessObject[] iObjs, IBusinessObject[] iGrpsUsers, string path, bool onlyFailedAlerts);

        /// <summary>
        /// Picks out the documents under the given objects that the access report covers.
        /// </summary>
        IBusinessObject[] GetDocumentsForDocAccessReport(IBusinessObject[] downObjs);

        /// <summary>
        /// Single object form of the access report; returns the path of the file it wrote.
        /// </summary>
        string GetDocAccessReport(IBusinessObject downObj, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts);
        /// <summary>
        /// To generate workspace upload comparison report.
        /// </summary>
        /// <param name="startBusinessObject">Selected Content to generate the report</param>
        /// <param name="localSystemPath">Select report file path</param>
        /// <param name="onlyErrors">if 'true' then report contain only error cases
        /// else it contain all success and error cases</param>
        IJob GenerateUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors);

        /// <summary>
        /// Groups that may own documents under the given ownership type for this user.
        /// </summary>
        IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType);

       /// <summary>
       /// Users in the group who may own documents under the given ownership type.
       /// </summary>
       IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType);

       /// <summary>
       /// Current ownership across the given objects.
       /// </summary>
       DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects);

       /// <summary>
       /// The three setters below apply ownership to every given object; set the type first, since
       /// the group and user choices depend on it.
       /// </summary>
       WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType);

       WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup);

       WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser);



        /// <summary>
        /// To get the list of non protected docs so that the user can identify the reason for alert delivery failure.
        /// </summary>
        /// <param name="onlyNew">whether to get only the recently uploaded non protected docs</param>
        /// <returns></returns>
        IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew);

        /// <summary>
        /// To get the subject and message of the given document alert type.
        /// </summary>
        /// <param name="documentAlertType"></param>
        /// <returns></returns>
        DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage(DocumentAlertType documentAlertType);

        /// <summary>
        /// Each pair holds a document and the user whose alert for it failed.
        /// </summary>
        List<KeyValuePair<IBusinessObject, IWorkspaceUser>> GetFailedAlerts();

        /// <summary>
        /// Assign the custom field values to the given business object
        /// </summary>
        /// <param name="businessObject"></param>
        /// <param name="customFields"></param>
        /// <param name="fieldValues"></param>
        WSBResponse SetCustomFieldValuesOnBO(IBusinessObject businessObject, ICustomField[] customFields, string[] fieldValues);

        /// <summary>
        /// The user's content declaration details.
        /// </summary>
        ContentDeclarationDetails GetContentDeclaration();

        /// <summary>
        /// Saves the user's public or private declaration.
        /// </summary>
        WSBResponse UpdateContentDeclaration(UserPvPDeclaration contentDeclaration);

        /// <summary>
        /// Marks the given documents as private or public.
        /// </summary>
        WSBResponse SetContentDeclaration(IBusinessObject[] documents, bool isPrivate);

        #region "Splash"
        /// <summary>
        /// Get splash details
        /// </summary>
        /// <returns></returns>
        ISplashData GetSplashData();

        /// <summary>
        /// Saves splash changes as a job.
        /// </summary>
        IJob SaveSplashDataChanges();

        #endregion

        #region "Footer"
        /// <summary>
        /// Get footer details
        /// </summary>
        /// <returns></returns>
        IFooterData GetFooterData();

        /// <summary>
        /// Saves footer changes as a job.
        /// </summary>
        IJob SaveFooterDataChanges();

        #endregion

        #region Workspace Refresh
        /// <summary>
        /// Refreh Workspace when workspace is retrieved from cache and Import from Exchange
        /// </summary>
        /// <returns></returns>
        IFolder[] LazyGetTopLevelFolders();

        /// <summary>
        /// Runs the entry steps for the workspace and returns flags for what the user must do next.
        /// </summary>
        EnterWorkspaceFlags EnterWorkspace();
        /// <summary>
        /// Loads custom field definitions only when they are first needed.
        /// </summary>
        WSBResponse LazyLoadCustomFieldDefinitions();
        #endregion

        /// <summary>
        /// Compares the given user details with the workspace users; each inner dictionary holds
        /// field name and value pairs.
        /// </summary>
        UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails);

        /// <summary>
        ///  Use to get if limits exceeded for a workspace (content count, activity count, submitter/viewer roles)
        /// </summary>
        /// <returns></returns>
        string ValidateLimits();

        /// <summary>
        /// this method is used to cancel settngs if cloding is failed due to limit exceed.
        /// </summary>
        void ResetWorkSpaceSettingLoad();

        /// <summary>
        /// Applies the custom field choices from the copy review screen; false means they were not
        /// applied.
        /// </summary>
        bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields);
             
        /// <summary>
        /// Fills in the given review result and returns it.
        /// </summary>
        CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult);

        /// <summary>
        /// Orders an archive delivered as a download to the recipient.
        /// </summary>
        WSBResponse OrderDownloadableArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string countryId);

        /// <summary>
        /// Orders an archive shipped on USB drives to the given postal address.
        /// </summary>
        WSBResponse OrderShippingArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail,
        int shippedUSBQuantity, string shippingFirstName, string shippingLastName, string shippingCompany,
        string shippingAddress1, string shippingAddress2, string shippingCity, string shippingState, string shippingPostalCode, string shippingCountryId, string shippingPhone);

        /// <summary>
        /// Prepares the given document for download.
        /// </summary>
        IDownloadDocumentResponse InitializeDocumentDownload(IDocument document);


        /// <summary>
        /// Returns the entries in the content info that exceed the maximum file limit.
        /// </summary>
        string[] CheckFilesExceedsMaxLimit(string[] contentInfo);

        /// <summary>
        /// Check run before a download; false means the download should not go ahead.
        /// </summary>
        bool PreCallCheckForDownload();

        /// <summary>
        /// Sets whether welcome alerts are sent to users.
        /// </summary>
        bool UpdateWelcomeAlertForUsers(bool sendAlert);

        /// <summary>
        /// True when the welcome alert is suppressed for cloning.
        /// </summary>
        bool IsWelcomeAlertForCloningSuppressed();


        /// <summary>
        /// Save workspace settings
        /// </summary>
        /// <returns>Status indicator for successful save</returns>
        bool SaveWorkspaceSettings();

        /// <summary>
        /// Validation of workspace process for termination if the exchange process completed or not?
        /// </summary>
        /// <returns></returns>
        WSBResponse ValidateExchangeTermination();

        /// <summary>
        /// Process the details for the Exchange termination.
        /// </summary>
        /// <param name="dealComplete"></param>
        /// <param name="dealCurrency"></param>
        /// <param name="dealCompleteRange"></param>
        /// <param name="dealClosingDate"></param>
        /// <returns></returns>
        WSBResponse ExchangeTermination(DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, DateTime dealClosingDate);

        /// <summary>
        /// To identify if content counts , per user permissions exceeds Max Limit.
        /// </summary>
        bool ContentPermissionsOverLimit { get; }
        /// <summary>
        /// Marks sync processing as started or stopped for the given operation type; read back with
        /// the two getters below.
        /// </summary>
        bool SetWorkspaceSyncProcessing(string operationType, bool syncProcessingStarted);
        bool GetSyncProcessingStatus();
        string GetSyncOperationType();
    }
}
