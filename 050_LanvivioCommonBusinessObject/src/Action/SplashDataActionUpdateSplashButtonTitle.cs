/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one SplashButtonType
 * value.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class SplashDataActionUpdateSplashButtonTitle : AbstractAction
	{
		/// <summary>
		/// Despite the title name, this holds an enum value, which is zero until set.
		/// </summary>
		private SplashButtonType splashButtonTitle;
		public SplashDataActionUpdateSplashButtonTitle(ObjectId id)
			: base(id)
		{
		}
		public SplashButtonType SplashButtonTitle
		{
			get
			{
				return splashButtonTitle;
			}
			set
			{
				splashButtonTitle = value;
			}
		}
	}
}
