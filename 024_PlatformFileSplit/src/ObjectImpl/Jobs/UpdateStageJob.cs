/*
 * Runs a distribution stage update on a separate thread and lets callers poll until it finishes.
 * Process registers the job id with the current user and starts a thread. That thread binds the
 * captured context, attaches this job to ActiveDistribution as its current job and hands the stage
 * to ProcessUpdateStageJob. IsJobCompleted is then polled: it reads the status and exception state
 * inherited from AbstractJob, unregisters the job id once finished, and marks the distribution
 * dirty. ActiveDistribution must be set before Process runs.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using System.Threading;

namespace PlatformFileSplit.ObjectImpl.Jobs
{
	[Serializable()]
	public class UpdateStageJob : AbstractJob, IJob, ISerializable
    {
        private Distribution activeDistribution;
        private DistributionStage distributionStage;
        
        public UpdateStageJob()
        {

        }

        /// <summary>
        /// This constructor and GetObjectData store and restore nothing, so a deserialized job has
        /// null ActiveDistribution and DistributionStage.
        /// </summary>
        public UpdateStageJob(SerializationInfo info, StreamingContext context)
        {
        }
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public Distribution ActiveDistribution
        {
            get { return activeDistribution; }
            set { activeDistribution = value; }
        }

        public DistributionStage DistributionStage
        {
            get { return distributionStage; }
            set { distributionStage = value; }
        }
        /// <summary>
        /// Overriding the Process() method defined in AbstractJob to process the update stage request asynchronously
        /// </summary>        
        public override void Process()
        {
            Thread distributionStageThread = new Thread(new ParameterizedThreadStart(monitorJobThread));
            if (Context.currentContext != null && Context.currentContext.User!=null)
            {
                Context.currentContext.User.AddRunningJobId(Id);
            }
            // The context captured here is the thread argument; monitorJobThread binds it before
            // doing any work.
            distributionStageThread.Start(Context.currentContext);      
        }

        public void monitorJobThread(object objContext)
        {

            // The context and its User must be non-null here, since both are dereferenced without
            // the checks Process makes.
            Context _currentContext = (Context)objContext;
            _currentContext.bind();

            _currentContext.User.SetCurrentCulture();
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessUpdateStageJob(distributionStage);

        }
        /// <summary>
        /// The copy gets the same DistributionStage and JobThread references but no
        /// ActiveDistribution. The cloning flag stays set only while the fields are copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            UpdateStageJob newUpdateStageJob = new UpdateStageJob();
            newUpdateStageJob.Id = Id;
            newUpdateStageJob.DistributionStage = DistributionStage;
            newUpdateStageJob.ErrorCode = ErrorCode;
            newUpdateStageJob.JobResult = JobResult;
            newUpdateStageJob.JobStatus = JobStatus;
            newUpdateStageJob.JobThread = JobThread;
            newUpdateStageJob.ProcessStatus = ProcessStatus;
            cloning = false;
            return newUpdateStageJob;

        }

        /// <summary>
        /// The order of checks matters. For example, on a first poll with jobException set, the
        /// status becomes Failed, the flag is set and the exception is thrown. Any later poll takes
        /// the first branch and returns true instead of throwing again.
        /// </summary>
        public override Boolean IsJobCompleted()
        {
            // An exception has taken place
            if (isExceptionThrown)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(Id);
                }
                return isExceptionThrown;

            }
            else if (ProcessStatus == ProcessingStatus.Completed)
            {
                // The job has completed successfully
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(Id);
                }
                ActiveDistribution.MarkDirty();
                return true;
            }
            else if (jobException != null)
            {
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(Id);
                }
                throw jobException;
            }
            else if (ProcessStatus == ProcessingStatus.Failed)
            {
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(Id);
                }
                return true;
            }
            // The job is still running, so its id stays registered with the user.
            return false;
        }
        
    }
}
