/*
 * Bit flags, each a distinct power of two, so statuses combine: Complete | Warning is 258. Pending
 * is 0, so HasFlag(Pending) is true for every value.
 */
using System;

namespace Lanvivio.Common
{
	[Flags]
	public enum SyncCommandStatus
	{
		Pending = 0,
		InProgress = 1,
		Complete = 2,
		Partial = 4,
		Error = 8,
		Cancel = 16,
		Stopped = 32,
		CheckInterval = 64,
		Disabled = 128,
		Warning = 256,
		FailedSkipped = 512,
		Retrying = 1024,
		Waiting = 2048,
		Suspended = 4096,
		USER_DELETED = 8192,
		OK = 16384,
		NO_WORK = 32768,
		ResumeFromPause = 65536
	}
}
