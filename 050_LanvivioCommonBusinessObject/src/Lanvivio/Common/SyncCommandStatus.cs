using System;

namespace Lanvivio.Common
{
	/// <summary>
	/// Pending is 0, so HasFlag(Pending) is true for every value. Test for pending by equality
	/// instead.
	/// </summary>
	[Flags]
	public enum SyncCommandStatus
	{
		Pending = 0,
		InProgress = 1,
		Complete = 2,
		Partial = 4,
		Error = 8,
		Cancel = 16
	}
}
