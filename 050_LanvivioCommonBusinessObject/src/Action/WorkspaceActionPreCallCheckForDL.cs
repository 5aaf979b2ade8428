using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for pre call check for Downloadable Archive.
    /// </summary>
    [Serializable]
    public class WorkspaceActionPreCallCheckForDL : AbstractAction
    {
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public WorkspaceActionPreCallCheckForDL(ObjectId id) : base(id)
        {
        }
    }
}
