using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that restores deleted workspace groups. A flag decides whether their users are
    /// restored with them.
    /// </summary>
    [Serializable]
    public class WorkspaceActionUnDeleteWorkspaceGroups : AbstractAction
    {
        /// <summary>
        /// The groups to be undeleted
        /// </summary>
        private IBusinessObject[] items;

        /// <summary>
        /// Whether to undelete the users or not
        /// </summary>
        private bool unDeleteUsers;

        /// <summary>
        /// Gets or sets the groups to be undeleted
        /// </summary>
        public IBusinessObject[] Items
        {
            // Null until assigned; the items are typed as generic business objects.
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Gets or sets whether to undelete the users or not
        /// </summary>
        public bool UnDeleteUsers
        {
            // False by default, so users stay deleted unless the flag is set.
            get { return unDeleteUsers; }
            set { unDeleteUsers = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionUnDeleteWorkspaceGroups class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionUnDeleteWorkspaceGroups(ObjectId id) : base(id)
        { }
    }
}
