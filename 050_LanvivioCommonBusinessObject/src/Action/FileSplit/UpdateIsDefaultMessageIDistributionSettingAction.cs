/*
 * Serializable action whose only payload is the boolean IsDefaultMessage, plus the ObjectId passed
 * to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsDefaultMessageIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsDefaultMessageIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsDefaultMessageIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Defaults to false; the setter stores the value without comparing it to the current one.
        /// </summary>
        private bool isDefaultMessage;
        public bool IsDefaultMessage
        {
            get { return isDefaultMessage; }
            set { isDefaultMessage = value; }
        }
    }
}
