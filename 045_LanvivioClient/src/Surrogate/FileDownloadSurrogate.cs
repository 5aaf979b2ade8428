/*
 * Adds download-specific options to the shared bulk operation wrapper. BulkOperationSurrogate
 * holds the core, and this class casts that core to IDownloadJob to forward option reads and
 * writes.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class FileDownloadSurrogate : BulkOperationSurrogate, IDownloadJob
    {
        public FileDownloadSurrogate()
        {
        }

        public FileDownloadSurrogate(IDownloadJob core)
            : base(core)
        {
        }

        private IDownloadJob getCore()
        {
            return core as IDownloadJob;
        }

        public FileDownloadOptions GetFileDownloadOptions()
        {
            return getCore().GetFileDownloadOptions();
        }

        public void SetFileDownloadOptions(FileDownloadOptions fileDownloadOptions)
        {
            // The setters return void, so the caller gets no confirmation; reading back with
            // GetFileDownloadOptions shows what the core holds.
            getCore().SetFileDownloadOptions(fileDownloadOptions);
        }

        public void SetDownloadForPrint(bool isDownloadForPrint)
        {
            getCore().SetDownloadForPrint(isDownloadForPrint);
        }

        public void SetDummyBatchId(string dummyBatchId)
        {
            // The batch id string is forwarded as given, so empty or null values reach the core
            // unchanged.
            getCore().SetDummyBatchId(dummyBatchId);
        }
    }
}
