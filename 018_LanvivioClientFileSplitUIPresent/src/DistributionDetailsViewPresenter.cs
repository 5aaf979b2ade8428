/*
 * Fills a distribution details view with one row per item of the selected distribution. The
 * constructor wires the view's ProcessAction event and the shared Fecilitator's
 * DistributionSelected event. Both paths reach LoadPostingItems, which checks the distribution's
 * load job, turns each item into a bound MappingColumn and hands the rows, the name and the
 * publication-column flag to the view. A FLUP-enabled distribution hides the posting items and
 * loads nothing. RemoveHandlers detaches the Fecilitator subscription.
 */
using System;
using System.ComponentModel;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    public class DistributionDetailsViewPresenter : FileSplitPresenter
    {
        #region [ Variables ]
        /// <summary>
        /// The view passed to the constructor and also handed to the base class; every result of
        /// this presenter is written to its properties.
        /// </summary>
        private IDistributionDetailsView mView;
        #endregion [ Variables ]

        #region [ Public Members ]

        public DistributionDetailsViewPresenter(IDistributionDetailsView mView)
            : base(mView)
        {
            this.mView = mView;
            Initialize();
        }

        #endregion [ Public Members ]

        #region [ Private Members ]

        private void Initialize()
        {
            // Posting items start visible; only a FLUP-enabled selection hides them again.
            mView.HidePostingItems = false;
            mView.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);
            // Subscribes to the shared Fecilitator, so this presenter keeps receiving selections
            // until RemoveHandlers detaches it.
            Fecilitator.Instance.DistributionSelected += new EventHandler<DistributionSelectedEventArgs>(OnDistributionSelected);
        }

        /// <summary>
        /// Detaches the Fecilitator event, for when the view is disposed.
        /// </summary>
        public void RemoveHandlers()
        {
            Fecilitator.Instance.DistributionSelected -= new EventHandler<DistributionSelectedEventArgs>(OnDistributionSelected);
        }

        private void OnDistributionSelected(object sender, DistributionSelectedEventArgs e)
        {
            // A null selection clears the grid and the name without unbinding or loading.
            if (e.SelectedDistribution == null)
            {
                mView.Data = new BindingList<MappingColumn>();
                mView.DistributionName = string.Empty;
            }
            else
            {
                // Earlier bindings are released before any new rows are built, and also when FLUP
                // then hides the rows.
                UnbindAll();
                var selectedDistribution = e.SelectedDistribution;                
                mView.DistributionName = selectedDistribution != null ? selectedDistribution.DisplayName : string.Empty;

                if (selectedDistribution != null)
                {
                    // FLUP counts as enabled if either the distribution or its settings say so;
                    // the rows are then hidden and not reloaded, so the grid keeps whatever Data
                    // it had.
                    if (selectedDistribution.IsFlupEnabled || selectedDistribution.GetDistributionSettings().IsFLUPEnabled)
                    {
                        mView.HidePostingItems = true;
                    }
                    else
                    {
                        mView.HidePostingItems = false;
                        LoadPostingItems(selectedDistribution);
                    }
                }
            }
        }

        private void LoadPostingItems(IDistribution ds)
        {
            BindingList<MappingColumn> generatedData = new BindingList<MappingColumn>();
            // The load job comes from the Fecilitator's current distribution, not from ds; a null
            // job skips the check and loading goes on.
            IJob job = Fecilitator.Instance.CurrentDistribution.LoadDistributionJob();
            if (job != null)
            {
                WSBResponse response = job.JobResult;
                // On failure the method returns before mView.Data is set, so the view keeps its
                // previous rows.
                if (response.MainResponse == Response.Failure)
                {
                    GetErrorMessage(response.ErrorCode);
                    return;

                }

            }
            
            var ds1 = ds.RetrieveDistributionItems();

            if (ds1 != null)
            {
                for (int targetRowIndex = 0; targetRowIndex < ds1.Length; targetRowIndex++)
                {
                    var targetRow = ds1[targetRowIndex];
                    // Null entries are skipped, so the grid can hold fewer rows than the item
                    // array.
                    if (targetRow != null)
                    {
                        // SendAlert is the only field turned into display text here, through
                        // ILResources.GetEnumString; the rest pass through unchanged.
                        MappingColumn itemAdded = new MappingColumn(targetRow.MappingColumnName, targetRow.Status, targetRow.ErrorMessage, targetRow.TargetFolderPath, targetRow.FileName, targetRow.PublicationTitle, targetRow.GroupName, targetRow.FileSize, targetRow.PreventSaving, targetRow.PreventPrinting,  ILResources.GetEnumString(targetRow.SendAlert), targetRow.WorkspaceName, targetRow.WorkspaceId, targetRow.ExchangeHost);
                        bind(itemAdded, targetRow);
                        generatedData.Add(itemAdded);
                    }
                }

            }

            mView.Data = generatedData;
            mView.DistributionName = ds != null ? ds.DisplayName : string.Empty;
            // The publication name is shown only for a workspace that is found and not ArcEnabled;
            // a null ds or an empty workspace id gives false.
            mView.ShowPublicationName = ds != null ? Is5XWorkspace(ds.WorkspaceId) : false;
        }

        private bool Is5XWorkspace(string workspaceId)
        {
            if (string.IsNullOrEmpty(workspaceId))
            {
                return false;
            }

            // An id missing from the GetWorkspaces list yields null and so false.
            IWorkspace workspace = GetWorkspaceById(workspaceId, GetWorkspaces());
            return workspace != null && !workspace.ArcEnabled;
        }

        private void OnProcessAction(object sender, EventArgs e)
        {
            UI.Common.DataClasses.DistributionAction action = mView.CurrentAction;
            // Only LoadDistributionItems is handled: it shows the posting items and reloads from
            // the Fecilitator's current distribution without the FLUP check made on selection.
            if (action == UI.Common.DataClasses.DistributionAction.LoadDistributionItems)
            {
                mView.HidePostingItems = false;
                LoadPostingItems(Fecilitator.Instance.CurrentDistribution);
            }
        }

        #endregion [ Private Members ]
    }
}
