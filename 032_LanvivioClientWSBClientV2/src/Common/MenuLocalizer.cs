using DevExpress.XtraEditors.Controls;

namespace Lanvivio.Client.WSBClientV2.Common
{
	/// <summary>
	/// Localizer of the editor menus, set as the active one when the main window loads. The
	/// editors here show no menu texts of their own, so it keeps the texts of its base.
	/// </summary>
	public class MenuLocalizer : Localizer
	{
	}
}
