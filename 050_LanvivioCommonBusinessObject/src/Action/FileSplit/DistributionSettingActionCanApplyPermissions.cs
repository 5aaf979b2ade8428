/*
 * Serializable action with no fields or properties; its constructor only passes the ObjectId to
 * AbstractAction, so it carries no input beyond what the base class keeps.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionSettingActionCanApplyPermissions : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionSettingActionCanApplyPermissions.
        /// </summary>
        /// <param name="id"></param>
        public DistributionSettingActionCanApplyPermissions(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
