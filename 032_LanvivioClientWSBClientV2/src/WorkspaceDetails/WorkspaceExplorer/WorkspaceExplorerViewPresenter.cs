/*
 * Presenter for the workspace explorer view; it passes the view to the WorkspacePresenter base and
 * keeps its own reference in m_view, adding no behaviour of its own.
 */
using Lanvivio.Client.WSBClientV2.Common;
using System.Windows;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.WSBClientV2.WorkspaceExplorer;


namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceExplorer
{
    public class WorkspaceExplorerViewPresenter : WorkspacePresenter
    {
        #region constructors
        #region Active Variables
        IWorkspaceExplorerView m_view;
        #endregion
        public WorkspaceExplorerViewPresenter(IWorkspaceExplorerView view) : base(view)
        {
            m_view = view;
        }
        #endregion
    }
}
