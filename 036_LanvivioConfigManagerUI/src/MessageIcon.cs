/*
 * Four message icon kinds with explicit values 0 to 3.
 */
namespace Lanvivio.ConfigManagerUI
{
	public enum MessageIcon
	{
		Error = 0,
		Warning = 1,
		Information = 2,
		Question = 3,
	}
}
