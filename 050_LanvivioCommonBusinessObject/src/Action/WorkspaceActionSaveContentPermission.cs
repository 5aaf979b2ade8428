using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request to save content permissions. It carries only the action id and no inputs.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSaveContentPermission : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionSaveContentPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionSaveContentPermission(ObjectId id) : base(id)
        { }
    }
}
