using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for removed users. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetRemovedUsers : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetRemovedUsers class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetRemovedUsers(ObjectId id) : base (id)
        { }
    }
}
