/*
 * Serializable sync job states numbered 0 to 15 in order; NotStarted is the default.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum SyncJobStatus
	{
		NotStarted,
		Staged,
		Ready,
		Completed,
		Failed,
		Cancelled,
		Updating,
		Removed,
		PartiallyCompleted,
		MISSING,
		Suspended,
		Staging,
		Cancelling,
		PendingRetry,
		Conflicted,
		PostComplete
	}
}
