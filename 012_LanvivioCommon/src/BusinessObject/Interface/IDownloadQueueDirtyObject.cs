/*
 * Pairs a business object with its status in the download queue.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDownloadQueueDirtyObject : IBusinessObject
    {
        IBusinessObject BusinessObject { get; }
        DownloadQueueDirtyObjectStatus DirtyObjectStaus { get; }
    }
}
