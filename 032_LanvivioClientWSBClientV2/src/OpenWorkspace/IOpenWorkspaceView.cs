/*
 * Declares the open workspace view, which exposes its presenter and parent window and returns a
 * DialogResult when checking a workspace.
 */
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.OpenWorkspace
{
    public interface IOpenWorkspaceView : IView
    {
        OpenWorkspacePresenter Presenter { get;  }
        Control ParentWindow { get; }
        DialogResult CheckOpenWorkspace(IWorkspace workspace);
    }
}
