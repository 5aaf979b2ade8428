/*
 * Serializable action carrying one DistributionSettingType value, DistSettingType, beside the
 * ObjectId handed to AbstractAction.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateDistSettingTypeIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateDistSettingTypeIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateDistSettingTypeIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(DistributionSettingType) until assigned, so an action sent without setting
        /// it carries that default rather than a caller's choice.
        /// </summary>
        private DistributionSettingType distSettingType;
        public DistributionSettingType DistSettingType
        {
            get { return distSettingType; }
            set { distSettingType = value; }
        }
    }
}
