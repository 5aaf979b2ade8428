/*
 * Download-job proxy that adds option and print-mode calls to the bulk-job operations it inherits.
 * Each method builds an action tagged with this proxy's Id, fills in its fields and passes it to
 * the inherited send, so the settings go to the remote job rather than into this object.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Action = Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// This Proxy is used to store the Smart File System Download Job.
    /// </summary>
    [System.Serializable]
    public class DownloadJobProxy : BulkOperationProxy, IDownloadJob
    {
        public DownloadJobProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }
        #region IDownloadJob Members

        public Lanvivio.Common.BusinessObject.FileDownloadOptions GetFileDownloadOptions()
        {
            Action.DownloadJobActionGetOptions request = new Action.DownloadJobActionGetOptions(this.Id);
            // Uses as, so a reply of any other type comes back as null instead of throwing.
            return this.send(request) as Lanvivio.Common.BusinessObject.FileDownloadOptions;
        }

        public void SetFileDownloadOptions(Lanvivio.Common.BusinessObject.FileDownloadOptions fileDownloadOptions)
        {
            Action.DownloadJobActionSetOptions request = new Action.DownloadJobActionSetOptions(this.Id);
            request.FileDownloadOptions = fileDownloadOptions;
            this.send(request);
        }

        /// <summary>
        /// Only sends the flag; no field here records the print mode.
        /// </summary>
        public void SetDownloadForPrint(bool isDownloadForPrint)
        {
            Action.DownloadJobActionSetDownloadForPrint request = new Action.DownloadJobActionSetDownloadForPrint(this.Id);
            request.IsDownloadForPrint = isDownloadForPrint;
            this.send(request);
        }

        /// <summary>
        /// Call it when downloadJob is created for Print/PDF Download
        /// </summary>
        /// <param name="dummyBatchId"></param>
        public void SetDummyBatchId(string dummyBatchId)
        {
            // Uses a bulk-job action type rather than a download-job one, with the dummy batch id
            // as its only payload.
            Action.BulkJobActionSetDummyBatchId actionForDummyBatchId = new Action.BulkJobActionSetDummyBatchId(this.Id);
            actionForDummyBatchId.DummyBatchId = dummyBatchId;
            this.send(actionForDummyBatchId);
        }
        #endregion
    }
}
