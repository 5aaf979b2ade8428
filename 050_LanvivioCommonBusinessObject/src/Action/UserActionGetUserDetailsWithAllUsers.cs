using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for user details keyed by email id, with a flag that asks for all users' details.
    /// </summary>
    [Serializable]
    public class UserActionGetUserDetailsWithAllUsers : AbstractAction
    {
        /// <summary>
        /// The email ids
        /// </summary>
        private string[] emailIds;

        /// <summary>
        /// The all user details flag
        /// </summary>
        private bool allUserDetails;

        /// <summary>
        /// Get or Set the Email Ids
        /// </summary>
        public string[] EmailIds
        {
            // Null until assigned; nothing here checks for duplicates or blanks.
            get { return emailIds; }
            set { emailIds = value; }
        }

        /// <summary>
        /// Get or Set the AllUserDetails
        /// </summary>
        public bool AllUserDetails
        {
            // False by default, so only the listed ids are meant unless this is set.
            get { return allUserDetails; }
            set { allUserDetails = value; }
        }

        /// <summary>
        /// Initializes a new instance of the UserActionGetUserDetailsWithAllUsers class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserActionGetUserDetailsWithAllUsers(ObjectId id) : base(id)
        { }
    }
}
