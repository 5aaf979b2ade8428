/*
 * Serializable result of copying a setting; Copied is 0 and the default.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum SettingCopyStatus
	{
		Copied,
		NotCopied
	}
}
