/*
 * Holds a tranche id and its DMSTranche, synchronizes its allocation, and returns that allocation
 * through two getters, one of them for LightStreamer.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ITrancheDetail : IBusinessObject
    {
        string TrancheId { get; }
        DMSTranche Tranche { get; }
        WSBResponse SynchronizeTrancheAllocation(DMSTrancheAllocation trancheAllocation);
        ITrancheAllocation GetTrancheAllocation();
        ITrancheAllocation GetTrancheAllocationForLightStreamer();
    }
}
