/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one image URL string,
 * null until assigned.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class SplashDataActionUpdateImageURL : AbstractAction
	{
		private string splashImageURL;
		public SplashDataActionUpdateImageURL(ObjectId id)
			: base(id)
		{
		}
		public string SplashImageURL
		{
			get
			{
				return splashImageURL;
			}
			set
			{
				splashImageURL = value;
			}
		}
	}
}
