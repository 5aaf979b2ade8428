/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a list of
 * ContentPartial items.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionRollbackContent: AbstractAction
	{
		/// <summary>
		/// Stored by reference, null until set, and serializing it needs ContentPartial to be
		/// serializable.
		/// </summary>
		private List<ContentPartial> contents;
		public List<ContentPartial> Contents
		{
			get 
			{
				return contents;
			}
			set 
			{
				contents = value;
			}
		}
		public WorkspaceActionRollbackContent(ObjectId id) : base(id)
		{
		}
	}
}
