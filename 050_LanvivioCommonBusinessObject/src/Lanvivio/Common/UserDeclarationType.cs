/*
 * User declaration states; NOTDECLARED is 0 and therefore the default value.
 */
namespace Lanvivio.Common
{
	public enum UserDeclarationType
	{
		NOTDECLARED,
		PUBLIC,
		PRIVATE,
		ExceptionApproved,
		ExceptionItemApproverRequired,
		NotApplicable,
		ViewPrivate,
		DoNotAppear
	}
}
