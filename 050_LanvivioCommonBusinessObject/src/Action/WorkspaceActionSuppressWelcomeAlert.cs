/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one
 * suppressWelcomeAlert flag.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSuppressWelcomeAlert : AbstractAction
	{
		/// <summary>
		/// False until set.
		/// </summary>
		private bool suppressWelcomeAlert;
		public WorkspaceActionSuppressWelcomeAlert(ObjectId id) : base(id)
		{
		}
		public bool SuppressWelcomeAlert 
		{
			get 
			{
				return suppressWelcomeAlert;
			}
			set 
			{
				suppressWelcomeAlert = value;
			}
		}
	}
}
