/*
 * Serializable action that carries only the object id forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetAllSupportedChallengeQuestions : AbstractAction
    {
        public UserActionGetAllSupportedChallengeQuestions(ObjectId id)
            : base(id)
        {
        }
    }
}
