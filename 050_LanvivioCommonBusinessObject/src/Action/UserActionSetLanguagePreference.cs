/*
 * Serializable action that pairs an object id with one language preference string.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionSetLanguagePreference : AbstractAction
    {
        /// <summary>
        /// Null until assigned. The value is stored as given, with no format check.
        /// </summary>
        private string languagePreference;

        public UserActionSetLanguagePreference(ObjectId id)
            : base(id)
        {
        }

        public string LanguagePreference
        {
            get { return languagePreference; }
            set { languagePreference = value; }
        }
    }
}
