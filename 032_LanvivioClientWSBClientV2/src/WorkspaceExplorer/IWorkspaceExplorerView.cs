/*
 * Explorer view whose only member is a two-way BindingList of content items, so bound controls see
 * changes to the list.
 */
using Lanvivio.Client.BaseUI;
using System.ComponentModel;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.WorkspaceExplorer
{
    public interface IWorkspaceExplorerView : IView
    {
        BindingList<UIContentItem> ContentList { get; set; }
    }

}
