/*
 * Keeps a bulk job's map of DownloadQueueDirtyObject entries, keyed by folder or workspace Id, in
 * step with the documents queued for download. Adding or removing a document entry walks every
 * ancestor folder of the document, plus each smart folder that lists it. For each of those folders
 * it adjusts the queued count and children list, then recomputes the status from queued versus
 * total documents. Workspace entries are derived separately from the entries of their top-level
 * folders, so their status reflects the folder entries present when UpdateWorkspacesInDirtyList
 * runs.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    public class DownloadQueueDirtyObjectHelper
    {
        internal static void UpdateWorkspacesInDirtyList(BulkOperationJob bulkOperationJob)
        {
            Dictionary<ObjectId, DownloadQueueDirtyObject> dirtyObjectList = bulkOperationJob.DirtyObjectList;
            // Called once per job entry, so a workspace shared by several entries is re-evaluated
            // each time; its entry is created on the first visit and reused after that.
            foreach (BulkJobEntry jobEntry in bulkOperationJob.GetBulkJobEntriesList())
            {
                UpdateWorkspaceInDirtyList(jobEntry.Workspace, dirtyObjectList);
            }
        }

        /// <summary>
        /// Function to iterate to the current folder as well as to parent folders.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="dirtyObjectList"></param>
        internal static void AddFoldersToDirtyList(Lanvivio.Platform.ObjectImpl.BulkJobDocumentEntry documentEntry, Dictionary<ObjectId, DownloadQueueDirtyObject> dirtyObjectList)
        {
            // Smart folders that contain the document are appended to its ancestor chain, so both
            // kinds of folder get the same bookkeeping.
            List<IFolder> smartFolderList = DownloadQueueDirtyObjectHelper.GetSmartFolderList(documentEntry.Document);
            List<IFolder> folderList = DownloadQueueDirtyObjectHelper.GetFolderList(documentEntry.Document);

            if (smartFolderList.Count > 0)
            {
                foreach (IFolder folder in smartFolderList)
                {
                    folderList.Add(folder);
                }
            }

            foreach (IFolder folder in folderList)
            {
                int totalDocumentCount = 0;
                // The recursive count is used only when a new entry is created; an existing entry
                // keeps the total it was given then.
                GetTotalDocumentCount(folder, ref totalDocumentCount);
                if (!dirtyObjectList.ContainsKey(folder.Id))
                {
                    // Example: a folder holding 3 documents gets total 3 and queued 1, so its
                    // status becomes PartiallyAdded; queuing the other two makes it FullyAdded.
                    DownloadQueueDirtyObject dirtyObject = new DownloadQueueDirtyObject();
                    dirtyObject.BusinessObject = folder;
                    dirtyObject.ChildrenTotalCount = totalDocumentCount;
                    dirtyObject.ChildrenQueueCount++;
                    dirtyObject.ChildrenList.Add(documentEntry.Document.Id, documentEntry.Document);
                    SetDirtyObjectStatus(dirtyObject);
                    dirtyObjectList.Add(folder.Id, dirtyObject);
                }
                else
                {
                    DownloadQueueDirtyObject dirtyObject = dirtyObjectList[folder.Id];
                    if (dirtyObject != null)
                    {
                        // A document already in ChildrenList is not counted again, so adding the
                        // same entry twice leaves the count unchanged; the status is recomputed
                        // either way.
                        if (!dirtyObject.ChildrenList.ContainsKey(documentEntry.Document.Id))
                        {
                            dirtyObject.ChildrenQueueCount++;
                            dirtyObject.ChildrenList.Add(documentEntry.Document.Id, documentEntry.Document);
                        }
                        SetDirtyObjectStatus(dirtyObject);
                    }
                }
            }
        }

        /// <summary>
        /// Function to iterate and delete from the current folder as well as to parent folders.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="dirtyObjectList"></param>
        internal static void DeleteFoldersFromDirtyList(Lanvivio.Platform.ObjectImpl.BulkJobDocumentEntry documentEntry, Dictionary<ObjectId, DownloadQueueDirtyObject> dirtyObjectList)
        {
            List<IFolder> smartFolderList = DownloadQueueDirtyObjectHelper.GetSmartFolderList(documentEntry.Document);
            List<IFolder> folderList = DownloadQueueDirtyObjectHelper.GetFolderList(documentEntry.Document);

            if (smartFolderList.Count > 0)
            {
                foreach (IFolder folder in smartFolderList)
                {
                    folderList.Add(folder);
                }
            }

            foreach (IFolder folder in folderList)
            {
                // Folders without an entry are ignored, and only recorded documents are removed,
                // so one document cannot lower the count twice.
                if (dirtyObjectList.ContainsKey(folder.Id))
                {
                    DownloadQueueDirtyObject dirtyObject = dirtyObjectList[folder.Id];
                    if (dirtyObject != null)
                    {
                        if (dirtyObject.ChildrenList.ContainsKey(documentEntry.Document.Id))
                        {
                            dirtyObject.ChildrenList.Remove(documentEntry.Document.Id);
                            dirtyObject.ChildrenQueueCount--;
                        }
                        SetDirtyObjectStatus(dirtyObject);
                    }
                }
            }
        }

        /// <summary>
        /// A workspace entry is created even when the workspace is not loaded; in that case its
        /// status is not computed, and a new entry keeps its default value.
        /// </summary>
        private static void UpdateWorkspaceInDirtyList(IWorkspace workspace, Dictionary<ObjectId, DownloadQueueDirtyObject> dirtyObjectList)
        {
            bool isNewObject = false;
            DownloadQueueDirtyObject dirtyObject;
            if (!dirtyObjectList.ContainsKey(workspace.Id))
            {
                dirtyObject = new DownloadQueueDirtyObject();
                dirtyObject.BusinessObject = workspace;
                isNewObject = true;
            }
            else
            {
                dirtyObject = dirtyObjectList[workspace.Id];
            }

            if (((AbstractWorkspace)workspace).isLoaded())
            {
                IFolder[] topLevelFolders = workspace.getTopLevelFoldersForDownload();
                if (dirtyObject != null && topLevelFolders != null && topLevelFolders.Length > 0)
                {
                    int totalFolders = topLevelFolders.Length;
                    int nonBlankFolders = 0;
                    int blankFolders = 0;
                    int inProgressFolders = 0;
                    // Each top-level folder is classified. An entry whose queued count equals its
                    // total counts as non-blank, and a partially queued entry counts as in
                    // progress. A folder with no entry counts as both blank and non-blank, but
                    // only if it holds no documents at any depth.
                    foreach (IFolder topLevelFolder in topLevelFolders)
                    {
                        if (dirtyObjectList.ContainsKey(topLevelFolder.Id))
                        {
                            DownloadQueueDirtyObject dirtyObjectTopLevelFolder = dirtyObjectList[topLevelFolder.Id];
                            if (dirtyObjectTopLevelFolder.ChildrenTotalCount == dirtyObjectTopLevelFolder.ChildrenQueueCount)
                            {
                                nonBlankFolders++;
                            }
                            else if (dirtyObjectTopLevelFolder.ChildrenQueueCount > 0)
                            {
                                inProgressFolders++;
                            }

                        }
                        else
                        {
                            int totalDocumentCount = 0;
                            GetTotalDocumentCount(topLevelFolder, ref totalDocumentCount);
                            if (totalDocumentCount == 0)
                            {
                                blankFolders++;
                                nonBlankFolders++;//Blank signifies nonblank
                            }
                        }
                    }
                    // Example: take three folders, one fully queued, one empty without an entry,
                    // one untouched. They give nonBlank 2 and blank 1; that is not all 3, but 2 >
                    // 1, so the status is PartiallyAdded. With only the empty folder and two
                    // untouched ones, nonBlank 1 equals blank 1 and nothing is in progress, so the
                    // status is NotAdded.
                    if (nonBlankFolders == totalFolders)
                    {
                        dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.FullyAdded; //Queued
                    }
                    else if (nonBlankFolders > blankFolders || inProgressFolders > 0)//Some Folders in Queue
                    {
                        dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.PartiallyAdded;
                    }
                    else //nothing in the queue
                    {
                        dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.NotAdded;
                    }
                }
            }
            // The entry is inserted only after classification, so a new workspace entry is added
            // once, with its status already set.
            if (isNewObject)
            {
                dirtyObjectList.Add(workspace.Id, dirtyObject);
            }
        }

        /// <summary>
        /// Equality is tested first, so an entry with 0 total and 0 queued is FullyAdded; a queued
        /// count above the total matches no branch and keeps the previous status.
        /// </summary>
        private static void SetDirtyObjectStatus(DownloadQueueDirtyObject dirtyObject)
        {
            if (dirtyObject.ChildrenQueueCount == dirtyObject.ChildrenTotalCount)
            {
                dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.FullyAdded; //Queued
            }
            else if (dirtyObject.ChildrenQueueCount > 0 && dirtyObject.ChildrenQueueCount < dirtyObject.ChildrenTotalCount)
            {
                dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.PartiallyAdded;//Partially Queued
            }
            else if (dirtyObject.ChildrenQueueCount == 0)
            {
                dirtyObject.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.NotAdded;
            }
        }

        private static List<IFolder> GetSmartFolderList(IDocument documentObject)
        {
            string completeId = string.Empty;
            // The document is matched by the last dot-separated part of an id: its own CurrentID
            // on Arc-enabled workspaces, and its parent folder's CurrentID otherwise. Example:
            // a.b.42 gives 42, and an id without a dot is used whole because LastIndexOf returns
            // -1.
            if (((AbstractDocument)documentObject).Workspace.ArcEnabled)
            {
                completeId = ((AbstractDocument)documentObject).CurrentID;
                if (!string.IsNullOrEmpty(completeId))
                {
                    completeId = completeId.Substring(completeId.LastIndexOf(".") + 1);
                }
            }
            else
            {
                completeId = ((AbstractContent)(((AbstractDocument)documentObject).Parent)).CurrentID;
                if (!string.IsNullOrEmpty(completeId))
                {
                    completeId = completeId.Substring(completeId.LastIndexOf(".") + 1);
                }
            }
            List<IFolder> returnSmartFolderList = new List<IFolder>();
            foreach (AbstractFolder smartFolder in ((AbstractDocument)documentObject).Workspace.SmartFolderList)
            {
                List<string> idList = smartFolder.GetSmartFolderDocumentIds();
               
                if (idList != null && idList.Count > 0)
                {
                    foreach (string id in idList.ToArray())
                    {
                        // The match is on the exact string; break stops after the first hit, so
                        // each smart folder is added at most once.
                        if (id == completeId)
                        {
                            returnSmartFolderList.Add(smartFolder);
                            break;
                        }
                    }
                }
            }
            return returnSmartFolderList;
        }

        /// <summary>
        /// Returns the ancestors nearest first, ending with the folder whose Parent is null.
        /// </summary>
        private static List<IFolder> GetFolderList(IDocument documentObject)
        {
            List<IFolder> returnFolderList = new List<IFolder>();
            IFolder parent = documentObject.Parent;
            while (parent != null)
            {
                returnFolderList.Add(parent);
                parent = parent.Parent;
            }
            return returnFolderList;
        }

        /// <summary>
        /// Adds to retVal instead of returning a count, so callers start it at 0. Documents are
        /// counted, subfolders are descended into, and other children are skipped.
        /// </summary>
        private static void GetTotalDocumentCount(IFolder folderOject, ref int retVal)
        {
            if (folderOject.Children != null && folderOject.Children.Length > 0)
            {
                foreach (IContent content in folderOject.Children)
                {
                    if (content is IDocument)
                    {
                        retVal++;
                    }
                    else if (content is IFolder)
                    {
                        GetTotalDocumentCount((IFolder)content, ref retVal);
                    }
                }
            }
        }

    }
}
