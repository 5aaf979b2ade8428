/*
 * User processing view contract: all roles and a default role, available languages set as a whole
 * list, a default language and an immediate alert flag.
 */
using System.Collections.Generic;
using Lanvivio.Common;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;

	public interface IUserProcOptionsView : IBaseOptionsView, IView
	{
		ICollection<WorkspaceUserRoleType> AllRoles { get; set; }
		List<string> AvailableLangauges { set; }
		WorkspaceUserRoleType DefaultRole { get; set; }
		string DefaultLangauage { get; set; }
		bool SendAlertImmediate { get; set; }
	}
}
