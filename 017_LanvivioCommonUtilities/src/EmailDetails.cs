using System;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// One entry of the admin notification e-mail list.
    /// </summary>
    [Serializable]
    public class EmailDetails
    {
        public string name;

        public string emailAddress;

        /// <summary>
        /// Whether this contact is also notified of password events.
        /// </summary>
        public bool passwordNotify;
    }
}
