using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents user action to remove the IsRollbackRequired value from dictionary.
    /// </summary>
    [Serializable]
    public class UserActionRemoveIsRollbackRequiredFromDictionary : AbstractAction
    {
        /// <summary>
        /// WorkspaceId is the key of the dictionary entry to be removed.
        /// </summary>
        public UserActionRemoveIsRollbackRequiredFromDictionary(ObjectId id) : base(id) { }

        public string WorkspaceId { get; set; }
    }
}
