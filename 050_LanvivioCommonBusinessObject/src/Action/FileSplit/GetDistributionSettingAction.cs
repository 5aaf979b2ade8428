/*
 * Serializable action that stores an IDistributionSetting through a set-only property, alongside
 * the ObjectId its constructor passes to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class GetDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        public GetDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Formatter serialization includes this field, so the assigned setting must be
        /// serializable.
        /// </summary>
        private IDistributionSetting distributionSettingDetails;
        public IDistributionSetting DistributionSettingDetails
        {
            set { distributionSettingDetails = value; }
        }

        private string name = string.Empty;

    }
}
