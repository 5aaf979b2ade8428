/*
 * Presents a sync job through a wrapper around another ISyncJob implementation. Each property read
 * and each operation is passed to the wrapped job, and its result is returned unchanged; the
 * operations include queueing, cancelling, removing, reordering, saving job settings and analytics
 * flags. The wrapped job is given to the base class at construction and read back through getCore
 * on every call. The surrogate therefore keeps no state and adds no checks, and commands from
 * getCommandProxyList are handed back as the core gives them.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Client.Surrogate
{
	/// <summary>
	/// Public and without a Serializable attribute. It adds nothing beyond forwarding, so all
	/// behaviour, including failures and exceptions, comes from the wrapped job.
	/// </summary>
	public class SyncJobSurrogate : AbstractSurrogate, ISyncJob
	{

		/// <summary>
		/// Supplies no core, so members only work once the base class holds an ISyncJob.
		/// </summary>
		public SyncJobSurrogate()
		{
		}
		
		/// <summary>
		/// Stores the wrapped job through the base constructor; getCore reads it back on each call.
		/// </summary>
		public SyncJobSurrogate(ISyncJob core) :  base(core)
		{					
		}
		
		/// <summary>
		/// The as cast yields null for a null core or one that is not an ISyncJob. The callers
		/// below use the result without a check, so such a core fails with a NullReferenceException
		/// at the first member call.
		/// </summary>
		private ISyncJob getCore()
		{			
			return core as ISyncJob;
		}
		
        #region ISyncJob Members

        public DateTime StartDateTime
        {
            get
            {
                return getCore().StartDateTime;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return getCore().EndDateTime;
            }
        }

        public int Progress
        {
            get
            {
                return getCore().Progress;
            }
        }

        public String WorkspaceID
        {
            get
            {
                return getCore().WorkspaceID;
            }
        }

        public long DealGroupID
        {
            get
            {
                return getCore().DealGroupID;
            }
        }

        public String WorkspaceName
        {
            get
            {
                return getCore().WorkspaceName;
            }
        }

        public bool ArcEnabled
        {
            get
            {
                return getCore().ArcEnabled;
            }
        }

        public bool IsSecuredWorkspace
        {
            get
            {
                return getCore().IsSecuredWorkspace;
            }
        }

        public bool IsHTMLViewEnabledWorkspace
        {
            get
            {
                return getCore().IsHTMLViewEnabledWorkspace;
            }
        }

        public bool IsHTMLViewEnabledSecuredWorkspace
        {
            get
            {
                return getCore().IsHTMLViewEnabledSecuredWorkspace;
            }
        }

        public bool IsWorkspaceFreezed
        {
            get
            {
                return getCore().IsWorkspaceFreezed;
            }
        }

        public bool IsDRMEnabled
        {
            get
            {
                return getCore().IsDRMEnabled;
            }
        }

        public List<Permissions> Permissions
        {
            get
            {
                return getCore().Permissions;
            }
        }

        public KeyValuePair<String, String> SelectedWorkspaceGroup
        {
            get
            {
                return getCore().SelectedWorkspaceGroup;
            }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get
            {
                return getCore().ConvertOfficeDocsToPDF;
            }
        }

        public bool ConvertImagesToPDF
        {
            get
            {
                return getCore().ConvertImagesToPDF;
            }
        }

        /// <summary>
        /// The array comes from the core unchanged; its commands are not wrapped in
        /// SyncCommandSurrogate here.
        /// </summary>
        public ISyncCommand[] getCommandProxyList()
        {
            return getCore().getCommandProxyList();            
        }

        public long UpdateSize
        {
            get { return getCore().UpdateSize; }
        }

        /// <summary>
        /// Returns nothing, so the outcome of queueing shows only through the core's own state or
        /// exceptions. By contrast, cancel and remove hand back a WSBResponse.
        /// </summary>
        public void addToQueue()
        {
            getCore().addToQueue();
        }

        public WSBResponse cancel()
        {
            return getCore().cancel();
        }

        public WSBResponse remove()
        {
            return getCore().remove();
        }

        public String getGeneratedSyncReportLogFilePath()
        {
            return getCore().getGeneratedSyncReportLogFilePath();
        }

        public Dictionary<string, string> getWorkspacePermissionedGroups()
        {
            return getCore().getWorkspacePermissionedGroups();
        }

        public DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage()
        {
            return getCore().GetDocumentAlertSubjectMessage();
        }

        /// <summary>
        /// All four arguments go to the core unchanged. The ISyncJob it returns is passed back as
        /// is, so callers get the core's result rather than this surrogate.
        /// </summary>
        public ISyncJob SaveSyncJobDetails(List<Permissions> uploadPermissions, KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            return getCore().SaveSyncJobDetails(uploadPermissions, selectedSyncJobWorkspaceGroup, convertOfficeDocsToPDF, convertImagesToPDF);
        }

        public WSBResponse RemoveFromQueue()
        {
            return getCore().RemoveFromQueue();
        }

        /// <summary>
        /// newPosition is passed on with no range check; any validation and the meaning of the bool
        /// result belong to the core.
        /// </summary>
        public bool ChangeSyncJobOrder(int newPosition)
        {
            return getCore().ChangeSyncJobOrder(newPosition);
        }

        public Lanvivio.Common.Utilities.ClientType ClientType
        {
            get { return getCore().ClientType; }
        }

        public string PostingName
        {
            get { return getCore().PostingName; }
        }

        #endregion

        #region ISyncJob Members


        public bool HasAnyDocumentCommand
        {
            get { return getCore().HasAnyDocumentCommand; }
        }

        #endregion

        #region ISyncJob Members


        /// <summary>
        /// allowReadd goes straight to the core, and the WSBResponse is its result unchanged.
        /// </summary>
        public WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd)
        {
            return getCore().SetAdditionForSelfRemovedUsers(allowReadd);
        }

        public WorkspaceUserDetails[] GetSynchronizedUserDetails()
        {
            return getCore().GetSynchronizedUserDetails();
        }

        public bool IsPDFConversionAvailable
        {
            get { return getCore().IsPDFConversionAvailable; }
        }

        public int SendAlertEnabled
        {
            get { return getCore().SendAlertEnabled; }
        }

        #endregion

        #region ISyncJob Members


        /// <summary>
        /// Neither this method nor GetIsSentAnalyticsData stores anything in the surrogate; both go
        /// to the core on each call.
        /// </summary>
        public bool SetIsSentAnalyticsData(bool isSentAnalyticsData)
        {
            return getCore().SetIsSentAnalyticsData(isSentAnalyticsData);
        }

        public bool GetIsSentAnalyticsData()
        {
            return getCore().GetIsSentAnalyticsData();
        }
        /// <summary>
        /// The id is read from the core on every call and never cached here.
        /// </summary>
        public long GetSyncJobId()
        {
            return getCore().GetSyncJobId();
        }
        #endregion
    }
}
