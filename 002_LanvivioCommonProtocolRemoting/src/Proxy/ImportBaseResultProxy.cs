namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    using System;

    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject;

    [Serializable]
    public class ImportBaseResultProxy :
        AbstractProxy, IImportBaseResult
    {
        public ImportBaseResultProxy(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Each read issues a new remote call and nothing is cached.
        /// </summary>
        public string ErrorReportPath
        {
            get
            {
                ImportBaseResultErrorReportPathAction action = new ImportBaseResultErrorReportPathAction(Id);
                return (String)send(action);
            }
        }

        /// <summary>
        /// Unlike the other members, ErrorCode is held locally and never sent to or fetched from
        /// the server.
        /// </summary>
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Commit the Imported PersonFile changes. This will be applicable for all the users are applicable. Else Returns nothing
        /// Else Throws Exception.
        /// </summary>
        /// <returns></returns>
        public WSBResponse CommitChanges()
        {
            // Commit and cancel both act on the server copy identified by Id, so the proxy itself
            // keeps no pending state.
            CommitImportedUserChangesAction action = new CommitImportedUserChangesAction(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Cancel the Imported PersonFile changes.
        /// </summary>
        /// <returns></returns>
        public WSBResponse CancelChanges()
        {
            CancelImportedUserChangesAction action = new CancelImportedUserChangesAction(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Method to get the Validate Job. This is synchronous method.
        /// </summary>
        /// <returns></returns>
        public IJob GetValidateImportJob()
        {
            // This returns a job object rather than waiting for completion. Progress has to be
            // polled from the returned IJob.
            GetValidateImportJobIImportResultAction action = new GetValidateImportJobIImportResultAction(Id);
            return (IJob)send(action);
        }

        /// <summary>
        /// Method to get the Commit Job, This is synchronous method.
        /// </summary>
        /// <returns></returns>
        public IJob GetCommitImportJob()
        {
            GetCommitImportJobIImportResultAction action = new GetCommitImportJobIImportResultAction(Id);
            return (IJob)send(action);
        }
    }
}
