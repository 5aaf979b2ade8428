/*
 * Operation outcome codes; Success is 0, so a default Response reads as Success.
 */
namespace Lanvivio.Common
{
	public enum Response
	{
		Success,
		Failure,
		INVALID_PARAMS,
		DENIED,
		INVALID_ACTION,
		PUBLIC_PRIVATE_ENABLED,
		RE_INDEXED,
		NO_CHANGE_NEEDED,
		CacheOnly,
		Cancel
	}
	
}
