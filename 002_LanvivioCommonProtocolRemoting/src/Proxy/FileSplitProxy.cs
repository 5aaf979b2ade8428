/*
 * Adds only a constructor that passes the id to AbstractProxy, giving file split proxies such as
 * DistributionSettingProxy a shared base typed as IFileSplitBusinessObject.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Action.FileSplit;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable]
    public class FileSplitProxy : AbstractProxy, IFileSplitBusinessObject
    {
        public FileSplitProxy(ObjectId id)
            : base(id)
        {

        }
    }
}
