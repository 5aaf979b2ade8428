namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Tree node item of the tree views: it keeps the tree list node that shows it, and its parent
    /// item.
    /// </summary>
    public class BoundUITreeNodeItem : UITreeNodeItem
    {
        private UITreeNodeItem parent;
        private TreeListNode treeNode;

        public override UITreeNodeItem Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        public TreeListNode TreeNode
        {
            get
            {
                return this.treeNode;
            }
            set
            {
                this.treeNode = value;
            }
        }
    }
}
