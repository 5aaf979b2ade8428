/*
 * Serializable object that keeps an ObjectId through its AbstractProxy base and carries one flag,
 * IsTrancheTerminated, whose setter only changes this instance and sends nothing.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.AmendmentVoting
{
    [Serializable]
    public class TrancheGroupProxy : AbstractProxy, ITrancheGroup
    {
        public TrancheGroupProxy(ObjectId id) : base(id) { }
        
        private bool isTrancheTerminated;
        public bool IsTrancheTerminated
        {
            get { return isTrancheTerminated; }
            set { isTrancheTerminated = value; }
        }
    }
}
