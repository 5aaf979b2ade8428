using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class UserActionClearCacheDealGroup : AbstractAction
    {
        /// <summary>
        /// Parameterless request using only the base object id.
        /// </summary>
        public UserActionClearCacheDealGroup(ObjectId id) : base(id) { }
    }
}
