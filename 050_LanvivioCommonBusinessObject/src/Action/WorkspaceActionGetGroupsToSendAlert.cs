using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the groups that are to receive alerts. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetGroupsToSendAlert : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetGroupsToSendAlert class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetGroupsToSendAlert(ObjectId id): base(id)
        { }
    }
}
