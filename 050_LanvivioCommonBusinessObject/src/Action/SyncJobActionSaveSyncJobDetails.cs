/*
 * Bundles the settings of one sync job into a single serializable action: the job's id, upload
 * permissions, the chosen workspace group, PDF conversion switches, and alert settings with
 * optional per-group alert bodies. Every property reads and writes its field directly with no
 * checks. Collections are therefore shared by reference, and later changes the caller makes to
 * them show through the action.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// [Serializable] means every field below, including the Permissions list, the dictionary keys
    /// and the CustomAlertBody values, must be of a serializable type for the action to serialize.
    /// </summary>
    [Serializable]
    public class SyncJobActionSaveSyncJobDetails : AbstractAction
    {
        #region Variables
        /// <summary>
        /// Zero until set, since long fields start at 0.
        /// </summary>
        private long syncJobId;
        private List<Permissions> uploadPermissions;
        /// <summary>
        /// A struct, so before it is set both Key and Value are null; the pair itself is never
        /// null.
        /// </summary>
        private KeyValuePair<string, string> selectedSyncJobWorkspaceGroup;
        private bool syncJobSendAlert;
        private bool convertOfficeDocsToPDF;
        private bool convertImagesToPDF;
        private string customAlertSubject;
        private string customAlertNote;
        /// <summary>
        /// Keyed by IBusinessObject, so lookups rely on that type's equality, and a null key would
        /// make Dictionary throw ArgumentNullException.
        /// </summary>
        private Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts;
        private bool forceImmediateAlert;
        private bool isDefaultAlertSubject;
        private bool isDefaultAlertMessage;
        #endregion

        #region Properties

        public long SyncJobId
        {
            get { return syncJobId; }
            set { syncJobId = value; }
        }

        public List<Permissions> UploadPermissions
        {
            get { return uploadPermissions; }
            set { uploadPermissions = value; }
        }

        public KeyValuePair<string, string> SelectedSyncJobWorkspaceGroup
        {
            get { return selectedSyncJobWorkspaceGroup; }
            set { selectedSyncJobWorkspaceGroup = value; }
        }

        public bool SyncJobSendAlert
        {
            get { return syncJobSendAlert; }
            set { syncJobSendAlert = value; }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get { return convertOfficeDocsToPDF; }
            set { convertOfficeDocsToPDF = value; }
        }

        public bool ConvertImagesToPDF
        {
            get { return convertImagesToPDF; }
            set { convertImagesToPDF = value; }
        }

        public string CustomAlertSubject
        {
            get { return customAlertSubject; }
            set { customAlertSubject = value; }
        }

        public string CustomAlertNote
        {
            get { return customAlertNote; }
            set { customAlertNote = value; }
        }

        public Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts
        {
            get { return wsGroupAlerts; }
            set { wsGroupAlerts = value; }
        }

        public bool ForceImmediateAlert
        {
            get { return forceImmediateAlert; }
            set { forceImmediateAlert = value; }
        }

        public bool IsDefaultAlertSubject
        {
            get { return isDefaultAlertSubject; }
            set { isDefaultAlertSubject = value; }
        }

        public bool IsDefaultAlertMessage
        {
            get { return isDefaultAlertMessage; }
            set { isDefaultAlertMessage = value; }
        }

        #endregion

        #region Constructor

        public SyncJobActionSaveSyncJobDetails(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
