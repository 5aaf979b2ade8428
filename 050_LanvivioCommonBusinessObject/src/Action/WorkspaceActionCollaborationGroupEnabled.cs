using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether the collaboration group is enabled. It has no inputs.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCollaborationGroupEnabled : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionCollaborationGroupEnabled class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionCollaborationGroupEnabled(ObjectId id): base(id)
        { }
    }
}
