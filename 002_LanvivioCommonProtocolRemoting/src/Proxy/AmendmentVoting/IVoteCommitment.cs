using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.AmendmentVoting
{
    /// <summary>
    /// A vote commitment used in amendment voting.
    /// </summary>
    public interface IVoteCommitment : IBusinessObject
    {
    }
}
