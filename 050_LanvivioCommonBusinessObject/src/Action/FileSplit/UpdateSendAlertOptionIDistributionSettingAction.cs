/*
 * Serializable action whose payload is one SendAlertType value, SendAlertOption, next to the
 * ObjectId passed to AbstractAction.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateSendAlertOptionIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateSendAlertOptionIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateSendAlertOptionIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(SendAlertType) until assigned; the setter stores whatever value the caller
        /// gives without checks.
        /// </summary>
        private SendAlertType sendAlertOption;
        public SendAlertType SendAlertOption
        {
            get { return sendAlertOption; }
            set { sendAlertOption = value; }
        }
    }
}
