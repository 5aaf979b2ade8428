/*
 * Looks up folders, documents, publications and user groups in a workspace of the current user's
 * context, matching by name, display name, path or identifier. Path lookups split a
 * backslash-separated path and match its first segment against the workspace's top-level folders.
 * The single-result path lookup then walks down one child level per remaining segment through
 * GetMappedChildFolder. The list-returning overloads instead add child folders to a list the
 * caller supplies and return that same list. Identifier lookups accept either the stored id or the
 * part after a fixed URN prefix, and every method taking a workspace id resolves the workspace
 * again on each call.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlatformFileSplit.ObjectImpl
{
    public static class WSBHelper
    {
        /// <summary>
        /// Searches only the direct children of rootFolder, skipping anything that is not a folder.
        /// Returns the first folder whose display name or Name equals childFolderName ignoring
        /// case, or null when ChildrenObjects is null or nothing matches. Neither side is trimmed,
        /// so "Docs " does not match a folder named "Docs".
        /// </summary>
        public static AbstractFolder GetMappedChildFolder(AbstractFolder rootFolder, string childFolderName)
        {

            if (rootFolder.ChildrenObjects != null)
            {
                foreach (AbstractContent child in rootFolder.ChildrenObjects)
                {
                    if (child is AbstractFolder)
                    {
                        if (child.getDisplayName().ToLower() == childFolderName.ToLower() || child.Name.ToLower() == childFolderName.ToLower())
                            return child as AbstractFolder;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// This method gets the folder path while creating the folder.
        /// </summary>
        /// <param name="lookupPath">Look up path to identify the folder.</param>
        /// <param name="workspaceId">Workspace identifier to get the workspace details.</param>
        /// <returns>This method returns the folder instance.</returns>
        public static AbstractFolder GetFolderByPath(string lookupPath, string workspaceId)
        {
            IWorkspace workspace = Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && !string.IsNullOrEmpty(lookupPath))
            {
                // Segments come from a backslash split, so "Projects\Alpha\Docs" gives three
                // names. The first is matched against top-level folders here, and the rest are
                // resolved by the recursive GetChildFolderByPath starting at index 1. A split
                // always yields at least one segment, so the first matching top-level folder
                // always decides the result.
                var childLookupFolders = lookupPath.Split('\\');
                var topLevelFolders = workspace.getTopLevelFolders();

                foreach (AbstractFolder topLevelFolder in topLevelFolders)
                {
                    // The segment and Name are both trimmed and lower-cased before comparing, but
                    // the display name is only lower-cased, not trimmed.
                    if (topLevelFolder.Name.Trim().ToLower() == childLookupFolders[0].Trim().ToLower() || topLevelFolder.getDisplayName().ToLower() == childLookupFolders[0].Trim().ToLower())
                    {
                        if (childLookupFolders.Length == 1)
                        {
                            return topLevelFolder;
                        }
                        else if (childLookupFolders.Length > 1)
                        {
                            int lookupIndex = 1;
                            // For "Projects\Alpha\Docs" the walk looks up "Alpha" under Projects,
                            // then "Docs" under Alpha. A missing segment anywhere along the way
                            // yields null.
                            return GetChildFolderByPath(childLookupFolders, lookupIndex, topLevelFolder);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Appends the direct child folders of one folder to workspaceAbstractFolders and returns
        /// that same list. actualPath is split on backslashes only so its first segment can pick
        /// the top-level folder. lookupPath is a single folder name that is searched at any depth
        /// below that top-level folder.
        /// </summary>
        public static List<AbstractFolder> GetFolderByPath(string lookupPath, string workspaceId, string actualPath, int lookupIndex, List<AbstractFolder> workspaceAbstractFolders, bool isRowMatched)
        {
            IWorkspace workspace = Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && !string.IsNullOrEmpty(actualPath))
            {
                string[] childLookupFolders = actualPath.Split(new char[] { '\\' });
                IFolder[] topLevelFolders = workspace.GetOnlyFolders(false);

                foreach (AbstractFolder topLevelFolder in topLevelFolders)
                {
                    if (topLevelFolder.Name.Trim().ToLower() == childLookupFolders[0].Trim().ToLower() || topLevelFolder.getDisplayName().ToLower() == childLookupFolders[0].Trim().ToLower())
                    {
                        // With a single-segment actualPath, the top-level folder's own children
                        // are taken whatever isRowMatched is. With more segments, they are taken
                        // only when lookupIndex is 1 and isRowMatched is true. Example:
                        // "Reports\2020" with lookupIndex 2 falls to the else branch and searches
                        // below Reports for lookupPath.
                        if ((childLookupFolders.Length == 1 || lookupIndex == 1) & isRowMatched || (childLookupFolders.Length == 1 && !isRowMatched))
                        {
                            GetMappedChildFolders(topLevelFolder, workspaceAbstractFolders);
                            // Only the first top-level folder that matches is processed; every
                            // branch leaves the loop.
                            break;
                        }
                        else
                        {
                            // This name comparison is exact and case-sensitive, unlike the
                            // top-level match above. When no folder is found, the list comes back
                            // unchanged.
                            AbstractFolder childFolder = GetChildFolderByPath(topLevelFolder, lookupPath);
                            if (childFolder == null)
                            {
                                break;
                            }
                            else
                            {

                                GetMappedChildFolders(childFolder, workspaceAbstractFolders);
                                break;
                            }
                        }
                    }
                }
            }

            return workspaceAbstractFolders;
        }

        /// <summary>
        /// Adds each direct child that is a folder to the given list, in ChildrenObjects order. The
        /// list is not cleared and duplicates are not checked, so repeated calls accumulate
        /// entries. A null or empty child collection leaves the list unchanged.
        /// </summary>
        public static List<AbstractFolder> GetMappedChildFolders(AbstractFolder rootFolder, List<AbstractFolder> workspaceAbstractFolders)
        {
            if (rootFolder.ChildrenObjects != null && rootFolder.ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent child in rootFolder.ChildrenObjects)
                {
                    if (child is AbstractFolder)
                    {
                        workspaceAbstractFolders.Add(child as AbstractFolder);
                    }
                }
            }
            return workspaceAbstractFolders;
        }


        /// <summary>
        /// This method returns the child folder object based on the folder name provided in as parameter
        /// </summary>
        /// <param name="parentFolder">Parent Folder</param>
        /// <param name="lookupPath">Lookup Path to identify the folder from the parent folder.</param>
        /// <returns>Child folder is returned. If the folder id not found null is returned.</returns>
        private static AbstractFolder GetChildFolderByPath(AbstractFolder parentFolder, string lookupPath)
        {
            // The search is depth-first. Each child folder is checked by exact, case-sensitive
            // Name and, if it does not match, is searched recursively before its next sibling. So
            // the first hit in that order wins, even when a shallower folder further along has the
            // same name.
            AbstractFolder currentFolder = null;
            if (parentFolder.ChildrenObjects != null && parentFolder.ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent child in parentFolder.ChildrenObjects)
                {
                    if (child is AbstractFolder)
                    {
                        if (child.Name == lookupPath)
                        {
                            currentFolder = child as AbstractFolder;
                            break;
                        }

                        // Otherwise the search descends into each child folder in turn.
                        AbstractFolder childMatch = GetChildFolderByPath(child as AbstractFolder, lookupPath);
                        if (childMatch != null)
                        {
                            return childMatch;
                        }
                    }
                }
            }

            return currentFolder;
        }

        /// <summary>
        /// Clears workspaceAbstractFolders first. Then, for each folder in parentFolder, it adds
        /// that folder's direct child named machingColumnName, matched ignoring case through
        /// GetMappedChildFolder. Parents without such a child add nothing. Because of the clear,
        /// the same list instance must not be passed for both arguments, or the input would be
        /// emptied before it is read.
        /// </summary>
        public static List<AbstractFolder> GetChildFolderByPath(List<AbstractFolder> parentFolder, string machingColumnName, List<AbstractFolder> workspaceAbstractFolders)
        {
            workspaceAbstractFolders.Clear();
            foreach (AbstractFolder abstractFolder in parentFolder)
            {
                AbstractFolder currentFolder = WSBHelper.GetMappedChildFolder(abstractFolder, machingColumnName);
                if (currentFolder != null)
                {
                    workspaceAbstractFolders.Add(currentFolder);
                }
            }

            return workspaceAbstractFolders;
        }

        /// <summary>
        /// This method returns the child folder object based on the folder name provided in as parameter
        /// </summary>
        /// <param name="childLookupFolders">Folder names of the lookup path.</param>
        /// <param name="lookupIndex">Index of the folder name to look up.</param>
        /// <param name="parentFolder">Parent Folder</param>
        /// <returns>Child folder is returned. If the folder id not found null is returned.</returns>
        private static AbstractFolder GetChildFolderByPath(string[] childLookupFolders, int lookupIndex, AbstractFolder parentFolder)
        {
            // Returns null once the index has run past the last segment, or when a segment has no
            // matching child. Example with ["Projects","Alpha","Docs"] starting under Projects:
            // index 1 finds Alpha, and since 3 is not 2 it recurses with index 2. Index 2 finds
            // Docs, and 3 equals 2 + 1, so Docs is returned.
            if (childLookupFolders != null && parentFolder != null && childLookupFolders.Length > lookupIndex)
            {
                AbstractFolder childFolder = GetMappedChildFolder(parentFolder, childLookupFolders[lookupIndex]);
                if (childFolder != null)
                {
                    if (childLookupFolders.Length == lookupIndex + 1)
                        return childFolder;
                    else if (childLookupFolders.Length > lookupIndex)
                    {
                        return GetChildFolderByPath(childLookupFolders, lookupIndex + 1, childFolder);
                    }
                }
            }
            return null;
        }




        #region GetMappedChildDocument Method
        /// <summary>
        /// Matches the direct child documents of parentFolder against childDocumentName +
        /// extension, ignoring case. The extension must carry its leading dot: "Report" with
        /// ".docx" gives "Report.docx". Only documents whose CurrentID is null or empty can match.
        /// A null parentFolder or a null Children collection returns null.
        /// </summary>
        public static AbstractDocument GetMappedChildDocument(AbstractFolder parentFolder, string childDocumentName, string extension)
        {
            string maptorootdocumentname = childDocumentName + extension;
            if (parentFolder != null)
            {
                if (parentFolder.Children != null)
                {
                    foreach (IContent content in parentFolder.Children)
                    {
                        AbstractContent child = (AbstractContent)content;
                        if (child is AbstractDocument)
                        {
                            string documentname = child.Name;
                            if (!String.IsNullOrEmpty(child.suffix))
                            {

                                // When the suffix occurs in the name after position 0, the name is
                                // cut at the suffix's last occurrence and the extension is
                                // re-attached. With suffix "_v2", "Report_v2.docx" becomes
                                // "Report.docx". A suffix at position 0, or one not found, leaves
                                // the name as it is.
                                if (child.Name.LastIndexOf(child.suffix) > 0)
                                    documentname = child.Name.Remove(child.Name.LastIndexOf(child.suffix)) + Path.GetExtension(child.Name);
                            }
                            if (maptorootdocumentname.ToLower() == documentname.ToLower() && string.IsNullOrEmpty(child.CurrentID))
                                return child as AbstractDocument;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first top-level folder whose display name or Name equals folderName ignoring
        /// case. Null display names and null names are skipped rather than compared. A null
        /// folderName or an unknown workspace returns null.
        /// </summary>
        public static AbstractFolder GetMappedTopLevelFolder(string folderName, string workspaceId)
        {
            IWorkspace workspace = Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);

            if (workspace != null)
            {
                IFolder[] topLevelFolders = workspace.GetOnlyFolders(false);

                if (folderName != null)
                {
                    foreach (AbstractFolder topLevelFolder in topLevelFolders)
                    {
                        if (topLevelFolder.getDisplayName() != null && topLevelFolder.getDisplayName().ToLower() == folderName.ToLower() || topLevelFolder.Name != null && topLevelFolder.Name.ToLower() == folderName.ToLower())
                        {
                            return topLevelFolder;
                        }
                    }

                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Tests each top-level folder and, when it does not match, searches its subtree before
        /// moving to the next top-level folder. A folder matches when CurrentID equals folderId, or
        /// when its upper-cased CurrentID equals "URN:LANVIVIO:FOLDER." + folderId. For example,
        /// "42" matches "urn:lanvivio:folder.42". folderId itself is not upper-cased, so any
        /// letters in it must already be upper case to match the prefixed form.
        /// </summary>
        public static AbstractFolder GetFolderById(string workspaceId, string folderId)
        {
            IWorkspace workspace = Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null)
            {
                IFolder[] topLevelFolders = workspace.GetOnlyFolders(false);

                foreach (AbstractFolder topLevelFolder in topLevelFolders)
                {
                    if (topLevelFolder.CurrentID == folderId || (topLevelFolder.CurrentID != null && "URN:LANVIVIO:FOLDER." + folderId == topLevelFolder.CurrentID.ToUpper()))
                    {
                        return topLevelFolder;
                    }
                    else
                    {
                        AbstractFolder subFolder = GetFolderById(topLevelFolder, folderId);
                        if (subFolder != null)
                            return subFolder;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Recursive step over folder.Children, which is iterated directly and so must be non-null.
        /// Children with a null CurrentID are not compared, but their subtrees are still searched.
        /// The first match in depth-first order is returned.
        /// </summary>
        public static AbstractFolder GetFolderById(AbstractFolder folder, string folderId)
        {
            foreach (IContent content in folder.Children)
            {
                AbstractContent child = (AbstractContent)content;
                if (child is AbstractFolder)
                {
                    if (child.CurrentID != null)

                        if (child.CurrentID == folderId || "URN:LANVIVIO:FOLDER." + folderId == child.CurrentID.ToUpper())
                        {
                            return child as AbstractFolder;
                        }
                    AbstractFolder subFolder = GetFolderById(child as AbstractFolder, folderId);
                    if (subFolder != null)
                        return subFolder;
                }

            }
            return null;
        }

        /// <summary>
        /// Returns the first group whose GroupDetails.GroupName equals groupName ignoring case.
        /// Groups without GroupDetails are skipped, and null is returned when none match. The
        /// workspace is cast to AbstractWorkspace, so the object from the user context must be of
        /// that type.
        /// </summary>
        public static WorkspaceUserGroup GetWorkspaceGroup(string groupName, string workspaceId)
        {
            AbstractWorkspace workspace = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null)
            {
                IWorkspaceUserGroup[] userGroups = workspace.GetWorkspaceGroups(false);

                if (userGroups != null)
                {
                    foreach (WorkspaceUserGroup workspaceUserGroup in userGroups)
                    {
                        if (workspaceUserGroup.GroupDetails != null && workspaceUserGroup.GroupDetails.GroupName.ToLower() == groupName.ToLower())
                        {
                            return workspaceUserGroup;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A group matches when its CurrentID equals groupId directly, or when it equals groupId
        /// after one of five prefixes under "URN:LANVIVIO:GROUP.": PRIVATE, PUBLIC, WORKSPACE,
        /// BUYER or COLLABORATION. Only CurrentID is upper-cased, so "urn:lanvivio:group.public.7"
        /// is found with groupId "7". A null groupId returns null at once.
        /// </summary>
        public static WorkspaceUserGroup GetWorkspaceGroupWithId(string groupId, string workspaceId)
        {
            AbstractWorkspace workspace = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && groupId != null)
            {
                IWorkspaceUserGroup[] userGroups = workspace.GetWorkspaceGroups(false);

                if (userGroups != null)
                {
                    foreach (WorkspaceUserGroup workspaceUserGroup in userGroups)
                    {
                        if (workspaceUserGroup.CurrentID == groupId || "URN:LANVIVIO:GROUP.PRIVATE." + groupId == workspaceUserGroup.CurrentID.ToUpper() || "URN:LANVIVIO:GROUP.PUBLIC." + groupId == workspaceUserGroup.CurrentID.ToUpper() || "URN:LANVIVIO:GROUP.WORKSPACE." + groupId == workspaceUserGroup.CurrentID.ToUpper() || "URN:LANVIVIO:GROUP.BUYER." + groupId == workspaceUserGroup.CurrentID.ToUpper() || "URN:LANVIVIO:GROUP.COLLABORATION." + groupId == workspaceUserGroup.CurrentID.ToUpper())
                        {
                            return workspaceUserGroup;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same case-insensitive name test as GetWorkspaceGroup, but reports only whether
        /// any group matched.
        /// </summary>
        public static bool IsWorkspaceGroupExist(string groupName, string workspaceId)
        {
            AbstractWorkspace workspace = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null)
            {
                IWorkspaceUserGroup[] userGroups = workspace.GetWorkspaceGroups(false);

                if (userGroups != null)
                {
                    foreach (WorkspaceUserGroup workspaceUserGroup in userGroups)
                    {
                        if (workspaceUserGroup.GroupDetails != null && workspaceUserGroup.GroupDetails.GroupName.ToLower() == groupName.ToLower())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        internal static string GetPublicationId(string workspaceId, string targetFolderPath,string publicationTitle)
        {
            // The folder is resolved through the single-result path lookup, and only its direct
            // children are scanned. A missing folder or publication gives null.
            AbstractFolder abstractFolder = WSBHelper.GetFolderByPath(targetFolderPath, workspaceId);
            if (abstractFolder == null)
            {
                return null;
            }
            foreach (AbstractContent abstractContent in abstractFolder.ChildrenObjects)
            {
                // The type is matched by its class name string. The title is trimmed and compared
                // with the names ignoring case.
                if (abstractContent.GetType().Name.ToString() == "X5Publication" && (string.Equals(abstractContent.Name, publicationTitle.Trim(), StringComparison.OrdinalIgnoreCase) || string.Equals(abstractContent.DisplayName, publicationTitle.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    return abstractContent.CurrentID;
                }
            }
            return null;
        }
    }
}
