/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an order number and an
 * image path as plain stored values.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class FooterDataActionUpdateImage : AbstractAction
	{
		/// <summary>
		/// Stays 0 when never set, and nothing here checks its range.
		/// </summary>
		private int orderNumber;
		private string footerImagePath;
		public FooterDataActionUpdateImage(ObjectId id)
			: base(id)
		{
		}
		public int OrderNumber
		{
			get
			{
				return orderNumber;
			}
			set
			{
				orderNumber = value;
			}
		}
		public string FooterImagePath
		{
			get
			{
				return footerImagePath;
			}
			set
			{
				footerImagePath = value;
			}
		}
	}
}
