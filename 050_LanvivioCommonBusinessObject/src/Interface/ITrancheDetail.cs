/*
 * Declares a tranche business object that hands out allocations as ITrancheAllocation and accepts
 * an allocation back for synchronization.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ITrancheDetail : IBusinessObject
    {
        string TrancheId { get; }
        DMSTranche Tranche { get; }
        ITrancheAllocation GetTrancheAllocation();
        ITrancheAllocation GetTrancheAllocationForLightStreamer();
        WSBResponse SynchronizeTrancheAllocation(DMSTrancheAllocation trancheAllocation);
    }
}
