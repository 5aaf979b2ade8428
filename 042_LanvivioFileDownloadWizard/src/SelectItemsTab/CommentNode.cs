/*
 * Pairs a tree node with a parent tree node, both settable after construction; the class holds no
 * other state or logic.
 */
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.SelectItemsTab
{
    class CommentNode
    {
        private TreeNode m_node;
        private TreeNode m_parent;

        /// <summary>
        /// Neither argument is checked, so either may be null.
        /// </summary>
        public CommentNode(TreeNode node, TreeNode parent)
        {
            m_node = node;
            m_parent = parent;
        }

        public TreeNode Node
        {
            get { return m_node; }
            set { m_node = value; }
        }

        public TreeNode ParentNode
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

    }
}
