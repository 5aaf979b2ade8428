/*
 * Pairs the display text of a challenge question with its identifier, and returns the text from
 * ToString so the object itself can be listed as an item.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class ChallengeQuestion
    {
        /// <summary>
        /// Both fields start as empty strings, so an object built with the parameterless
        /// constructor shows an empty entry.
        /// </summary>
        string challengeQuestionText = string.Empty;
        string challengeQuestionId = string.Empty;

        public ChallengeQuestion() { }

        /// <summary>
        /// Stores both arguments as given, so passing null replaces the empty-string defaults and
        /// ToString then returns null.
        /// </summary>
        public ChallengeQuestion(string challengeQuestionText, string challengeQuestionId)
        {
            this.challengeQuestionText = challengeQuestionText;
            this.challengeQuestionId = challengeQuestionId;
        }

        public string ChallengeQuestionText
        {
            get { return challengeQuestionText; }
            set { challengeQuestionText = value; }
        }

        public string ChallengeQuestionId
        {
            get { return challengeQuestionId; }
            set { challengeQuestionId = value; }
        }

        /// <summary>
        /// call .ToString() for the object
        /// return the value to be shown in Combobox control
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return challengeQuestionText;
        }



    }
}
