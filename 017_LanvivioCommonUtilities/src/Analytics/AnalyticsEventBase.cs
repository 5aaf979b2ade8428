using System;

namespace Lanvivio.Common.Utilities.Analytics
{
    /// <summary>
    /// Base class for all analytics events
    /// </summary>
    [Serializable]
    public abstract class AnalyticsEventBase
    {
        /// <summary>
        /// Constructor for all analytics events
        /// </summary>
        public AnalyticsEventBase()
        {
            // Stamped once at construction, in UTC; the public setter still lets callers and
            // deserialization replace it.
            this.Time = DateTime.UtcNow;
        }

        /// <summary>
        /// Time of the event as UTC
        /// </summary>
        public DateTime Time { get; set; }
    }
}
