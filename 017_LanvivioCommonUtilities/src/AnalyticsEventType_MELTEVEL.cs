/*
 * Names the analytics events the MELTEVEL clients record. The members are numbered implicitly by
 * position from zero, so inserting or reordering members renumbers every later one.
 * OS_Login_Submit shares its name with a DALVIRIA event, but the two are separate types whose
 * numbers are unrelated.
 */
namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Analytics events tracked by the MELTEVEL clients.
    /// </summary>
    public enum AnalyticsEventType_MELTEVEL
    {
        AnalyticsEventAddUser,
        AnalyticsEventUpdateUser,
        AnalyticsEventRemoveUser,
        AnalyticsEventCreateGroup,
        AnalyticsEventUpdateGroup,
        AnalyticsEventRemoveGroup,
        AnalyticsEventSyncJobUpdateFolder,
        AnalyticsEventSyncJobUpdateDocument,
        AnalyticsEventModifyFolderPermission,
        AnalyticsEventModifyDocumentPermission,
        AnalyticsEventSyncJobCreateFolder,
        AnalyticsEventSyncJobCreateDocument,
        AnalyticsEventSyncJobMoveFolder,
        AnalyticsEventSyncJobMoveDocument,
        AnalyticsEventSyncJobDeleteDocument,
        AnalyticsEventSyncJobDeleteFolder,
        Sign_In_Process,
        OS_Login_Submit,
        SendAlert,
        SSOLogin_MELTEVEL,
        WorkspaceDownload
    }
}
