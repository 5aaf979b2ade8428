using System;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This pre-process rule try to resolve the index conflict.
    /// </summary>
    public class RuleIndexValidation : PreprocessRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">The Platform workspace to validate content name against</param>
        /// <param name="tree">The StagedContent tree to be prcessed by this rule</param>
        public RuleIndexValidation(AbstractWorkspace workspace, StagedRoot tree)
            : base(workspace, tree)
        {
        }

        /// <summary>
        /// Process an item in the tree.
        /// </summary>
        /// <param name="item">Item to be processed.</param>
        protected override void process(StagedContent item)
        {
            //Handle the item based on the index status of the item after index searching.
            switch (item.GetIndexStatus(this.workspace))
            {
                // An illegal index is accepted only when the parent's index is available;
                // otherwise the item goes to the duplicate list.
                case IndexStatus.INDEX_ILLEGAL: handleIllegal(item);
                    break;
                case IndexStatus.INDEX_TAKEN: handleTaken(item);
                    break;
                case IndexStatus.INDEX_AVAIL: handleAvailable(item);
                    break;
                // GetIndexStatus must return one of the three handled statuses.
                default: throw new Exception("Invalid index search result");
            }
        }

        private void handleIllegal(StagedContent item)
        {
            // Use the parent's index as the index.
            StagedFolder parent = item.Parent;
            // Asking the parent triggers its own index status lookup against the workspace.
            if (parent != null && parent.GetIndexStatus(this.workspace)
                == IndexStatus.INDEX_AVAIL)
            {
                item.ProcessStatus.indexStatus = IndexStatus.INDEX_AVAIL;
            }
            else
            {
                //It's an error if the parent's index is unavailable.
                item.AddToDuplicateList("Illegal index reported by workspace");
            }
        }

        /// <summary>
        /// Despite the name, this is called for INDEX_AVAIL: the item is moved out of its parent to
        /// the root and flagged out of band.
        /// </summary>
        private void handleAvailable(StagedContent item)
        {
            // Find another spot for this item.
            item.Parent.RemoveChild(item);
            // Removal must come first so the item never has two parents.
            item.Root.AddChild(item);
            item.ProcessStatus.outOfBand = true;
        }

        private void handleTaken(StagedContent item)
        {
            // check out the target item
            AbstractContent target = item.ProcessStatus.targetPeer;
            // A placeholder document at the target index may be overwritten by a document but not
            // by a folder.
            if (target is AbstractDocument && target.DisplayType == "Placeholder")
            {
                //Target item is a placeholder.
                //If the current item is not a placeholder and it's a "folder", issue an error.
                //otherwise, don't do anything - let the "Finalize Placehold rule" to finalize it.
                if (!item.IsPlaceHolder && item is StagedFolder)
                {
                    item.AddToExceptionList("Folder cannot override placeholder");
                }
            }
            else
            {
                if (!item.IsPlaceHolder)
                {
                    // Placeholders that meet an existing item are left alone; real items are
                    // reported as duplicates.
                    item.AddToDuplicateList("Index taken in workspace");
                }
            }
        }
    }
}
