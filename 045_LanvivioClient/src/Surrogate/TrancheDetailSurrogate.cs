/*
 * Wraps another ITrancheDetail and forwards its tranche id, tranche data, allocation lookups and
 * allocation sync to the wrapped object, read through getCore on every call.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
	/// <summary>
	/// Serializable covers this type only; the forwarded core is held by the base class.
	/// </summary>
	[Serializable]
	public class TrancheDetailSurrogate : AbstractSurrogate, Lanvivio.Common.BusinessObject.Interface.ITrancheDetail
	{
        public string TrancheId
        {
            get
            {
                return getCore().TrancheId;
            }
        }

        public DMSTranche Tranche
        {
            get
            {
                return getCore().Tranche;
            }
        }

        public TrancheDetailSurrogate()
		{
		}
		
		public TrancheDetailSurrogate(ITrancheDetail core) :  base(core)
		{					
		}

        /// <summary>
        /// Returns the core's ITrancheAllocation without wrapping it in
        /// TrancheAllocationsSurrogate.
        /// </summary>
        public ITrancheAllocation GetTrancheAllocation()
        {
            return getCore().GetTrancheAllocation();
        }

        public ITrancheAllocation GetTrancheAllocationForLightStreamer()
        {
            return getCore().GetTrancheAllocationForLightStreamer();
        }

        /// <summary>
        /// The allocation is passed through unchanged, and the WSBResponse is whatever the core
        /// returns.
        /// </summary>
        public WSBResponse SynchronizeTrancheAllocation(DMSTrancheAllocation trancheAllocation)
        {
            return getCore().SynchronizeTrancheAllocation(trancheAllocation);
        }

        /// <summary>
        /// Because it uses as, getCore itself never throws. A null or non-ITrancheDetail core
        /// instead makes each member throw NullReferenceException.
        /// </summary>
        private ITrancheDetail getCore()
		{			
			return core as ITrancheDetail;
		}
		
	}
}
