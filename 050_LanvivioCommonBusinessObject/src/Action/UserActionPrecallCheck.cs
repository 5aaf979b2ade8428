using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for pre call check.
    /// </summary>
    [Serializable]
    public class UserActionPrecallCheck : AbstractAction
    { 
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public UserActionPrecallCheck(ObjectId id) : base(id)
        {
        }
    }
}
