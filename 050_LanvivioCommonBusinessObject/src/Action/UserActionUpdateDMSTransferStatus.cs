using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class UserActionUpdateDMSTransferStatus : AbstractAction
    {
        /// <summary>
        /// Unset, this holds the default value of DMSTransferStatus.
        /// </summary>
        public DMSTransferStatus TransferStatus { get; set; }

        public UserActionUpdateDMSTransferStatus(ObjectId id) : base(id) { }
    }
}
