/*
 * Groups tree nodes with one download-queue status value. The list starts empty, or holds the
 * single node passed to the constructor along with its status. The Nodes setter can replace the
 * whole list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.FileDownloadWizard.SelectItemsTab
{
    public class ItemState
    {
        private List<TreeNode> m_nodes;
        private DownloadQueueDirtyObjectStatus m_status;

        public ItemState()
        {
            m_nodes = new List<TreeNode>();
        }

        public ItemState(TreeNode node, DownloadQueueDirtyObjectStatus status)
            : this()
        {
            // The node is added even if it is null, so FirstNode can then return null from a
            // one-item list.
            m_nodes.Add(node);
            m_status = status;
        }

        public TreeNode FirstNode
        {
            get
            {
                // The null test is needed because the Nodes setter accepts null. Returns null
                // instead of throwing when the list is null or empty.
                if (m_nodes != null && m_nodes.Count > 0)
                {
                    return m_nodes[0];
                }

                return null;
            }
        }

        public List<TreeNode> Nodes
        {
            get { return m_nodes; }
            set { m_nodes = value; }
        }

        public DownloadQueueDirtyObjectStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
    }
}
