using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action 
{
    /// <summary>
    /// Action class for the tracking analytics.
    /// </summary>
    [Serializable]
    public class UserActionTrackAnalytics : AbstractAction
    { 
        /// <summary>
        /// Properties starts null; a handler should accept a missing dictionary.
        /// </summary>
        public UserActionTrackAnalytics(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the properties of IRISplayer
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// Gets or sets the event type of IRISplayer
        /// </summary>
        public AnalyticsEventType_DALVIRIA EventType { get; set; }
    }
}
