using System;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This pre-process rule resolves name conflicts.
    /// </summary>
    public class RuleNameValidation : PreprocessRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">The Platform workspace to validate content name against</param>
        /// <param name="tree">The StagedContent tree to be prcessed by this rule</param>
        public RuleNameValidation(AbstractWorkspace workspace, StagedRoot tree) : base(workspace, tree)
        {
        }

        /// <summary>
        /// Call an utility method to validate the name for this item.
        /// If the utility method returns a message, it is saved in <code>item.NamePrefix</code>;
        /// otherwise an item that is not a placeholder is deleted.
        /// </summary>
        /// <param name="item">item to be validated for name conflicts</param>
        private void validateName(StagedContent item)
        {
            //Validate the name of this item against other items in the same folder and the naming rule of the folders.
            String errorMsg = StagedRoot.validateContentName(item.CreateEmptyPeer(workspace), item.NamePrefix);
            // A non-null message means the name breaks a rule; it replaces NamePrefix.
            if (errorMsg != null)
            {
                item.NamePrefix = errorMsg;
            }
            else if (!item.IsPlaceHolder)
            {
                // A valid name for a non-placeholder item deletes the item, so it is skipped by
                // later rules in the pass.
                item.Delete();
            }
        }

        /// <summary>
        /// Process an item in the tree.
        /// </summary>
        /// <param name="item">Item to be processed.</param>
        protected override void process(StagedContent item)
        {
            ProcessStatus status = item.ProcessStatus;
            // Only items with an available index get a name suffix; taken must be a placeholder
            // case and any other status is an error.
            if (status.indexStatus == IndexStatus.INDEX_AVAIL)
            {
                validateName(item);
                if (!item.IsDeleted)
                {
                    //Check if any items (existing item or another item in "item" list) have the same name under this folder.
                    int lastSuffix = 0;
                    // Start with conflicts among existing children of the target parent in the
                    // workspace.
                    AbstractFolder tempParenet = status.targetParent;
                    if (tempParenet != null)
                    {
                        lastSuffix = tempParenet.CheckChildNameConflict(item.NamePrefix);
                    }
                    if (item.Parent != null)
                    {
                        int lastSuffixFromInternalPeerChildren = 0;
                        // The later checks override the workspace-based suffix only when they find
                        // a positive one.
                        if (item.Index.IsTopLevel())
                        {
                            lastSuffixFromInternalPeerChildren = checkTopLevelFoldersInStagedRoot(item);
                        }
                        else if (item.ProcessStatus.targetPeer != null)
                        {
                            if (item.ProcessStatus.targetPeer is AbstractFolder)
                            {
                                // With a target peer the conflict check runs on that peer's
                                // parent; the cast assumes that parent is a folder.
                                tempParenet = (AbstractFolder)((AbstractFolder)item.ProcessStatus.targetPeer).Parent;
                            }
                            else if (item.ProcessStatus.targetPeer is AbstractDocument)
                            {
                                tempParenet = (AbstractFolder)((AbstractDocument)item.ProcessStatus.targetPeer).Parent;
                            }
                            // If the peer is neither a folder nor a document, tempParenet keeps
                            // the target parent and may be null here.
                            lastSuffixFromInternalPeerChildren = tempParenet.CheckChildNameConflict(item.NamePrefix);
                        }
                        else if (item.ProcessStatus.targetParent != null)
                        {
                            lastSuffixFromInternalPeerChildren = item.ProcessStatus.targetParent.CheckChildNameConflict(item.NamePrefix);
                        }
                        else
                        {
                            lastSuffixFromInternalPeerChildren = CheckChildNameConflictByParentIndex(item);
                        }
                        if (lastSuffixFromInternalPeerChildren > 0)
                        {
                            lastSuffix = lastSuffixFromInternalPeerChildren;
                        }
                    }
                    // The suffix is one above the highest clash found, for example existing
                    // suffixes up to 2 give 3; with no clash it is 1.
                    item.NameSuffix = lastSuffix + 1;                 
                }
            }
            else if (status.indexStatus == IndexStatus.INDEX_TAKEN)
            {
                //If the target index is taken, the target item should be a "placeholder". This rule does nothing in this case.
                if (!(item.IsPlaceHolder)
                        && item.ProcessStatus.targetPeer.DisplayType != "Placeholder")
                {
                    // Reaching this with a non-placeholder peer means index validation left a
                    // conflict.
                    throw new Exception("Index taken for non-placeholder item");
                }
            }
            else
            {
                // Illegal status must have been changed to available by index validation before
                // this rule runs.
                throw new Exception("At this step, all index issues should have been resolved");
            }
        }

        /// <summary>
        /// Highest suffix among staged root children with the same name under the same parent
        /// index, compared through the string form.
        /// </summary>
        private int CheckChildNameConflictByParentIndex(StagedContent stagedContent)
        {
            int lastSuffix = 0;
            if (stagedContent.NamePrefix != null)
            {
                foreach (StagedContent content in tree.Children)
                {
                    // Reference comparison so the item never counts its own suffix.
                    if (!object.ReferenceEquals(stagedContent,content) &&
                        stagedContent.NamePrefix.Equals(content.NamePrefix) &&
                        content.Index.ParentIndex.ToString() == stagedContent.Index.ParentIndex.ToString() &&
                        content.NameSuffix > lastSuffix)
                    {
                        lastSuffix = content.NameSuffix;
                    }
                }
            }
            return lastSuffix;
        }

        /// <summary>
        /// Highest suffix among staged root children with the same name that are also top-level.
        /// </summary>
        private int checkTopLevelFoldersInStagedRoot(StagedContent stagedContent)
        {
            int lastSuffix = 0;
            if (stagedContent.NamePrefix != null)
            {
                foreach (StagedContent content in tree.Children)
                {
                    if (!object.ReferenceEquals(stagedContent,content) &&
                        stagedContent.NamePrefix.Equals(content.NamePrefix) &&
                        content.Index.IsTopLevel() &&
                        content.NameSuffix > lastSuffix)
                    {
                        lastSuffix = content.NameSuffix;
                    }
                }
            }
            return lastSuffix;
        }
    }
}
