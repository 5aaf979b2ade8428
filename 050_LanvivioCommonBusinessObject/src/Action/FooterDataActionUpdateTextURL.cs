/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an order number and a
 * text URL as plain stored values.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class FooterDataActionUpdateTextURL : AbstractAction
	{
		/// <summary>
		/// Stays 0 when never set, and nothing here checks its range.
		/// </summary>
		private int orderNumber;
		private string footerTextURL;
		public FooterDataActionUpdateTextURL(ObjectId id)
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
		public string FooterTextURL
		{
			get
			{
				return footerTextURL;
			}
			set
			{
				footerTextURL = value;
			}
		}
	}
}
