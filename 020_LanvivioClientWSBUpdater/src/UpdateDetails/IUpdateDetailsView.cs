using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBUpdater.UpdatePermission;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBUpdater.UpdateDetails
{
    /// <summary>
    ///     Interface for the Update Details Panel.
    /// </summary>
    public interface IUpdateDetailsView : IView
    {
        /// <summary>
        ///     Sets the summary status.
        /// </summary>
        void SetSummaryStatus(SyncJobStatus status);

        /// <summary>
        ///     Sets the staged summary info.
        /// </summary>
        void SetStagedSummaryInfo(StagedSumStats stats);

        /// <summary>
        ///     Sets the updating summary information.
        /// </summary>
        void SetUpdatingSummaryInfo(ISyncCommand curCmd, int completedCmds, int totalCmds);

        /// <summary>
        ///     Sets the completed summary information.
        /// </summary>
        void SetCompletedSummaryInfo(CompleteSumStats stats, ISyncJob job);

        /// <summary>
        ///     Updates the command list binding.
        /// </summary>
        void UpdateCommandList(ISyncCommand[] commands);

        /// <summary>
        ///     Clears the summary and details controls.
        /// </summary>
        void ClearSummary();

        /// <summary>
        ///     Gets the persmission presenter.
        /// </summary>
        UpdatePermissionPresenter PersmissionPresenter { get; }

        /// <summary>
        ///     Enables the options tab.
        /// </summary>
        void EnableOptionsTab(bool showConversionOptions, int sendAlertEnabled, bool EnableCustomAlertControls);
    }
}
