/*
 * Names four button visual states with fixed int values, running from inactive to pushed.
 */
namespace Lanvivio.NamespaceExtensions.UserControls
{
	public enum BtnState : int
	{
		Inactive = 0,
		Normal = 1,
		MouseOver = 2,
		Pushed = 3,
	}
}
