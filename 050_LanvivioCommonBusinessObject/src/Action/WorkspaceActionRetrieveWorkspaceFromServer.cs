/*
 * Same shape as WorkspaceActionRetrieveWorkspace: an object id plus a FileName string that is
 * stored and returned without validation.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// WorkspaceActionRetrieveWorkspaceFromServer
    /// </summary>
    [Serializable]
    public class WorkspaceActionRetrieveWorkspaceFromServer : AbstractAction
    {
        #region Variables
        /// <summary>
        /// Null until assigned through FileName; the property does no trimming or null checks.
        /// </summary>
        private string fileName;
        #endregion

        #region Properties
        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }
        #endregion
        #region Constructor
        public WorkspaceActionRetrieveWorkspaceFromServer(ObjectId id)
            : base(id)
        { }
        #endregion

    }
}
