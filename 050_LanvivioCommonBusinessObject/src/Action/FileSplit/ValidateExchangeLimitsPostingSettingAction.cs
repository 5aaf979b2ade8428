/*
 * Serializable action with no fields or properties; building one needs only the ObjectId, which
 * the constructor hands to AbstractAction unchanged.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class ValidateExchangeLimitsPostingSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for ValidateExchangeLimitsPostingSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public ValidateExchangeLimitsPostingSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
