/*
 * How often the splash shows: Never (0, the default), Once or Everytime.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum SplashOptionsType
	{
		Never,
		Once,
		Everytime
	}
}
