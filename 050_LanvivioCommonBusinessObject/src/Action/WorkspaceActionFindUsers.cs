/*
 * Serializable action that bundles four optional user search criteria (first name, last name,
 * email and user id) with an object id. Each criterion sits behind a plain property.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Following action will find users by Users First Name and Last Name.
    /// </summary>
    [Serializable]
    public class WorkspaceActionFindUsers : AbstractAction
    {
        /// <summary>
        /// All four criteria start null. The class requires none of them and does not check them
        /// against each other.
        /// </summary>
        private string firstName;
        private string lastName;
        private string email;
        private string userId;

        public WorkspaceActionFindUsers(ObjectId id)
            : base(id)
        {
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// Stored as given. No email format check is applied here.
        /// </summary>
        public string EMail
        {
            get { return email; }
            set { email = value; }
        }

        public string UserID
        {
            get { return userId; }
            set { userId = value; }
        }
    }
}
