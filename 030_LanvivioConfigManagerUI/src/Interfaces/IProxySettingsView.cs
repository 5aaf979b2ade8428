using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// Proxy page: IE or URL proxy, authenticated or not, and the auth type; LoadProxy asks the
    /// presenter to reload.
    /// </summary>
    public interface IProxySettingsView : IBaseOptionsView
    {
        // toggle tri data
        event EventHandler<StatusEventArgs> LoadProxy;

        /// <summary>
        /// Call after changing a proxy flag so dependent fields show or hide.
        /// </summary>
        void UpdateProxyOptionsVisibility();
        string ViewTitle { set; }
        //Read in the radioIEProxy
        bool UseProxyURL { get; set;}
        //Read in RadioProxyURL
        bool UseIESettings { get; set;}
        //Read in RadioUserADM
        bool ProxyAuthenticated { get; set;}
        //Read in Proxy ID
        string ProxyID { get; set;}
        string ProxyPassword { get; set;}
        //Read in RadioUnAuthetnicated
        bool ProxyUnAuthenticated { get; set;}
        string ProxyURL { get; set;}
        string ProxyText { get; set;}
        string ProxyPort { get; set;}
        // radio buttons for auth
        bool ManualProxy { get; set;}
        bool BasicProxy { get; set;}
        bool NTLMProxy { get; set;}
    }
}
