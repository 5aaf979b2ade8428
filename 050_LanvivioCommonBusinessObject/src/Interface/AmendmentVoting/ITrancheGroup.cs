/*
 * A tranche group business object that exposes only whether its tranche is terminated.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.AmendmentVoting;

namespace Lanvivio.Common.BusinessObject.Interface.AmendmentVoting
{
    public interface ITrancheGroup : IBusinessObject
    {
        bool IsTrancheTerminated { get; }
    }
}
