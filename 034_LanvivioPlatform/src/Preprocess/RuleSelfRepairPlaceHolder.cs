using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{

    /// <summary>
    /// This pre-process rule add missing placeholders.
    /// </summary>
    public class RuleSelfRepairPlaceHolder : PreprocessRule
    {
        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="workspace">The platform AbstractWorkspace from workspace component, where to validate content name against</param>
        /// <param name="tree">The <code>StagedContent</code> tree to be prcessed by this rule</param>
        public RuleSelfRepairPlaceHolder(AbstractWorkspace workspace, StagedRoot tree)
            : base(workspace, tree) { }

        /// <summary>
        /// Process an item in the tree.
        /// </summary>
        /// <param name="item">Item to be processed.</param>
        protected override void process(StagedContent item)
        {
            // Every earlier position at the same level must exist; gaps get placeholder folders.
            // Example: item 2.4 checks 2.1 to 2.3.
            List<Index> pres = item.Index.PreSiblings;
            if (pres != null)
            {
                //Check each presibling to see if there's an available item.
                //If not, create a new placeholder for it.
                foreach (Index idx in pres)
                {
                    // Assumes a parent; a root-level item with no parent throws here.
                    if (item.Parent.IsChildIndexAvailable(idx))
                    {
                        StagedFolder newFolder = new StagedFolder(item.Root);
                        newFolder.IsPlaceHolder = true;
                        newFolder.Index = idx;
                        item.Parent.AddChild(newFolder);
                    }
                }
            }
        }
    }
}
