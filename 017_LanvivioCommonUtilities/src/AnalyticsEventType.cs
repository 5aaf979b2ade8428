namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Type of event to be tracked
    /// </summary>
    public enum AnalyticsEventType
    {
        //OS Event
        //NOTE: Do not change the order of enum
        Login = 0,
        /// <summary>
        /// Values are explicit, so reordering members keeps each event's number; renumbering
        /// changes what already-reported events mean.
        /// </summary>
        Notifications = 1,

        //OUTLOOK Plugins
        DALVIRIAFeature = 2,
        ExchangeUpdater = 3,

        //OLE Feature
        FileSplit = 4,
        FileSplitFeature = 5,

        //Download Wizard
        DownloadWizard = 6,

        // Bulk Print
        BulkPrint = 7,

        // Multi File Upload
        MultiFileUpload = 8,

        /// <summary>
        /// Exception is the highest value, 9; new events need unused numbers.
        /// </summary>
        Exception = 9
    }
}
