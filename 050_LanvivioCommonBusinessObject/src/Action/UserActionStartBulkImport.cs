using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request to start a bulk import. It carries only the action id.
    /// </summary>
    [Serializable]
    public class UserActionStartBulkImport : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the UserActionStartBulkImport class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserActionStartBulkImport(ObjectId id) : base(id)
        { }
    }
}
