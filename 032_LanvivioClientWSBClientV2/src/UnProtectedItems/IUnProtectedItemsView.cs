/*
 * View that is given a flat content list and is shown through a call that returns a bool.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;

namespace Lanvivio.Client.WSBClientV2.UnProtectedItems
{
    public interface IUnProtectedItemsView : IView
    {
        bool ShowUnProtectedItemsView();
        UIContentList FlatContentUIList { set; }
    }
}
