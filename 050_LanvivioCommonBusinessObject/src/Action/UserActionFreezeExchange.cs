using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents User action for freezing exchange
    /// </summary>
    [Serializable]
    public class UserActionFreezeExchange : AbstractAction
    {
        /// <summary>
        /// WorkspaceId names the exchange to be frozen.
        /// </summary>
        public UserActionFreezeExchange(ObjectId id) : base(id) { }

        public string WorkspaceId { get; set; }
    }
}
