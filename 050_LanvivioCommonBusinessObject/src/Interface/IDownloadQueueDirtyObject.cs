/*
 * Pairs a business object with the DownloadQueueDirtyObjectStatus recorded for it in the download
 * queue.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadQueueDirtyObject : IBusinessObject
    {
        IBusinessObject BusinessObject { get; }

        DownloadQueueDirtyObjectStatus DirtyObjectStaus { get; }
    }
}
