/*
 * Holds two helpers. WordHelper passes the mail-merge, PDF-split and merge-field calls straight to
 * WordAsposeHelper and creates the temporary folders that the split writes into. WSBHelper looks
 * up folders, documents, workspace groups and publications in a workspace of the current user,
 * reached through Context.currentContext.User.getWorkspace. Names are mostly compared ignoring
 * case against either Name or the display name, ids match either raw or in a URN form, and folder
 * trees are searched depth first, with the first hit returned. Lookups for a single object return
 * null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Domain;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.DocStore;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using System.Data.SqlClient;
using Lanvivio.Platform.PersistenceHelper;
using pdftron;
using Aspose.Words;
using Aspose.Words.MailMerging;
using System.Runtime;
using System.Security.Permissions;
using System.IO;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities.LongPaths;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using PDFNet = pdftron.PDF.PDFNet;

namespace PlatformFileSplit.ObjectImpl
{
    public class WordHelper
    {
        static WordHelper()
        {
        }

        /// <summary>
        /// All three public entry points pass their arguments through unchanged, so
        /// WordAsposeHelper's long-path handling and error rules apply to them.
        /// </summary>
        public static void CreateTempDistributionItemDocs(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip, string name, IDistributionItem[] DistributionItems, AbstractJob currentJob, List<DistributionItem> distributionItems)
        {
            WordAsposeHelper.CreateTempDistributionItemDocsAspose(mailMergeTempFilePath, currentProceesedPostingsCount, isFirstTime, take, skip, name, DistributionItems, currentJob, distributionItems);

        }

        public static void ProcessMailMerge(string templateFilePath, string destinationFilePath, DataTable dataSource)
        {
            WordAsposeHelper.ProcessMailMergeAspose(templateFilePath, destinationFilePath, dataSource);
        }

        /// <summary>
        /// Set Template fields 
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="thisTemplateFile"></param>
        /// <param name="Id"></param>
        /// <param name="templateFields"></param>
        public static ITemplateField[] SetWordTemplateFields(string FilePath,TemplateFile thisTemplateFile,ObjectId Id,ITemplateField[] templateFields, int totalPages)
        {
            return WordAsposeHelper.SetWordTemplateFieldsAspose(FilePath, thisTemplateFile, Id, templateFields, totalPages);
        }

        /// <summary>
        /// Makes a new folder with a random name under the full path of sourcePath and returns it,
        /// so each call writes into its own folder.
        /// </summary>
        internal static string GetTempDirectory(string sourcePath)
        {
            string tempDirectory = Path.Combine(Path.GetFullPath(sourcePath), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }
        /// <summary>
        /// Creates and returns the first missing subfolder from P1 to P9999; with P1 and P2
        /// present, it creates P3. It returns null when all 9999 exist.
        /// </summary>
        internal static string GetNextAvailableTempFolder(string targetPdfFolderPath)
        {
            DirectoryInfo targetPdfDirInfo = new DirectoryInfo(targetPdfFolderPath);
            for (int i = 1; i < 10000; i++)
            {
                DirectoryInfo tempDir = new DirectoryInfo(targetPdfDirInfo.FullName + @"\P" + i);
                if (!tempDir.Exists)
                {
                    tempDir.Create();
                    return tempDir.FullName;
                }
            }
            return null;
        }
    }

    

    public static class WSBHelper
    {
        /// <summary>
        /// Looks only at direct children that are folders and matches either the display name or
        /// Name, ignoring case; the first match in child order wins.
        /// </summary>
        public static AbstractFolder GetMappedChildFolder(AbstractFolder rootFolder, string childFolderName)
        {
            if (rootFolder.ChildrenObjects != null)
            {
                foreach (var folder in rootFolder.ChildrenObjects)
                {
                    if (folder is AbstractFolder)
                    {
                        if (folder.getDisplayName().ToLower() == childFolderName.ToLower() || folder.Name.ToLower() == childFolderName.ToLower())
                        {
                            return folder as AbstractFolder;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Splits lookupPath on backslashes, matches the first segment against top-level folders,
        /// then follows the rest one level at a time: "Reports\Sales\East" finds Reports, its child
        /// Sales, then East. The first top-level folder whose name matches decides the result, even
        /// when the rest of the path is not under it.
        /// </summary>
        public static AbstractFolder GetFolderByPath(string lookupPath, string workspaceId)
        {
            IWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && !string.IsNullOrEmpty(lookupPath))
            {
                var lookupPaths = lookupPath.Split('\\');
                foreach (AbstractFolder folder in workspace.getTopLevelFolders())
                {
                    // The first segment is trimmed for both comparisons, but the folder's display
                    // name is not.
                    if (folder.Name.Trim().ToLower() == lookupPaths[0].Trim().ToLower() || folder.getDisplayName().ToLower() == lookupPaths[0].Trim().ToLower())
                    {
                        if (lookupPaths.Length == 1)
                        {
                            return folder;
                        }
                        else if (lookupPaths.Length > 0)
                        {
                            return GetChildFolderByPath(lookupPaths, 1, folder);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the direct child folders of a resolved folder to workspaceAbstractFolders and
        /// returns that same list, which is never cleared here. The first segment of actualPath
        /// picks a folder among GetOnlyFolders(false). For a row match with a one-segment path or
        /// lookupIndex 1, or for a one-segment path without a row match, that folder's own children
        /// are added. Otherwise its tree is searched for a folder named exactly lookupPath, and
        /// that folder's children are added. Only the first folder matching the first segment is
        /// used.
        /// </summary>
        public static List<AbstractFolder> GetFolderByPath(string lookupPath, string workspaceId, string actualPath, int lookupIndex,
            List<AbstractFolder> workspaceAbstractFolders, bool isRowMatched)
        {
            IWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && !string.IsNullOrEmpty(actualPath))
            {
                var lookupPaths = actualPath.Split('\\');
                foreach (AbstractFolder folder in workspace.GetOnlyFolders(false))
                {
                    if (folder.Name.Trim().ToLower() == lookupPaths[0].Trim().ToLower() || folder.getDisplayName().ToLower() == lookupPaths[0].Trim().ToLower())
                    {
                        // With actualPath "Clients", the children of Clients are taken; with
                        // "Clients\East", lookupIndex 2 and a row match, the tree under Clients is
                        // searched for lookupPath instead.
                        if ((lookupPaths.Length == 1 || lookupIndex==1) && isRowMatched || (lookupPaths.Length == 1 && !isRowMatched))
                        {
                            GetMappedChildFolders(folder, workspaceAbstractFolders);
                            break;
                        }
                        else
                        {
                            var childRootFolder = GetChildFolderByPath(folder, lookupPath);
                            if (childRootFolder != null)
                            {
                                GetMappedChildFolders(childRootFolder, workspaceAbstractFolders);
                                break;
                            }
                            else
                                break;
                        }
                    }
                }
            }
            return workspaceAbstractFolders;
        }

        /// <summary>
        /// Appends each direct child that is a folder to the given list, in child order, and
        /// returns that same list; nothing is added when there are no children.
        /// </summary>
        public static List<AbstractFolder> GetMappedChildFolders(AbstractFolder rootFolder, List<AbstractFolder> workspaceAbstractFolders)
        {
            if (rootFolder.ChildrenObjects != null && rootFolder.ChildrenObjects.Count > 0)
            {
                foreach (var folder in rootFolder.ChildrenObjects)
                {
                    if (folder is AbstractFolder)
                    {
                        workspaceAbstractFolders.Add(folder as AbstractFolder);
                    }
                }
            }
            return workspaceAbstractFolders;
        }

        /// <summary>
        /// The search is depth first and in child order, so a folder named lookupPath deep under an
        /// earlier sibling is returned before a later direct child with the same name.
        /// </summary>
        private static AbstractFolder GetChildFolderByPath(AbstractFolder parentFolder, string lookupPath)
        {
            AbstractFolder matchingFolder = null;
            if (parentFolder.ChildrenObjects != null && parentFolder.ChildrenObjects.Count > 0)
            {
                foreach (var folder in parentFolder.ChildrenObjects)
                {
                    if (folder is AbstractFolder)
                    {
                        // Exact, case-sensitive match on Name. Otherwise the search descends into
                        // each child folder in turn.
                        if (folder.Name == lookupPath)
                        {
                            matchingFolder = folder as AbstractFolder;
                            break;
                        }
                        else
                        { //Recursion
                            var childMatch = GetChildFolderByPath(folder as AbstractFolder, lookupPath);
                            if (childMatch != null)
                            {
                                return childMatch;
                            }
                        }
                    }
                }
            }
            return matchingFolder;
        }


        /// <summary>
        /// Clears workspaceAbstractFolders, then adds, for each parent folder, its direct child
        /// matching machingColumnName by name or display name ignoring case; a parent without such
        /// a child adds nothing.
        /// </summary>
        public static List<AbstractFolder> GetChildFolderByPath(List<AbstractFolder> parentFolder, string machingColumnName,
            List<AbstractFolder> workspaceAbstractFolders)
        {
            workspaceAbstractFolders.Clear();
            foreach (var folders in parentFolder)
            {
                var findFolder = GetMappedChildFolder(folders, machingColumnName);
                if (findFolder != null)
                {
                    workspaceAbstractFolders.Add(findFolder);
                }              
            }

            return workspaceAbstractFolders;
        }

        /// <summary>
        /// Resolves childLookupFolders from lookupIndex to the end, one level per call: a missing
        /// segment, or an index already past the end, gives null, and the folder for the last
        /// segment is returned.
        /// </summary>
        private static AbstractFolder GetChildFolderByPath(string[] childLookupFolders, int lookupIndex, AbstractFolder parentFolder)
        {
            if (childLookupFolders != null && parentFolder != null && childLookupFolders.Length > lookupIndex)
            {
                var folder = GetMappedChildFolder(parentFolder, childLookupFolders[lookupIndex]);
                if (folder != null)
                {
                    if (lookupIndex == childLookupFolders.Length - 1)
                    {
                        return folder;
                    }
                    else
                    {
                        return GetChildFolderByPath(childLookupFolders, lookupIndex + 1, folder);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a document child whose name equals childDocumentName plus extension, ignoring
        /// case, and whose CurrentID is null or empty. A name carrying the child's suffix is
        /// compared with that suffix cut out: "Invoice_v2.pdf" with suffix "_v2" is compared as
        /// "Invoice.pdf".
        /// </summary>
        public static AbstractDocument GetMappedChildDocument(AbstractFolder parentFolder, string childDocumentName, string extension)
        {
            string matchextension = childDocumentName + extension;
            if (parentFolder != null && parentFolder.Children != null)
            {
                foreach (var document in parentFolder.Children)
                {
                    AbstractContent childDocument = (AbstractContent)document;

                    if (childDocument is AbstractDocument)
                    {
                        string docName = childDocument.Name;

                        // A suffix at position 0 is not cut, so a name that starts with its suffix
                        // is compared as it stands.
                        if (!string.IsNullOrEmpty(childDocument.suffix) && childDocument.Name.LastIndexOf(childDocument.suffix) > 0)
                        {
                            docName = childDocument.Name.Remove(childDocument.Name.LastIndexOf(childDocument.suffix)) + Path.GetExtension(childDocument.Name);

                        }

                        if (matchextension.ToLower() == docName.ToLower() && string.IsNullOrEmpty(childDocument.CurrentID))
                        {
                            return childDocument as AbstractDocument;
                        }
                    }
                }
            }
            return null;
        }

        #region Folder
        /// <summary>
        /// Returns the first folder from GetOnlyFolders(false) whose display name or Name equals
        /// folderName ignoring case; either name may be null. A null folderName returns null.
        /// </summary>
        public static AbstractFolder GetMappedTopLevelFolder(string folderName, string workspaceId)
        {
            IWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null && folderName != null)
            {
                foreach (AbstractFolder topLevelFolder in workspace.GetOnlyFolders(false))
                {
                    if ((topLevelFolder.getDisplayName() != null && topLevelFolder.getDisplayName().ToLower() == folderName.ToLower())
                        ||
                        (topLevelFolder.Name != null && topLevelFolder.Name.ToLower() == folderName.ToLower())
                    )
                    {
                        return topLevelFolder;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Folder Management

        /// <summary>
        /// Checks each folder from GetOnlyFolders(false), then searches its subtree before moving
        /// to the next, so the first match in that order is returned.
        /// </summary>
        public static AbstractFolder GetFolderById(string workspaceId, string folderId)
        {
            IWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId);

            if (workspace != null)
            {
                foreach (AbstractFolder topLevelFolder in workspace.GetOnlyFolders(false))
                {
                    // Only the stored id is upper-cased, so the URN form needs the id in upper
                    // case. "ABC1" matches "urn:lanvivio:folder.abc1", while "abc1" matches only
                    // an exact CurrentID.
                    if (topLevelFolder.CurrentID == folderId || (topLevelFolder.CurrentID != null && "URN:LANVIVIO:FOLDER." + folderId == topLevelFolder.CurrentID.ToUpper()))
                    {
                        return topLevelFolder;
                    }
                    else
                    { //Recursion
                        AbstractFolder matchingFolder = GetFolderById(topLevelFolder, folderId);
                        if (matchingFolder != null)
                        {
                            return matchingFolder;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Walks folder.Children depth first and skips children that are not folders; a folder with
        /// no CurrentID is not matched, but its subtree is still searched.
        /// </summary>
        public static AbstractFolder GetFolderById(AbstractFolder folder, string folderId)
        {
            foreach (var document in folder.Children)
            {
                AbstractContent childFolder = (AbstractContent)document;
                if (childFolder is AbstractFolder)
                {
                    if (childFolder.CurrentID != null)
                    {
                        if (childFolder.CurrentID == folderId || "URN:LANVIVIO:FOLDER." + folderId == childFolder.CurrentID.ToUpper())
                        {
                            return (AbstractFolder)childFolder;
                        }
                    }

                    AbstractFolder matchingFolder = GetFolderById(childFolder as AbstractFolder, folderId);
                    if (matchingFolder != null)
                    {
                        return matchingFolder;
                    }
                }
            }
            return null;
        }
        #endregion

		#region Workspace Group Helpers

		/// <summary>
		/// Returns the first group whose GroupDetails.GroupName equals groupName ignoring case;
		/// groups without GroupDetails are skipped. The workspace is cast to AbstractWorkspace to
		/// reach GetWorkspaceGroups.
		/// </summary>
		public static WorkspaceUserGroup GetWorkspaceGroup(string groupName, string workspaceId)
		{
			AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
			if (workspace != null)
			{
				var groups = (IWorkspaceUserGroup[])workspace.GetWorkspaceGroups(false);
				if (groups != null)
				{
					foreach (WorkspaceUserGroup groupItem in groups)
					{
						if (groupItem.GroupDetails != null && groupItem.GroupDetails.GroupName.ToLower() == groupName.ToLower())
						{
							return groupItem;
						}
					}
				}
			}

			return null;
		}

        public static WorkspaceUserGroup GetWorkspaceGroupWithId(string groupId, string workspaceId)
        {
            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
            // A null groupId returns null before any group is read.
            if (workspace != null && groupId != null)
            {
                var groups = (IWorkspaceUserGroup[])workspace.GetWorkspaceGroups(false);
                if (groups != null)
                {
                    foreach (WorkspaceUserGroup groupItem in groups)
                    {
                        // Accepts the raw id or one of five URN prefixes. "G7" matches
                        // "urn:lanvivio:group.public.g7". Only the stored id is upper-cased.
                        if (groupItem.CurrentID == groupId ||
                            "URN:LANVIVIO:GROUP.PRIVATE." + groupId == groupItem.CurrentID.ToUpper() ||
                            "URN:LANVIVIO:GROUP.PUBLIC." + groupId == groupItem.CurrentID.ToUpper() ||
                            "URN:LANVIVIO:GROUP.WORKSPACE." + groupId == groupItem.CurrentID.ToUpper() ||
                            "URN:LANVIVIO:GROUP.BUYER." + groupId == groupItem.CurrentID.ToUpper() ||
                            "URN:LANVIVIO:GROUP.COLLABORATION." + groupId == groupItem.CurrentID.ToUpper()
                            )
                        {
                            return groupItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same name rule as GetWorkspaceGroup and only reports whether a group was found.
        /// </summary>
        public static bool IsWorkspaceGroupExist(string groupName, string workspaceId)
		{
			AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
			if (workspace != null)
			{
				var groups = (IWorkspaceUserGroup[])workspace.GetWorkspaceGroups(false);
				if (groups != null)
				{
					foreach (WorkspaceUserGroup groupItem in groups)
					{
						if (groupItem.GroupDetails != null && groupItem.GroupDetails.GroupName.ToLower() == groupName.ToLower())
						{
							return true;
						}
					}
				}
			}

			return false;
		}

        /// <summary>
        /// Resolves targetFolderPath with the string path lookup above and returns null when the
        /// path does not resolve or when no publication matches.
        /// </summary>
        internal static string GetPublicationId(string workspaceId, string targetFolderPath, string publicationTitle)
        {
            var currentFolder = WSBHelper.GetFolderByPath(targetFolderPath, workspaceId);
            if (currentFolder == null)
            {
                return null;
            }
            foreach (var content in currentFolder.ChildrenObjects)
            {
                // Only direct children whose runtime type name is exactly X5Publication are
                // considered, whatever their namespace; the first title match gives the id.
                if (content.GetType().Name.ToString() == "X5Publication")
                {
                    // The title is trimmed and compared with the names ignoring case.
                    if (string.Equals(content.Name, publicationTitle.Trim(), StringComparison.OrdinalIgnoreCase) || string.Equals(content.DisplayName, publicationTitle.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        return content.CurrentID;
                    }
                }
            }
            return null;
        }

        #endregion

    }
}
