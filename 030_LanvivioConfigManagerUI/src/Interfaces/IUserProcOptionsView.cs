using System.Collections.Generic;
using System.Linq;

using Lanvivio.Common;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// Defaults for new users: role, language and whether alerts are sent at once.
    /// </summary>
    public interface IUserProcOptionsView : IBaseOptionsView
    {
        //this is data set from the presenter
        ICollection<WorkspaceUserRoleType> AllRoles { get; set; }
        //Languages from the languages.xml config file & sorted
        List<string> AvailableLangauges { set; }

        //Data to be returned to the presenter (to be posted in config file)
        WorkspaceUserRoleType DefaultRole { get; set; }
        string DefaultLangauage { get; set; }
        bool SendAlertImmediate { get; set; }
    }
}
