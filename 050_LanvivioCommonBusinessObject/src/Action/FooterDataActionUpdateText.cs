/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an order number and
 * footer text as plain stored values.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class FooterDataActionUpdateText : AbstractAction
	{
		/// <summary>
		/// Stays 0 when never set, and nothing here checks its range.
		/// </summary>
		private int orderNumber;
		private string footerText;
		public FooterDataActionUpdateText(ObjectId id)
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

		public string FooterText
		{
			get
			{
				return footerText;
			}
			set
			{
				footerText = value;
			}
		}
		
	}
}
