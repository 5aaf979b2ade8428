using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBUpdater.UpdateDetails;
using Lanvivio.Client.WSBUpdater.UpdatePermission;
using Lanvivio.Client.WSBUpdater.UpdateToolbar;
using Lanvivio.Client.WSBUpdater.UpdateWorkspace;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBUpdater
{
    /// <summary>
    ///     Interface for the Update Workspace View.
    /// </summary>
    public interface IWSBUpdateQueueView : IView
    {
        /// <summary>
        ///     Gets the presenter.
        /// </summary>
        WSBUpdateQueuePresenter Presenter { get; }

        /// <summary>
        ///     Gets the Toolbar Presenter.
        /// </summary>
        UpdateToolbarPresenter ToolbarPresenter { get; }

        /// <summary>
        ///     Gets teh workspace presenter.
        /// </summary>
        UpdateWorkspacePresenter WorkspacePresenter { get; }

        /// <summary>
        ///     Gets the permission presenter.
        /// </summary>
        UpdatePermissionPresenter PersmissionPresenter { get; }

        /// <summary>
        ///     Gets the details presenter.
        /// </summary>
        UpdateDetailsPresenter DetailsPresenter { get; }
    }
}
