/*
 * Lists the stages of a distribution, numbered implicitly by position from zero. Comparing two
 * stages with < or > follows declaration order only, not any workflow order. Pairs such as
 * MATCH_FIELDS and MatchFields, or ROLLBACKED and ROLLED_BACK, are separate members with different
 * numbers.
 */
namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Step a distribution has reached in its wizard and processing.
    /// </summary>
    public enum DistributionStage
    {
        CREATED,
        FILE_SELECTION,
        MATCH_FIELDS,
        DEFAULT_VALUES,
        CORRECTIONS,
        CONFIRMATION,
        EXECUTED,
        ROLLBACKED,
        DefineSettings,
        Correct,
        Create,
        LoadFiles,
        MatchFields,
        Confirm,
        Upload,
        NewPost,
        Validating,
        Populating,
        ReconciliationPending,
        Reconciling,
        Alerting,
        Reconciled,
        Rolling_Back,
        TemplateFile,
        DataSource,
        Review,
        MetaData,
        SelectData,
        Data,
        Settings,
        Document,
        Preview,
        ROLLED_BACK,
        COMPLETE,
        JOB_FOR_ALERT_ACTIVATION,
        DoneWithError,
        VALUE_SET,
        NOT_INITIALIZED,
        SAVED_WORKSPACE,
        PUBLISHED,
        Processing,
        Final,
        Uploaded,
        START
    }
}
