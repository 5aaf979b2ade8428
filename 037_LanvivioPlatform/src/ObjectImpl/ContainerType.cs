/*
 * Declares three container classifications: normal, duplicate and unresolved.
 */
using Lanvivio.Lib;
using Lanvivio.Common;
using Lanvivio.Common.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.EventLog;
using Lanvivio.Platform.Delegates;
using Lanvivio.Platform.Common;
using DZ.Services;
using Lanvivio.Platform.SnCService;
using Lanvivio.Platform.Configuration;

namespace Lanvivio.Platform.ObjectImpl
{
    public enum ContainerType
    {
        /// <summary>
        /// Normal has value 0, so a defaulted ContainerType field or variable holds Normal.
        /// </summary>
        Normal,
        Duplicate,
        Unresolved
    }
    #region classes
    #endregion classes

}
