/*
 * Declares the notification enums for category, message type and transfer status. Their members
 * take int values from 0 upward in declaration order.
 */
namespace Lanvivio.Platform.Notifications
{
    public enum NotificationCategory { FinalAllocation };
    public enum NotificationType { Information, Error, Warning };
    public enum TransferStatus
    {
        MSG_CREATED,
        SENT_TO_MELTEVEL,
        SENT_TO_LOAN_IQ,
        MELTEVEL_ERROR,
        LOAN_IQ_SUCCESS,
        LOAN_IQ_ERROR
    };
}
