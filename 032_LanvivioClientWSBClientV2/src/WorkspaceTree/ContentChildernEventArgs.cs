/*
 * Wraps one UIContentItem so it can travel with an event. The item is set at construction and
 * stays replaceable through the setter, so any handler can swap it.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Common;
    using System;

    public class ContentChildernEventArgs : EventArgs
    {
        private UIContentItem uiContentItem;

        public ContentChildernEventArgs(UIContentItem uiContentItem)
        {
            this.uiContentItem = uiContentItem;
        }

        public UIContentItem UiContentItem
        {
            get
            {
                return this.uiContentItem;
            }
            set
            {
                this.uiContentItem = value;
            }
        }
    }
}
