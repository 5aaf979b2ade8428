/*
 * Serializable action with no payload: it declares only a constructor, which passes its ObjectId
 * to AbstractAction, so it adds no members to its base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionIsPersistenceFailed : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionIsPersistenceFailed.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionIsPersistenceFailed(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
