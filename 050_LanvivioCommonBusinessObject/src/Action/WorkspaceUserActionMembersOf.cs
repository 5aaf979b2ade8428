using System;

namespace Lanvivio.Common.BusinessObject.Action
{    
    /// <summary>
    /// Request for the groups a user belongs to. It has no inputs.
    /// </summary>
    [Serializable]
    public class WorkspaceUserActionMembersOf : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceUserActionMembersOf class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserActionMembersOf(ObjectId id) : base(id)
        { }
    }
}
