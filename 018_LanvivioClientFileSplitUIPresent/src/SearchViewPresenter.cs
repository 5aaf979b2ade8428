/*
 * Presenter for the search screen, driven by the view's ProcessAction event: Load fills the
 * workspace list and Search runs a distribution search. Loading takes workspaces from the
 * controller singleton cast to ClientManager. It wraps each in an ExchangeUIObject carrying its
 * exchange type and binds it to its workspace in the base class's map. Searching copies the view's
 * filter into a new criteria object, fetches distributions through CurrentUser and passes them to
 * the Fecilitator singleton's RequestSearchDistributions.
 */
namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using System;
    using System.Collections.Generic;
    using Lanvivio.Client.FileSplit.UI.Common;
    using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
    using Lanvivio.Client.FileSplit.UI.Interface;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.FileSplit;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;

    /// <summary>
    /// This class is the presenter for the search view
    /// </summary>
    public class SearchViewPresenter : FileSplitPresenter
    {

        #region Private Data
        private readonly ISearchView mView;
        private ClientManager clientManager;
        #endregion
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchViewPresenter" /> class.
        /// </summary>
        /// <param name="mView">The m view.</param>
        public SearchViewPresenter(ISearchView mView)
            : base(mView)
        {
            // mView must be assigned before Initialize, which subscribes to its ProcessAction
            // event.
            this.mView = mView;
            Initialize();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            this.mView.ProcessAction += this.OnProcessAction;
        }

        /// <summary>
        /// Called when [process action].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnProcessAction(object sender, EventArgs e)
        {
            // Any action other than Search and Load is ignored.
            switch (mView.CurrentAction)
            {
                case SearchAction.Search:
                    OnSearch();
                    break;
                case SearchAction.Load:
                    OnLoad();
                    break;
            }
        }

        /// <summary>
        /// Set up Workspace List at Initital Load
        /// </summary>
        private void SetWorkspaceList()
        {
            IWorkspace[] workspaces = null;
            // Workspaces here come from the controller singleton viewed as ClientManager, not from
            // CurrentUser as in the base class's GetWorkspaces.
            clientManager = AbstractController.m_instance as ClientManager;
            workspaces = clientManager.GetWorkspaces();
            List<ExchangeUIObject> workspacesList = new List<ExchangeUIObject>();
            for (int i = 0; i < workspaces.Length; i++)
            {
                IWorkspace workspace = workspaces[i];
                if (workspace != null)
                {
                    ExchangeUIObject workspaceUIObject = new ExchangeUIObject(workspace.DisplayName, workspace.WorkSpaceID, workspace.ArcEnabled, GetExchangeType(workspace));
                    // Unbinding first drops any earlier UI object bound to this workspace's Id, so
                    // reloading does not leave the old item in the forward map.
                    unbind(workspace);
                    bind(workspaceUIObject, workspace);
                    workspacesList.Add(workspaceUIObject);
                }
            }
            // Null entries are skipped, so the list can be shorter than the array.
            mView.WorkspaceList = workspacesList;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        private void OnLoad()
        {
            SetWorkspaceList();
        }

        /// <summary>
        /// Called when [search].
        /// </summary>
        private void OnSearch()
        {
            // A fresh criteria object is built field by field from the view's filter; the view's
            // WorkspaceID goes into WorkspaceId.
            SearchFilterCriteria searchFilterCriteria = new SearchFilterCriteria();
            searchFilterCriteria.CreationDateFrom = mView.SearchFilterCriteria.CreationDateFrom;
            searchFilterCriteria.CreationDateTo = mView.SearchFilterCriteria.CreationDateTo;
            searchFilterCriteria.DistributionName = mView.SearchFilterCriteria.DistributionName;
            searchFilterCriteria.LastChangeDateFrom = mView.SearchFilterCriteria.LastChangeDateFrom;
            searchFilterCriteria.LastChangeDateTo = mView.SearchFilterCriteria.LastChangeDateTo;
            searchFilterCriteria.ProcessingDateFrom = mView.SearchFilterCriteria.ProcessingDateFrom;
            searchFilterCriteria.ProcessingDateTo = mView.SearchFilterCriteria.ProcessingDateTo;
            searchFilterCriteria.Status = mView.SearchFilterCriteria.Status;
            searchFilterCriteria.WorkspaceId = mView.SearchFilterCriteria.WorkspaceID;

            // The results are not shown here; they are handed to the Fecilitator singleton.
            IDistribution[] distributions = CurrentUser.GetDistributionsList(searchFilterCriteria, false);
            Fecilitator.Instance.RequestSearchDistributions(distributions);
        }
        #endregion Private Methods
    }
}
