using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the WorkspaceActionGetSourceWorkspaceId
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetSourceWorkspaceId : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetSourceWorkspaceId class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetSourceWorkspaceId(ObjectId id) : base(id)
        {
        }
    }
}
