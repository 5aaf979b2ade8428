/*
 * Carries a started flag and an operation type string in a serializable action whose id goes to
 * the base action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSetSyncProcessingStatus : AbstractAction
    {
        public WorkspaceActionSetSyncProcessingStatus(ObjectId id) :  base(id)
        {
        }

        private bool syncProcessingStarted;
        public bool SyncProcessingStarted
        {
            get { return syncProcessingStarted; }
            set { syncProcessingStarted = value; }
        }

        /// <summary>
        /// Starts empty, so an unset operation type reads as "" rather than null.
        /// </summary>
        private string operationType = string.Empty;
        public string OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }
    }
}
