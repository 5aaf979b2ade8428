/*
 * Options dialog that lists custom-field items and keeps a column width that can be read and
 * written. ProcessAction carries no data, so the handler reads CurrentAction to tell select-all
 * from unselect-all.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions
{
    public interface IListViewOptions : IView
    {
        bool ShowListViewOptions();
        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);
        void ShowErrorMessage(string message);
        int ColumnWidth
        {
            get;
            set;
        }

        void RefreshData();
     
        event EventHandler<EventArgs> ProcessAction;
        ListViewOptionsAction CurrentAction { get; }
    }

    public enum ListViewOptionsAction { SelectAll, UnSelectAll };

}
