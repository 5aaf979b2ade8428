/*
 * Holds the country and challenge question a user chose, stored by identifier with the same types
 * as Country.CountryId and ChallengeQuestion.ChallengeQuestionId.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class to hold the user profile details 
    /// </summary>

    [Serializable]
    public class UserProfileData 
    {

        /// <summary>
        /// Starts at 0, and the question id starts as an empty string, until each is set.
        /// </summary>
        long countryId;
        string challengeQuestionId = string.Empty;

        public UserProfileData() { }

        public string ChallengeQuestionId
        {
            get { return challengeQuestionId; }
            set { challengeQuestionId = value; }
        }

        public long CountryId
        {
            get { return countryId; }
            set { countryId = value; }
        }
    }
}
