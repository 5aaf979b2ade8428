/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an array of content
 * objects plus a note string.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSetContentNote : AbstractAction
	{
		/// <summary>
		/// Stored by reference, and each element must be serializable for the action to serialize.
		/// </summary>
		private IBusinessObject[] contentObjects;
		/// <summary>
		/// Starts as an empty string rather than null, but the setter accepts null.
		/// </summary>
		private string note = string.Empty;
		public WorkspaceActionSetContentNote(ObjectId id) : base(id)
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
		public string Note 
		{
			get 
			{
				return note;
			}
			set 
			{
				note = value;
			}
		}
	}
}
