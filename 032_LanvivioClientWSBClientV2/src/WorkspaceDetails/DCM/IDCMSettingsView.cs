using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.DCM
{
    /// <summary>
    /// Asks the user for DCM options.
    /// </summary>
    public interface IDCMSettingsView : IView
    {
        /// <summary>
        /// show the window to get custom settings for DCM options.
        /// </summary>
        /// <param name="enablePvP"></param>
        /// <param name="enableEffective"></param>
        /// <returns></returns>
        DCMSettings ShowUserInputWindow(bool enablePvP, bool enableEffective);
    }
}
