/*
 * Serializable upload comparison scope; FullComparison is 0 and the default.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum UploadComparisonType
	{
		FullComparison,
		ErrorsOnly
	}
}
