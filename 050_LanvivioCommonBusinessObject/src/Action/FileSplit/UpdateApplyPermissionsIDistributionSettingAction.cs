/*
 * Serializable action carrying a single boolean, ApplyPermissions, without the IsSet companion
 * some other actions here have, plus the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateApplyPermissionsIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateApplyPermissionsIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateApplyPermissionsIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False on a new instance, so an unset action carries false.
        /// </summary>
        private bool applyPermissions;
        public bool ApplyPermissions
        {
            get { return applyPermissions; }
            set { applyPermissions = value; }
        }
    }
}
