using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    ///  Encapsulates the information to retrieve the File split mode.
    /// </summary>
    [Serializable]
    public class UserActionGetFileSplitModeAction : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the current mode.
        /// </summary>
        public UserActionGetFileSplitModeAction(ObjectId id) : base(id)
        { }
    }
}
