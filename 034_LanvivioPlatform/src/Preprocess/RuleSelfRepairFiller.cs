using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This pre-process rule add missing placeholders.
    /// </summary>
    public class RuleSelfRepairFiller : PreprocessRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">The Platform workspace to validate content name against</param>
        /// <param name="tree">The StagedContent tree to be prcessed by this rule</param>
        public RuleSelfRepairFiller(AbstractWorkspace workspace, StagedRoot tree)
            : base(workspace, tree) { }

        /// <summary>
        /// Process an item in the tree.
        /// </summary>
        /// <param name="item">Item to be processed.</param>
        protected override void process(StagedContent item)
        {
            //Check structure integrity.
            if (item.Index is IllegalIndex)
            {
                // Illegal indexes are reported without attempting repair.
                item.AddToExceptionList("Illegal index");
            }
            else if (item.Parent != null)
            {
                // An item must sit below its parent's index; a sibling or unrelated index is an
                // ordering error.
                if (!item.Index.IsDecendentOf(item.Parent.Index))
                {
                    //If the item is not a new decendant of its parent, mark it as an error.
                    item.AddToExceptionList("Out-of-order index");
                }
                else if (item.Index.IsTopLevel() && !(item is StagedFolder))
                {
                    // Only folders may be top-level.
                    item.AddToExceptionList("No document at root level");
                }
                else
                {
                    //For other types of items, if it's a decendant and doesn't follow the one level parenting relation, adjust its parent
                    adjustParent(item);
                }
            }
        }

        /// <summary>
        /// Adjust the immediate parent for a staged content.
        /// </summary>
        /// <param name="item"></param>
        private void adjustParent(StagedContent item)
        {
            // Repair is needed only when the item is a descendant but more than one level down,
            // for example 2.3.1 directly under 2.
            if (!item.Index.IsChildOf(item.Parent.Index) && item.Index.IsDecendentOf(item.Parent.Index))
            {
                //If item's index is a direct child of its immediate parent, no nothing; otherwise:
                //Assign the parent to a higher for adjustment
                StagedFolder previousParent = item.Parent;
                StagedFolder currentParent = item.Parent;
                //Temporary remove this item from its original parent
                item.Parent.RemoveChild(item);
                StagedContent original = item;
                Index idx = item.Index.ParentIndex;
                // Walks up from the item's parent index to the old parent, creating or reusing one
                // folder per missing level. Example: 2.3.1 under 2 creates or reuses folder 2.3.
                while (!idx.Equals(previousParent.Index))
                {
                    //Is there any child whose index is equals to "idx"(also the decendent of previousParent)?
                    //If not, create a placeholder folder.
                    StagedContent decendent = previousParent.GetDecendentByIndex(idx);
                    if (decendent != null)
                    {
                        // An existing non-placeholder at the gap level means the item is in the
                        // wrong place; it stays detached from its old parent.
                        if (decendent is StagedFolder && decendent.IsPlaceHolder)
                        {
                            currentParent = decendent as StagedFolder;
                        }
                        else
                        {
                            original.AddToExceptionList("Wrong place");
                            return;
                        }
                    }
                    else 
                    {
                        //Create a placeholder
                        currentParent = new StagedFolder(item.Root);
                        // New placeholders get the missing index and become the next level's item
                        // to attach.
                        currentParent.IsPlaceHolder = true;
                        currentParent.Index = idx;
                    }
                    if (item.Parent != currentParent)
                    {
                        // The chain is built bottom up: the item, then each new folder, joins the
                        // folder above it.
                        currentParent.AddChild(item);
                    }
                    //Elevate one level.
                    idx = idx.ParentIndex;
                    item = currentParent;
                }
                // The topmost folder of the chain, or the item itself, is finally reattached to
                // the original parent.
                if (item.Parent != previousParent)
                {
                    previousParent.AddChild(item);
                }
            } 
        }
    }
}
