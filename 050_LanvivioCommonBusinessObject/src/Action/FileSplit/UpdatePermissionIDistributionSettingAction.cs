/*
 * Serializable action with one FileSplitPermissions value, Permission, plus the ObjectId handed to
 * AbstractAction.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdatePermissionIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdatePermissionIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdatePermissionIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(FileSplitPermissions) until assigned, so an action sent without setting it
        /// carries that default; the setter stores values as given.
        /// </summary>
        private FileSplitPermissions permission;
        public FileSplitPermissions Permission
        {
            get { return permission; }
            set { permission = value; }
        }
    }
}
