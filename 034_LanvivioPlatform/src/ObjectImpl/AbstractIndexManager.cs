/*
 * Assigns and clears dotted outline numbers across a workspace's folder tree, such as "2.0" for a
 * top-level folder and "2.1" or "2.1.1" for content below it. A full renumbering walks the
 * top-level folders and then recurses through ReindexSubContent. When the user cannot view all
 * documents, only newly created content is numbered, continuing after the existing numbers. Each
 * changed index sets a status flag through SetReindexStatusForContent or
 * SetUnindexStatusForContent and marks the object dirty. Subclasses supply SetPadding, which
 * formats a position within its parent, and failures are passed to ILCException.HandleException
 * and returned as false.
 */
namespace Lanvivio.Platform.ObjectImpl
{
	using System;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common;

	/// <summary>
	/// Base class for assigning hierarchical index numbers to workspace content.
	/// </summary>
	[Serializable]
    public abstract class AbstractIndexManager
    {
        /// <summary>
        /// Formats an item's position within parentFolder; the result is appended after the parent
        /// number and a dot, so position "3" under top-level "2.0" becomes "2." followed by
        /// whatever the subclass returns for "3".
        /// </summary>
        public abstract string SetPadding(AbstractFolder parentFolder, string indexValue);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public virtual bool Reindex(AbstractWorkspace workspace)
        {
            // When the user cannot view all documents, numbering is limited to created content and
            // existing numbers are left as they are.
            if (!workspace.CanUserViewAllDocuments())
            {
                return ReindexOnlyNewContent(workspace);
            }
            bool success = true;
            try
            {
                // level counts only indexed, non-deleted top-level folders, so the third such
                // folder gets "3.0" and sort order 300, however many unindexed folders lie
                // between.
                int level = 1;
                foreach (AbstractFolder folderObject in workspace.TopLevelFolders)
                {
                    if (folderObject.Indexer.IsIndexed)
                    {
                        if (!folderObject.hasStatus(ChangeStatus.Deleted))
                        {
                            string indexStr = level + ".0";
                            // A folder that already has the right number gets no status change and
                            // is not marked dirty, but its name is still checked against the
                            // length limit.
                            if (folderObject.Indexer.Index != level + ".0")
                            {
                                folderObject.Indexer.SetIndex(indexStr);
                                folderObject.adjustNameForMaxLimit();
                                SetReindexStatusForContent(folderObject);
                                folderObject.MarkDirty();
                            }
                            else
                            {
                                folderObject.adjustNameForMaxLimit();
                            }
                            folderObject.SetSortOrder(level * 100);
                            // The folder's contents are numbered under its new index; success
                            // reflects the last folder processed.
                            success = ReindexSubContent(folderObject);
                            level++;
                        }
                    }
                    else
                    {
                        // Unindexed folders take no number, but their names and their children's
                        // names are still fitted to the maximum length.
                        folderObject.adjustNameForMaxLimit();
                        folderObject.adjustChildrenNamesForMaxLimit();
                    }
                }
            }
            catch (Exception e)
            {
                success = false;
                ILCException.HandleException(e);
            }
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        public virtual bool Reindex(AbstractFolder folderObject)
        {
            // Renumbers only the folder's contents from its current index; the folder's own number
            // is not changed here.
            return ReindexSubContent((AbstractFolder)folderObject);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public virtual bool ReindexOnlyNewContent(AbstractWorkspace workspace)
        {
            bool success = true;
            try
            {
                // level holds the number of the last top-level folder seen, so created folders
                // continue after it: after an existing "4.0", a created folder gets "5.0" and sort
                // order 500.
                int level = 0;
                // A null workspace or one with no top-level folders counts as failure.
                if (workspace == null || workspace.TopLevelFolders == null || workspace.TopLevelFolders.Count == 0)
                {
                    return false;
                }
                foreach (AbstractFolder folderObject in workspace.TopLevelFolders)
                {
                    if (folderObject.Indexer.IsIndexed)
                    {
                        if (!folderObject.hasStatus(ChangeStatus.Deleted) && folderObject.hasStatus(ChangeStatus.Created))
                        {
                            // New folders get the next number with the ".0" suffix, such as
                            // "4.0", as in a full reindex.
                            folderObject.Indexer.SetIndex((++level) + ".0");
                            folderObject.adjustNameForMaxLimit();
                            SetReindexStatusForContent(folderObject);
                            folderObject.MarkDirty();
                            folderObject.SetSortOrder(level * 100);
                        }
                        else if (!folderObject.hasStatus(ChangeStatus.Deleted) && !folderObject.hasStatus(ChangeStatus.Created))
                        {
                            string folderIndex = folderObject.Indexer.Index;
                            // The part before the first dot becomes the current level, "12.0"
                            // giving 12; an index with no dot leaves level unchanged.
                            if (!string.IsNullOrEmpty(folderIndex) && folderIndex.Trim().Length > 0 && folderIndex.IndexOf('.') > 0)
                            {
                                level = Int32.Parse(folderIndex.Substring(0, folderIndex.IndexOf('.')));
                            }
                        }
                        // Called for every indexed top-level folder whatever its status, so new
                        // content inside existing folders is numbered too.
                        success = ReindexNewSubContent(folderObject);
                    }
                    else
                    {
                        // A created folder that is not indexed only has its own and its children's
                        // names fitted to the length limit.
                        if (folderObject.hasStatus(ChangeStatus.Created))
                        {
                            folderObject.adjustNameForMaxLimit();
                            folderObject.adjustChildrenNamesForMaxLimit();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        public virtual bool Unindex(AbstractFolder folderObject)
        {
            // If the folder is not indexed nothing changes and true is returned; subfolders are
            // unindexed by recursion and documents directly in the loop.
            bool success = true;
            try
            {
                if (folderObject.Indexer.IsIndexed)
                {
                    folderObject.Indexer.RemoveIndex();
                    SetUnindexStatusForContent(folderObject);
                    folderObject.Workspace.checkNameForDupAndAdjustIfNeeded(folderObject);
                    if (folderObject.Children != null && folderObject.Children.Length != 0)
                    {
                        foreach (AbstractContent content in folderObject.Children)
                        {
                            if (content is AbstractFolder)
                            {
                                Unindex(content as AbstractFolder);
                            }
                            else if (content is AbstractDocument)
                            {
                                content.Indexer.RemoveIndex();
                                SetUnindexStatusForContent(content);
                                content.Workspace.checkNameForDupAndAdjustIfNeeded(content);
                            }
                            // Every child is marked dirty, including content that is neither a
                            // folder nor a document.
                            content.MarkDirty();
                        }
                    }
                    folderObject.MarkDirty();
                }
            }
            catch (Exception e)
            {
                success = false;
                ILCException.HandleException(e);
            }
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        public virtual bool AddIndex(AbstractFolder folderObject)
        {
            // Setting the flag first lets the full reindex count this folder among the numbered
            // top-level folders.
            folderObject.Indexer.IsIndexed = true;
            return Reindex(folderObject.Workspace);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="selectedFolders"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public virtual bool AddIndex(IBusinessObject[] selectedFolders, AbstractWorkspace workspace)
        {
            foreach (IBusinessObject selectedFolder in selectedFolders)
            {
                // Computed again for each selected folder from the current top-level indexes: with
                // "1.0" and "3.0" in place, the first selected folder gets "4.0".
                string higestIndexValue = GetNextHigestIndexValue(workspace);
                (selectedFolder as AbstractFolder).Indexer.SetIndex(higestIndexValue);
                SetReindexStatusForContent(selectedFolder as AbstractContent);
                // Its contents are numbered under it again, also where only new content is
                // numbered below.
                Reindex(selectedFolder as AbstractFolder);
            }
            // After sorting, the full reindex numbers top-level folders consecutively again, so a
            // number set above can be replaced, "4.0" becoming "3.0" if the folder now sorts third
            // among indexed ones.
            workspace.sortTopLevelFolders();
            bool success = Reindex(workspace);
            workspace.MarkDirty();
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool RemoveIndex(AbstractContent content)
        {
            // Unlike Unindex, this only clears indexes down the tree; it sets no status flags,
            // marks nothing dirty and checks no names.
            bool success = true;
            try
            {
                content.Indexer.RemoveIndex();
                if (content is AbstractFolder)
                {
                    AbstractFolder folderObject = content as AbstractFolder;
                    if (folderObject.Children != null && folderObject.Children.Length != 0)
                    {
                        foreach (AbstractContent subContent in folderObject.Children)
                        {
                            if (subContent is AbstractFolder)
                            {
                                RemoveIndex(subContent);
                            }
                            else if (subContent is AbstractDocument)
                            {
                                subContent.Indexer.RemoveIndex();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                success = false;
                ILCException.HandleException(e);
            }
            return success;
        }

        private int GetNextIndexNumber(string indexNumber)
        {
            return 0;
        }

        private string GetNextHigestIndexValue(AbstractWorkspace workspace)
        {
            // Takes the part before the last dot of each indexed top-level number, "3.0" giving 3,
            // and returns the highest plus one with ".0"; with no numbered folders the result is
            // "1.0".
            int higest = 0;
            foreach (AbstractFolder subFolder in workspace.TopLevelFolders)
            {
                if (subFolder.Indexer.IsIndexed && !string.IsNullOrEmpty(subFolder.Indexer.Index))
                {
                    int index = subFolder.Indexer.Index.LastIndexOf(".");
                    int tempValue = Convert.ToInt32(subFolder.Indexer.Index.Substring(0, index));
                    if (tempValue > higest)
                    {
                        higest = tempValue;
                    }
                }
            }
            higest++;
            return higest.ToString() + ".0";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="content"></param>
        private void SetReindexStatusForContent(AbstractContent content)
        {
            // Compares the original index with the current one: no original gives Indexed; "1.2"
            // moved to "1.3" gives Reindexed; moved back to "1.2" clears Reindexed and
            // IndexRemoved, as the net change is nil.
            if (string.IsNullOrEmpty(content.Indexer.OriginalIndex))
            {
                content.setStatus(ChangeStatus.Indexed);
            }
            else if (content.Indexer.OriginalIndex != content.Indexer.Index)
            {
                content.setStatus(ChangeStatus.Reindexed);
            }
            else if (content.Indexer.OriginalIndex == content.Indexer.Index)
            {
                content.removeStatus(ChangeStatus.Reindexed);
                content.removeStatus(ChangeStatus.IndexRemoved);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="content"></param>
        private void SetUnindexStatusForContent(AbstractContent content)
        {
            // Content that never had a saved number just loses its Indexed flag; content that had
            // one is flagged IndexRemoved.
            if (string.IsNullOrEmpty(content.Indexer.OriginalIndex))
            {
                content.removeStatus(ChangeStatus.Indexed);
            }
            else
            {
                content.setStatus(ChangeStatus.IndexRemoved);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        private bool ReindexNewSubContent(AbstractFolder folderObject)
        {
            bool success = true;
            try
            {
                string parentIndex = GetParentIndexNumber(folderObject) + ".";
                // level tracks the last existing position among siblings: an existing child "2.07"
                // sets it to 7, so the next created sibling gets position 8, formatted by
                // SetPadding.
                int level = 0;
                if (folderObject.Children != null && folderObject.Children.Length != 0)
                {
                    foreach (AbstractContent content in folderObject.Children)
                    {
                        // New content chosen to be unindexed (a new folder made "Un indexed") takes
                        // no number.
                        if (!content.hasStatus(ChangeStatus.Deleted) && content.hasStatus(ChangeStatus.Created) && content.Indexer.IsIndexed)
                        {
                            string newIndex = parentIndex + SetPadding((folderObject as AbstractFolder), (++level).ToString());
                            content.Indexer.SetIndex(newIndex);
                            if (content is AbstractFolder)
                            {
                                ((AbstractFolder)content).adjustNameForMaxLimit();
                            }
                            else if (content is AbstractDocument)
                            {
                                ((AbstractDocument)content).adjustNameForMaxLimit();
                            }
                            SetReindexStatusForContent(content);
                            content.MarkDirty();
                        }
                        else if (!content.hasStatus(ChangeStatus.Deleted) && !content.hasStatus(ChangeStatus.Created))
                        {
                            string contentIndex = content.Indexer.Index;
                            if (!string.IsNullOrEmpty(contentIndex) && contentIndex.Trim().Length > 0 && contentIndex.LastIndexOf('.') > 0)
                            {
                                level = Int32.Parse(contentIndex.Substring(contentIndex.LastIndexOf('.') + 1));
                            }
                        }
                        // Recursion happens for every subfolder, deleted or not, so created
                        // content at any depth is reached.
                        if (content is AbstractFolder)
                        {
                            success = ReindexNewSubContent(content as AbstractFolder);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                success = false;
                ILCException.HandleException(e);
            }
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        private bool ReindexSubContent(AbstractFolder folderObject)
        {
            bool success = true;
            try
            {
                // A top-level "2.0" gives the prefix "2."; a subfolder "2.1" gives "2.1.".
                string parentIndex = GetParentIndexNumber(folderObject) + ".";
                if (folderObject.Children != null && folderObject.Children.Length != 0)
                {
                    // level starts at 1 and advances only for counted items, so positions stay
                    // consecutive: two siblings around a deleted one become positions 1 and 2.
                    int level = 1;
                    foreach (AbstractContent content in folderObject.Children)
                    {
                        // Deleted items keep their number and do not consume a position; nor does
                        // new content chosen to be unindexed.
                        if (!content.hasStatus(ChangeStatus.Deleted) && (content.Indexer.IsIndexed || !content.hasStatus(ChangeStatus.Created)))
                        {
                            string newIndex = parentIndex + SetPadding(folderObject, level.ToString());
                            // Only items whose number changes get SetIndex, name fitting, status
                            // and dirty marking; subfolders are recursed into either way so
                            // changes further down are still applied.
                            if (content.Indexer.Index != newIndex)
                            {
                                content.Indexer.SetIndex(newIndex);

                                if (content is AbstractFolder)
                                {
                                    ((AbstractFolder)content).adjustNameForMaxLimit();
                                }
                                else if (content is AbstractDocument)
                                {
                                    ((AbstractDocument)content).adjustNameForMaxLimit();
                                }
                                SetReindexStatusForContent(content);
                                content.MarkDirty();
                            }
                            if (content is AbstractFolder)
                            {
                                success = ReindexSubContent(content as AbstractFolder);
                            }
                            level++;                            
                        }
                    }
                }
            }
            catch (Exception e)
            {
                success = false;
                ILCException.HandleException(e);
            }
            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="folderObject"></param>
        /// <returns></returns>
        private string GetParentIndexNumber(AbstractFolder folderObject)
        {
            // Top-level folders lose their ".0" before children are numbered, so "2.0" yields "2";
            // a folder with a parent passes its index unchanged.
            string parentIndex = folderObject.Indexer.Index;
            
            if (folderObject.Parent == null)
            {
                parentIndex = folderObject.Indexer.Index.Replace(".0", "");
            }
            return parentIndex;
        }
    }
}
