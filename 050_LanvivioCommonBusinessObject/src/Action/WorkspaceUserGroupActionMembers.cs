using System;

namespace Lanvivio.Common.BusinessObject.Action
{    
    /// <summary>
    /// Request for a group's members. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceUserGroupActionMembers : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceUserGroupActionMembers class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserGroupActionMembers(ObjectId id) : base(id)
        { }
    }
}
