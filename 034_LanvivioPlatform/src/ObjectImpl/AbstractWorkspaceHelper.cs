/*
 * Walks the folder tree of one workspace to collect documents and folders, picks out content
 * created since the last synchronization, and stages, merges and saves group permissions on
 * content. It also builds report data: a document centric report filled by recursive folder and
 * document builders, a per-document access report, and a user comparison report that sorts input
 * rows against workspace user details. The document centric report keeps state across calls:
 * BuildCustomFields clears reportedGroups and totalDocsInReport, BuildReportDocumentHierarchy
 * fills them, and GetNonPermissionedGroupsDC reads them, so each report has to start with
 * BuildCustomFields. Group identity throughout is decided by IsSameGroup, which compares the index
 * and workspace id of group ids rather than object references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Walks and reports on the content tree of one workspace: flat document lists, newly created
    /// content, group permissions of content, the document centric and access reports and the
    /// user comparison report.
    /// </summary>
    [Serializable]
    public class AbstractWorkspaceHelper
    {
        /// <summary>
        /// Set once by the constructor; every workspace-wide walk starts from its TopLevelFolders,
        /// and when that is null those walks return empty results or do nothing.
        /// </summary>
        private AbstractWorkspace workspace;

        /// <summary>
        /// Groups that had a permission on some reported document; GetNonPermissionedGroupsDC
        /// lists the others.
        /// </summary>
        private List<IWorkspaceUserGroup> reportedGroups = new List<IWorkspaceUserGroup>();

        /// <summary>
        /// Counts only documents newly added by BuildReportDocumentHierarchy; repeats skipped there
        /// do not count, and BuildCustomFields sets it back to zero.
        /// </summary>
        private int totalDocsInReport;

        public AbstractWorkspaceHelper(AbstractWorkspace workspace)
        {
            this.workspace = workspace;
        }

        /// <summary>
        /// Number of documents added to the document centric report since the report started.
        /// </summary>
        public int TotalDocsInReport
        {
            get { return totalDocsInReport; }
        }

        #region Content walks

        /// <summary>
        /// Adds every document below the folder, at all levels, to documents. Deleted documents are
        /// left out unless includeDeleted is set.
        /// </summary>
        public void GetDocumentsInFolder(AbstractFolder folder, ref List<AbstractContent> documents, bool includeDeleted)
        {
            // A null folder, or one without a children list, ends this branch of the walk quietly,
            // so the caller keeps whatever was gathered before.
            if (folder == null || folder.ChildrenObjects == null)
            {
                return;
            }
            foreach (AbstractContent child in folder.ChildrenObjects)
            {
                if (child is AbstractFolder)
                {
                    // Folders themselves are never added here; only their documents are gathered,
                    // at every depth, through this recursion.
                    GetDocumentsInFolder(child as AbstractFolder, ref documents, includeDeleted);
                }
                else if (child is AbstractDocument)
                {
                    // The Contains check keeps a document listed once even when one list is passed
                    // through several walks, as GetNewlyCreatedDocuments and
                    // SaveContentPermissions do; it is a linear search, so building a list of n
                    // documents costs on the order of n squared comparisons.
                    if ((includeDeleted || !child.hasStatus(ChangeStatus.Deleted)) && !documents.Contains(child))
                    {
                        documents.Add(child);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the documents and sub-folders below the folder, at all levels, for custom field
        /// work. Deleted items are left out unless includeDeleted is set; a deleted sub-folder
        /// still contributes its documents.
        /// </summary>
        public void GetDocumentsFromFolder(AbstractFolder folder, ref List<AbstractContent> contents, bool includeDeleted)
        {
            if (folder == null || folder.ChildrenObjects == null)
            {
                return;
            }
            foreach (AbstractContent child in folder.ChildrenObjects)
            {
                if (child is AbstractFolder)
                {
                    // The recursion runs before the child itself is tested, so children land ahead
                    // of their folder: for a folder holding sub-folder B, which holds document d,
                    // the list gains d and then B, and the folder passed in is never added.
                    GetDocumentsFromFolder(child as AbstractFolder, ref contents, includeDeleted);
                }
                // Folders and documents pass the same test, which is why the list mixes the two
                // kinds.
                if ((includeDeleted || !child.hasStatus(ChangeStatus.Deleted)) && !contents.Contains(child))
                {
                    contents.Add(child);
                }
            }
        }

        /// <summary>
        /// The documents below the folder, at all levels.
        /// </summary>
        public List<AbstractDocument> GetFolderDocuments(IFolder folder)
        {
            List<AbstractContent> contents = new List<AbstractContent>();
            // The cast gives null for an IFolder that is not an AbstractFolder, and the walk then
            // returns at once, so the result is an empty list.
            GetDocumentsInFolder(folder as AbstractFolder, ref contents, false);
            // Every entry is already a document, since GetDocumentsInFolder adds no folders;
            // OfType only narrows the element type.
            return contents.OfType<AbstractDocument>().ToList();
        }

        /// <summary>
        /// Every folder of the workspace that is new since the last synchronization.
        /// </summary>
        public List<AbstractContent> GetNewlyCreatedFolders()
        {
            List<AbstractContent> folders = new List<AbstractContent>();
            if (workspace.TopLevelFolders != null)
            {
                foreach (AbstractFolder topFolder in workspace.TopLevelFolders)
                {
                    List<AbstractContent> folderList = new List<AbstractContent>();
                    // Whatever GetFlatFolderList puts in this fresh list for the top folder is
                    // filtered by created status; no duplicate check is made across top folders.
                    workspace.GetFlatFolderList(ref folderList, topFolder);
                    folders.AddRange(folderList.Where(folder => folder.hasStatus(ChangeStatus.Created)));
                }
            }
            return folders;
        }

        /// <summary>
        /// Every document of the workspace that is new since the last synchronization.
        /// </summary>
        public List<AbstractContent> GetNewlyCreatedDocuments()
        {
            List<AbstractContent> documents = new List<AbstractContent>();
            if (workspace.TopLevelFolders != null)
            {
                foreach (AbstractFolder topFolder in workspace.TopLevelFolders)
                {
                    // One list is shared by all top folders, so the Contains check inside the walk
                    // keeps documents unique across them; the created filter waits until
                    // everything is gathered.
                    GetDocumentsInFolder(topFolder, ref documents, false);
                }
            }
            return documents.FindAll(document => document.hasStatus(ChangeStatus.Created));
        }

        /// <summary>
        /// The new documents among the given objects and below the given folders.
        /// </summary>
        public List<AbstractContent> GetNewlyCreatedDocuments(IBusinessObject[] contentObjects)
        {
            List<AbstractContent> documents = new List<AbstractContent>();
            if (contentObjects != null)
            {
                foreach (IBusinessObject contentObject in contentObjects)
                {
                    if (contentObject is AbstractFolder)
                    {
                        // A folder contributes its non-deleted documents at all depths, while a
                        // document given directly is taken even when deleted; the created filter
                        // below applies to both.
                        GetDocumentsInFolder(contentObject as AbstractFolder, ref documents, false);
                    }
                    else if (contentObject is AbstractDocument && !documents.Contains(contentObject as AbstractContent))
                    {
                        documents.Add(contentObject as AbstractContent);
                    }
                }
            }
            // The same created filter as the workspace-wide version, applied to this selection
            // only.
            return documents.FindAll(document => document.hasStatus(ChangeStatus.Created));
        }

        /// <summary>
        /// Total size in bytes of the new documents of the workspace.
        /// </summary>
        public long GetNewlyCreatedContentSize()
        {
            long size = 0;
            // Each new document is counted once, because the collected list holds no duplicates;
            // new documents of 1200 and 800 bytes give 2000.
            foreach (AbstractContent document in GetNewlyCreatedDocuments())
            {
                size += document.getSize();
            }
            return size;
        }

        /// <summary>
        /// Deletes the new folders and documents below an existing folder, leaving the content that
        /// is already on the server.
        /// </summary>
        public void DeleteNewlyCreatedContent(AbstractFolder folder)
        {
            if (folder == null || folder.ChildrenObjects == null)
            {
                return;
            }
            // The loop runs over a copy of the children so that deleting a child does not alter
            // the collection being enumerated.
            foreach (AbstractContent child in folder.ChildrenObjects.ToArray())
            {
                // A created child is deleted whole, with whatever lies below it, so the walk does
                // not descend into it; only folders already on the server are searched further.
                if (child.hasStatus(ChangeStatus.Created))
                {
                    child.Delete();
                }
                else if (child is AbstractFolder)
                {
                    DeleteNewlyCreatedContent(child as AbstractFolder);
                }
            }
        }

        /// <summary>
        /// Removes from the folder, at all levels, the children that are not in the list.
        /// </summary>
        public void RemoveChildObjectsNotInList(AbstractFolder folder, List<IBusinessObject> objectsToKeep)
        {
            if (folder == null || folder.ChildrenObjects == null || objectsToKeep == null)
            {
                return;
            }
            // A copy of the children is walked because removeChild changes the folder's own list
            // during the loop.
            foreach (AbstractContent child in folder.ChildrenObjects.ToArray())
            {
                // A removed folder takes its subtree with it, so only kept folders are pruned
                // further; objectsToKeep must therefore hold every ancestor of anything that is to
                // remain.
                if (!objectsToKeep.Contains(child))
                {
                    folder.removeChild(child);
                }
                else if (child is AbstractFolder)
                {
                    RemoveChildObjectsNotInList(child as AbstractFolder, objectsToKeep);
                }
            }
        }

        /// <summary>
        /// Points the documents read from originalPath at the renamed local file.
        /// </summary>
        public Response ReplaceRenamedDocuments(string originalPath, string renamedDocumentPath)
        {
            // Failure is returned for an empty path argument and when no content matches; a single
            // match is enough for Success.
            Response response = Response.Failure;
            if (string.IsNullOrEmpty(originalPath) || string.IsNullOrEmpty(renamedDocumentPath))
            {
                return response;
            }
            foreach (IBusinessObject content in workspace.GetFlatContentList())
            {
                AbstractContent document = content as AbstractContent;
                // The path comparison ignores case, so C:\Docs\a.txt matches c:\docs\A.TXT, and
                // every matching item is updated, not just the first.
                if (document != null && string.Equals(document.LocalSystemFilePath, originalPath, StringComparison.OrdinalIgnoreCase))
                {
                    document.LocalSystemFilePath = renamedDocumentPath;
                    document.MarkDirty(false);
                    response = Response.Success;
                }
            }
            return response;
        }

        /// <summary>
        /// Keeps, before a move, where each selected item came from, so the upload can tell a move
        /// from a new item. An item moved twice keeps its first origin.
        /// </summary>
        public void SaveCleanObjectsForMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            if (selectedObjects == null)
            {
                return;
            }
            foreach (IBusinessObject selectedObject in selectedObjects)
            {
                AbstractContent content = selectedObject as AbstractContent;
                // Items created locally have no server origin to keep, and an item whose
                // OriginalParent is already set keeps it, which is how a second move leaves the
                // first origin in place.
                if (content != null && !content.hasStatus(ChangeStatus.Created) && content.OriginalParent == null)
                {
                    // An item with no ParentID stores an empty string rather than null, so it
                    // still counts as recorded and a later move does not overwrite it.
                    content.OriginalParent = content.ParentID ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// A note is accepted when given and no longer than the alert note limit.
        /// </summary>
        public bool ValidateContentNote(string note)
        {
            // A null note fails, an empty note passes, and a note of exactly AlertNoteLength
            // characters still passes.
            return note != null && note.Length <= ExchangeValidation.AlertNoteLength;
        }

        #endregion

        #region Permissions

        /// <summary>
        /// Turns a selection into the content items whose permissions are read: the workspace
        /// stands for all its top-level folders, other content is taken as given, and anything
        /// else, nulls included, is dropped; duplicates are kept.
        /// </summary>
        private List<AbstractContent> GetPermissionContents(IBusinessObject[] contentObjects)
        {
            List<AbstractContent> contents = new List<AbstractContent>();
            if (contentObjects != null)
            {
                foreach (IBusinessObject contentObject in contentObjects)
                {
                    if (contentObject is AbstractWorkspace)
                    {
                        if (workspace.TopLevelFolders != null)
                        {
                            contents.AddRange(workspace.TopLevelFolders.Cast<AbstractContent>());
                        }
                    }
                    else if (contentObject is AbstractContent)
                    {
                        contents.Add(contentObject as AbstractContent);
                    }
                }
            }
            return contents;
        }

        /// <summary>
        /// Groups match by id index and workspace id, not by reference, so two objects loaded
        /// separately for one group are equal; any null group or id makes the pair unequal, so a
        /// permission with no group never matches anything, not even itself.
        /// </summary>
        private static bool IsSameGroup(IWorkspaceUserGroup first, IWorkspaceUserGroup second)
        {
            return first != null && second != null && first.Id != null && second.Id != null
                && first.Id.Index == second.Id.Index && first.Id.WorkspaceId == second.Id.WorkspaceId;
        }

        /// <summary>
        /// Permissions of the selected content as each item holds them, one per group; where the
        /// items disagree for a group the first item's permission is kept.
        /// </summary>
        public List<GroupPermission> GetNonAggregatedGroupPermissions(IBusinessObject[] contentObjects)
        {
            List<GroupPermission> permissions = new List<GroupPermission>();
            foreach (AbstractContent content in GetPermissionContents(contentObjects))
            {
                if (content.GroupPermissionList == null)
                {
                    continue;
                }
                foreach (GroupPermission permission in content.GroupPermissionList)
                {
                    // First item wins: when items A and B both hold group G, A's permission object
                    // for G is kept and B's is ignored whatever its rights, and the objects
                    // returned are the content's own, not copies.
                    if (!permissions.Any(item => IsSameGroup(item.WorkspaceUserGroup, permission.WorkspaceUserGroup)))
                    {
                        permissions.Add(permission);
                    }
                }
            }
            return permissions;
        }

        /// <summary>
        /// Permissions of the selected content, its own and those its folders pass down, with the
        /// staged changes of the items and their parent folders merged in, one per group.
        /// </summary>
        public List<GroupPermission> GetGroupPermissions(IBusinessObject[] contentObjects)
        {
            List<GroupPermission> permissions = new List<GroupPermission>();
            foreach (AbstractContent content in GetPermissionContents(contentObjects))
            {
                List<GroupPermission> contentPermissions = new List<GroupPermission>();
                if (content.GroupPermissionList != null)
                {
                    // The content's GetGroupPermissions is asked only when it has a
                    // GroupPermissionList; an item without one starts from its staged permissions
                    // alone.
                    contentPermissions.AddRange(content.GetGroupPermissions().Cast<GroupPermission>());
                }
                // MergeStagingPermissions is given an empty list, so its result is treated as the
                // staged set by itself; null means nothing is staged.
                List<GroupPermission> staged = content.MergeStagingPermissions(new List<GroupPermission>());
                if (staged != null)
                {
                    foreach (GroupPermission stagedPermission in staged)
                    {
                        // A staged permission replaces any existing one of the same group, so
                        // saved read-only for G plus staged control for G leaves only G with
                        // control.
                        contentPermissions.RemoveAll(item => IsSameGroup(item.WorkspaceUserGroup, stagedPermission.WorkspaceUserGroup));
                        contentPermissions.Add(stagedPermission);
                    }
                }
                foreach (GroupPermission permission in contentPermissions)
                {
                    if (!permissions.Any(item => IsSameGroup(item.WorkspaceUserGroup, permission.WorkspaceUserGroup)))
                    {
                        // Copies are returned so that editing the result does not touch the
                        // content's permissions; as in the non-aggregated version, the first item
                        // holding a group decides its rights.
                        permissions.Add(Copy(permission, permission.WorkspaceUserGroup));
                    }
                }
            }
            return permissions;
        }

        /// <summary>
        /// A new permission of the group with the given one's rights, to be edited without changing
        /// the permission the content holds.
        /// </summary>
        private GroupPermission Copy(GroupPermission permission, IWorkspaceUserGroup workspaceGroup)
        {
            // The group's default permission is the base, so a null source yields plain defaults;
            // only the permission, override permission and override availability are carried over.
            GroupPermission copy = GroupPermissionGenerator.Instance.GetDefaultGroupPermission(workspace, workspaceGroup);
            if (permission != null)
            {
                copy.Permission = permission.Permission;
                copy.OverridePermission = permission.OverridePermission;
                copy.IsOverrideAvailable = permission.IsOverrideAvailable;
            }
            return copy;
        }

        /// <summary>
        /// The workspace groups, not deleted, that hold no permission on any of the selected items.
        /// </summary>
        public List<WorkspaceUserGroup> GetNonPermissionedGroups(IBusinessObject[] contentObjects)
        {
            List<WorkspaceUserGroup> groups = new List<WorkspaceUserGroup>();
            // Staged changes count here, so a group just granted access in staging is already left
            // out of the result.
            List<GroupPermission> permissions = GetGroupPermissions(contentObjects);
            IWorkspaceUserGroup[] workspaceGroups = workspace.GetWorkspaceGroups(false);
            if (workspaceGroups != null)
            {
                // Each group is cast to the concrete WorkspaceUserGroup that the result list
                // holds.
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    if (!group.hasStatus(ChangeStatus.Deleted) && !permissions.Any(permission => IsSameGroup(permission.WorkspaceUserGroup, group)))
                    {
                        groups.Add(group);
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// The groups that hold a permission on some content of the workspace.
        /// </summary>
        public List<WorkspaceUserGroup> GetAllPermissionedGroups()
        {
            List<WorkspaceUserGroup> groups = new List<WorkspaceUserGroup>();
            List<IBusinessObject> contents = new List<IBusinessObject>();
            if (workspace.TopLevelFolders != null)
            {
                foreach (AbstractFolder topFolder in workspace.TopLevelFolders)
                {
                    List<AbstractContent> folderList = new List<AbstractContent>();
                    // The folders and then the documents of each top folder go into one selection,
                    // and GetGroupPermissions keeps one permission per group across all of it,
                    // which is enough to tell which groups hold any permission.
                    workspace.GetFlatFolderList(ref folderList, topFolder);
                    contents.AddRange(folderList.Cast<IBusinessObject>());
                    List<AbstractContent> documents = new List<AbstractContent>();
                    GetDocumentsInFolder(topFolder, ref documents, false);
                    contents.AddRange(documents.Cast<IBusinessObject>());
                }
            }
            foreach (IGroupPermission permission in GetGroupPermissions(contents.ToArray()))
            {
                WorkspaceUserGroup group = permission.WorkspaceUserGroup as WorkspaceUserGroup;
                // Groups that are not the concrete WorkspaceUserGroup are left out, and
                // IsSameGroup drops repeats.
                if (group != null && !groups.Any(item => IsSameGroup(item, group)))
                {
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// True when the selected items do not all hold the same permissions for every group.
        /// </summary>
        public bool IsConflictingPermissionForContent(IBusinessObject[] contentObjects)
        {
            List<AbstractContent> contents = GetPermissionContents(contentObjects);
            // Fewer than two items cannot disagree, so an empty or single selection reports no
            // conflict.
            if (contents.Count < 2)
            {
                return false;
            }
            // Each later item is compared only with the first, using the merged view with staged
            // changes, and the first difference found ends the scan.
            List<GroupPermission> first = GetGroupPermissions(new IBusinessObject[] { contents[0] });
            for (int i = 1; i < contents.Count; i++)
            {
                List<GroupPermission> other = GetGroupPermissions(new IBusinessObject[] { contents[i] });
                // A different group count settles it without looking at rights, for example three
                // groups on the first item and two on another.
                if (other.Count != first.Count)
                {
                    return true;
                }
                foreach (IGroupPermission permission in first)
                {
                    IGroupPermission match = other.FirstOrDefault(item => IsSameGroup(item.WorkspaceUserGroup, permission.WorkspaceUserGroup));
                    // With equal counts there is still a conflict when a group of the first item
                    // is absent from the other or differs in see, control or protection type;
                    // other fields are not compared.
                    if (match == null
                        || match.SeeAllowed != permission.SeeAllowed
                        || match.ControlAllowed != permission.ControlAllowed
                        || match.ProtectionType != permission.ProtectionType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when some permission in the array belongs to the same group by IsSameGroup; a null
        /// array gives false.
        /// </summary>
        public bool IsWSGroupPresentInGroupPermissionList(WorkspaceUserGroup workspaceGroup, IGroupPermission[] groupPermissions)
        {
            return groupPermissions != null && groupPermissions.Any(permission => IsSameGroup(permission.WorkspaceUserGroup, workspaceGroup));
        }

        /// <summary>
        /// Matches on the group of groupPermission only, not its rights, so a permission of the
        /// same group with other rights still counts as present.
        /// </summary>
        public bool IsWSGrpPermPresentInGrpPermList(IGroupPermission groupPermission, IGroupPermission[] groupPermissions)
        {
            return groupPermissions != null && groupPermissions.Any(permission => IsSameGroup(permission.WorkspaceUserGroup, groupPermission.WorkspaceUserGroup));
        }

        /// <summary>
        /// Sets one permission option for the group on the content's staged permissions (a copy of
        /// its current one, so the saved permission stays as it was until the staging is saved); on
        /// a folder the change is carried down to every item below it.
        /// </summary>
        public void SetContentGroupPermission(AbstractContent content, IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            if (content == null || workspaceGroup == null)
            {
                return;
            }
            // A missing staging list is created so the first change on an item has somewhere to
            // go.
            if (content.StagingGroupPermissionList == null)
            {
                content.StagingGroupPermissionList = new List<GroupPermission>();
            }
            GroupPermission staged = content.StagingGroupPermissionList.Find(permission => IsSameGroup(permission.WorkspaceUserGroup, workspaceGroup));
            // A new staged copy is made when the group has nothing staged, or when the staged
            // entry is the very object held in the saved list; in both cases editing in place
            // would change the saved permission.
            if (staged == null || (content.GroupPermissionList != null && content.GroupPermissionList.Contains(staged)))
            {
                // The copy starts from the staged entry if any, else the group's saved permission,
                // else, through Copy, the group's default.
                GroupPermission current = staged ?? (content.GroupPermissionList != null ? content.GroupPermissionList.Find(permission => IsSameGroup(permission.WorkspaceUserGroup, workspaceGroup)) : null);
                GroupPermission copy = Copy(current, workspaceGroup);
                // Remove with null finds nothing and changes nothing, so this also serves when no
                // entry was staged.
                content.StagingGroupPermissionList.Remove(staged);
                content.StagingGroupPermissionList.Add(copy);
                staged = copy;
            }
            // AllowCreate is set directly on the staged permission; every other option goes
            // through the workspace's SetPermissionApplied with the staged entry as a one-element
            // array.
            if (permissionOptionType == PermissionOptionType.AllowCreate)
            {
                staged.SetCreate(optionValue);
            }
            else
            {
                workspace.SetPermissionApplied(new IGroupPermission[] { staged }, permissionOptionType, optionValue);
            }
            AbstractFolder folder = content as AbstractFolder;
            if (folder != null && folder.ChildrenObjects != null)
            {
                // Each child gets its own staged copy by the same steps, so a folder holding two
                // documents ends with three staged entries for the group.
                foreach (AbstractContent child in folder.ChildrenObjects)
                {
                    SetContentGroupPermission(child, workspaceGroup, permissionOptionType, optionValue);
                }
            }
        }

        /// <summary>
        /// A default permission can be overridden on content whose parent folder already grants the
        /// group a permission of its own.
        /// </summary>
        public void SetIsOverrideAvailableFlag(GroupPermission groupPermission, AbstractContent content)
        {
            bool overrideAvailable = false;
            // Documents and folders both read their parent; any other content kind has none here
            // and gets false.
            AbstractFolder parent = (content is AbstractDocument) ? (content as AbstractDocument).Parent as AbstractFolder : (content is AbstractFolder ? (content as AbstractFolder).Parent as AbstractFolder : null);
            if (parent != null && parent.GroupPermissionList != null)
            {
                // Only the direct parent's saved list is consulted, not its staged changes and not
                // folders higher up.
                overrideAvailable = parent.GroupPermissionList.Any(permission => IsSameGroup(permission.WorkspaceUserGroup, groupPermission.WorkspaceUserGroup));
            }
            // The flag is always written, so a true left by an earlier call is cleared when the
            // parent holds nothing for the group.
            groupPermission.IsOverrideAvailable = overrideAvailable;
        }

        /// <summary>
        /// Records the content, and for a folder everything below it, as having changed
        /// permissions.
        /// </summary>
        public void AddPermissionDirtyObjects(Dictionary<ObjectId, AbstractContent> dirtyContents, AbstractContent content)
        {
            if (content == null)
            {
                return;
            }
            // The content id is the key, so content met twice, once directly and once below a
            // selected folder, is recorded once; dirtyContents must not be null.
            if (!dirtyContents.ContainsKey(content.Id))
            {
                dirtyContents.Add(content.Id, content);
            }
            AbstractFolder folder = content as AbstractFolder;
            if (folder != null && folder.ChildrenObjects != null)
            {
                foreach (AbstractContent child in folder.ChildrenObjects)
                {
                    AddPermissionDirtyObjects(dirtyContents, child);
                }
            }
        }

        /// <summary>
        /// Makes the staged permissions of every content item its permissions and marks the items
        /// for upload.
        /// </summary>
        public void SaveContentPermissions()
        {
            if (workspace.TopLevelFolders == null)
            {
                return;
            }
            foreach (AbstractFolder topFolder in workspace.TopLevelFolders)
            {
                List<AbstractContent> contents = new List<AbstractContent>();
                workspace.GetFlatFolderList(ref contents, topFolder);
                // Folders and documents of each top folder share one list so both kinds have their
                // staging saved.
                GetDocumentsInFolder(topFolder, ref contents, false);
                foreach (AbstractContent content in contents)
                {
                    // Content with a missing or empty staging list is left as it is, keeping its
                    // status and saved permissions.
                    if (content.StagingGroupPermissionList != null && content.StagingGroupPermissionList.Count > 0)
                    {
                        // The staged array becomes the saved permissions, and a new empty staging
                        // list follows so the same changes are not applied again on the next save.
                        content.SetContentGroupPermissions(content.StagingGroupPermissionList.ToArray());
                        content.StagingGroupPermissionList = new List<GroupPermission>();
                        content.setStatus(ChangeStatus.PermissionChanged);
                        content.MarkDirty(false);
                    }
                }
            }
        }

        #endregion

        #region Document centric report

        /// <summary>
        /// Starts a document centric report by clearing the groups and count of any earlier report,
        /// so it must run before the report's folders and documents are built; then maps each value
        /// that has a field definition to a name and value pair, skipping nulls.
        /// </summary>
        public CustomFieldDC[] BuildCustomFields(ICustomFieldValue[] customFields)
        {
            reportedGroups = new List<IWorkspaceUserGroup>();
            totalDocsInReport = 0;
            List<CustomFieldDC> fields = new List<CustomFieldDC>();
            if (customFields != null)
            {
                foreach (ICustomFieldValue value in customFields)
                {
                    if (value != null && value.CustomField != null)
                    {
                        fields.Add(new CustomFieldDC() { Name = value.CustomField.Label, Value = value.FieldValue });
                    }
                }
            }
            return fields.ToArray();
        }

        /// <summary>
        /// The folder with all its sub-folders and documents; null for a deleted folder.
        /// </summary>
        public FolderDC BuildReportFolderHeirarchy(IFolder folder)
        {
            AbstractFolder folderObject = folder as AbstractFolder;
            // A deleted folder and all below it are left out of the report, and its parent simply
            // gets no entry for it.
            if (folderObject == null || folderObject.hasStatus(ChangeStatus.Deleted))
            {
                return null;
            }
            FolderDC folderDC = new FolderDC() { Id = folderObject.CurrentID, Name = folderObject.Name };
            List<FolderDC> subFolders = new List<FolderDC>();
            if (folderObject.ChildrenObjects != null)
            {
                foreach (AbstractContent child in folderObject.ChildrenObjects)
                {
                    if (child is AbstractFolder)
                    {
                        FolderDC subFolder = BuildReportFolderHeirarchy(child as IFolder);
                        if (subFolder != null)
                        {
                            subFolders.Add(subFolder);
                        }
                    }
                    else if (child is AbstractDocument && !child.hasStatus(ChangeStatus.Deleted))
                    {
                        // Documents go into this folder's entry, which counts them and records
                        // their groups for GetNonPermissionedGroupsDC.
                        BuildReportDocumentHierarchy(folderDC, child as IDocument);
                    }
                }
            }
            // Folder is always set, to an empty array when no sub-folder remains.
            folderDC.Folder = subFolders.ToArray();
            return folderDC;
        }

        /// <summary>
        /// Finds or adds the folder's entry under its chain of parent entries, starting from the
        /// top level list, and returns it.
        /// </summary>
        public object BuildReverseReportFolderHeirarchy(List<FolderDC> folders, IFolder folder)
        {
            AbstractFolder folderObject = folder as AbstractFolder;
            if (folderObject == null)
            {
                return null;
            }
            // A folder without a folder parent is treated as top level and is looked up, or added,
            // in the list passed in.
            AbstractFolder parent = folderObject.Parent as AbstractFolder;
            FolderDC folderDC;
            if (parent == null)
            {
                folderDC = folders.FirstOrDefault(item => item.Id == folderObject.CurrentID);
                if (folderDC == null)
                {
                    folderDC = new FolderDC() { Id = folderObject.CurrentID, Name = folderObject.Name };
                    folders.Add(folderDC);
                }
            }
            else
            {
                // The parent entry is found or built first, so a deep folder creates each missing
                // ancestor on the way: for A/B/C and an empty list, A is added to folders, B under
                // A and C under B, and C's entry is returned; a later call for A/B/D reuses A and
                // B.
                FolderDC parentDC = BuildReverseReportFolderHeirarchy(folders, parent) as FolderDC;
                // The Folder array is copied into a list and written back only when an entry is
                // added, because an array cannot grow in place.
                List<FolderDC> siblings = (parentDC.Folder == null) ? new List<FolderDC>() : parentDC.Folder.ToList();
                folderDC = siblings.FirstOrDefault(item => item.Id == folderObject.CurrentID);
                if (folderDC == null)
                {
                    folderDC = new FolderDC() { Id = folderObject.CurrentID, Name = folderObject.Name };
                    siblings.Add(folderDC);
                    parentDC.Folder = siblings.ToArray();
                }
            }
            return folderDC;
        }

        /// <summary>
        /// Adds the document to the folder entry once, matched by CurrentID; a repeat call for the
        /// same document changes nothing and is not counted again.
        /// </summary>
        public void BuildReportDocumentHierarchy(FolderDC folderDC, IDocument document)
        {
            AbstractDocument documentObject = document as AbstractDocument;
            if (folderDC == null || documentObject == null)
            {
                return;
            }
            List<DocumentDC> documents = (folderDC.Document == null) ? new List<DocumentDC>() : folderDC.Document.ToList();
            if (documents.Any(item => item.Id == documentObject.CurrentID))
            {
                return;
            }
            documents.Add(new DocumentDC() { Id = documentObject.CurrentID, Name = documentObject.Name });
            folderDC.Document = documents.ToArray();
            // The count and the group record change only for a newly added document.
            totalDocsInReport++;
            if (documentObject.GroupPermissionList != null)
            {
                foreach (GroupPermission permission in documentObject.GroupPermissionList)
                {
                    // Groups are stored as found on the documents' saved permissions and compared
                    // by IsSameGroup, so each is recorded once.
                    if (!reportedGroups.Any(group => IsSameGroup(group, permission.WorkspaceUserGroup)))
                    {
                        reportedGroups.Add(permission.WorkspaceUserGroup);
                    }
                }
            }
        }

        /// <summary>
        /// The workspace groups that hold no permission on any document of the report.
        /// </summary>
        public GroupDC[] GetNonPermissionedGroupsDC()
        {
            List<GroupDC> groups = new List<GroupDC>();
            IWorkspaceUserGroup[] workspaceGroups = workspace.GetWorkspaceGroups(false);
            if (workspaceGroups != null)
            {
                foreach (IWorkspaceUserGroup group in workspaceGroups)
                {
                    // Deleted groups are left out, and the report state is read as it stands, so
                    // without BuildCustomFields first it may still hold an earlier report's
                    // groups.
                    if (!group.hasStatus(ChangeStatus.Deleted) && !reportedGroups.Any(item => IsSameGroup(item, group)))
                    {
                        WorkspaceUserGroup groupObject = group as WorkspaceUserGroup;
                        // A group that is not the concrete WorkspaceUserGroup gets a null id but
                        // keeps its display name.
                        groups.Add(new GroupDC() { Id = (groupObject != null) ? groupObject.CurrentID : null, Name = group.DisplayName });
                    }
                }
            }
            return groups.ToArray();
        }

        /// <summary>
        /// The access report of one document for the given groups and users.
        /// </summary>
        public ExchangeAccess BuildDocumentAccessReport(AbstractDocument document, IBusinessObject[] groupsUsers)
        {
            List<GroupUserAccess> groupAccess = new List<GroupUserAccess>();
            List<UserAccess> nonGroupAccess = new List<UserAccess>();
            if (groupsUsers != null)
            {
                foreach (IBusinessObject groupUser in groupsUsers)
                {
                    WorkspaceUserGroup group = groupUser as WorkspaceUserGroup;
                    if (group != null)
                    {
                        // A group is reported only when the document's saved list holds a
                        // permission for it and the group has a member list; staged permissions
                        // are not consulted.
                        bool permissioned = document.GroupPermissionList != null && document.GroupPermissionList.Any(permission => IsSameGroup(permission.WorkspaceUserGroup, group));
                        if (permissioned && group.Members != null)
                        {
                            groupAccess.Add(new GroupUserAccess() { UserAccess = group.Members.Select(member => new UserAccess()).ToArray() });
                        }
                    }
                    else if (groupUser is IWorkspaceUser)
                    {
                        // Users given directly, outside any group, go to the non-group list;
                        // objects of other kinds are ignored.
                        nonGroupAccess.Add(new UserAccess());
                    }
                }
            }
            return new ExchangeAccess()
            {
                DocumentAccess = new DocumentAccess()
                {
                    Id = document.CurrentID,
                    Name = document.Name,
                    GroupUserAccess = groupAccess.ToArray(),
                    NonGroupUserAccess = new NonGroupUserAccess() { UserAccess = nonGroupAccess.ToArray() }
                }
            };
        }

        #endregion

        #region Upload and user comparison reports

        /// <summary>
        /// Path of a new upload comparison report file in the workspace's report folder.
        /// </summary>
        public string GenerateUploadComparisonReportPath()
        {
            // The folder lies under the system temporary folder and is named from the workspace
            // id, so each workspace has its own.
            string folder = Path.Combine(Path.GetTempPath(), workspace.getWorkSpaceID() + " Upload Comparison Reports");
            if (!Directory.Exists(folder))
            {
                // The folder is created when absent so the returned path can be written to at
                // once; the file itself is not created here.
                Directory.CreateDirectory(folder);
            }
            return Path.Combine(folder, "UploadComparisonReport " + DateTime.Now.ToString("yyyy.MM.dd hh.mm.ss") + ".xml");
        }

        /// <summary>
        /// Same mapping as BuildCustomFields, into the user comparison type, and without touching
        /// the report state.
        /// </summary>
        public CustomFieldUserComp[] BuildCFsUserComparison(ICustomFieldValue[] customFields)
        {
            List<CustomFieldUserComp> fields = new List<CustomFieldUserComp>();
            if (customFields != null)
            {
                foreach (ICustomFieldValue value in customFields)
                {
                    if (value != null && value.CustomField != null)
                    {
                        fields.Add(new CustomFieldUserComp() { Label = value.CustomField.Label, Value = value.FieldValue });
                    }
                }
            }
            return fields.ToArray();
        }

        /// <summary>
        /// Sorts the input users into the report: users found in the workspace, with or without
        /// differing fields, found through an alias or a changed e-mail, and users not found.
        /// Each dictionary entry pairs the workspace's details of a user (null when not found)
        /// with the input row of that user.
        /// </summary>
        public void GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails, ref UserComparisonReport report)
        {
            List<UserUC> noDifferences = new List<UserUC>();
            List<UserUC> withDifferences = new List<UserUC>();
            List<UserUC> withAlias = new List<UserUC>();
            List<UserUC> withEmailChange = new List<UserUC>();
            List<UserUC> nonExistent = new List<UserUC>();
            if (dicUserDetails != null)
            {
                foreach (KeyValuePair<WorkspaceUserDetails, Dictionary<string, string>> entry in dicUserDetails)
                {
                    // A missing input row is treated as empty, so every input field of that user
                    // reads as null.
                    Dictionary<string, string> input = entry.Value ?? new Dictionary<string, string>();
                    WorkspaceUserDetails details = entry.Key;
                    UserUC user = BuildUserComparison(details, input);
                    // A user with no workspace details, or details without an e-mail, counts as
                    // not found whatever the input says.
                    if (details == null || string.IsNullOrEmpty(details.EmailId))
                    {
                        nonExistent.Add(user);
                    }
                    else if (!string.IsNullOrEmpty(user.InputEMailId) && !string.IsNullOrEmpty(details.AliasEmailId)
                        && string.Equals(user.InputEMailId, details.AliasEmailId, StringComparison.OrdinalIgnoreCase))
                    {
                        // The alias test must come before the e-mail change test, because an input
                        // e-mail equal to the alias also differs from the main e-mail and would
                        // otherwise land among the changed ones.
                        user.IsInputEmailIdAlias = true;
                        user.IsInputEmailIdAliasSpecified = true;
                        withAlias.Add(user);
                    }
                    else if (!string.IsNullOrEmpty(user.InputEMailId) && !string.Equals(user.InputEMailId, details.EmailId, StringComparison.OrdinalIgnoreCase))
                    {
                        // An input e-mail that is neither the alias nor the main e-mail, ignoring
                        // case, marks an e-mail change; a row without an e-mail skips this and is
                        // judged on its other fields.
                        withEmailChange.Add(user);
                    }
                    else if (HasDifferences(user))
                    {
                        // Only users whose input e-mail matches, or is absent, reach the field
                        // comparison.
                        withDifferences.Add(user);
                    }
                    else
                    {
                        noDifferences.Add(user);
                    }
                }
            }
            // The report's Exchange part must already exist; both parts are replaced whole, so
            // results of an earlier run are dropped.
            report.Exchange.ActiveExchangeUsers = new ActiveExchangeUsers()
            {
                MatchingExchangeUsers = new ActiveExchangeUsersMatchingExchangeUsers()
                {
                    UsersWithNoDifferences = noDifferences.ToArray(),
                    UsersWithDifferences = withDifferences.ToArray()
                },
                ExchangeUsersWithAlias = withAlias.ToArray(),
                ExchangeUsersWithEmailChange = withEmailChange.ToArray()
            };
            report.Exchange.NotFoundUsers = new NotFoundUsers()
            {
                NonExistentUsers = nonExistent.ToArray()
            };
        }

        /// <summary>
        /// Looks a field up ignoring case and the spaces in the input keys, so a column named First
        /// Name matches FirstName; the first match in the dictionary's order wins, and no match
        /// gives null.
        /// </summary>
        private static string InputValue(Dictionary<string, string> input, string key)
        {
            foreach (KeyValuePair<string, string> field in input)
            {
                if (string.Equals(field.Key.Replace(" ", string.Empty), key, StringComparison.OrdinalIgnoreCase))
                {
                    return field.Value;
                }
            }
            return null;
        }

        private static UserUC BuildUserComparison(WorkspaceUserDetails details, Dictionary<string, string> input)
        {
            UserUC user = new UserUC();
            // Where two header names are tried, the first one found wins, so a row with both
            // EmailId and Email uses EmailId.
            user.InputEMailId = InputValue(input, "EmailId") ?? InputValue(input, "Email");
            user.InputFirstName = InputValue(input, "FirstName");
            user.InputLastName = InputValue(input, "LastName");
            user.InputOrg = InputValue(input, "Organization") ?? InputValue(input, "Org");
            user.InputAddress1 = InputValue(input, "Address1");
            user.InputAddress2 = InputValue(input, "Address2");
            user.InputCity = InputValue(input, "City");
            user.InputState = InputValue(input, "State");
            user.InputZip = InputValue(input, "Zip");
            user.InputCountry = InputValue(input, "Country");
            user.InputPhone = InputValue(input, "Phone");
            user.InputFax = InputValue(input, "Fax");
            user.InputMobile = InputValue(input, "Mobile");
            user.InputTitle = InputValue(input, "Title") ?? InputValue(input, "JobTitle");
            user.InputIndustry = InputValue(input, "Industry");
            user.InputFunctionalArea = InputValue(input, "FunctionalArea");
            // Without workspace details only the input side is filled and InternalId stays unset.
            if (details != null)
            {
                user.InternalId = details.UserID;
                user.ILEMailId = details.EmailId;
                user.ILFirstName = details.FirstName;
                user.ILLastName = details.LastName;
                user.ILOrg = details.Organization;
                user.ILAddress1 = details.Address1;
                user.ILAddress2 = details.Address2;
                user.ILCity = details.City;
                user.ILState = details.State;
                user.ILZip = details.Zip;
                user.ILCountry = details.Country;
                user.ILPhone = details.Phone;
                user.ILFax = details.Fax;
                user.ILMobile = details.Mobile;
                user.ILTitle = details.JobTitle;
                user.ILIndustry = details.IndustryName;
                user.ILFunctionalArea = details.FunctionalArea;
            }
            return user;
        }

        /// <summary>
        /// True when a field given in the input differs from the workspace's value.
        /// </summary>
        private static bool HasDifferences(UserUC user)
        {
            // Each row pairs an input value with the workspace value of the same field; the e-mail
            // is left out because it was judged before this runs.
            string[,] pairs =
            {
                { user.InputFirstName, user.ILFirstName }, { user.InputLastName, user.ILLastName },
                { user.InputOrg, user.ILOrg }, { user.InputAddress1, user.ILAddress1 },
                { user.InputAddress2, user.ILAddress2 }, { user.InputCity, user.ILCity },
                { user.InputState, user.ILState }, { user.InputZip, user.ILZip },
                { user.InputCountry, user.ILCountry }, { user.InputPhone, user.ILPhone },
                { user.InputFax, user.ILFax }, { user.InputMobile, user.ILMobile },
                { user.InputTitle, user.ILTitle }, { user.InputIndustry, user.ILIndustry },
                { user.InputFunctionalArea, user.ILFunctionalArea }
            };
            for (int i = 0; i < pairs.GetLength(0); i++)
            {
                // Fields absent from the input are skipped, and the rest are compared trimmed and
                // ignoring case, with an absent workspace value taken as empty: input " smith "
                // matches Smith, while input Smith against no workspace value is a difference.
                if (pairs[i, 0] != null && !string.Equals(pairs[i, 0].Trim(), (pairs[i, 1] ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
