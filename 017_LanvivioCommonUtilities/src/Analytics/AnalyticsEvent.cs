using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Utilities.Analytics
{
    /// <summary>
    /// One tracked event of either client family with its properties. It is persisted while the
    /// client is offline and sent later.
    /// </summary>
    [Serializable]
    public class AnalyticsEvent : AnalyticsEventBase
    {
        public AnalyticsEvent()
        {
            this.Properties = new Dictionary<string, object>();
        }

        public AnalyticsEvent(AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties)
        {
            this.EventType_DALVIRIA = eventType;
            this.Properties = properties ?? new Dictionary<string, object>();
        }

        public AnalyticsEvent(AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties)
        {
            this.EventType_MELTEVEL = eventType;
            this.Properties = properties ?? new Dictionary<string, object>();
        }

        public AnalyticsEventType_DALVIRIA EventType_DALVIRIA { get; set; }

        public AnalyticsEventType_MELTEVEL EventType_MELTEVEL { get; set; }

        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// The event name sent to the tracking service: the member name with underscores read as
        /// spaces, e.g. Login_Page_View gives "Login Page View".
        /// </summary>
        public string GetEventType_DALVIRIA()
        {
            return this.EventType_DALVIRIA.ToString().Replace('_', ' ');
        }

        public string GetEventType_MELTEVEL()
        {
            return this.EventType_MELTEVEL.ToString().Replace('_', ' ');
        }
    }
}
