/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one challenge answer
 * string.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionValidateChallengeAnswer : AbstractAction
	{
		/// <summary>
		/// Kept as a plain string field, so it is serialized along with the action.
		/// </summary>
		private string challengeAnswer;
		public WorkspaceActionValidateChallengeAnswer(ObjectId id) : base(id)
		{
		}
		public string ChallengeAnswer 
		{
			get 
			{
				return challengeAnswer;
			}
			set 
			{
				challengeAnswer = value;
			}
		}
	}
}
