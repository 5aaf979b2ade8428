/*
 * Bulk operation job that also carries its FileDownloadOptions, a flag for downloading to print,
 * and a settable dummy batch id.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadJob : IBulkOperationJob, IBulkJob, IBusinessObject
    {
        FileDownloadOptions GetFileDownloadOptions();

        void SetFileDownloadOptions(FileDownloadOptions fileDownloadOptions);

        void SetDownloadForPrint(bool isDownloadForPrint);

        void SetDummyBatchId(string dummyBatchId);
    }
}
