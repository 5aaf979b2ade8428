using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that sets group permissions on content. It pairs a content array with a permission
    /// array whose property name is singular.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetContentGroupPermission : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// The group permissions
        /// </summary>
        private IGroupPermission[] groupPermission;

        /// <summary>
        /// Gets or sets content objects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Null until assigned, and the array is held by reference.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Gets or sets group permission
        /// </summary>
        public IGroupPermission[] GroupPermission
        {
            // Holds an array even though the name is singular.
            get { return groupPermission; }
            set { groupPermission = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionSetContentGroupPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionSetContentGroupPermission(ObjectId id) : base(id)
        { }
    }
}
