/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one SplashOptionsType
 * value.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class SplashDataActionUpdateSplashOption : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until a caller assigns one.
		/// </summary>
		private SplashOptionsType splashOption;
		public SplashDataActionUpdateSplashOption(ObjectId id)
			: base(id)
		{
		}

		public SplashOptionsType SplashOption 
        {
			get
			{
				return splashOption;
			}
			set
			{
				splashOption = value;
			}
		}
	}
}
