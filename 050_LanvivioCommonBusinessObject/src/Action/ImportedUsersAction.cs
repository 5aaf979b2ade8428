using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request concerning imported users. It carries only the action id.
    /// </summary>
    [Serializable]
    public class ImportedUsersAction : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the ImportedUsersAction class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ImportedUsersAction(ObjectId id) : base(id)
        { }
    }
}
