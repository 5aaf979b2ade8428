using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the pre call check.
    /// </summary>
    [Serializable]
    public class WorkspaceActionPreCallCheck : AbstractAction
    {
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public WorkspaceActionPreCallCheck(ObjectId id) : base(id)
        {
        }
    }
}
