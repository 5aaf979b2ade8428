/*
 * Serializable action carrying one boolean, IsDefault, beside the ObjectId handed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsDefaultIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsDefaultIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsDefaultIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False on a new instance; leaving it unset and setting it to false produce the same
        /// payload here.
        /// </summary>
        private bool isDefault;
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
    }
}
