using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the current user's permissions on content. It carries only the action id and has
    /// no inputs of its own.
    /// </summary>
    [Serializable]
    public class ContentActionGetUserPermissions : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the ContentActionGetUserPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ContentActionGetUserPermissions(ObjectId id) : base(id)
        { }
    }
}
