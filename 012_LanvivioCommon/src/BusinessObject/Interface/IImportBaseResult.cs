namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Result of an import that can be validated and then committed or cancelled.
    /// </summary>
    public interface IImportBaseResult : IBusinessObject
    {
        #region Methods

        /// <summary>
        /// Applies the validated import; CancelChanges throws it away instead.
        /// </summary>
        WSBResponse CommitChanges();

        WSBResponse CancelChanges();

        /// <summary>
        /// Get Validate Import Ground
        /// </summary>
        /// <returns>Job proxy</returns>
        IJob GetValidateImportJob();

        /// <summary>
        /// Get Commit Import Ground
        /// </summary>
        /// <returns>Job proxy</returns>
        IJob GetCommitImportJob();

        /// <summary>
        /// Local path to a report of rows that failed import.
        /// </summary>
        string ErrorReportPath { get; }
        string ErrorCode { get; }

        #endregion Methods
    }
}
