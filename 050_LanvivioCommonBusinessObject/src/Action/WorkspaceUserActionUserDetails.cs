using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a workspace user's details. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceUserActionUserDetails : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceUserActionUserDetails class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserActionUserDetails(ObjectId id) : base(id)
        { }
    }
}
