/*
 * Declares enumerations for notification type, notification category and transfer status; only the
 * transfer status gives its members explicit integer values.
 */
using Lanvivio.Platform;
using Lanvivio.Platform.Common;
using Lanvivio.Platform.Delegates;
using System.Data.SqlClient;

namespace Lanvivio.Platform.Notifications
{
    #region Enums
    public enum NotificationType
    {
        Information,
        Error,
        Warning
    }
    #endregion enums

    #region classes
    public enum NotificationCategory
    {
        FinalAllocation
    }

    public enum TransferStatus
    {
        /// <summary>
        /// The explicit numbering keeps each status's integer fixed even if members are reordered
        /// or new ones inserted.
        /// </summary>
        MSG_CREATED = 0,
        SENT_TO_MELTEVEL = 1,
        SENT_TO_LOAN_IQ = 2,
        MELTEVEL_ERROR = 3,
        LOAN_IQ_SUCCESS = 4,
        LOAN_IQ_ERROR = 5
    }
    #endregion classes
}
