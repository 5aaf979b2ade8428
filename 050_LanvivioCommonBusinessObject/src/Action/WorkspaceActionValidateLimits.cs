using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the validate limits.
    /// </summary>
    [Serializable]
    public class WorkspaceActionValidateLimits : AbstractAction
    { 
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public WorkspaceActionValidateLimits (ObjectId id) : base(id)
        {
        }
    }
}
