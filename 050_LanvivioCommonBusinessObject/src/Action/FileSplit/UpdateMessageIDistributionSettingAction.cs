/*
 * Serializable action whose payload is one string, Message, next to the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateMessageIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateMessageIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateMessageIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts null; assigned values are stored unchanged, with no length or content check.
        /// </summary>
        private string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
