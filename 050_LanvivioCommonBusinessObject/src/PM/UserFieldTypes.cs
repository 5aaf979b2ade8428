using System;

namespace Lanvivio.Common.BusinessObject.PM
{
    /// <summary>
    /// Type of user fields
    /// </summary>
    [Serializable()]
    public enum UserFieldTypes
    {
        /// <summary>
        /// if alphabet then dont show in entitlement panel even if server says so
        /// </summary>
        Alphabet = 0,
        /// <summary>
        /// if sort then show in entitlement panel
        /// </summary>
        Sort = 1,
        Numeric = 2,
        String = 3
    }
}
