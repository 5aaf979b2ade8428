/*
 * Declares two index enumerations: one says whether an index is taken, available or illegal, and
 * the other whether it is valid.
 */
using Lanvivio.Platform.Common;
using Lanvivio.Platform;
using Lanvivio.Platform.EventLog;
using Lanvivio.Platform.Delegates;
using DZ.Services;

namespace Lanvivio.Platform.Preprocess
{
    #region Enums

    public enum IndexStatus
    {
        INDEX_TAKEN,
        INDEX_AVAIL,
        INDEX_ILLEGAL
    }

    public enum IndexValidate
    {
        /// <summary>
        /// INDEX_NOTVALID is 0, so an unassigned IndexValidate defaults to not valid.
        /// </summary>
        INDEX_NOTVALID,
        INDEX_VALID
    }
    #endregion
}
