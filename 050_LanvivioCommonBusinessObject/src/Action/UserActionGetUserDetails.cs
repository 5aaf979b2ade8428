using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for user details keyed by email id. The ids travel as a string array.
    /// </summary>
    [Serializable]
    public class UserActionGetUserDetails : AbstractAction
    {
        /// <summary>
        /// The email ids
        /// </summary>
        private string[] emailIds;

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
        /// Initializes a new instance of the UserActionGetUserDetails class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserActionGetUserDetails(ObjectId id) : base(id)
        { }
    }
}
