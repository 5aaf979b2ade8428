/*
 * Describes one drag-and-drop in the workspace tree: the dragged node items, the node they land
 * on, the drop request, and whether a workspace is being moved. It holds plain settable values
 * with no checks.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Common;
    using System;
    using System.Collections.Generic;

    public class TreeDragDropEventArgs : EventArgs
    {
        private bool isWorkspaceMove;
        private DropRequest dropRequest;
        private UITreeNodeItem targetNodeItem;
        /// <summary>
        /// Starts as an empty list, so handlers can add source items without a null check. The
        /// setter accepts any collection, including null.
        /// </summary>
        private ICollection<UITreeNodeItem> sourceNodeItem = new List<UITreeNodeItem>();

        public bool IsWorkspaceMove
        {
            get
            {
                return this.isWorkspaceMove;
            }
            set
            {
                this.isWorkspaceMove = value;
            }
        }

        public DropRequest DropRequest
        {
            get
            {
                return this.dropRequest;
            }
            set
            {
                this.dropRequest = value;
            }
        }

        public UITreeNodeItem TargetNodeItem
        {
            get
            {
                return this.targetNodeItem;
            }
            set
            {
                this.targetNodeItem = value;
            }
        }

        public ICollection<UITreeNodeItem> SourceNodeItem
        {
            get
            {
                return this.sourceNodeItem;
            }
            set
            {
                this.sourceNodeItem = value;
            }
        }
    }
}
