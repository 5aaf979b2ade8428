/*
 * Builds and maintains the workspace's content tree and its member and field records: seeding
 * top-level smart folders, moving content, creating users and groups, flattening folder trees into
 * document lists, checking whether documents need protection, and creating custom field
 * definitions. Several members share state on the workspace. topFolders holds the root level that
 * smart folder creation appends to, that effective-date resequencing walks and that order
 * renumbering counts over. Move copies group permissions from the source folder onto the moved
 * items before delegating to the base move, then renumbers both the destination parent and the
 * source folder. CreateWorkspaceGroup wraps AddWorkspaceGroup and turns its rethrown exception
 * into a Failure response. CreateFieldDefinition relies on the filtered GetFieldDefinitions
 * overload to pick the next display order.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using ILResources = Lanvivio.Common.ILResources.ILResources;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace, System.Runtime.Serialization.ISerializable
    {
        #region Private Methods

        /// <summary>
        /// Create Smart Folders.
        /// </summary>
        public override void CreateSmartFolders()
        {
            // The client id is lowercased before the comparison, so the match ignores case. For
            // the matching client only the package-details folder can be created, and only in the
            // workspace the connection targets. The return below runs for every workspace of that
            // client, so the four date and unread folders are never added for it, and a
            // non-matching workspace gets no smart folders at all.
            if ((ConnectionParameters.ClientId).ToLower() == "ilc-c")
            {
                if (getWorkSpaceID() == ConnectionParameters.WorkspaceId)
                {
                    // Every smart folder here is built by the same steps. The localized resource
                    // text becomes ILname and is copied into OriginalName and Name. CurrentID and
                    // ParentID are left null, the indexer is cleared, and the folder is appended
                    // to both topFolders and smartFolderList.
                    MnASmartFolder folderPackageDetails = new MnASmartFolder(this);
                    folderPackageDetails.ILname = ILResources.GetString("DW_SF_ILCPackageDetails");
                    folderPackageDetails.OriginalName = folderPackageDetails.ILname;
                    folderPackageDetails.CurrentID = null;
                    folderPackageDetails.ParentID = null;
                    // ResequenceContentByEffectiveDate tests Indexer.IsIndexed on each top folder,
                    // so the indexer state set here decides whether these folders take part in
                    // that pass.
                    folderPackageDetails.Indexer.RemoveIndex();
                    folderPackageDetails.Name = folderPackageDetails.ILname;
                    topFolders.Add(folderPackageDetails);
                    smartFolderList.Add(folderPackageDetails);
                }
                return;
            }

            // The default path appends four folders in a fixed sequence. Their position in
            // topFolders is their top-level position, which SetParentFolderOrderNumbers later
            // turns into order numbers "1", "2" and so on.
            MnASmartFolder newSinceLastLogin = new MnASmartFolder(this);
            newSinceLastLogin.ILname = ILResources.GetString("DW_SF_NewSinceLastLogin");
            newSinceLastLogin.OriginalName = newSinceLastLogin.ILname;
            newSinceLastLogin.CurrentID = null;
            newSinceLastLogin.ParentID = null;
            newSinceLastLogin.Indexer.RemoveIndex();
            newSinceLastLogin.Name = newSinceLastLogin.ILname;
            topFolders.Add(newSinceLastLogin);
            smartFolderList.Add(newSinceLastLogin);

            MnASmartFolder newSinceLastWeek = new MnASmartFolder(this);
            newSinceLastWeek.ILname = ILResources.GetString("DW_SF_NewSinceLastWeek");
            newSinceLastWeek.OriginalName = newSinceLastWeek.ILname;
            newSinceLastWeek.CurrentID = null;
            newSinceLastWeek.ParentID = null;
            newSinceLastWeek.Indexer.RemoveIndex();
            newSinceLastWeek.Name = newSinceLastWeek.ILname;
            topFolders.Add(newSinceLastWeek);
            smartFolderList.Add(newSinceLastWeek);

            MnASmartFolder newSinceLastMonth = new MnASmartFolder(this);
            newSinceLastMonth.ILname = ILResources.GetString("DW_SF_NewSinceLastMonth");
            newSinceLastMonth.OriginalName = newSinceLastMonth.ILname;
            newSinceLastMonth.CurrentID = null;
            newSinceLastMonth.ParentID = null;
            newSinceLastMonth.Indexer.RemoveIndex();
            newSinceLastMonth.Name = newSinceLastMonth.ILname;
            topFolders.Add(newSinceLastMonth);
            smartFolderList.Add(newSinceLastMonth);

            MnASmartFolder unreadDocuments = new MnASmartFolder(this);
            unreadDocuments.ILname = ILResources.GetString("DW_SF_UnreadDocuments");
            unreadDocuments.OriginalName = unreadDocuments.ILname;
            unreadDocuments.CurrentID = null;
            unreadDocuments.ParentID = null;
            unreadDocuments.Indexer.RemoveIndex();
            unreadDocuments.Name = unreadDocuments.ILname;
            topFolders.Add(unreadDocuments);
            smartFolderList.Add(unreadDocuments);
        }

        #endregion

        #region Sorting Methods

        /// <summary>
        /// Resequences the contents based upon effective dates.
        /// Please note: Use this method only AFTER the session
        /// has been established.
        /// </summary>
        public override void ResequenceContentByEffectiveDate()
        {
            // Only the root level is visited here, and any folder whose indexer reports IsIndexed
            // is left in its current order. The true argument goes to each folder's own
            // resequencing, which handles whatever lies beneath it.
            foreach (AbstractFolder folder in topFolders)
            {
                if (!folder.Indexer.IsIndexed)
                {
                    folder.ResequenceContentByEffectiveDate(true);
                }
            }
        }

        /// <summary>
        /// Moves a Folder and/or Document.
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <param name="destinationObject"></param>
        /// <param name="contentLocation"></param>
        public override Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // The source folder is taken from the first selected object alone. A multi-selection
            // is therefore treated as coming from that object's parent: only that parent's
            // permissions are copied, and only that parent is renumbered afterwards. It stays null
            // for an empty selection or for an item whose parent is not an AbstractFolder.
            AbstractFolder sourceFolder = null;
            if (selectedObjects != null && selectedObjects.Length > 0)
            {
                if (selectedObjects[0] is AbstractFolder)
                {
                    // The as cast yields null when the parent is not an AbstractFolder, as for a
                    // root-level item. A null source later makes SetParentFolderOrderNumbers
                    // renumber topFolders instead.
                    sourceFolder = (selectedObjects[0] as AbstractFolder).Parent as AbstractFolder;
                }
                else if (selectedObjects[0] is AbstractDocument)
                {
                    sourceFolder = (selectedObjects[0] as AbstractDocument).Parent as AbstractFolder;
                }

                // Permission inheritance and reorder flags apply only to OnOrAfter drops. Every
                // other location goes straight to base.Move with the items' permission lists
                // untouched.
                if (contentLocation == ContentLocation.OnOrAfter)
                {
                    if (destinationObject != null && sourceFolder != null)
                    {
                        // This matches a drop after a sibling folder that has the same parent as
                        // the moved items, that is, a reorder inside one folder. The sibling is
                        // flagged Reordered and the shared parent is set to READONLY.
                        if (destinationObject is AbstractFolder && (destinationObject as AbstractFolder).Parent as AbstractFolder == sourceFolder)
                        {
                            (destinationObject as AbstractFolder).setStatus(ChangeStatus.Reordered);
                            sourceFolder.setStatus(ChangeStatus.READONLY);
                        }
                    }
                    // Which permission branch runs depends on two workspace settings. When folder
                    // permissioning is enabled, neither branch runs and the moved content keeps
                    // its own permission list as it is.
                    if (!WorkspaceSettings.FolderPermissioningEnabled && WorkspaceSettings.LimitedPublishingEnabled)
                    {
                        foreach (IBusinessObject businessObj in selectedObjects)
                        {
                            AbstractContent content = businessObj as AbstractContent;
                            #region Implementation of group permissions for Limited Publishing.

                            if (content != null)
                            {
                                // A null list is replaced with an empty one so that the Find and
                                // Add calls below can run.
                                if (content.GroupPermissionList == null)
                                {
                                    content.GroupPermissionList = new List<GroupPermission>();
                                }

                                if (sourceFolder != null)
                                {
                                    // Permissions are read from the folder the items are leaving,
                                    // not from the destination.
                                    IGroupPermission[] groupPermissions = sourceFolder.GetGroupPermissions();
                                    if (groupPermissions != null && groupPermissions.Length > 0)
                                    {
                                        foreach (IGroupPermission grpPerm in groupPermissions)
                                        {
                                            // A group counts as already present when both the
                                            // Index and the WorkspaceId of its WorkspaceUserGroup
                                            // id match. Groups already on the content are skipped,
                                            // so existing entries take precedence and the same
                                            // group is never added twice.
                                            if (content.GroupPermissionList.Find(grpPermObj =>
                                                grpPermObj.WorkspaceUserGroup.Id.Index == grpPerm.WorkspaceUserGroup.Id.Index &&
                                                    grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == grpPerm.WorkspaceUserGroup.Id.WorkspaceId) == null)
                                            {
                                                // The first of CreateAllowed, FolderCreateAllowed or
                                                // FolderCFUpdateAllowed that is Full causes the
                                                // folder's own permission object to be added. The as
                                                // cast is a reference conversion, so the content and
                                                // the folder then share that same instance.
                                                if (grpPerm.CreateAllowed == PermissionApplied.Full)
                                                {
                                                    content.GroupPermissionList.Add(grpPerm as GroupPermission);
                                                }
                                                else if (grpPerm.FolderCreateAllowed == PermissionApplied.Full)
                                                {
                                                    content.GroupPermissionList.Add(grpPerm as GroupPermission);
                                                }
                                                else if (grpPerm.FolderCFUpdateAllowed == PermissionApplied.Full)
                                                {
                                                    content.GroupPermissionList.Add(grpPerm as GroupPermission);
                                                }
                                                else if (grpPerm.FolderCreateAllowed == PermissionApplied.None ||
                                                        grpPerm.FolderCFUpdateAllowed == PermissionApplied.None || grpPerm.CreateAllowed == PermissionApplied.None)
                                                {
                                                    // This branch runs when none of the three flags is
                                                    // Full but at least one is None. A new permission
                                                    // for the same group keeps the ProtectionType,
                                                    // SeeAllowed and ControlAllowed values and passes
                                                    // Full for the last three permission arguments. For
                                                    // example, Create None, FolderCreate None and
                                                    // FolderCFUpdate None yields a new entry with Full
                                                    // in all three. A group whose flags are neither Full
                                                    // nor None adds nothing.
                                                    GroupPermission workspaceGroupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(this,
                                                        grpPerm.WorkspaceUserGroup, grpPerm.ProtectionType, grpPerm.SeeAllowed, grpPerm.ControlAllowed, PermissionApplied.Full,
                                                        PermissionApplied.Full, PermissionApplied.Full);
                                                    content.GroupPermissionList.Add(workspaceGroupPermission);

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }

                    }
                    else if (!WorkspaceSettings.FolderPermissioningEnabled && !WorkspaceSettings.LimitedPublishingEnabled)
                    {
                        // Without limited publishing, every source-folder group that is not
                        // already on the content is added unchanged, whatever its flag values.
                        foreach (IBusinessObject businessObj in selectedObjects)
                        {
                            AbstractContent content = businessObj as AbstractContent;
                            #region Implementation of group permissions.

                            if (content != null)
                            {
                                if (content.GroupPermissionList == null)
                                {
                                    content.GroupPermissionList = new List<GroupPermission>();
                                }

                                if (sourceFolder != null)
                                {
                                    IGroupPermission[] groupPermissions = sourceFolder.GetGroupPermissions();
                                    if (groupPermissions != null && groupPermissions.Length > 0)
                                    {
                                        foreach (IGroupPermission grpPerm in groupPermissions)
                                        {
                                            if (content.GroupPermissionList.Find(grpPermObj =>
                                                grpPermObj.WorkspaceUserGroup.Id.Index == grpPerm.WorkspaceUserGroup.Id.Index &&
                                                    grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == grpPerm.WorkspaceUserGroup.Id.WorkspaceId) == null)
                                            {
                                                content.GroupPermissionList.Add(grpPerm as GroupPermission);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

            }
            // The base class performs the actual relocation. On Failure the method returns at
            // once, so order numbers are not rewritten, while the permission entries and status
            // flags set above remain on the objects.
            Response result = base.Move(selectedObjects, destinationObject, contentLocation);
            if (result == Response.Failure)
            {
                return result;
            }

            // The folder receiving the items is resolved from the destination and the location by
            // the shared base helper. A null result is treated as the root level during
            // renumbering.
            AbstractFolder parentFolder = AbstractWorkspace.GetParentFolder(destinationObject, contentLocation);

            // Both the receiving parent and the folder the items left are renumbered. When the two
            // are the same folder, the second call repeats the first with the same result.
            SetParentFolderOrderNumbers(parentFolder);
            SetParentFolderOrderNumbers(sourceFolder);

            return result;
        }

        /// <summary>
        /// Method to set order number of the parent folder whose children has moved
        /// </summary>
        /// <param name="parentFolder"></param>
        private void SetParentFolderOrderNumbers(AbstractFolder parentFolder)
        {
            // A null parent means the root level: topFolders is numbered by list position. For
            // example, three top folders become "1", "2" and "3".
            if (parentFolder == null)
            {
                for (int i = 0; i < topFolders.Count; i++)
                {
                    topFolders[i].ILorderNumber = (i + 1).ToString();
                }
            }
            else if (parentFolder.Children != null && parentFolder.Children.Length > 0)
            {
                // Children are numbered from "1" in array order, so the order number always
                // mirrors the current position. A folder with a null or empty Children array is
                // left untouched.
                for (int i = 0; i < parentFolder.Children.Length; i++)
                {
                    if (parentFolder.Children[i] is MnADocument)
                    {
                        (parentFolder.Children[i] as MnADocument).ILorderNumber = (i + 1).ToString();
                    }
                    else
                    {
                        (parentFolder.Children[i] as AbstractContent).ILorderNumber = (i + 1).ToString();
                    }
                }
            }
        }

        #endregion

        #region Workspace User Methods

        /// <summary>
        /// Create Workspace User Without Adding It In NonMNA Content Repository DataStructure
        /// </summary>
        /// <param name="userDetails"></param>
        /// <returns></returns>
        public override IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails)
        {
            // Unlike CreateWorkspaceUser, this path does not add the user to workspaceUsers and
            // marks neither the user nor the workspace dirty. Exceptions are handled and not
            // rethrown, so the method returns null if construction fails, or the partly set-up
            // object if a later step fails.
            ArcWorkspaceUser workspaceUser = null;
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceUser ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);

            try
            {
                workspaceUser = new ArcWorkspaceUser(this);
                // The status becomes ACTIVE only when the role is valid for active status in the
                // current PhaseName, otherwise INACTIVE. The caller's userDetails object is
                // modified in place.
                userDetails.Status = this.IsRoleValidForActiveStatus(userDetails.Role, PhaseName) ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;
                workspaceUser.UserDetails = userDetails;
                // The online, register and Created sequence under this workspace's id matches the
                // one used for groups and custom field definitions in this class.
                workspaceUser.online();
                workspaceUser.register(this.Id.WorkspaceId);
                workspaceUser.setStatus(ChangeStatus.Created);

            }
            catch (System.Exception exception)
            {
                // The exception is passed to the central handler and swallowed. Execution then
                // continues to the normal exit log and return.
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser with Exception ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            return workspaceUser;
        }


        /// <summary>
        /// Create a new instance of workspace user group and return it without adding it in the nonmna Datastructure. 
        /// </summary>
        /// <param name="groupDetails"></param>
        /// <returns></returns>
        public override IWorkspaceUserGroup CreateWorkspaceGroupWithoutAdd(WorkspaceGroupDetails groupDetails)
        {
            // This mirrors AddWorkspaceGroup without adding to workspaceGroups or marking anything
            // dirty. It also does not copy GroupName into Name. On failure it returns null or the
            // partly initialized group.
            ArcWorkspaceUserGroup workspaceUserGroup = null;
            ILCLogging.HandleLogging("Entered ArcWorkspace CreateWorkspaceGroupWithoutAdd ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            try
            {
                workspaceUserGroup = new ArcWorkspaceUserGroup(this);
                workspaceUserGroup.GroupDetails = groupDetails;
                workspaceUserGroup.online();
                workspaceUserGroup.register(this.Id.WorkspaceId);
                workspaceUserGroup.setStatus(ChangeStatus.Created);
            }
            catch (System.Exception exception)
            {
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceGroupWithoutAdd with Exception ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            }
            ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceGroupWithoutAdd ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            return workspaceUserGroup;
        }

        /// <summary>
        /// Creates Workspace Group
        /// </summary>
        /// <param name="groupDetails"></param>
        /// <returns></returns>
        public override WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            // The response starts as Success and becomes Failure only when AddWorkspaceGroup
            // throws. The created group itself is not returned to the caller.
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            ILCLogging.HandleLogging("Entered ArcWorkspace CreateWorkspaceGroup ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            try
            {
                // AddWorkspaceGroup logs and rethrows, so its failures reach the catch below and
                // are reported through wsbResponse rather than as an exception.
                AddWorkspaceGroup(groupDetails);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceGroup with Exception ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
                wsbResponse.MainResponse = Response.Failure;
            }
            ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceGroup ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            return wsbResponse;

        }

        /// <summary>
        /// Creates Workspace Group
        /// </summary>
        /// <param name="groupDetails"></param>
        /// <returns></returns>
        public override IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            IWorkspaceUserGroup workspaceUserGroup = null;
            ILCLogging.HandleLogging("Entered ArcWorkspace AddWorkspaceGroup ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            try
            {
                // Name is set from GroupName here, which CreateWorkspaceGroupWithoutAdd does not
                // do.
                ArcWorkspaceUserGroup groupToBeAdded = new ArcWorkspaceUserGroup(this);
                groupToBeAdded.GroupDetails = groupDetails;
                groupToBeAdded.Name = groupDetails.GroupName;
                groupToBeAdded.online();
                groupToBeAdded.register(this.Id.WorkspaceId);
                groupToBeAdded.setStatus(ChangeStatus.Created);
                // The group list is created lazily on the first add.
                if (workspaceGroups == null)
                {
                    workspaceGroups = new List<WorkspaceUserGroup>();
                }
                workspaceGroups.Add(groupToBeAdded);

                // Both the new group and the workspace are marked dirty after the group has been
                // appended to workspaceGroups.
                groupToBeAdded.MarkDirty();
                this.MarkDirty();
                workspaceUserGroup = groupToBeAdded;
            }
            catch (System.Exception exception)
            {
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exit ArcWorkspace AddWorkspaceGroup with Exception ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
                // The exception is rethrown after logging, so callers such as CreateWorkspaceGroup
                // decide how a failure is reported.
                throw exception;
            }
            ILCLogging.HandleLogging("Exit ArcWorkspace AddWorkspaceGroup ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            return workspaceUserGroup;
        }

        /// <summary>
        /// Creates a Workspace User
        /// </summary>
        /// <param name="userDetails"></param>
        /// <returns></returns>
        public override WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            ILCLogging.HandleLogging("Entered ArcWorkspace CreateWorkspaceUser ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            try
            {
                // The setup matches CreateWorkspaceUserWithoutAdd, but the user is then appended
                // to workspaceUsers and both the user and the workspace are marked dirty. Any
                // exception becomes a Failure response instead of propagating.
                ArcWorkspaceUser workspaceUser = new ArcWorkspaceUser(this);
                userDetails.Status = this.IsRoleValidForActiveStatus(userDetails.Role, PhaseName) ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;
                workspaceUser.UserDetails = userDetails;
                workspaceUser.online();
                workspaceUser.register(this.Id.WorkspaceId);
                workspaceUser.setStatus(ChangeStatus.Created);
                workspaceUsers.Add(workspaceUser);
                workspaceUser.MarkDirty();
                this.MarkDirty();

            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceUser with Exception ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
                wsbResponse.MainResponse = Response.Failure;
            }
            ILCLogging.HandleLogging("Exit ArcWorkspace CreateWorkspaceUser ", LogMessageType.LogMessageTypeTrace, LogMessagePriority.LogMessagePriorityMedium);
            return wsbResponse;

        }
        #endregion

        #region Content Repository Methods

        /// <summary>
        /// Returns all the IBusinessObjects that are contained in the passed in array of contentObjects.
        /// If some or all of the passed in objects are folders then the method drills into those folders
        /// and obtains all the documents in all levels.  The returned array contains just documents in
        /// a flat list.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public override IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects)
        {
            // Results keep the input order. Each document is appended directly unless it has
            // Removed status, and each folder's documents are appended where the folder appears.
            // Objects that are neither IDocument nor IFolder are ignored. A null or empty input
            // yields an empty array.
            List<AbstractContent> allDocumentsList = new List<AbstractContent>();
            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject iBusObj in contentObjects)
                {
                    if (iBusObj is IDocument)
                    {
                        if (!iBusObj.hasStatus(ChangeStatus.Removed))
                        {
                            allDocumentsList.Add(iBusObj as AbstractContent);
                        }
                    }
                    else if (iBusObj is IFolder)
                    {
                        // The same list is passed by ref on every iteration, so the documents from
                        // all selected folders accumulate in one list.
                        GetWorkspaceHelper().GetDocumentsInFolder(iBusObj as AbstractFolder, ref allDocumentsList, false);
                    }
                }
            }
            return allDocumentsList.ToArray();
        }

        /// <summary>
        /// Returns all the IBusinessObjects in the workspace.  If some or all of the content objects
        /// in the workspace are folders then this method drills into those folders and obtains all 
        /// the documents in all levels.  The returned array contains just documents in a flat list.
        /// </summary>
        /// <returns></returns>
        public override IBusinessObject[] GetFlatContentList()
        {
            List<AbstractContent> allDocumentsList = new List<AbstractContent>();
            // Only the TopLevelFolders collection is walked, each folder through the same helper
            // call with false. A null or empty collection yields an empty array.
            if (TopLevelFolders != null && TopLevelFolders.Count > 0)
            {
                foreach (AbstractFolder tempFolder in TopLevelFolders)
                {
                    GetWorkspaceHelper().GetDocumentsInFolder(tempFolder, ref allDocumentsList, false);
                }
            }
            return allDocumentsList.ToArray();
        }

        /// <summary>
        /// Method to get all newly created content list from workspace.
        /// </summary>
        /// <returns></returns>
        public override IBusinessObject[] GetNewlyCreatedContentList()
        {
            // The whole selection of newly created documents is determined by the workspace
            // helper; this overload only converts its list to an array.
            return GetWorkspaceHelper().GetNewlyCreatedDocuments().ToArray();
        }
        /// <summary>
        /// Method to get all newly created content list from passed list
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public override IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects)
        {
            return GetWorkspaceHelper().GetNewlyCreatedDocuments(contentObjects).ToArray();
        }

        /// <summary>
        ///  This method determines if any of the selected documents (submitted in the passed
        ///  contentObjects array) requires encryption and/or DRM.
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public override bool IsAnyContentToProtect(IBusinessObject[] contentObjects)
        {
            // The result becomes true at the first document that qualifies, and the loop stops
            // there. With IsDRMEnabled off the result is always false. Folders are not expanded,
            // so documents inside a selected folder are not examined unless the caller flattens
            // the selection first, for example with GetFlatContentList.
            bool isContentToProtect = false;

            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject iBusObj in contentObjects)
                {
                    if (iBusObj is IDocument)
                    {
                        MnADocument mnaDoc = iBusObj as MnADocument;
                        // IsIRMEnabled is passed to the MIME type check, so which document types
                        // qualify can depend on that setting as well as on IsDRMEnabled.
                        if (IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(mnaDoc.MimeType, IsIRMEnabled))
                        {
                            isContentToProtect = true;
                            break;
                        }
                    }
                }
            }
            return isContentToProtect;
        }
        #endregion

        #region Custom Field Defintions

        /// <summary>
        /// Retrieve custom field definitions
        /// </summary>
        /// <param name="customFieldType">Custom Field Type</param>
        public override Common.BusinessObject.Interface.CustomFields.ICustomField[] GetFieldDefinitions(Common.CustomFieldType customFieldType)
        {
            List<CustomField> fieldDefinitions = new List<CustomField>();

            // The parameterless overload is called for its effect and its return value discarded.
            // The filtering below reads the FieldDefinitions property afterwards.
            GetFieldDefinitions();
            if (FieldDefinitions != null)
            {
                for (int i = 0; i <= FieldDefinitions.Count - 1; i++)
                {
                    CustomField fieldDefinition = FieldDefinitions[i];
                    // Only definitions of the requested type that are not marked Removed are
                    // returned, so removed definitions also do not count toward the next display
                    // order.
                    if (fieldDefinition.FieldType == customFieldType && !fieldDefinition.hasStatus(ChangeStatus.Removed))
                    {
                        if (fieldDefinition.DataType == DataTypes.Option)
                        {
                            // Option-type definitions go through ProcessCustomFieldNoneOption with
                            // the localized select-option text. The returned object is what enters
                            // the result, and the FieldDefinitions entry itself is not reassigned.
                            fieldDefinition = ProcessCustomFieldNoneOption(fieldDefinition, ILResources.GetString("CF_SelectOptionItem"));
                        }
                        fieldDefinitions.Add(fieldDefinition);
                    }
                }
            }
            return fieldDefinitions.ToArray();
        }

        /// <summary>
        /// Create a custom field definition
        /// </summary>
        /// <param name="parent">Custom parent definition to create a child definition in</param>
        /// <param name="parentOptionValue">Value of the parent option if applicable</param>
        /// <param name="type">Type of custom field definition to create</param>
        /// <returns>New custom field definition represented by a ICustomField interface</returns>
        public override ICustomField CreateFieldDefinition(ICustomField parent, string parentOptionValue, Common.CustomFieldType type)
        {
            // A parent of a different field type stops creation early with null, and nothing is
            // registered or added.
            if (parent != null && parent.FieldType != type)
            {
                return null;
            }

            CustomField definition = new CustomField();
            definition.SetWorkspace(this);

            definition.online();
            definition.register(this.Id.WorkspaceId);
            definition.setStatus(ChangeStatus.Created);

            definition.FieldType = type;
            definition.Label = string.Empty;
            definition.Permission = PermissionType.Upload;

            // DataType is read before anything in this method assigns it, so the branch taken
            // depends on the value the CustomField constructor leaves. Each branch sets
            // MaxStringLength from the Length of the matching validation.
            if (definition.DataType == DataTypes.STRING)
            {
                definition.MaxStringLength = CustomFieldDefaultValueStringValidation.Length;
            }
            else if (definition.DataType == DataTypes.NUMBER)
            {
                definition.MaxStringLength = CustomFieldDefaultValueNumberValidation.Length;
            }

            // Default permissions are computed after FieldType, Label, Permission and the length
            // limit have been set on the definition.
            definition.CustomFieldPermissions = GetDefaultCustomFieldPermissions(definition).ToArray();

            // A child definition is created only when there is a parent and a non-empty option
            // value. A parent with a null or empty value falls through to a top-level definition
            // of the same type.
            if (parent != null && !string.IsNullOrEmpty(parentOptionValue))
            {
                definition.CFParentDetails = new CFParentDetails();
                if (!string.IsNullOrEmpty(parent.FieldId))
                {
                    // The parent id is parsed only when present. A parent with an empty FieldId
                    // leaves ParentFieldId at its default, and a non-numeric id makes long.Parse
                    // throw a FormatException.
                    definition.CFParentDetails.ParentFieldId = long.Parse(parent.FieldId);
                }
                definition.CFParentDetails.ParentFieldValue = parentOptionValue;

                // Child order is counted within the parent's children for this option value, and
                // the child is attached to the parent, not to FieldDefinitions.
                definition.DisplayOrder = (parent as CustomField).GetNextDisplyOrderForChildren(parentOptionValue);
                definition.ParentCustomField = parent as CustomField;
                (parent as CustomField).AddFieldDefinition(definition);
            }
            else
            {
                // The order is computed before the new definition is appended, so it does not
                // count itself. For example, two existing non-removed definitions of this type
                // give DisplayOrder 3.
                definition.DisplayOrder = GetNextDisplyOrderForFieldDefinition(type);
                if (FieldDefinitions == null)
                {
                    FieldDefinitions = new List<CustomField>();
                }
                FieldDefinitions.Add(definition);
            }

            return definition;
        }

        /// <summary>
        /// Returns one more than the number of non-removed definitions of the given type, or 1 when
        /// there are none. For example, an empty result gives 1 and four definitions give 5.
        /// </summary>
        private int GetNextDisplyOrderForFieldDefinition(CustomFieldType fieldtype)
        {
            int displayOrder = 1;

            ICustomField[] fieldDefinitions = GetFieldDefinitions(fieldtype);
            if (fieldDefinitions != null && fieldDefinitions.Length > 0)
            {
                displayOrder = fieldDefinitions.Length + 1;
            }
            return displayOrder;
        }

        #endregion
    }
}
