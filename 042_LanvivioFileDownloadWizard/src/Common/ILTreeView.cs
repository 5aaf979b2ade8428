/*
 * A TreeView with its own multi-selection. Native selection is always cancelled, and the chosen
 * nodes are kept in m_SelNodes and shown by setting each node's back and fore colours.
 * OnNodeMouseClick reads the mouse button and the Ctrl and Shift state to clear, toggle or extend
 * the selection, then raises SelectedNodesChanged. m_curSelNode anchors Shift ranges, which
 * ShiftSelect orders and walks with the index helpers. Disabling the control removes the highlight
 * without forgetting the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Lanvivio.FileDownloadWizard.Common
{
    public class ILTreeView:TreeView
    {
        /// <summary>
        /// Selected nodes in the order they were added; SelectedNodes hands out this same list, not
        /// a copy.
        /// </summary>
        List<TreeNode>          m_SelNodes      = new List<TreeNode>();
        /// <summary>
        /// Shift anchor: the last node in m_SelNodes after a toggle. ClearNodes does not reset it,
        /// so a plain Shift-click, which clears first, still extends from the previous anchor.
        /// </summary>
        TreeNode                m_curSelNode;
        private System.ComponentModel.IContainer components;
        public event EventHandler<EventArgs> SelectedNodesChanged;

        public ILTreeView()
        { InitializeComponent(); }

        public List<TreeNode> SelectedNodes { get { return m_SelNodes; } }
        public TreeNode SelNode { get { return m_curSelNode; } }

        #region Overrides
        /// <summary>
        /// A right-click on a node already in the selection keeps the whole selection; a
        /// right-click elsewhere selects that node alone. A left-click without Ctrl starts a fresh
        /// selection; with Shift and an anchor it selects a range, otherwise it toggles the node,
        /// so Ctrl-click adds or removes a single node. SelectedNodesChanged fires after every
        /// click, even when nothing changed.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)     // make sure the right click is on a node in the list - if it isn't, deselect everything and select only this node
            {
                if (!m_SelNodes.Contains(e.Node))
                {
                    ClearNodes();
                    ToggleNode(e.Node);
                }
            }
            else
            {
                if ((ModifierKeys & Keys.Control) == 0)
                    ClearNodes();
                if (((ModifierKeys & Keys.Shift) != 0) && (m_curSelNode != null))
                    ShiftSelect(e.Node);
                else
                    ToggleNode(e.Node);
            }
            base.OnNodeMouseClick(e);
            if (SelectedNodesChanged != null)
                SelectedNodesChanged(this, new EventArgs());
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Cancelling every native selection keeps SelectedNode from moving, so the highlight
            // colours are the only sign of selection.
            e.Cancel = true;
            base.OnBeforeSelect(e);
        }
        #endregion

        #region Private Methods                
        private void ClearNodes()
        {
            foreach (TreeNode node in m_SelNodes)
            {
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
            }
            m_SelNodes.Clear();
        }

        /// <summary>
        /// Adds the node if it is absent or removes it if present, re-points the anchor at the
        /// newest remaining entry (null when the list is empty) and sets or clears the highlight to
        /// match.
        /// </summary>
        private void ToggleNode(TreeNode node)
        {
            if (node == null) return;

            bool NodeExisted = m_SelNodes.Contains(node);
            if (!NodeExisted) m_SelNodes.Add(node);
            else m_SelNodes.Remove(node);

            // reset the currently selected node
            m_curSelNode = (m_SelNodes.Count > 0) ? m_SelNodes[m_SelNodes.Count - 1] : null;
            
            node.BackColor = NodeExisted ? Color.Empty :
                                           SystemColors.Highlight;

            node.ForeColor = NodeExisted ? Color.Empty :
                                           SystemColors.HighlightText;
        }

        /// <summary>
        /// Extends the selection from the anchor to selNode in tree order, then swaps the ends if
        /// needed so that selFromNode is the earlier one. Example: roots A (children A1, A2) and B,
        /// anchor A2, Shift-click on B. Root 1 is not before root 0, so the walk runs from A2 to B
        /// and selects A2 with its subtree, then B. The anchor does not move.
        /// </summary>
        private void ShiftSelect(TreeNode selNode)
        {
            if (selNode == null) return;

            TreeNode selFromNode = m_curSelNode;
            TreeNode selToNode = selNode;
            int selFromRootLevel = RootLevelIndex(selFromNode);
            int selToRootLevel = RootLevelIndex(selToNode);
                        
            bool startFromNode = selToRootLevel < selFromRootLevel;
            if (!startFromNode && (selToRootLevel == selFromRootLevel))
            {
                // if the root levels are equal, we want to make a comparison of each node until we find a level where they differ
                int fromIndex = 0;
                int toIndex = 0;
                int level = 1;
                // Starts at level 1 because the root indices already match. The loop stops when
                // the indices differ or when selNode has no ancestor at that level (-1). Since -1
                // is below any real index, a shallower clicked node on the same path is placed
                // first.
                do
                {
                    fromIndex = IndexAtLevel(level, selFromNode);
                    toIndex = IndexAtLevel(level, selToNode);
                    level++;
                }
                while (fromIndex == toIndex && toIndex != -1);
                startFromNode = toIndex< fromIndex;
            }
            // IsChildOfNode takes the ancestor first, so this asks whether the anchor lies under
            // the clicked node.
            if( !startFromNode )
                startFromNode = IsChildOfNode(selToNode, selFromNode);
            if (startFromNode)
            {
                selFromNode = selNode;
                selToNode = m_curSelNode;
                selFromRootLevel = RootLevelIndex(selFromNode);
                selToRootLevel = RootLevelIndex(selToNode);
            }
            
            // select all the nodes and their children between the two
            TreeNode curNode = selFromNode;
            while (curNode != null)
            {
                // The end node, or any ancestor of it, is selected alone and the walk descends to
                // its first child. Any other node is selected with its whole subtree. The walk
                // then climbs to the nearest node that has a next sibling and moves on to that
                // sibling, ending once it runs past the last root.
                if (IsChildOfNode(curNode, selToNode) ||
                    curNode == selToNode)
                {
                    // just select this node and look for a child/sibling node
                    SelectNodeOnly(curNode);

                    if (curNode == selToNode)
                        break;
                    curNode = curNode.Nodes[0];       // select toggle the child (no check on existence - it should be there)
                }
                else                                    // select all the children of this node as well and move off of this root level node to the next
                {
                    SelectAllChildNodes(curNode);
                    
                    while (curNode.NextNode == null)
                    {
                        // go back up to the parent until we can find a parent with another sibling OR aren't node
                        curNode = curNode.Parent;
                        if (curNode == null) 
                            break;
                    }
                    curNode = curNode.NextNode;         // select the next sibling
                }
            }
        }

        /// <summary>
        /// Returns the Index of node's ancestor at the given depth, or of node itself when the
        /// depth equals its own; returns -1 for null or for a depth below the node. Example: a
        /// level-3 node asked for level 1 climbs twice and returns its grandparent's Index.
        /// </summary>
        private int IndexAtLevel(int level, TreeNode node)
        {
            if (node == null) return -1;
            if (level > node.Level) return -1;
            while (node.Level > level)
                node = node.Parent;
            return node.Index;
        }

        /// <summary>
        /// Climbs to the level-0 ancestor and returns its position among the roots; node must not
        /// be null.
        /// </summary>
        private int RootLevelIndex(TreeNode node)
        {
            TreeNode rootNode = node;
            while (rootNode.Level > 0)
                rootNode = rootNode.Parent;
            return rootNode.Index;
        }
        
        private void SelectAllChildNodes(TreeNode node)
        {
            SelectNodeOnly(node);
            foreach (TreeNode child in node.Nodes)
                SelectAllChildNodes(child);
        }

        /// <summary>
        /// Adds the node unless it is already in the list.
        /// </summary>
        private void SelectNodeOnly(TreeNode node)
        {
            if (!m_SelNodes.Contains(node)) m_SelNodes.Add(node);
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        /// <summary>
        /// True when child lies anywhere below parent, found by depth-first recursion; false for a
        /// null argument or when both arguments are the same node.
        /// </summary>
        private bool IsChildOfNode(TreeNode parent, TreeNode child)
        {
            if (parent == null || child == null)
                return false;
            return SearchChildren(parent, child);
        }

        private bool SearchChildren(TreeNode curNode, TreeNode child)
        {
            foreach (TreeNode node in curNode.Nodes)
            {
                if (node == child)
                    return true;
                if (node.Nodes != null && node.Nodes.Count > 0)
                    if (SearchChildren(node, child))
                        return true;
            }
            return false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Selected nodes lose their colours while the control is disabled but stay in m_SelNodes,
        /// so enabling it again restores the same highlight.
        /// </summary>
        private void ILTreeView_EnabledChanged(object sender, EventArgs e)
        {
            foreach (TreeNode node in m_SelNodes)
            {
                node.BackColor = this.Enabled ? SystemColors.Highlight : Color.Empty;
                node.ForeColor = this.Enabled ? SystemColors.HighlightText : Color.Empty;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ILTreeView
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EnabledChanged += new System.EventHandler(this.ILTreeView_EnabledChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
