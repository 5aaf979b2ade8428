using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get a boolean value indicating whether file split DB is empty.
    /// </summary>
    [Serializable]
    public class UserActionGetFileSplitEmptyDB : AbstractAction
    {
        /// <summary>
        /// Has no payload; the answer about the file split DB comes back from whoever handles the
        /// action.
        /// </summary>
        public UserActionGetFileSplitEmptyDB(ObjectId id) : base(id)
        { }
    }
}
