/*
 * Declares the view OpenWorkspacePresenter uses to check a workspace before it opens, answering
 * with a DialogResult and exposing a ParentWindow.
 */
namespace Lanvivio.Client.WSBClientV2.OpenWorkspace
{
    using System.Windows.Forms;
    using BaseUI;
    using ClientCommon;
    using Lanvivio.Common.BusinessObject.Interface;

    public interface IOpenWorkspaceView : IView
    {
        OpenWorkspacePresenter Presenter { get; }

        Control ParentWindow { get; }

        DialogResult CheckOpenWorkspace(IWorkspace workspace);
    }
}
