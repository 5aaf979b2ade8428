/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an order number and an
 * image URL as plain stored values.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class FooterDataActionUpdateImageURL : AbstractAction
	{
		/// <summary>
		/// Stays 0 when never set, and nothing here checks its range.
		/// </summary>
		private int orderNumber;
		private string footerImageURL;
		public FooterDataActionUpdateImageURL(ObjectId id)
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
		public string FooterImageURL
		{
			get
			{
				return footerImageURL;
			}
			set
			{
				footerImageURL = value;
			}
		}
	}
}
