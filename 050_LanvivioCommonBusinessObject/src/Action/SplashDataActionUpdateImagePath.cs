/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one image path string,
 * which is null until assigned.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class SplashDataActionUpdateImagePath : AbstractAction
	{
		private string splashImagePath;
		public SplashDataActionUpdateImagePath(ObjectId id)
			: base(id)
		{
		}
		public string SplashImagePath
		{
			get
			{
				return splashImagePath;
			}
			set
			{
				splashImagePath = value;
			}
		}
	}
}
