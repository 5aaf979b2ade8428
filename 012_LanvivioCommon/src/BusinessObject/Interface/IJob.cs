namespace Lanvivio.Common.BusinessObject.Interface
{
    // Do not derive any explicit types from this interface.

    public interface IJob : IBusinessObject
    {
        #region Properties

        /// <summary>
        /// Reports progress while the job is running.
        /// </summary>
        JobProgress GetProcessStatus();

        /// <summary>
        /// Valid only once IsJobCompleted returns true.
        /// </summary>
        WSBResponse JobResult { get; }

        bool IsJobCompleted();

        /// <summary>
        /// Untyped result; callers cast it to the type the particular job produces.
        /// </summary>
        object JobReturnValue { get; }

        #endregion Properties
    }
}
