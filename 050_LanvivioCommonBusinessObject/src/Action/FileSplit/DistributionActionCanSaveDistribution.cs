/*
 * Serializable action with an empty body apart from a constructor that forwards the given ObjectId
 * to AbstractAction; it adds no fields, properties or checks of its own.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionCanSaveDistribution : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionCanSaveDistribution.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionCanSaveDistribution(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
