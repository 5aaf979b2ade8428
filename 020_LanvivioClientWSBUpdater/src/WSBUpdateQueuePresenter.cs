/*
 * Connects the child presenters of the queue view: a workspace selection reaches the toolbar and
 * details presenters, and a job the toolbar adds to the queue reaches the details presenter.
 */
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBUpdater
{
    public class WSBUpdateQueuePresenter : BasePresenter
    {
        private readonly IWSBUpdateQueueView m_view;

        public WSBUpdateQueuePresenter(IWSBUpdateQueueView view) : base(view)
        {
            m_view = view;
            // The view's child presenters must already exist here, which is why the view calls
            // InitializeComponent before building this presenter.
            m_view.WorkspacePresenter.WorkspaceJobSelected += m_view.ToolbarPresenter.OnWorkspaceSelected;
            m_view.WorkspacePresenter.WorkspaceJobSelected += m_view.DetailsPresenter.OnWorkspaceSelected;
            m_view.ToolbarPresenter.SyncJobAddedToQueue += m_view.DetailsPresenter.OnWorkspaceSelected;
        }

        public void ShowQueueSyncForm(Control parent)
        {
        }
    }
}
