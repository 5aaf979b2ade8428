/*
 * Serializable action with no state beyond its base class; the constructor just passes the
 * ObjectId it is given on to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionPermissionActivation : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionPermissionActivation.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionPermissionActivation(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
