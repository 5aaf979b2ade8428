using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a group's details. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceUserGroupActionGroupDetails : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceUserGroupActionGroupDetails class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserGroupActionGroupDetails(ObjectId id) : base(id)
        { }
    }
}
