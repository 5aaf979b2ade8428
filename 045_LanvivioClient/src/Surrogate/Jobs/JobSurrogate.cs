using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;


namespace Lanvivio.Client.Surrogate.Jobs
{
	/// <summary>
	/// Surrogate class for IJob
	/// </summary>
	public class JobSurrogate : AbstractSurrogate,IJob
	{
		#region CONSTRUCTOR
		/// <summary>
		/// Constructor
		/// </summary>
		public JobSurrogate()
		{
		}

		/// <summary>
		/// single point to typecast surrogate inner IJob object in to IJob
		/// </summary>
		/// <returns>IJob</returns>
		private IJob getCore()
		{
			// Returns null when the core is not an IJob, so every member below throws
			// NullReferenceException in that case.
			return this.core as IJob;
		}
		#endregion

		#region IJob Members

		/// <summary>
		/// Method to get the current progress percentage of job
		/// </summary>
		/// <returns>JobProgress object contains status of Job</returns>
		public Common.BusinessObject.JobProgress GetProcessStatus()
		{
			// Polls the core each time, so repeated calls may return different progress while the
			// job runs.
			return getCore().GetProcessStatus();
		}

		/// <summary>
		/// Gets JobResult that is returned when job execution get completed.
		/// </summary>
		/// <value>WSBResponse object</value>
		public WSBResponse JobResult
		{
			get
			{
				// Read this only after IsJobCompleted returns true; this surrogate does not block
				// or wait for completion.
				return getCore().JobResult;
			}
		}

        /// <summary>
        /// Gets JobReturnValue that is returned when job execution get completed.
        /// </summary>
        /// <value>The returned object</value>
        public object JobReturnValue
        {
            get
            {
                // Untyped result from the core. Callers must cast it to the type the particular
                // job produces.
                return getCore().JobReturnValue;
            }
        }

		/// <summary>
		/// Method to get the job execution completed status
		/// </summary>
		/// <returns>bool </returns>
		public bool IsJobCompleted()
		{
			// Forwards to the core without caching, so it is safe to call in a polling loop.
			return getCore().IsJobCompleted();
		}

		#endregion
	}
}
