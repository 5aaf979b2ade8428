/*
 * Serializable action that implements IUndoIgnoreAction and carries an array of content business
 * objects.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;



namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionIsAnyContentToProtect : AbstractAction,IUndoIgnoreAction
	{
		/// <summary>
		/// Stored by reference, and every element's runtime type must be serializable for the
		/// action to serialize.
		/// </summary>
		private IBusinessObject[] contentObjects;
		public WorkspaceActionIsAnyContentToProtect(ObjectId id) : base(id)
		{
		}

		public IBusinessObject[] ContentObjects 
		{
			get 
			{
				return contentObjects;
			}
			set 
			{
				contentObjects = value;
			}
		}
	}
}
