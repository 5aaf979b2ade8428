using System;

using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// An upload sync job made up of commands.
    /// </summary>
    public interface ISyncJob : IBusinessObject
    {
        System.DateTime StartDateTime
        {
            get;
        }

        System.DateTime EndDateTime
        {
            get;
        }

        /// <summary>
        /// Progress of the job.
        /// </summary>
        int Progress
        {
            get;
        }

        ClientType ClientType
        {
            get;
        }

        string PostingName
        {
            get;
        }

        string WorkspaceID
        {
            get;
        }

        /// <summary>
        /// Id of the deal group this job belongs to.
        /// </summary>
        long DealGroupID
        {
            get;
        }

        bool IsPDFConversionAvailable
        {
            get;

        }

        String WorkspaceName
        {
            get;
        }

        bool ArcEnabled
        {
            get;
        }

        bool IsSecuredWorkspace
        {
            get;
        }

        bool IsHTMLViewEnabledWorkspace
        {
            get;
        }

        bool IsHTMLViewEnabledSecuredWorkspace
        {
            get;
        }

        /// <summary>
        /// When true, the workspace is frozen.
        /// </summary>
        bool IsWorkspaceFreezed
        {
            get;
        }

        bool IsDRMEnabled
        {
            get;
        }

        /// <summary>
        /// Upload permissions and the group chosen for the job. SaveSyncJobDetails sets them.
        /// </summary>
        List<Permissions> Permissions { get; }
        KeyValuePair<string, string> SelectedWorkspaceGroup { get; }

        bool ConvertOfficeDocsToPDF { get; }
        bool ConvertImagesToPDF { get; }

        /// <summary>
        /// An int value rather than a bool.
        /// </summary>
        int SendAlertEnabled { get; }

        /// <summary>
        /// True when at least one command acts on a document.
        /// </summary>
        bool HasAnyDocumentCommand { get; }

        /// <summary>
        /// Returns the SyncCommandProxy list for this SyncJob
        /// </summary>
        /// <returns>ICommands</returns>
        ISyncCommand[] getCommandProxyList();

        /// <summary>
        /// Gets the update size.
        /// </summary>
        /// <value>The size of the update.</value>
        long UpdateSize
        {
            get;
        }

        /// <summary>
        /// Puts the job into the upload queue.
        /// </summary>
        void addToQueue();

        /// <summary>
        /// Changes the order of the sync job in upload queue to the given position
        /// </summary>
        /// <param name="newPosition">position where the sync job to be moved in upload queue</param>
        /// <returns>true on success, false if its failed to change the current order</returns>
        bool ChangeSyncJobOrder(int newPosition);

        /// <summary>
        /// Cancel a queued job or halt job in progress
        /// </summary>
        WSBResponse cancel();

        /// <summary>
        /// remove completed sync jobs from Q
        /// SJobProxy obj becomes invalid
        /// </summary>
        WSBResponse remove();

        /// <summary>
        /// Takes the job out of the upload queue.
        /// </summary>
        WSBResponse RemoveFromQueue();

        /// <summary>
        /// Path of the sync report log that was produced.
        /// </summary>
        String getGeneratedSyncReportLogFilePath();

        /// <summary>
        /// Maps the ids of permissioned groups to their names.
        /// </summary>
        Dictionary<string, string> getWorkspacePermissionedGroups();

        DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage();

        /// <summary>
        /// Saves the upload settings and returns a sync job.
        /// </summary>
        ISyncJob SaveSyncJobDetails(List<Permissions> uploadPermissions, KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF, bool convertImagesToPDF);
        /// <summary>
        /// allowReadd decides whether users who removed themselves can be added again.
        /// </summary>
        WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd);

        /// <summary>
        /// Details of the users synchronized by this job.
        /// </summary>
        WorkspaceUserDetails[] GetSynchronizedUserDetails();

        /// <summary>
        /// Flag that records whether analytics data was sent.
        /// </summary>
        bool SetIsSentAnalyticsData(bool isSentAnalyticsData);

        bool GetIsSentAnalyticsData();

        /// <summary>
        /// Numeric id of the sync job.
        /// </summary>
        long GetSyncJobId();
    }
}
