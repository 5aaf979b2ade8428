/*
 * Wraps a core IDownloadQueueDirtyObject and exposes, read-only, the business object it refers to
 * and its dirty status. Each read is forwarded to the core.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class DownloadQueueDirtyObjectSurrogate : AbstractSurrogate, IDownloadQueueDirtyObject 
	{
        public DownloadQueueDirtyObjectSurrogate()
    	{    
    	}

    	public DownloadQueueDirtyObjectSurrogate( IDownloadQueueDirtyObject core ) : base(core)
    	{
    	}

    	private  IDownloadQueueDirtyObject getCore() 
        {
    		return core as IDownloadQueueDirtyObject;
    	}

        public IBusinessObject BusinessObject
        {
            // Returns the core's business object as it is, without wrapping it in another
            // surrogate.
            get { return getCore().BusinessObject; }
        }

        public DownloadQueueDirtyObjectStatus DirtyObjectStaus
        {
            // The property name is kept exactly as the interface declares it, because renaming it
            // would break the IDownloadQueueDirtyObject implementation.
            get { return getCore().DirtyObjectStaus; }
        }
    }
}
