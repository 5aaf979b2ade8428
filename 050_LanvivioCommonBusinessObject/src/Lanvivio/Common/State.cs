/*
 * Serializable lifecycle state; Inactive is 0, so a default value reads as Inactive.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum State
	{
		Inactive,
		Active,
		Draft,
		Deleted
	}
}
