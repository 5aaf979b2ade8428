using System.ComponentModel;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Derives from CancelEventArgs, so a handler shown the selected items can set Cancel to stop
    /// the action.
    /// </summary>
    public class SelectedItemsCancelEventArgs : CancelEventArgs
    {
        private IBusinessObject[] selectedItems;

        public SelectedItemsCancelEventArgs(IBusinessObject[] selectedItems)
        {
            this.selectedItems = selectedItems;
        }

        public IBusinessObject[] SelectedItems
        {
            get { return (selectedItems); }
        }
    }
}
