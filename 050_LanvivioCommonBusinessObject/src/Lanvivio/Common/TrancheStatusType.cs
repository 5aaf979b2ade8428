/*
 * Serializable tranche states; Active is 0, so a default value reads as Active.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum TrancheStatusType
	{
		Active,
		Terminated,
		Inactive,
		Pending
	}
}
