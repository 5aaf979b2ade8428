using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for starting analytics.
    /// </summary>
    [Serializable]
    public class UserActionStartAnalytics : AbstractAction
    { 
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public UserActionStartAnalytics(ObjectId id) : base(id)
        {
        }
    }
}
