using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether any new content has permissions. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsAnyNewContentPermissioned : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionIsAnyNewContentPermissioned class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionIsAnyNewContentPermissioned(ObjectId id) : base(id)
        { }
    }
}
