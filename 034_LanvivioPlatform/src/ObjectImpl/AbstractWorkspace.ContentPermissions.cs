/*
 * Keeps per-group content permissions in a staging copy, reads and writes notes and effective
 * dates across selected contents, creates import data sources, and syncs imported users and groups
 * into the workspace. For permissions, SetStagingPermissions fills each content's
 * StagingGroupPermissionList and sets IsStagingPermission. ApplyGroupPermissionOnContent then
 * marks dirty the contents whose staging entries name a given group, and SaveContentPermissions
 * hands the save to workspaceHelper and clears the flag. SynchronizeUsers sorts imported users and
 * groups into add, edit and delete sets, changes group memberships, and then applies the sets
 * before removing groups left with no active members. Most public methods catch exceptions, pass
 * them to ILCException.HandleException and return a default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.ObjectImpl.DataSource;


namespace Lanvivio.Platform.ObjectImpl
{   
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {       
        /// <summary>
        /// Returns true if all the groups are deleted in the selected workspace
        /// </summary>
        public bool IsAllGroupsDeleted()
        {
            // A null or empty group array counts as "all deleted", so a workspace with no groups
            // returns true.
            IWorkspaceUserGroup[] workspaceGroups = GetWorkspaceGroups(true);
            if (workspaceGroups != null && workspaceGroups.Length > 0)
            {
                foreach (IWorkspaceUserGroup workspaceGroup in workspaceGroups)
                {
                    // A single group without Deleted status is enough to return false, whatever
                    // its position in the array.
                    if (!workspaceGroup.hasStatus(ChangeStatus.Deleted))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns groups to sent email notifications
        /// </summary>
        public IWorkspaceUserGroup[] GetGroupsToSendAlert()
        {
            // ToArray hands back a new array, so callers that change the returned array do not
            // change groupsToSendAlert.
            return groupsToSendAlert.ToArray();
        }

        /// <summary>
        /// This method used to set staging area permissions for a selected workspace.
        /// </summary>
        /// <param name="contentObjects"></param>
        public void SetStagingPermissions(IBusinessObject[] contentObjects)
        {
            //In case of Update operation we need to identify overridden staging group permission based on content id. This will identify that to purge on client side or not
            if (contentObjects != null && contentObjects.Length > 0)
            {
                // When the workspace is lazily loaded and its group field is still null, groups
                // are fetched without members, so member lists are not loaded. Otherwise the full
                // group list from GetWorkspaceGroups is used.
                IWorkspaceUserGroup[] workspaceGroups = null;
                //Added here just to not invoke all groups and will get only unsaved and added groups
                if(IsWorkspaceLazyLoaded && this.workspaceGroups == null)
                {
                    workspaceGroups = GetWorkspaceGroupsWithoutMembers(true);
                }
                else// manual
                {
                    workspaceGroups = GetWorkspaceGroups(true);
                }
                // The staging list is replaced rather than added to. It is rebuilt only when
                // contentObjects is non-empty; otherwise the previous list stays as it was.
                stagingGroupPermissionList = new List<GroupPermission>();
                if (workspaceGroups != null && workspaceGroups.Length > 0)
                {
                    foreach (IWorkspaceUserGroup wsGroup in workspaceGroups)
                    {
                        // Exclude deleted groups as there is no need to set access to content if the group is deleted
                        if (!wsGroup.hasStatus(ChangeStatus.Deleted))
                        {
                            // Each non-deleted group gets its default permission from
                            // GroupPermissionGenerator. Only contentObjects[0] is passed to
                            // SetIsOverrideAvailableFlag, so with several selected contents the
                            // flag is based on the first one alone, and a first element that is
                            // not AbstractContent arrives as null through the as-cast.
                            GroupPermission grpPerm = GroupPermissionGenerator.Instance.GetDefaultGroupPermission(this, wsGroup);
                            workspaceHelper.SetIsOverrideAvailableFlag(grpPerm, contentObjects[0] as AbstractContent);
                            stagingGroupPermissionList.Add(grpPerm);
                        }
                    }
                }
            }

            // IsStagingPermission is set even when contentObjects is null or empty.
            this.IsStagingPermission = true;
        }

        /// <summary>
        /// This method used to set staging area permissions for a selected workspace when opening permission page
        /// </summary>
        public void SetStagingPermissions()
        {
            // The walk starts from the top-level folders only, and GetFlatContentList expands them
            // into the flat list of their contents.
            List<IBusinessObject> ctntObjs = new List<IBusinessObject>();
            foreach (AbstractFolder topLevelFolder in TopLevelFolders)
            {
                ctntObjs.Add(topLevelFolder);
            }
            IBusinessObject[] flatContentList = GetFlatContentList(ctntObjs.ToArray());
            if (flatContentList != null && flatContentList.Length > 0)
            {
                foreach (IBusinessObject ibo in flatContentList)
                {
                    // Each content's staging list and wsGroupPermissionList dictionary are reset.
                    // The staging list is then seeded with the current GroupPermissionList
                    // entries, so adding or removing staging entries leaves GroupPermissionList
                    // itself unchanged; the GroupPermission objects are the same instances in both
                    // lists.
                    if (ibo is AbstractContent)
                    {
                        (ibo as AbstractContent).StagingGroupPermissionList = new List<GroupPermission>();
                        (ibo as AbstractContent).wsGroupPermissionList = new System.Collections.Generic.Dictionary<IWorkspaceUserGroup, GroupPermissionSet>();
                        List<GroupPermission> groupPermissionList = (ibo as AbstractContent).GroupPermissionList;
                        if (groupPermissionList != null && groupPermissionList.Count > 0)
                        {
                            (ibo as AbstractContent).StagingGroupPermissionList.AddRange(groupPermissionList);
                        }
                    }
                }
            }
            // This second pass goes over the same top-level folders through GetFlatFolderList,
            // which walks non-deleted folders recursively. Folders already handled in the first
            // pass are reset and reseeded from GroupPermissionList a second time.
            foreach (IBusinessObject ibo in ctntObjs)
            {
                if (ibo is AbstractFolder)
                {
                    List<AbstractContent> folderList = new List<AbstractContent>();
                    GetFlatFolderList(ref folderList, ibo as AbstractFolder);
                    if (folderList != null && folderList.Count>0)
                    {
                        foreach (AbstractContent ac in folderList)
                        {
                            ac.StagingGroupPermissionList = new List<GroupPermission>();
                            ac.wsGroupPermissionList = new System.Collections.Generic.Dictionary<IWorkspaceUserGroup, GroupPermissionSet>();
                            List<GroupPermission> groupPermissionList = ac.GroupPermissionList;
                            if (groupPermissionList != null && groupPermissionList.Count > 0)
                            {
                                ac.StagingGroupPermissionList.AddRange(groupPermissionList);
                            }
                        }

                    }
                }
            }
            // Staging mode is switched on once both passes are done, even when no content was
            // found.
            this.IsStagingPermission = true;
        }

        /// <summary>
        /// Collects the folder and all its non-deleted descendant folders depth-first into
        /// folderList. A deleted folder stops the walk, so its subfolders are skipped even if they
        /// are not deleted. Example: root A holds folder B, document D and deleted folder C, and C
        /// holds folder E; the result is [A, B]. The Contains check keeps duplicates out when the
        /// same list is reused.
        /// </summary>
        public void GetFlatFolderList(ref List<AbstractContent> folderList, AbstractFolder folderObj)
        {
            if (!folderObj.hasStatus(ChangeStatus.Deleted))
            {
                if(!folderList.Contains(folderObj))
                {
                    folderList.Add(folderObj);
                }
                List<AbstractContent> childrenObjects = folderObj.ChildrenObjects;
                if (childrenObjects != null && childrenObjects.Count > 0)
                {
                    foreach (AbstractContent contentObj in childrenObjects)
                    {
                        if (contentObj is AbstractFolder)
                        {
                            GetFlatFolderList(ref folderList, contentObj as AbstractFolder);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This method used to apply staging group permission on contents(content/sub-content) level
        /// </summary>
        /// <param name="workspaceGroup"></param>
        public void ApplyGroupPermissionOnContent(IWorkspaceUserGroup workspaceGroup)
        {
            // A null group does nothing and marks nothing dirty.
            if (workspaceGroup != null)
            {
                // Collected contents are keyed by ObjectId, so each content is marked dirty at
                // most once.
                Dictionary<ObjectId, AbstractContent> dirtyContents = new Dictionary<ObjectId, AbstractContent>();
                List<IBusinessObject> ctntObjs = new List<IBusinessObject>();
                foreach (AbstractFolder topLevelFolder in TopLevelFolders)
                {
                    ctntObjs.Add(topLevelFolder);
                }
                IBusinessObject[] flatContentList = GetFlatContentList(ctntObjs.ToArray());
                if (flatContentList != null && flatContentList.Length > 0)
                {
                    foreach (IBusinessObject ibo in flatContentList)
                    {
                        if (ibo is AbstractContent)
                        {
                            #region ApplyPermission
                            bool isPermissionChanged = false;
                            if ((ibo as AbstractContent).StagingGroupPermissionList != null)
                            {
                                // Groups are matched by comparing both Index and WorkspaceId of
                                // the group ids, not by object reference.
                                if ((ibo as AbstractContent).StagingGroupPermissionList.Find(grpPerm => grpPerm.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index && grpPerm.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId) != null)
                                {
                                    isPermissionChanged = true;
                                }
                            }
                            if (!isPermissionChanged)
                            {//Check parent folders staging group permissions  
                                // A document with no direct staging entry for the group falls back
                                // to its parent folder. The list returned by the parent's
                                // MergeStagingPermissions, starting from an empty list, is
                                // searched, and a null result is treated as empty.
                                if (ibo is AbstractDocument && (ibo as AbstractDocument).Parent != null)
                                {
                                    List<GroupPermission> updatedPermissionList = new List<GroupPermission>();
                                    updatedPermissionList = ((ibo as AbstractDocument).Parent as AbstractFolder).MergeStagingPermissions(updatedPermissionList);
                                    if (updatedPermissionList == null)
                                    {
                                        updatedPermissionList = new List<GroupPermission>();
                                    }
                                    if (updatedPermissionList.Find(grpPerm => grpPerm.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index && grpPerm.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId) != null)
                                    {
                                        isPermissionChanged = true;
                                    }
                                }
                            }
                            if (isPermissionChanged)
                            {
                                // Only contents whose own staging list, or whose parent's merged
                                // list, names the group are handed to the helper, together with
                                // the shared dictionary.
                                workspaceHelper.AddPermissionDirtyObjects(dirtyContents, ibo as AbstractContent);
                            }
                            #endregion
                        }
                    }
                }
                #region ApplyPermissionToEmptyFolders
                // Only with LimitedPublishingEnabled are folders from GetFlatFolderList also
                // checked. Any folder whose own staging list names the group and that is not yet
                // collected is added; the ContainsKey check avoids the exception Dictionary.Add
                // throws on a duplicate key.
                if (WorkspaceSettings.LimitedPublishingEnabled && TopLevelFolders != null && TopLevelFolders.Count > 0)
                {
                    foreach (AbstractFolder topLevelFolder in TopLevelFolders)
                    {
                        List<AbstractContent> folderList = new List<AbstractContent>();
                        GetFlatFolderList(ref folderList, topLevelFolder);
                        if (folderList != null && folderList.Count > 0)
                        {
                            foreach (AbstractContent folderObj in folderList)
                            {
                                 
                                if (!dirtyContents.ContainsKey(folderObj.Id))
                                {
                                    if ((folderObj as AbstractFolder).StagingGroupPermissionList != null)
                                    {
                                        if ((folderObj as AbstractFolder).StagingGroupPermissionList.Find(grpPerm => grpPerm.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index && grpPerm.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId) != null)
                                        {
                                            dirtyContents.Add(folderObj.Id, folderObj as AbstractFolder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                if (dirtyContents.Count > 0)
                {
                    foreach (AbstractContent dirtyContent in dirtyContents.Values)
                    {
                        // MarkDirty(false) runs once for each collected content, after all
                        // collection is finished.
                        dirtyContent.MarkDirty(false);
                    }
                }
            }
        }
       
        /// <summary>
        /// Save content permissions
        /// </summary>
        public Response SaveContentPermissions()
        {
            // The result starts as Failure. If the helper save throws, the exception goes to
            // HandleException, IsStagingPermission stays true and Failure is returned.
            Response response = Response.Failure;
            try
            {
                workspaceHelper.SaveContentPermissions();
                this.IsStagingPermission = false;
                response = Response.Success;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return response;
        }
        /// <summary>
        /// Check if to create permission lock on content creation
        /// </summary>
        public bool CanApplyCreatePermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Returns true only when ARC and limited publishing are both on and every object in a
            // non-empty array is an IFolder. Example: [folder, folder] gives count 2 equal to
            // length 2, so true; [folder, document] gives 1 against 2, so false. Null or empty
            // input gives false.
            bool contentPermission = false;
            try
            {
                if (ArcEnabled && WorkspaceSettings.LimitedPublishingEnabled)
                {
                    if (contentObjects != null && contentObjects.Length > 0)
                    {
                        int count = 0;
                        foreach (IBusinessObject tmpObj in contentObjects)
                        {
                            if (tmpObj is IFolder)
                            {
                                count++;
                            }
                        }
                        if (count == contentObjects.Length)
                        {
                            contentPermission = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return contentPermission;
        }
        /// <summary>
        /// Check if to create permission lock on CF create/update
        /// </summary>
        /// <param name="contentObjects"></param>
        public bool CanApplyCreateFolderPermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Uses the same all-folders rule as CanApplyCreatePermissionOnContent, but is gated by
            // LimitedPublisherFolderEnabled instead of LimitedPublishingEnabled.
            bool contentPermission = false;
            try
            {
                if (ArcEnabled && WorkspaceSettings.LimitedPublisherFolderEnabled)
                {
                    if (contentObjects != null && contentObjects.Length > 0)
                    {
                        int count = 0;
                        foreach (IBusinessObject tmpObj in contentObjects)
                        {
                            if (tmpObj is IFolder)
                            {
                                count++;
                            }
                        }
                        if (count == contentObjects.Length)
                        {
                            contentPermission = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return contentPermission;
        }
        /// <summary>
        /// Check if to create permission lock on CF update
        /// </summary>
        /// <param name="contentObjects"></param>
        public bool CanApplyUpdateFolderCFPermissionOnContent(IBusinessObject[] contentObjects)
        {
            // Uses the same all-folders rule again, this time gated by LimitedPublisherCFEnabled
            // together with ArcEnabled.
            bool contentPermission = false;
            try
            {
                if (ArcEnabled && WorkspaceSettings.LimitedPublisherCFEnabled)
                {
                    if (contentObjects != null && contentObjects.Length > 0)
                    {
                        int count = 0;
                        foreach (IBusinessObject tmpObj in contentObjects)
                        {
                            if (tmpObj is IFolder)
                            {
                                count++;
                            }
                        }
                        if (count == contentObjects.Length)
                        {
                            contentPermission = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return contentPermission;
        }
        /// <summary>
        /// This will get document/folder notes if common for more than one content
        /// </summary>
        /// <param name="contentObjects"></param>
        public string GetContentNote(IBusinessObject[] contentObjects)
        {
            // A null contentNote means no reference note has been taken yet, and a null note on a
            // document leaves it null. Example: notes ["a", null] give a mismatch and an empty
            // result, while [null, "a"] take "a" as the reference and return "a".
            string contentNote = null;
            bool isSameNote = true;
            try
            {
                // Without ArcEnabled nothing is read, and the result is string.Empty.
                if (ArcEnabled && contentObjects != null && contentObjects.Length > 0)
                {
                    foreach(IBusinessObject content in contentObjects)
                    {
                        if (content is IDocument)
                        {
                            if (contentNote == null)
                            {
                                contentNote = (content as AbstractDocument).Note;
                            }
                            else if ((content as AbstractDocument).Note != contentNote)
                            {
                                isSameNote = false;
                                break;
                            }
                        }
                        else if (content is IFolder)
                        {
                            List<AbstractContent> flatDocList = new List<AbstractContent>();//document list
                            // A folder contributes the notes of the documents gathered by
                            // GetDocumentsInFolder; the folder's own note is never compared.
                            workspaceHelper.GetDocumentsInFolder(content as AbstractFolder, ref flatDocList, false);
                            foreach (AbstractContent doc in flatDocList)
                            {
                                if (contentNote == null)
                                {
                                    contentNote = (doc as AbstractDocument).Note;
                                }
                                else if ((doc as AbstractDocument).Note != contentNote)
                                {
                                    isSameNote = false;
                                    // This break leaves only the inner document loop; the
                                    // isSameNote check below then leaves the outer loop.
                                    break;
                                }
                            }
                        }
                        if (!isSameNote)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            // A mismatch, a note that is null or empty, or no documents at all each give
            // string.Empty, so the method never returns null.
            if (!isSameNote)
            {
                contentNote = string.Empty;
            }
            if (!string.IsNullOrEmpty(contentNote))
            {
                return contentNote;
            }
            return string.Empty;
        }
        /// <summary>
        /// This will set document/folder notes
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <param name="note"></param>
        public Response SetContentNote(IBusinessObject[] contentObjects,string note)
        {
            // Nothing is written unless the array is non-empty and ValidateContentNote accepts the
            // note, and only then is Success returned. If a cast or helper call throws partway
            // through, notes already written stay written and Failure is returned.
            Response response = Response.Failure;
            try
            {
                if (contentObjects != null && contentObjects.Length > 0 && workspaceHelper.ValidateContentNote(note))
                {
                    foreach (IBusinessObject content in contentObjects)
                    {
                        // Documents get the note directly. Folders pass it to each document found
                        // by GetDocumentsInFolder, not to the folder itself, and objects that are
                        // neither are skipped.
                        if (content is IDocument)
                        {
                            (content as AbstractDocument).Note = note;
                        }
                        else if (content is IFolder)
                        {
                            List<AbstractContent> flatDocList = new List<AbstractContent>();//document list
                            workspaceHelper.GetDocumentsInFolder(content as AbstractFolder, ref flatDocList, false);
                            foreach (AbstractContent doc in flatDocList)
                            {
                                (doc as AbstractDocument).Note = note;
                            }
                        }
                    }
                    response = Response.Success;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return response;
        }
        /// <summary>
        /// This will get document/folder effective date if common for more than one content
        /// </summary>
        /// <param name="contentObjects"></param>
        public DateTime? GetEffectiveDate(IBusinessObject[] contentObjects)
        {
            // A null effectiveDate means no reference date yet, and a document whose date is null
            // leaves it unset, so the next non-null date becomes the reference.
            DateTime? effectiveDate = null;
            bool isSameDate = true;
            try
            {
                if (contentObjects != null && contentObjects.Length > 0)
                {
                    foreach (IBusinessObject content in contentObjects)
                    {
                        // Documents are compared only when ArcEnabled. Without it, a document
                        // falls to the IFolder test and is skipped unless it also implements
                        // IFolder.
                        if (content is IDocument && ArcEnabled)
                        {
                            if (effectiveDate == null)
                            {
                                effectiveDate = (content as AbstractDocument).EffectiveDate;
                            }
                            else if ((content as AbstractDocument).EffectiveDate != effectiveDate)
                            {
                                isSameDate = false;
                                break;
                            }
                        }
                        else if (content is IFolder)
                        {
                            // With ARC, a folder contributes the effective dates of its documents.
                            // Without ARC, it contributes the EffectiveDate of each AbstractFolder
                            // that GetFlatContentList returns for it, and other content types are
                            // skipped.
                            if (ArcEnabled)
                            {
                                List<AbstractContent> flatDocList = new List<AbstractContent>();//document list
                                workspaceHelper.GetDocumentsInFolder(content as AbstractFolder, ref flatDocList, false);
                                foreach (AbstractContent doc in flatDocList)
                                {
                                    if (effectiveDate == null)
                                    {
                                        effectiveDate = (doc as AbstractDocument).EffectiveDate;
                                    }
                                    else if ((doc as AbstractDocument).EffectiveDate != effectiveDate)
                                    {
                                        isSameDate = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IBusinessObject[] flatContentList = GetFlatContentList(new IBusinessObject[] { content });
                                if (flatContentList != null && flatContentList.Length > 0)
                                {
                                    foreach (IBusinessObject ibo in flatContentList)
                                    {
                                        if (!(ibo is AbstractFolder))
                                            continue;
                                        if (effectiveDate == null)
                                        {
                                            effectiveDate = (ibo as AbstractFolder).EffectiveDate;
                                        }
                                        else if ((ibo as AbstractFolder).EffectiveDate != effectiveDate)
                                        {
                                            isSameDate = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (!isSameDate)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            // On a mismatch the result is forced to null, so null means either "dates differ" or
            // "no date". Two equal dates return that date, and two different dates return null.
            if (!isSameDate)
            {
                effectiveDate = null;
            }
            return effectiveDate;
        }

        /// <summary>
        /// Chooses ExcelFileSource for EXCEL and CSVFileSource for CSV. It then sets Workspace,
        /// OperationType and ImportObjectType, calls online() and registers with this workspace id,
        /// in that order, before returning the source as the import task.
        /// </summary>
        public IImportTask CreateImportTask(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes importObjectType)
        {
            AbstractFileSource dataSource = null;

            if (dataSourceType == DataSourceType.EXCEL)
                dataSource = new ExcelFileSource(this);
            else
                if (dataSourceType == DataSourceType.CSV)
                dataSource = new CSVFileSource(this);

            dataSource.Workspace = this;
            dataSource.OperationType = operationType;
            dataSource.ImportObjectType = importObjectType;
            dataSource.online();
            dataSource.register(this.Id.WorkspaceId);

            return dataSource;
        }

        public AbstractWorkspaceHelper GetWorkspaceHelper()
        {
            // Returns the same helper instance that the permission, note and date methods in this
            // class use.
            return workspaceHelper;
        }

        public void AddUser(AbstractWorkspaceUser[] users)
        {
            // Users whose UserDetails already match an existing workspace user are skipped.
            // MarkDirty runs even when nothing was added.
            ILCLogging.HandleLogging("Entered into Abstractworkspace.AddUser ", LogMessageType.DBInfo, LogMessagePriority.Medium);
            foreach (AbstractWorkspaceUser user in users)
            {
                if (!IsWorkspaceUserExist(user))
                {
                    workspaceUsers.Add(user);
                }
            }
            MarkDirty();
            ILCLogging.HandleLogging("Exited from Abstractworkspace.AddUser ", LogMessageType.DBInfo, LogMessagePriority.Medium);
        }
        /// <summary>
        /// A linear scan over GetWorkspaceUsers(); CompareTo returns a bool here and is used as an
        /// equality test on the user details.
        /// </summary>
        private bool IsWorkspaceUserExist(AbstractWorkspaceUser newUser)
        {
            bool IsUserExist = false;
            foreach (AbstractWorkspaceUser workspaceUser in GetWorkspaceUsers())
            {
                if (newUser.UserDetails.CompareTo(workspaceUser.UserDetails))
                {
                    IsUserExist = true;
                    break;
                }
            }
            return IsUserExist;
        }

        /// <summary>
        /// For each given user, Delete() is called on the first matching workspace user only,
        /// because of the break. Users with no match are ignored, and MarkDirty runs in every case.
        /// </summary>
        public void RemoveUser(AbstractWorkspaceUser[] users)
        {
            ILCLogging.HandleLogging("Entered into Abstractworkspace.RemoveUser ", LogMessageType.DBInfo, LogMessagePriority.Medium);
            foreach (AbstractWorkspaceUser user in users)
            {
                foreach (AbstractWorkspaceUser workspaceUser in GetWorkspaceUsers())
                {
                    if (user.UserDetails.CompareTo(workspaceUser.UserDetails))
                    {
                        workspaceUser.Delete();
                        break;
                    }
                }
            }
            MarkDirty();
            ILCLogging.HandleLogging("Exited from Abstractworkspace.RemoveUser ", LogMessageType.DBInfo, LogMessagePriority.Medium);
        }

        /// <summary>
        /// Matches names case-insensitively after trimming, so " Reviewers " finds "reviewers". A
        /// null or empty name, a null group array or no match returns null.
        /// </summary>
        public WorkspaceUserGroup GetWorkspaceUserGroupByName(string groupName)
        {
            IWorkspaceUserGroup[] wrkspcGroups = this.GetWorkspaceGroups(false);
            if ((wrkspcGroups != null) && (!string.IsNullOrEmpty(groupName)))
            {
                foreach (WorkspaceUserGroup wrkspcGrp in wrkspcGroups)
                {
                    if (wrkspcGrp != null && wrkspcGrp.GroupDetails.GroupName.ToLower().Trim() == groupName.ToLower().Trim())
                    {
                        return wrkspcGrp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// /This is used to Sync (add/edit/delete) users to newly imported workspace from existing workspace
        /// users in the new workspace (existing but not in new list) should be removed.
        /// </summary>
        /// <param name="importedUsers"></param>
        /// <param name="importedGroups"></param>
        /// <param name="settings"></param>
        public void SynchronizeUsers(AbstractWorkspaceUser[] importedUsers, AbstractUserGroup[] importedGroups, AdminSettings settings)
        {
            // The adapter type is set first, using the current context user's name. The
            // CRSettingsCommunicator singleton also supplies CreateGroup, the exclusion checks and
            // group-delete validation used below.
            CRSettingsCommunicator.Instance.SetAdapterType(AdapterType.WORKSPACE_CLONE, Context.currentContext.User.Name);

            // The work runs in three phases: sort users and groups into add, edit and delete sets,
            // adjust each existing group's members, then apply the sets.
            List<AbstractWorkspaceUser> addUsers = new List<AbstractWorkspaceUser>();
            Dictionary<WorkspaceUserDetails, AbstractWorkspaceUser> editUsers = new Dictionary<WorkspaceUserDetails, AbstractWorkspaceUser>();
            List<AbstractWorkspaceUser> deleteUsers = new List<AbstractWorkspaceUser>();

            List<AbstractUserGroup> editedGroups = new List<AbstractUserGroup>();
            List<AbstractUserGroup> addedGroups = new List<AbstractUserGroup>();
            List<IWorkspaceUserGroup> deletedGroups = new List<IWorkspaceUserGroup>();

            IWorkspaceUser[] wrkspcUsers = this.GetWorkspaceUsers();
            // Each imported user is checked by processUser. A match goes into editUsers, keyed by
            // a fresh WorkspaceUserDetails copy with Status ACTIVE; a non-match goes into
            // addUsers. importedUsers must not be null.
            for (int i = 0; i < importedUsers.Length; i++)
            {
                bool bExistingWrkspcUser = false;
                WorkspaceUserDetails importedUser = this.processUser(importedUsers[i], wrkspcUsers, ref bExistingWrkspcUser);

                if (bExistingWrkspcUser)
                {
                    importedUser.Status = UserStatusType.ACTIVE;
                    editUsers.Add(importedUser, importedUsers[i]);
                }
                else
                {
                    addUsers.Add(importedUsers[i]);
                }
            }

            if (importedGroups != null)
            {
                // An imported group whose name is not yet present is added only if CreateGroup
                // allows it. Groups with existing names go to editedGroups so their members can be
                // merged in.
                foreach (WorkspaceUserGroup importedGroup in importedGroups)
                {
                    if (this.GetWorkspaceUserGroupByName(importedGroup.GroupDetails.GroupName) == null)
                    {
                        if (CRSettingsCommunicator.Instance.CreateGroup)
                            addedGroups.Add(importedGroup);
                    }
                    else
                    {
                        editedGroups.Add(importedGroup);
                    }
                }
            }

            // An existing user is scheduled for deletion when no editUsers key matches it, it is
            // not the logged-in user, and neither its email domain nor its role is excluded.
            foreach (AbstractWorkspaceUser workspaceUser in wrkspcUsers)
            {
                if (!editUsers.Keys.Any(k => k != null && workspaceUser.UserDetails.CompareTo(k)) && (!workspaceUser.IsLogInUser()) && !CRSettingsCommunicator.Instance.IsUserDomainOrRoleExcluded(workspaceUser.UserDetails.EmailId, workspaceUser.UserDetails.Role))
                    deleteUsers.Add(workspaceUser);
            }

            IWorkspaceUserGroup[] workspaceGroups = this.GetWorkspaceGroups(false);
            if (workspaceGroups != null)
            {
                // For each existing group, an edited group with the same name (ignoring case)
                // passes its members one at a time to AddUsers, each with that member's roles.
                for (int k = 0; k < workspaceGroups.Length; k++)
                {
                    bool found = false;
                    foreach (WorkspaceUserGroup editedGroup in editedGroups)
                    {
                        // found is reset for each candidate and the loop breaks on a match, so
                        // after the loop it is true only if some edited group matched.
                        found = false;
                        if (String.Compare(workspaceGroups[k].Name, editedGroup.Name, true) == 0)
                        {
                            found = true;
                            foreach (AbstractWorkspaceUser member in editedGroup.Members)
                            {
                                List<AbstractWorkspaceUser> mbr = new List<AbstractWorkspaceUser>();
                                mbr.Add(member);
                                string[] memberRoles = editedGroup.GetGroupMemberRoles(member);
                                workspaceGroups[k].AddUsers(mbr.ToArray(), memberRoles); //AddUsers will internally call SetUserRoles, so AddUsers will take care of both Add and Edit scenario
                            }
                            break;
                        }
                    }
                    IWorkspaceUser[] wsMembers = workspaceGroups[k].Members;
                    // A group with no matching edited group is scheduled for deletion only if it
                    // has no members and ValidateGroupDelete allows its group type.
                    if (!found)
                    {
                        if ((wsMembers == null || wsMembers.Length == 0) && (CRSettingsCommunicator.Instance.ValidateGroupDelete(workspaceGroups[k].GroupDetails.GroupType)))
                            deletedGroups.Add(workspaceGroups[k]);
                    }
                    // This runs for matched and unmatched groups alike. Any member that is neither
                    // an edited nor an added user, and whose domain and role are not excluded, is
                    // collected and removed from the group in one RemoveUsers call.
                    if ( wsMembers != null && wsMembers.Length > 0)
                    {
                        // Delete(remove) operation!
                        List<IWorkspaceUser> users = new List<IWorkspaceUser>();
                        foreach (IWorkspaceUser member in wsMembers)
                        {
                            bool found2 = false;
                            foreach (KeyValuePair<WorkspaceUserDetails, AbstractWorkspaceUser> d in editUsers)
                            {
                                if (member.UserDetails.CompareTo(d.Key))
                                {
                                    found2 = true;
                                    break;
                                }
                            }
                            foreach (AbstractWorkspaceUser ws in addUsers)
                            {
                                if (member.UserDetails.CompareTo(ws.UserDetails))
                                {
                                    found2 = true;
                                    break;
                                }
                            }

                            //If user domain is excluded, do not remove from workspace group
                            if (!found2 && !CRSettingsCommunicator.Instance.IsUserDomainOrRoleExcluded(member.UserDetails.EmailId, member.UserDetails.Role))
                            {
                                users.Add(member);
                            }
                        }
                        if (users.Count > 0)
                            workspaceGroups[k].RemoveUsers(users.ToArray());
                    }
                }
            }

            // New users are added before edits and deletions are applied, and AddUser's own
            // duplicate check skips any user that already exists.
            AddUser(addUsers.ToArray());

            foreach (KeyValuePair<WorkspaceUserDetails, AbstractWorkspaceUser> pair in editUsers)
            {
                // Only edit entries whose imported user has Updated status are applied. FindUser
                // locates the existing user by the details key; that user is updated from the key
                // and marked dirty.
                if (pair.Value.hasStatus(ChangeStatus.Updated)) // Always - Excel overwrite for existing 
                {
                    //select user using key and update
                    AbstractWorkspaceUser selUser = (AbstractWorkspaceUser)FindUser(pair.Key);
                    selUser.Update(pair.Key);
                    selUser.MarkDirty();
                }
            }

            // User deletions, new groups and group deletions each run only when their set is
            // non-empty.
            if (deleteUsers.Count > 0)
                DeleteWorkspaceUsers(deleteUsers.ToArray(), null);

            if (addedGroups.Count > 0)
                AddGroups(addedGroups.ToArray());
            if (deletedGroups.Count > 0)
                DeleteWorkspaceGroups(deletedGroups.ToArray(), false);

            // Groups whose memberships are all deleted, including those emptied by RemoveUsers
            // above, are removed as the final step.
            DeleteEmptyWorkspaceGroups();
        }

        /// <summary>
        /// Builds a detached WorkspaceUserDetails copy of the imported user's fields and replaces
        /// an UNKNOWN role with the configured default role. found becomes true and Status ACTIVE
        /// when an existing user matches by CompareTo; otherwise Status is not set. A null user
        /// returns null and leaves found unchanged.
        /// </summary>
        private WorkspaceUserDetails processUser(AbstractWorkspaceUser user, IWorkspaceUser[] wrkspcUsers, ref bool found)
        {
            if (user == null)
                return null;
            WorkspaceUserDetails ud = new WorkspaceUserDetails();
            ud.EmailId = user.UserDetails.EmailId;
            ud.FirstName = user.UserDetails.FirstName;
            ud.LastName = user.UserDetails.LastName;
            ud.KeyContact = user.UserDetails.KeyContact;
            ud.IsPlaceHolderUser = user.UserDetails.IsPlaceHolderUser;
            ud.Organization = user.UserDetails.Organization;
            ud.Phone = user.UserDetails.Phone;
            ud.Role = user.UserDetails.Role;

            if (ud.Role == WorkspaceUserRoleType.UNKNOWN)
            {
                ud.Role = CRSettingsCommunicator.Instance.GetDefaultUserRole();
            }

            ud.LanguagePreference = user.UserDetails.LanguagePreference;

            foreach (AbstractWorkspaceUser eUser in wrkspcUsers)
            {
                if (eUser != null && eUser.UserDetails.CompareTo(user.UserDetails))
                {
                    ud.Status = UserStatusType.ACTIVE;
                    found = true;
                    return ud;
                }
            }
            found = false;
            return ud;
        }

        public void AddGroups(AbstractUserGroup[] importedGroups)
        {
            ILCLogging.HandleLogging("Entered into Abstractworkspace.AddGroups ", LogMessageType.DBInfo, LogMessagePriority.Medium);
            // Each element is cast to WorkspaceUserGroup by the foreach and added to the
            // workspaceGroups field only if no group of the same name, ignoring case, exists.
            // MarkDirty runs even when nothing is added.
            foreach (WorkspaceUserGroup importedGroup in importedGroups)
            {
                if (!IsWorkspaceGroupExist(importedGroup))
                {
                    workspaceGroups.Add(importedGroup);
                }
            }
            MarkDirty();
            ILCLogging.HandleLogging("Exited from Abstractworkspace.AddGroups ", LogMessageType.DBInfo, LogMessagePriority.Medium);
        }

        /// <summary>
        /// Null groups and null names never count as existing, so such a group is always added.
        /// </summary>
        private bool IsWorkspaceGroupExist(AbstractUserGroup newGroup)
        {
            bool IsGroupExist = false;
            IWorkspaceUserGroup[] workspaceGroups = GetWorkspaceGroups(false);
            if (workspaceGroups != null)
            {
                foreach (AbstractUserGroup workspaceGroup in workspaceGroups)
                {
                    if (newGroup != null && workspaceGroup != null && newGroup.Name != null && workspaceGroup.Name != null && newGroup.Name.ToLower().Equals(workspaceGroup.Name.ToLower()))
                    {
                        IsGroupExist = true;
                        break;
                    }
                }
            }
            return IsGroupExist;
        }

        public void DeleteEmptyWorkspaceGroups() // This method is added to delete all the groups that does not have any members.
        {
            IWorkspaceUserGroup[] workspaceGroups = GetWorkspaceGroups(false);
            if (workspaceGroups != null)
            {
                foreach (WorkspaceUserGroup workspaceGroup in workspaceGroups)
                {
                    // Below 3 line of codes are to solve member null issue, in case of lazy loading.
                    List<GroupMembers> groupMembers = workspaceGroup.getMembers();
                    bool isMemberAvailable = false;
                    foreach (GroupMembers member in workspaceGroup.getMembers())
                    {
                        if (!member.User.hasStatus(ChangeStatus.Deleted) && member.Status != ChangeStatus.Deleted)
                        {
                            isMemberAvailable = true;
                            break;
                        }
                    }
                    // A group is deleted only when it has at least one membership entry, every
                    // entry is deleted (by its own status or by its user's status), and
                    // ValidateGroupDelete allows its type. Example: entries [deleted user, deleted
                    // entry] give no available member and a count of 2, so the group is deleted; a
                    // group with no entries at all is left alone.
                    if (groupMembers != null && groupMembers.Count != 0 && !isMemberAvailable)
                    {
                        if (CRSettingsCommunicator.Instance.ValidateGroupDelete(workspaceGroup.GroupDetails.GroupType))
                        {                            
                            workspaceGroup.Delete();                            
                        }
                    }
                }
            }
        }
    }
}
