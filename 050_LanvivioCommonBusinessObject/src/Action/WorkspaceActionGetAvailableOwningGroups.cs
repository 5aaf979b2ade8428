/*
 * Action that carries an optional IWorkspaceUser and a DocumentOwnershipType, both stored by plain
 * unchecked accessors. Until they are set, OwningUser is null and OwnershipType holds the enum's
 * default value.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionGetAvailableOwningGroups : AbstractAction
    {
        /// <summary>
        /// Held by reference only; because the class is serializable, this user object is
        /// serialized along with the action.
        /// </summary>
        private IWorkspaceUser owningUser;
        private DocumentOwnershipType ownershipType;

        public WorkspaceActionGetAvailableOwningGroups(ObjectId id) : base(id){}

        public IWorkspaceUser OwningUser
        {
            get { return owningUser; }
            set { owningUser = value; }
        }

        public DocumentOwnershipType OwnershipType
        {
            get { return ownershipType; }
            set { ownershipType = value; }
        }
    }
}
