/*
 * Proxy for a download-queue entry marked dirty: its status is kept in a local field, while the
 * underlying business object is fetched remotely on each read.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Action = Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [System.Serializable]
    public class DownloadQueueDirtyObjectProxy : AbstractProxy, IDownloadQueueDirtyObject
    {
        private Lanvivio.Common.BusinessObject.DownloadQueueDirtyObjectStatus dirtyObjectStatus;
        public DownloadQueueDirtyObjectProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }

        #region IDownloadQueueDirtyObject Members

        public Lanvivio.Common.BusinessObject.Interface.IBusinessObject BusinessObject
        {
            get
            {
                Action.DownloadQueueDirtyObjectGetBO request = new Action.DownloadQueueDirtyObjectGetBO(this.Id);
                // A new request goes out on every read and nothing is cached; a reply that is not
                // an IBusinessObject gives null.
                return this.send(request) as Lanvivio.Common.BusinessObject.Interface.IBusinessObject;
            }
        }

        /// <summary>
        /// A plain local field; setting it sends nothing remotely.
        /// </summary>
        public Lanvivio.Common.BusinessObject.DownloadQueueDirtyObjectStatus DirtyObjectStaus
        {
            get
            {
                return dirtyObjectStatus;
            }
            set
            {
                this.dirtyObjectStatus = value;
            }
        }

        #endregion
    }
}
