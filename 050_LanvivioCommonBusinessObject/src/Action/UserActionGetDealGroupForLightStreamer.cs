using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class UserActionGetDealGroupForLightStreamer : AbstractAction
    {
        /// <summary>
        /// Parameterless request; all input comes from the id handed to the base.
        /// </summary>
        public UserActionGetDealGroupForLightStreamer(ObjectId id) : base(id) { }
    }
}
