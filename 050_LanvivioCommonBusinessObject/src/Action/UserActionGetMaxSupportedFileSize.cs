using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get max supported file size.
    /// </summary>
    [Serializable]
    public class UserActionGetMaxSupportedFileSize : AbstractAction
    { 
        /// <summary>
        /// Has no payload; the handler supplies the general size limit.
        /// </summary>
        public UserActionGetMaxSupportedFileSize(ObjectId id) : base(id)
        { }
    }
}
