using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that compares a group permission with another object. The other side is typed as
    /// object, so any value, including null, can be passed.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionCompareTo : AbstractAction
    {
        /// <summary>
        /// The group permission to compare to
        /// </summary>
        private object objGroupPermission;

        /// <summary>
        /// Gets or sets ObjGroupPermission
        /// </summary>
        public object ObjGroupPermission
        {
            // No type check happens here; the receiver has to deal with whatever object is stored.
            get { return objGroupPermission; }
            set { objGroupPermission = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionCompareTo class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionCompareTo(ObjectId id): base(id)
        { }
    }
}
