/*
 * User status values; ACTIVE is 0, so an unset field reads as ACTIVE.
 */
namespace Lanvivio.Common
{
	public enum UserStatusType
	{
		ACTIVE,
		INACTIVE,
		PENDING,
		Placeholder
	}
}
