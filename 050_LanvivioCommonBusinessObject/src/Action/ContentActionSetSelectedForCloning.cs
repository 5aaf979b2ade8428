/*
 * Serializable action that hands its ObjectId to AbstractAction and carries one Selected flag,
 * which is false until a caller sets it.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class ContentActionSetSelectedForCloning : AbstractAction
	{
		private bool selected;
		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}
		public ContentActionSetSelectedForCloning(ObjectId id)
			: base(id)
		{
		}
	}
}
