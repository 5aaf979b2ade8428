using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that deletes workspace groups. A flag decides whether their users are deleted with
    /// them.
    /// </summary>
    [Serializable]
    public class WorkspaceActionDeleteWorkspaceGroups : AbstractAction
    {
        /// <summary>
        /// The groups to be deleted
        /// </summary>
        private IBusinessObject[] items;

        /// <summary>
        /// Whether to delete the users or not
        /// </summary>
        private bool deleteUsers;

        /// <summary>
        /// Gets or sets the groups to be deleted
        /// </summary>
        public IBusinessObject[] Items
        {
            // Null until assigned; the items are typed as generic business objects.
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Gets or sets whether to delete the users or not
        /// </summary>
        public bool DeleteUsers
        {
            // False by default, so users are kept unless the flag is set.
            get { return deleteUsers; }
            set { deleteUsers = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionDeleteWorkspaceGroups class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionDeleteWorkspaceGroups(ObjectId id) : base(id)
        { }
    }
}
