using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether any content has permissions. It carries only the action id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsAnyContentPermissioned : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionIsAnyContentPermissioned class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionIsAnyContentPermissioned(ObjectId id) : base(id)
        { }
    }
}
