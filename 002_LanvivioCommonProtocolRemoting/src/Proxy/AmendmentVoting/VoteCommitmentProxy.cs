using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.AmendmentVoting
{
    /// <summary>
    /// Provides access to VoteCommitment.
    /// </summary>
    [Serializable]
    public class VoteCommitmentProxy : AbstractProxy, IVoteCommitment
    {
        /// <summary>
        /// Initializes an instance of VoteCommitment.
        /// </summary>
        /// <param name="id">VoteCommitment object id.</param>
        public VoteCommitmentProxy(ObjectId id)
            : base(id)
        {
            
        }
    }
}
