/*
 * Serializable action that passes an ObjectId to AbstractAction and carries splash text together
 * with an IsPrivate flag.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class SplashDataActionUpdateSplashText : AbstractAction
	{
		private string splashText;
		/// <summary>
		/// False until set, and the setter stores it independently of SplashText.
		/// </summary>
		private bool isPrivate;
		public SplashDataActionUpdateSplashText(ObjectId id) : base(id)
		{
		}
		public string SplashText
		{
			get
			{
				return splashText;
			}
			set
			{
				splashText = value;
			}
		}
		
		public bool IsPrivate
		{
			get
			{
				return isPrivate;
			}
			set
			{
				isPrivate = value;
			}
		}

	}
}
