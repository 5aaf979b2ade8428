/*
 * Names the analytics events the DALVIRIA clients record. The members have no explicit values, so
 * each is numbered by its position from zero. Inserting or reordering members renumbers all those
 * after them, which matters wherever the number is stored or sent. OS_Login_Submit here is
 * unrelated to the MELTEVEL member of the same name.
 */
namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Analytics events tracked by the DALVIRIA clients.
    /// </summary>
    public enum AnalyticsEventType_DALVIRIA
    {
        FEATURE_USED,
        FeatureInteraction,
        SelectionMade,
        Login,
        OS_Login_Submit,
        InsufficientRAMEvent,
        FreezeStatusAndUnfreezeLinkView,
        UserAction,
        ButtonClicked,
        Warning,
        CustomFields,
        WorkspaceCreation,
        EXCHANGE_FEATURE,
        eTools,
        Feature,
        Clicked,
        FileSplit,
        FileSplitMode,
        eILExportButton,
        PostingModule,
        Action,
        FreezeIssue,
        Save,
        FileSplitError,
        SSOLogin_DALVIRIA,
        WSB_Download,
        WSB_Print,
        CopyExchange,
        DALVIRIA_DALVIRIAOnly,
        DALVIRIA_WSB_File_DownloadRequested,
        HelpClickedEvent,
        BulkPrintPreviewView
    }
}
