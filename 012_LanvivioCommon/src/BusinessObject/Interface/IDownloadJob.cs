/*
 * Extends a bulk operation job with get and set access to its download options, a
 * download-for-print flag, and SetDummyBatchId.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadJob : IBulkOperationJob
    {
        FileDownloadOptions GetFileDownloadOptions();
        void SetFileDownloadOptions(FileDownloadOptions fileDownloadOptions);
        void SetDownloadForPrint(bool isDownloadForPrint);
        void SetDummyBatchId(string dummyBatchId);
    }
}
