/*
 * Wraps a UserPreferences value in a serializable action marked IUndoIgnoreAction, and passes the
 * id to the base action.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for saving user options.
    /// </summary>
    [Serializable]
    public class SaveUserOptionAction : AbstractAction, IUndoIgnoreAction
    {
        public SaveUserOptionAction(ObjectId id) : base(id)
        {
        }

        // User Preference
        private UserPreferences userPreferences;
        /// <summary>
        /// The property and field names differ only in plural form, and the setter stores whatever
        /// it is given without any check.
        /// </summary>
        public UserPreferences UserPreference
        {
            get { return userPreferences; }
            set { userPreferences = value; }
        }
    }
}
