using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This pre-process rule decide the name for the place holder folders.
    /// </summary>
    public class RuleFinalizePlaceHolder : PreprocessRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">The Platform workspace to validate content name against</param>
        /// <param name="tree">The StagedContent tree to be process by this rule</param>
        public RuleFinalizePlaceHolder(AbstractWorkspace workspace, StagedRoot tree) : base(workspace, tree) { }

        /// <summary>
        /// Process an item in the tree.
        /// </summary>
        /// <param name="item">Item to be processed.</param>
        protected override void process(StagedContent item)
        {
            // Runs after the other rules have set up placeholder folders; only placeholder folders
            // get a name here.
            if (item.IsPlaceHolder && item is StagedFolder)
            {
                bool hasDecendant = false;
                StagedFolder folder = item as StagedFolder;
                // Scans only the direct children of the tree root, looking for any item indexed
                // below this folder.
                foreach (StagedContent content in tree.Children)
                {
                    if (content.Index.IsDecendentOf(folder.Index))
                    {
                        hasDecendant = true;
                        break;
                    }
                }
                // A placeholder that is top-level or has anything beneath it becomes a visible
                // folder; an empty leaf stays a mere placeholder.
                if (folder.Index.IsTopLevel() || (folder.Children != null && folder.Children.Count > 0) || hasDecendant)
                {
                    folder.NamePrefix = "Untitled Folder";
                }
                else
                {
                    folder.NamePrefix = "PlaceHolder";
                }
            }
        }
    }
}
