/*
 * Holds the outcome of an import: the imported rows, an error report path and an error code. It
 * exposes commit, cancel and job-starting operations both as public virtual methods and as action
 * handlers registered in addHandlers. GetValidateImportJob and GetCommitImportJob each build a job
 * that points back at this object, bring it online, register it under Id.WorkspaceId, store it as
 * CurrentJob and only then call Process. Subclasses supply ProcessValidationJob and
 * ProcessCommitStageJob. CommitChanges and CancelChanges return an empty response unless
 * overridden. SetupDataset and AddImportStatusComment prepare and fill the per-row status and
 * comment data.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Platform.ObjectImpl.Jobs;
using System.Data;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Abstract import result base.
    /// </summary>
    public abstract class AbstractImportBaseResult : AbstractBusinessObject, IImportBaseResult
    {
        protected AbstractImportBaseResult()
        {
        }

        #region Fields

        private DataTable importedData = null;
        
        public abstract void ProcessValidationJob();

        public abstract void ProcessCommitStageJob();

        private AbstractJob currentJob = null;
        private string errorReportPath = null;
        private string errorCode = null;

        #endregion
        /// <summary>
        /// The imported data
        /// </summary>
        public System.Data.DataTable ImportedData
        {
            get { return importedData; }
            set { importedData = value; }
        }
        /// <summary>
        /// Commits the changes.
        /// </summary>
        /// <returns></returns>
        public virtual WSBResponse CommitChanges()
        {
           // The default commit does no work and returns a fresh response, so a subclass must
           // override it to commit anything.
           return new WSBResponse();
        }

        /// <summary>
        /// Cancels the changes.
        /// </summary>
        /// <returns></returns>
        public virtual WSBResponse CancelChanges()
        {
            return new WSBResponse();
        }

        /// <summary>
        /// Gets or sets the current job.
        /// </summary>
        /// <value>The current job.</value>
        /// <returns></returns>
        public AbstractJob CurrentJob
        {
            get { return currentJob; }
            set { currentJob = value;}
        }

        /// <summary>
        /// Creates, registers and starts the job that validates the import results.
        /// </summary>
        /// <value>The validate import job.</value>
        /// <returns></returns>
        public virtual IJob GetValidateImportJob()
        {
            // The job holds a reference back to this object as its Validator, so the job works
            // against this result's data.
            ValidateImportJob validateImportJob = new ValidateImportJob();
            validateImportJob.Validator = this;
            validateImportJob.online();
            validateImportJob.register(Id.WorkspaceId);
            // CurrentJob is assigned before Process runs, so anything that reads it through this
            // object during processing sees the running job.
            CurrentJob = validateImportJob;

            validateImportJob.Process();
            // The job is handed back as soon as Process returns, and callers follow its progress
            // through the returned IJob.
            return validateImportJob;
        }

        /// <summary>
        /// Gets the commit import job.
        /// </summary>
        /// <returns></returns>
        public virtual IJob GetCommitImportJob()
        {
            CommitImportJob commitImportJob = new CommitImportJob();
            commitImportJob.ImportResults = this;
            commitImportJob.online();
            commitImportJob.register(Id.WorkspaceId);
            CurrentJob = commitImportJob;

            commitImportJob.Process();
            return commitImportJob;
        }

        /// <summary>
        /// The error report path
        /// </summary>
        public string ErrorReportPath
        {
            get { return errorReportPath; }
            set { errorReportPath = value; }
        }

        /// <summary>
        /// The error code
        /// </summary>
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// The operation type
        /// </summary>
        private OperationType operationType;

        /// <summary>
        /// The operation type
        /// </summary>
        public OperationType OperationType
        {
            get { return operationType; }
            set
            {
                // Assigning the value it already holds returns early, so repeated assignment is a
                // no-op.
                if (operationType == value)
                {
                    return;
                }
                operationType = value;
            }
        }

        /// <summary>
        /// The data source
        /// </summary>
        private DataTable dataSource;

        /// <summary>
        /// search  dataSource 
        /// </summary>
        public DataTable DataSource
        {
            get { return dataSource; }
            set {
                // The comparison is by reference for DataTable, so only the very same table
                // instance is skipped.
                if (dataSource == value)
                {
                    return;
                }
                dataSource = value; } 
        }
     

        protected override AbstractProxy createProxy()
        {
            // Besides Id, only ErrorCode is copied onto the proxy; ErrorReportPath is served
            // through its own action handler instead.
            ImportBaseResultProxy proxy = new ImportBaseResultProxy(Id);
            proxy.ErrorCode = ErrorCode;
            return proxy;
        }

        public override System.ValueType DisplayStatus
        {
            get
            {
                // No display status is provided for import results.
                return null;
            }
        }

        /// <summary>
        /// The comment is appended only when it is non-empty and not already present, with "; " as
        /// the separator. For example, current "A", added "B" and prefix "Row: " give "A; Row: B".
        /// Adding "B" again leaves the text unchanged, because the duplicate check looks for the
        /// bare comment without its prefix. A null or empty added comment returns currentComment as
        /// it came, which may be null.
        /// </summary>
        public string AddImportStatusComment(string currentComment, string commentToBeAdded, string prefix)
        {
            if (!string.IsNullOrEmpty(commentToBeAdded))
            {
                if (string.IsNullOrEmpty(currentComment))
                {
                    currentComment = string.IsNullOrEmpty(prefix) ? commentToBeAdded : (prefix + commentToBeAdded);
                }
                else if (!currentComment.Contains(commentToBeAdded))
                {
                    currentComment = currentComment + "; " + (string.IsNullOrEmpty(prefix) ? commentToBeAdded : (prefix + commentToBeAdded));
                }
            }
            return currentComment;
        }


        /// <summary>
        /// The status and comment columns are added only when missing, and are then moved to
        /// ordinals 0 and 1; columns that already exist keep their position. For example, [Status,
        /// Reason, Name] becomes [ILDIMPORTSTATUS, ILDIMPORTCOMMENTS, Status, Reason, Name], where
        /// Status and Reason stand for the localized headers.
        /// </summary>
        internal void SetupDataset(string[] headers,System.Data.DataTable dataTable)
        {
            System.Data.DataColumn errormCodeField = new System.Data.DataColumn("ILDIMPORTSTATUS");
            System.Data.DataColumn errormsgField = new System.Data.DataColumn("ILDIMPORTCOMMENTS"); 

            if (dataTable.Columns.Contains("ILDIMPORTSTATUS") == false)
            {
                dataTable.Columns.Add(errormCodeField);
                errormCodeField.SetOrdinal(0);
            }

            if (dataTable.Columns.Contains("ILDIMPORTCOMMENTS") == false)
            {
                dataTable.Columns.Add(errormsgField);
                errormsgField.SetOrdinal(1);
            }

            // The status column is checked before the reason column. Once Status at ordinal 2 is
            // removed, Reason shifts from 3 to 2 and is removed as well. A localized column at any
            // other ordinal is kept.
            if (dataTable.Columns.Contains(ILResources.GetString("BulkImport_Status")))
            {
                if (dataTable.Columns[ILResources.GetString("BulkImport_Status")].Ordinal == 2)
                {
                    dataTable.Columns.Remove(ILResources.GetString("BulkImport_Status"));
                }
            }
            if (dataTable.Columns.Contains(ILResources.GetString("BulkImport_Reason")))
            {
                if (dataTable.Columns[ILResources.GetString("BulkImport_Reason")].Ordinal == 2)
                {
                    dataTable.Columns.Remove(ILResources.GetString("BulkImport_Reason"));
                }
            }
        }


        protected override void addHandlers()
        {
            // Base handlers are registered first. Each action below then delegates to a public
            // virtual method, so subclass overrides also apply when the operation arrives as an
            // action.
            base.addHandlers();
            addHandler(typeof(CancelImportedUserChangesAction), new ActionHandler(HandleCancelImportedUserChangesAction));

            addHandler(typeof(CommitImportedUserChangesAction), new ActionHandler(HandleCommitImportedUserChangesAction));

            addHandler(typeof(GetValidateImportJobIImportResultAction), new ActionHandler(HandleGetValidateImportJobIImportResultAction));

            addHandler(typeof(GetCommitImportJobIImportResultAction), new ActionHandler(HandleGetCommitImportJobIImportResultAction));
            addHandler(typeof(ImportBaseResultErrorReportPathAction), new ActionHandler(HandleImportBaseResultErrorReportPathAction));
        }

        private object HandleImportBaseResultErrorReportPathAction(AbstractAction baseAction)
        {
            // Any other action type that reaches this handler gets null.
            if (baseAction is ImportBaseResultErrorReportPathAction)
            {
                return this.ErrorReportPath;
            }

            return null;
        }


        private object HandleCommitImportedUserChangesAction(AbstractAction baseAction)
        {
            return CommitChanges();
        }


        private object HandleCancelImportedUserChangesAction(AbstractAction baseAction)
        {
            return CancelChanges();
        }


        private object HandleGetValidateImportJobIImportResultAction(AbstractAction baseAction)
        {
            return GetValidateImportJob();
        }

        private object HandleGetCommitImportJobIImportResultAction(AbstractAction baseAction)
        {
            return GetCommitImportJob();
        }
    
    }
}
