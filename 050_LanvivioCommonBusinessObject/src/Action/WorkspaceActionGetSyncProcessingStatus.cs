/*
 * Serializable action with no fields of its own; only its id reaches the base action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetSyncProcessingStatus : AbstractAction
    {     
        public WorkspaceActionGetSyncProcessingStatus(ObjectId id) :  base(id)
        {
        }       
    }
}
