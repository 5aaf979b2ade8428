/*
 * Describes a queued sync job for one workspace and deal group. It carries workspace flags,
 * progress, upload settings and the ISyncCommand entries from getCommandProxyList. Queue control
 * goes through addToQueue, ChangeSyncJobOrder, cancel, remove and RemoveFromQueue.
 * SaveSyncJobDetails stores permissions, the chosen group and the conversion settings, and returns
 * an ISyncJob.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.DMS;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ISyncJob : IBusinessObject
    {
        #region Properties

        DateTime StartDateTime { get; }
        DateTime EndDateTime { get; }

        int Progress { get; }
        Lanvivio.Common.Utilities.ClientType ClientType { get; }
        string PostingName { get; }
        string WorkspaceID { get; }
        long DealGroupID { get; }
        bool IsPDFConversionAvailable { get; }
        string WorkspaceName { get; }
        bool ArcEnabled { get; }
        bool IsSecuredWorkspace { get; }
        bool IsHTMLViewEnabledWorkspace { get; }
        bool IsHTMLViewEnabledSecuredWorkspace { get; }
        bool IsWorkspaceFreezed { get; }
        bool IsDRMEnabled { get; }
        List<Permissions> Permissions { get; }
        KeyValuePair<string, string> SelectedWorkspaceGroup { get; }
        bool ConvertOfficeDocsToPDF { get; }
        bool ConvertImagesToPDF { get; }
        /// <summary>
        /// SendAlertEnabled is an int, unlike the bool flags around it, so it can hold more than
        /// two values.
        /// </summary>
        int SendAlertEnabled { get; }
        bool HasAnyDocumentCommand { get; }

        #endregion Properties

        #region Methods

        ISyncCommand[] getCommandProxyList();

        /// <summary>
        /// UpdateSize is a long, matching the long UploadFileSize on each ISyncCommand.
        /// </summary>
        long UpdateSize { get; }

        void addToQueue();

        /// <summary>
        /// Reports success as a bool rather than the WSBResponse that cancel and remove return.
        /// </summary>
        bool ChangeSyncJobOrder(int newPosition);

        WSBResponse cancel();

        WSBResponse remove();

        WSBResponse RemoveFromQueue();

        string getGeneratedSyncReportLogFilePath();

        /// <summary>
        /// Returns groups as a string dictionary; SaveSyncJobDetails takes a single such entry as a
        /// KeyValuePair.
        /// </summary>
        Dictionary<string, string> getWorkspacePermissionedGroups();

        DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage();

        /// <summary>
        /// Save the syncjob details like permission, documentconversion settigs, Notify and choosen workspaceusergroup.
        /// </summary>
        /// <param name="uploadPermissions">Permssions like See,Create,Control,CreateFolder,UpdateFolderCF and OverridePermission</param>
        /// <param name="selectedSyncJobWorkspaceGroup">Workspace User Group</param>
        /// <param name="convertOfficeDocsToPDF">Convert Office Docs settings</param>
        /// <param name="convertImagesToPDF">Convert Images settings</param>
        /// <returns>ISyncJob</returns>
        ISyncJob SaveSyncJobDetails(
                                    List<Permissions> uploadPermissions,
                                    KeyValuePair<string, string> selectedSyncJobWorkspaceGroup,
                                    bool convertOfficeDocsToPDF, bool convertImagesToPDF);

        WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd);

        WorkspaceUserDetails[] GetSynchronizedUserDetails();
        /// <summary>
        /// SetIsSentAnalyticsData and GetIsSentAnalyticsData form a flag pair, and the setter also
        /// returns a bool.
        /// </summary>
        bool SetIsSentAnalyticsData(bool isSentAnalyticsData);
        bool GetIsSentAnalyticsData();

        #endregion Methods
    }
}
