using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the retrieving Session Alive calls.
    /// </summary>
    [Serializable]
    public class UserActionSessionAliveCall : AbstractAction
    { 
        /// <summary>
        /// Has no payload; it only signals that the session is still in use.
        /// </summary>
        public UserActionSessionAliveCall(ObjectId id) : base(id)
        {
        }
    }
}
