/*
 * View contract for the list of distributions. The view raises ProcessAction and the presenter
 * reads CurrentAction and SelectedDistribution. The presenter then refreshes Data, mode flags and
 * workspaces, or calls one of the Launch, Create or Show... methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IDistributionsView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionAction CurrentAction { get; }

        BindingList<DistributionUIObject> Data { get; set; }

        DistributionUIObject SelectedDistribution { get; }

        string NewDistributionName { get; }

        /// <summary>
        /// Read together with NewDistributionName after a rename, so both the old and the new text
        /// are available.
        /// </summary>
        string ValueBeforeRename { get; }

        bool IsDuplicateName { set; }

        string ErrorMessage { set; }

        /// <summary>
        /// Pushed by the presenter, just as INewDistributionView receives the same setting.
        /// </summary>
        int PostingNameMaxLength { set; }

        /// <summary>
        /// FileSplitMode and SharedMode can be read back as well as set.
        /// </summary>
        FileSplitModeType FileSplitMode { get; set; }

        bool SharedMode { get; set; }

        bool ShowIndividualModeMessage { set; }

        ICollection<WorkspaceUIObject> WorkspacesList { set; }

        void SetAvailableActions(ICollection<AvailableActions> availableActions);

        void CreateDistributionWizardView();

        void LaunchNewDistribution();

        void LaunchDocumentAlertStatusReportView();

        void ShowErrorMessage(string errorMessage);

        bool ShowWarningMessage(string errorMessage);

        bool ShowILServiceOfflineWarningMessage(string warningMessage);

        void ShowMessageForRollbackError(string errorMessage);

        bool ShowMessageForRollbackLog(DistributionStatus distributionStatus);

        bool ShowNoItemToRollbackMessage();

        bool ShowWorkspaceFrozenMessage();

        bool ShowWsFrozenMessageForResume();

        bool ShowFreezeExchangeMessage();

        void ShowFreezeSuccessMessage();

        void ShowFreezeErrorMessage(string message);
    }
}
