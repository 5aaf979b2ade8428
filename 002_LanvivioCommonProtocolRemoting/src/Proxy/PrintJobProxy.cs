using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// This Proxy is used to store the Smart File System Print Job.
    /// </summary>
    [System.Serializable]
    public class PrintJobProxy : BulkOperationProxy, IPrintJob
    {
        /// <summary>
        /// Adds no members; every print job call is the shared BulkOperationProxy request.
        /// </summary>
        public PrintJobProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }
    }
}
