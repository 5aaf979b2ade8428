namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Delivery state of a document alert.
    /// </summary>
    public enum AlertStatus
    {
        New,
        Failed,
        NotSent,
        Sent,
        DataNotFound,
        Retry,
        InProgress,
        SendRequestMade,
        SentTentative,
        NO_ALERT_STATUS,
        FAILED,
        QUEUED_FOR_SEND
    }
}
