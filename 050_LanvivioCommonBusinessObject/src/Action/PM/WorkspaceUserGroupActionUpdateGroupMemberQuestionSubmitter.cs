/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a workspace user and a
 * question-submitter flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
	public class WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter : AbstractAction
	{
		/// <summary>
		/// Serializing this field needs the runtime IWorkspaceUser object to be serializable.
		/// </summary>
		private IWorkspaceUser workspaceUser;
		/// <summary>
		/// False until set.
		/// </summary>
		private bool questionSubmitter;
		public IWorkspaceUser WorkspaceUser 
		{
			get { return workspaceUser; }
			set { workspaceUser = value; }
		}

		public bool QuestionSubmitter 
		{
			get { return questionSubmitter; }
			set { questionSubmitter = value; }
		}


		public WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter(ObjectId id) : base(id)
		{
		}
	}
}
