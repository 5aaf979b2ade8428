/*
 * Serializable action whose class body is just a constructor forwarding the ObjectId to
 * AbstractAction; it declares no payload, so an instance holds only base-class state.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionSettingActionCanAssignPermissionsOnExecution : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionSettingActionCanAssignPermissionsOnExecution.
        /// </summary>
        /// <param name="id"></param>
        public DistributionSettingActionCanAssignPermissionsOnExecution(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
