/*
 * Base for jobs that do their work in the background while callers poll for completion, progress
 * and results through remote actions. Subclasses implement Process to start the work and
 * IsJobCompleted to report whether it has finished. Progress arrives through the UpdateStatus
 * overloads, which all funnel into the five-argument form that writes JobStatus, ProcessStatus,
 * ErrorCode and the exception. A Failed status also replaces JobResult with a failure response.
 * addHandlers maps each job action to IsJobCompleted, GetProcessStatus, JobResult or
 * JobReturnValue, and the ISerializable pair writes and rebuilds the job's state under fixed keys.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.Jobs;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using System.Web;
using Lanvivio.Common.Utilities;
using System.Web.SessionState;
using System.Runtime.Serialization;
using Lanvivio.Common.Protocol.Remoting.Proxy.Tags;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    [Serializable]
    public abstract class AbstractJob : AbstractBusinessObject, IJob, ISerializable
    {
        #region variables
        JobThread jobThread;
        /// <summary>
        /// Assigned on every UpdateStatus call, and set to null by the overloads that take no
        /// exception; subclasses test it in IsJobCompleted to decide whether to rethrow.
        /// </summary>
        protected Exception jobException;
        JobProgress jobStatus;
        ProcessingStatus processStatus;
        string errorCode;
        /// <summary>
        /// Change flags kept as a bit set; only setStatus, removeStatus and hasStatus touch it, and
        /// it is not serialized.
        /// </summary>
        ChangeStatus aggregateStatus;
        /// <summary>
        /// Set by subclasses once IsJobCompleted has rethrown jobException; CommitImportJob tests
        /// it first on later polls.
        /// </summary>
        protected bool isExceptionThrown;
        /// <summary>
        /// Replaced by a fresh failure response whenever UpdateStatus records Failed; otherwise it
        /// changes only through the JobResult setter.
        /// </summary>
        WSBResponse jobResult;
        object jobReturnValue;
        #endregion

        public abstract void Process();
        public abstract Boolean IsJobCompleted();
        public AbstractJob()
        { }
        #region Getters and Setters
        public JobThread JobThread
        {
            get { return jobThread; }
            set { jobThread = value; }
        }
        
        public System.Exception JobException
        {
            get { return jobException; }
            set { jobException = value; }
        }
        
        public JobProgress JobStatus
        {
            get { return jobStatus; }
            set { jobStatus = value; }
        }

        public ProcessingStatus ProcessStatus
        {
            get { return processStatus; }
            set { processStatus = value; }
        }

        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
     
        #endregion

        protected override AbstractProxy createProxy()
        {
            // The proxy carries the Id and the JobResult reference held when the proxy is built.
            return new JobProxy(Id) { JobResult=this.JobResult };
        }
        #region AbstractBusinessObject Overriden Methods

        public override System.ValueType DisplayStatus
        {
            // Reports the processing state, not the aggregate change flags.
            get { return processStatus; }
        }


        public override void setStatus(System.ValueType status)
        {
            // Bits are ORed in only when not all of them are already present; e.g. flags A plus
            // setStatus(A|B) gives A|B.
            if (!hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }
        }
        public override void removeStatus(System.ValueType status)
        {
            // Clearing happens only when every requested bit is set, so the XOR removes exactly
            // those bits: A|B minus A leaves B, while removing A|C from A changes nothing.
            if (hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }
        }

        #endregion

        public override bool hasStatus(ValueType status)
        {
            // True only when every bit of status is present; a zero status always yields true.
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }
        #region ISerializable Members

        /// <summary>
        /// Reports progress with no error code or exception.
        /// </summary>
        public void UpdateStatus(string m_StatusMessage, int m_PercentCompleted, ProcessingStatus m_status)
        {
            UpdateStatus(m_StatusMessage, m_PercentCompleted, m_status, null, null);
        }

        /// <summary>
        /// Like the three-argument form, this passes a null exception, and because the
        /// five-argument form assigns the exception unconditionally, any earlier jobException is
        /// cleared.
        /// </summary>
        public void UpdateStatus(string m_StatusMessage, int m_PercentCompleted, ProcessingStatus m_status, string m_ErrorCode)
        {
            UpdateStatus(m_StatusMessage, m_PercentCompleted, m_status, m_ErrorCode, null);
        }


        /// <summary>
        /// The Id is written here and read back on deserialization. JobThread is written as
        /// well, yet JobThread is not marked Serializable.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These keys must match the ones the deserialization constructor reads.
                info.AddValue("Id", Id);
                info.AddValue("JobResult", JobResult);
                info.AddValue("JobStatus", JobStatus);
                info.AddValue("JobThread", this.JobThread);
                info.AddValue("ProcessStatus", ProcessStatus);
                info.AddValue("ErrorCode", ErrorCode);
                info.AddValue("JobReturnValue", JobReturnValue);
            }
            catch (Exception ex)
            {
                // The error goes to ILCException.HandleException and is then rethrown wrapped,
                // with the original kept as the inner exception.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving AbstractJob", ex);
            }
        }
        #endregion
            /// <summary>
            /// Rebuilds the seven values GetObjectData writes. The exception, isExceptionThrown and
            /// the change flags are not written, so they come back at their defaults.
            /// </summary>
            public AbstractJob(
                    SerializationInfo info,
                    StreamingContext context)
            {
                try
                {
                    //Mandatory
                    Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                    JobResult = (WSBResponse)PersistenceUtility.GetObjectPropertyValue(info, "JobResult", typeof(WSBResponse));
                    JobStatus = (JobProgress)PersistenceUtility.GetObjectPropertyValue(info, "JobStatus", typeof(JobProgress));
                    JobThread = (JobThread)PersistenceUtility.GetObjectPropertyValue(info, "JobThread", typeof(JobThread));
                    ProcessStatus = (ProcessingStatus)PersistenceUtility.GetObjectPropertyValue(info, "ProcessStatus", typeof(ProcessingStatus));
                    ErrorCode = PersistenceUtility.GetStringPropertyValue(info, "ErrorCode");
                    JobReturnValue = PersistenceUtility.GetObjectPropertyValue(info, "JobReturnValue", typeof(Object));
                }
                catch (Exception exception)
                {
                    ILCException.HandleException(exception);
                    throw new SaveRetrievePersistedDataException("Error retrieving AbstractJob", exception);
                }
        }
        public void UpdateStatus(string m_StatusMessage, int m_PercentCompleted, ProcessingStatus m_status, string m_ErrorCode, Exception m_Exception)
        {
            // Creates the progress holder on first use, so an update works on a job that has none
            // yet.
            if (JobStatus == null)
            {
                JobStatus = new JobProgress();
            }

            this.jobException = m_Exception;
            this.JobStatus.PercentCompleted = m_PercentCompleted;
            this.JobStatus.StatusMessage = m_StatusMessage;
            this.ProcessStatus = m_status;
            this.ErrorCode = m_ErrorCode;
            MarkDirty(false);

            // Tests the status just stored. Only Failed touches JobResult, replacing any earlier
            // result with a failure carrying the error code. Completed builds no success response
            // here; subclasses do that in IsJobCompleted.
            if (processStatus == ProcessingStatus.Failed)
            {
                jobResult = new WSBResponse();
                jobResult.MainResponse = Response.Failure;
                jobResult.ErrorCode = m_ErrorCode;
            }
        }

        public JobProgress GetProcessStatus()
        {
            // Returns the same JobProgress instance that UpdateStatus mutates; it is null until
            // the first update.
            return this.jobStatus;
        }

        public WSBResponse JobResult
        {
            get { return jobResult; }
            set { jobResult = value; }
        }

        public Object JobReturnValue
        {
            get { return jobReturnValue; }
            set { jobReturnValue = value; }
        }

        #region action handlers
        protected override void addHandlers()
        {
            // Base handlers are registered first, then the four job actions.
            base.addHandlers();
            addHandler(typeof(JobActionIsJobCompleted), new ActionHandler(handleJobActionIsJobCompleted));
            addHandler(typeof(JobActionGetProcessStatus), new ActionHandler(handleJobActionGetProcessStatus));
            addHandler(typeof(JobActionGetJobResult), new ActionHandler(handleJobActionGetJobResult));
            addHandler(typeof(JobActionGetReturnValue), new ActionHandler(handleJobActionGetReturnValue));
        }

        private object handleJobActionGetReturnValue(AbstractAction baseAction)
        {
            return JobReturnValue;
        }
        private object handleJobActionIsJobCompleted(AbstractAction baseAction)
        {
            // Null for any other action type; otherwise the boxed result of IsJobCompleted, so an
            // exception rethrown there reaches the caller.
            Object oResultObject = null;
            if (baseAction is JobActionIsJobCompleted)
            {
                oResultObject = IsJobCompleted();
            }
            return oResultObject;
        }
        private object handleJobActionGetJobResult(AbstractAction baseAction)
        {
            return JobResult;
        }
        private object handleJobActionGetProcessStatus(AbstractAction baseAction)
        {
            // Null unless the action is a JobActionGetProcessStatus.
            Object oResultObject = null;
            if (baseAction is JobActionGetProcessStatus)
            {
                oResultObject = GetProcessStatus();
            }

            return oResultObject;
        }
        #endregion
    }
}
