/*
 * Reads or updates a tranche's allocation by building an action keyed by this proxy's Id and
 * passing it to the inherited send. TrancheId and Tranche are plain settable properties on the
 * proxy and are never fetched through send. The two getters cast with as, so a result of another
 * type yields null. SynchronizeTrancheAllocation casts directly, so it throws if the result is not
 * a WSBResponse.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class TrancheDetailProxy : AbstractProxy, Lanvivio.Common.BusinessObject.Interface.ITrancheDetail
    {
        /// <summary>
        /// Id of the Tranche
        /// </summary>
        public string TrancheId { get; set; }

        /// <summary>
        /// Tranche  information
        /// </summary>
        public DMSTranche Tranche { get; set; }

        /// <summary>
        /// return TrancheAllocation object.
        /// </summary>
        /// <returns>Object of TrancheAllocation</returns>
        public Lanvivio.Common.BusinessObject.Interface.ITrancheAllocation GetTrancheAllocation()
        {
            TrancheDetailActionGetTrancheAllocations action = new TrancheDetailActionGetTrancheAllocations(this.Id);
            // Because of as, callers must expect null both when send returns null and when it
            // returns an object that is not an ITrancheAllocation.
            return send(action) as Lanvivio.Common.BusinessObject.Interface.ITrancheAllocation;
        }

        /// <summary>
        /// return TrancheAllocation object for lightstreamer listener.
        /// </summary>
        /// <returns>Object of TrancheAllocation</returns>
        public Lanvivio.Common.BusinessObject.Interface.ITrancheAllocation GetTrancheAllocationForLightStreamer()
        {
            TrancheDetailActionGetTrancheAllocationForLightStreamer action = new TrancheDetailActionGetTrancheAllocationForLightStreamer(this.Id);
            // This differs from GetTrancheAllocation only in the action type sent; the result is
            // handled the same way.
            return send(action) as Lanvivio.Common.BusinessObject.Interface.ITrancheAllocation;
        }

        public TrancheDetailProxy(ObjectId id) :
            base(id)
        {

        }

        /// <summary>
        /// Updates the TrancheAllocation
        /// </summary>
        /// <param name="trancheAllocation">trancheAllocation</param>
        public WSBResponse SynchronizeTrancheAllocation(DMSTrancheAllocation trancheAllocation)
        {
            TrancheDetailActionSynchronizeTrancheAllocation updatedTrancheAllocation = new TrancheDetailActionSynchronizeTrancheAllocation(this.Id);
            // The allocation is attached before send so that the action carries it together with
            // the Id.
            updatedTrancheAllocation.TrancheAllocation = trancheAllocation;
            return (WSBResponse)send(updatedTrancheAllocation);
        }
    }
}
