/*
 * Lists the processing states of one distribution item, numbered implicitly by position from zero.
 * Names that differ only in case or style are distinct members with different numbers: FAILED and
 * Failed, UPLOADING and Uploading. A case-insensitive parse cannot tell these apart. Reordering
 * members shifts every stored number.
 */
namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Processing state of one item of a distribution.
    /// </summary>
    public enum DistributionItemStatus
    {
        Queued,
        Uploading,
        Ready,
        Processing,
        ProcessedClean,
        ProcessedAutoAssign,
        ProcessedUnassigned,
        ProcessedIdle,
        ProcessedCover,
        ProcessedCoverSpecial,
        ProcessedWarning,
        Created,
        MatchingDocNotFound,
        ROLLBACK_SUCCESS,
        ROLLBACK_FAIL,
        UPLOADING_WITH_CONTENT_SUCCEEDED,
        UPLOADING,
        FAILED,
        SUCCESSFUL_ALERT_ACTIVATION,
        FAILED_ALERT_ACTIVATION,
        FailedToActivatedPermissions,
        PermissionsActivated,
        AlertSend,
        FailedToSendAlert,
        Draft,
        delaying_permissions,
        IDLE,
        Failed,
        DeleteSuccessful,
        COMPLETED,
        SUCCESS,
        NEWGROUP,
        Error,
        Uploaded,
        Running,
        Pending,
        UploadingInProgress,
        Delayed
    }
}
