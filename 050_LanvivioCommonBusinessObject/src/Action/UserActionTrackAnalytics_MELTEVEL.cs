using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action 
{
    /// <summary>
    /// Action class for the tracking analytics.
    /// </summary>
    [Serializable]
    public class UserActionTrackAnalytics_MELTEVEL : AbstractAction
    { 
        /// <summary>
        /// Same shape as UserActionTrackAnalytics but typed with AnalyticsEventType_MELTEVEL.
        /// </summary>
        public UserActionTrackAnalytics_MELTEVEL(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the properties of IRISplayer
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// Gets or sets the event type of IRISplayer
        /// </summary>
        public AnalyticsEventType_MELTEVEL EventType { get; set; }
    }
}
