using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get max supported file size for DCN.
    /// </summary>
    [Serializable]
    public class UserActionGetMaxSupportedDCNFileSize : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler supplies the DCN size limit.
        /// </summary>
        public UserActionGetMaxSupportedDCNFileSize(ObjectId id) : base(id)
        { }
    }
}
