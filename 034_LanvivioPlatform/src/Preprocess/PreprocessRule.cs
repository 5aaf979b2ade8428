using System.Collections.Generic;
using System.Linq;

using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{   
    /// <summary>
    /// This abstract class encapsulates a pre-process rule, which will be applied to every item in the structure tree
    /// </summary>
    public abstract class PreprocessRule
    {
        /// <summary>
        /// tree represents a staged content tree
        /// </summary>
        protected StagedRoot tree;
        //platform AbstractWorkspace
        protected AbstractWorkspace workspace;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">platform WorkspaceComponent</param>
        /// <param name="tree">StagedContent, A staged content tree</param>
        public PreprocessRule(AbstractWorkspace workspace, StagedRoot tree)
        {
            // Subclasses check staged items against this workspace.
            this.workspace = workspace;
            this.tree = tree;
        }

        /// <summary>
        /// Apply this rule to a tree.
        /// To be overridden if necessary.
        /// </summary>
        /// <param name="item">FileStructure.StagedContent - A piece of content from structure tree</param>
        protected abstract void process(StagedContent item);

        /// <summary>
        /// Apply this rule to every item in a tree.
        /// </summary>
        public void apply()
        {            
            //Flatten the structure first.
            List<StagedContent> list = tree.flatten();
            // Works on a flattened snapshot, so items added to the tree while rules run are not
            // visited in this pass.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    StagedContent item = list[i];
                    // Items deleted earlier in the same pass, for example by name validation, are
                    // skipped.
                    if (item != null && !item.IsDeleted)
                    {
                        process(item);
                    }
                }
            }
        }
    }
}
