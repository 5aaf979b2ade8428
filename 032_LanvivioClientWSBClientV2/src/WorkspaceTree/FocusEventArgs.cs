namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Event data for a change of focus or a double-click: the focused tree node, or the selected
    /// rows of a list.
    /// </summary>
    public class FocusEventArgs : EventArgs
    {
        private UITreeNodeItem uiTreeNodeItem;
        private IList<UIContentItem> data;

        public FocusEventArgs()
        {
        }

        /// <param name="source">The view that raises the event</param>
        /// <param name="data">The selected rows</param>
        public FocusEventArgs(object source, IList<UIContentItem> data)
        {
            this.data = data;
        }

        public UITreeNodeItem UiTreeNodeItem
        {
            get
            {
                return this.uiTreeNodeItem;
            }
            set
            {
                this.uiTreeNodeItem = value;
            }
        }

        public IList<UIContentItem> Data
        {
            get
            {
                return this.data;
            }
        }
    }
}
