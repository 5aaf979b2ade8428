/*
 * Data-free serializable action that holds just the object id passed to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetFailedAlerts : AbstractAction
    {
        public WorkspaceActionGetFailedAlerts(ObjectId id)
            : base(id)
        {
        }
    }
}
