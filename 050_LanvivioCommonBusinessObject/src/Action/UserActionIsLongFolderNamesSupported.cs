using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to know if the folder names are supported more than 256 characters.
    /// </summary>
    [Serializable]
    public class UserActionIsLongFolderNamesSupported : AbstractAction
    {
        /// <summary>
        /// Has no payload; the answer comes from the handler.
        /// </summary>
        public UserActionIsLongFolderNamesSupported(ObjectId id) : base(id)
        { }
    }
}
