/*
 * Serializable kinds of change applied to an account; Create is 0 and therefore the default value.
 */
using System;

using Lanvivio;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;

using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Courier
{
    [Serializable]
    public enum AccountStatus
    {
        Create,
        Update,
        Remove
    }
}
