using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get user email
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetUserEmail : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the email.
        /// </summary>
        public WorkspaceActionGetUserEmail(ObjectId id) : base(id)
        {}
    }
}
