/*
 * Base import result: commit or cancel the imported changes, reach the validate and commit jobs as
 * IJob, and read the error report path and code.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IImportBaseResult : IBusinessObject
    {
        WSBResponse CommitChanges();

        WSBResponse CancelChanges();

        IJob GetValidateImportJob();
        IJob GetCommitImportJob();

        string ErrorReportPath{ get;}
        string ErrorCode { get; }
    }
}
