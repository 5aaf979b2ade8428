/*
 * Serializable label choice for the splash button; Agree is the default.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum SplashButtonType
	{
		Agree,
		Continue
	}
}
