/*
 * Pairs a tree node item with a business object for an expansion event. Both are plain settable
 * fields that start null and are not checked against each other.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Lanvivio.Common.BusinessObject.Interface;
    using System;

    public class TreeExpandedEventArgs : EventArgs
    {
        private IBusinessObject selecetdBO;
        private UITreeNodeItem uiTreeNodeItem;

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

        public IBusinessObject SelecetdBO
        {
            get
            {
                return this.selecetdBO;
            }
            set
            {
                this.selecetdBO = value;
            }
        }
    }
}
