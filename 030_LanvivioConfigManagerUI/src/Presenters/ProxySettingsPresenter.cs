/*
 * Loads and saves the proxy page by reading and writing proxy keys in a configuration file rather
 * than through an option object. Loading waits until the view raises LoadProxy. It then sets the
 * mode (PAC URL, IE settings or manual host and port), the authentication type, the credentials
 * and the password in the view. SaveChanges, which the main presenter calls before persisting
 * ConfigOption, points AppConfigUpdate at the proxy config path. It writes the keys for the
 * selected mode and clears those of the other modes, then writes the credential keys and the
 * encrypted password.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.ClientCommon;
using System.IO;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using GARRORIX.AdminSettings.Platform.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class ProxySettingsPresenter : BaseConfigPresenter
    {
        private IProxySettingsView proxyView;


        public ProxySettingsPresenter(IProxySettingsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            proxyView = view;
            view.LoadProxy += new System.EventHandler<StatusEventArgs>(view_LoadProxy);
            // The page takes its title from the main view.
            view.ViewTitle = mainPresenter.MainViewTitle;
        }

        private void view_LoadProxy(object sender, StatusEventArgs e)
        {
            LoadProxySettings();
        }


        public override void SaveChanges()
        {
            saveProxySettings();
        }

        private void LoadProxySettings()
        {
            // A non-empty PAC URL wins: it selects URL mode, and AuthenticationType is then not
            // used for the mode choice.
            string PACFileURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
            string AuthenticationType = BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType");
            string ProxyAuthenticationTypeRead = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
            string ProxyIpRead = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
            if (proxyView != null)
            {
                if (!string.IsNullOrEmpty(PACFileURL))
                {
                    proxyView.ProxyURL = PACFileURL;
                    proxyView.UseProxyURL = true;
                }
                else if (!string.IsNullOrEmpty(AuthenticationType))
                {
                    // IE settings is chosen only when there is no PAC URL and AuthenticationType
                    // is non-empty. With both empty, neither flag is set here.
                    proxyView.UseIESettings = true;
                }

                // Manual host, port and credential fields are loaded in every case. ManualProxy is
                // also set whenever ProxyIp holds a colon, even if URL or IE mode was selected
                // above.
                this.LoadManualProxyIpSettings();
             
                // Runs after all flags are set, so the view can show or hide option groups for the
                // final combination.
                proxyView.UpdateProxyOptionsVisibility();
            }
        }

        private void LoadManualProxyIpSettings()
        {
            string ProxyIp = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
            if (proxyView != null)
            {
                if (!string.IsNullOrEmpty(ProxyIp))
                {
                    // The split is at the last colon: "proxyhost:8080" gives host "proxyhost" and
                    // port "8080". A value without a colon leaves the host, the port and
                    // ManualProxy untouched.
                    if (ProxyIp.Contains(":"))
                    {
                        proxyView.ProxyText = ProxyIp.Substring(0, ProxyIp.LastIndexOf(":"));
                        proxyView.ProxyPort = ProxyIp.Substring(ProxyIp.LastIndexOf(":") + 1);
                        proxyView.ManualProxy = true;
                    }
                }

                string ProxyAuthenticationTypeRead = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
                if (!string.IsNullOrEmpty(ProxyAuthenticationTypeRead))
                {
                    // The match ignores case; any other value sets neither authentication flag.
                    if (ProxyAuthenticationTypeRead.ToLower() == "ntlm")
                    {
                        proxyView.NTLMProxy = true;
                    }
                    else if (ProxyAuthenticationTypeRead.ToLower() == "basic")
                    {
                        proxyView.BasicProxy = true;
                    }
                }

                string ProxyAuthenticate = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticate");
                // Only null is skipped. Any value other than "true" in some letter case, including
                // an empty string, sets ProxyAuthenticated to false, and the ID and password are
                // still loaded.
                if (ProxyAuthenticate != null)
                {
                    string ProxyID = BusinessConfiguration.GetProxySettingConfigValue("ProxyID");
                    proxyView.ProxyAuthenticated = ProxyAuthenticate.ToLower().CompareTo("true") == 0;
                    proxyView.ProxyID = ProxyID;
                    proxyView.ProxyPassword = BusinessConfiguration.GetProxyPassword();
                }
             
            }
        }
        private void saveProxySettings()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Proxy Settings Start:", LogMessageType.Information, LogMessagePriority.Low);
            // The target file must be set before any SetValue call, since every write below goes
            // through AppConfigUpdate.
            string appConfigPath = BusinessConfiguration.GetProxySettingConfigPath();
            ILCLogging.HandleLogging("WSBConfig File Path:" + appConfigPath, LogMessageType.Information, LogMessagePriority.Low);
            AppConfigUpdate.setAppConfigFile(appConfigPath);
         
			if (proxyView != null)
            {
                // Precedence on save is IE settings, then PAC URL, then manual, and each branch
                // empties keys belonging to the other modes. With no mode flag set, none of these
                // three keys is written.
                if (proxyView.UseIESettings)
                {
                    ILCLogging.HandleLogging("Use IE Settings: True: PACFileURL,ProxyAuthenticationTypes,ProxyIp are Empty", LogMessageType.Information, LogMessagePriority.Low);
                    AppConfigUpdate.SetValue("PACFileURL", string.Empty);
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
                    AppConfigUpdate.SetValue("ProxyIp", string.Empty);
                }
                else if (proxyView.UseProxyURL)
                {
                    ILCLogging.HandleLogging("Use Proxy URL=TruePACFileURL=" + proxyView.ProxyURL + "ProxyAuthenticationTypes,ProxyIp are Empty", LogMessageType.Information, LogMessagePriority.Low);
                    AppConfigUpdate.SetValue("PACFileURL", proxyView.ProxyURL);
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
                    AppConfigUpdate.SetValue("ProxyIp", string.Empty);
                }
                else if (proxyView.ManualProxy)
                {
                    ILCLogging.HandleLogging("ManualProxyL=True", LogMessageType.Information, LogMessagePriority.Low);
                    // ProxyIp is written only when both host and port are non-empty, for example
                    // "proxyhost" and "8080" give "proxyhost:8080". Otherwise the previous ProxyIp
                    // stays in the file.
                    if (!string.IsNullOrEmpty(proxyView.ProxyText) && !string.IsNullOrEmpty(proxyView.ProxyPort))
                    {
                        AppConfigUpdate.SetValue("ProxyIp",
                            string.Format("{0}:{1}", proxyView.ProxyText, proxyView.ProxyPort));
                        ILCLogging.HandleLogging("ProxyIp=" + string.Format("{0}:{1}", proxyView.ProxyText, proxyView.ProxyPort), LogMessageType.Information, LogMessagePriority.Low);
                    }
                    // With neither Basic nor NTLM selected, ProxyAuthenticationTypes keeps its
                    // previous value.
                    if (proxyView.BasicProxy)
                    {
                        AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "BASIC");
                        ILCLogging.HandleLogging("ProxyAuthenticationTypes=BASIC", LogMessageType.Information, LogMessagePriority.Low);
                    }
                    else if (proxyView.NTLMProxy)
                    {
                        AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "NTLM");
                        ILCLogging.HandleLogging("ProxyAuthenticationTypes=NTLM", LogMessageType.Information, LogMessagePriority.Low);
                    }
                    AppConfigUpdate.SetValue("PACFileURL", string.Empty);
                    ILCLogging.HandleLogging("PACFileURL=Empty", LogMessageType.Information, LogMessagePriority.Low);
                }
                // These credential keys are written whatever mode was chosen, including when no
                // mode flag is set.
                var ProxyAuthenticationType = proxyView.ProxyAuthenticated ? "PROXYCREDS" : "NETWORKCREDS";
                AppConfigUpdate.SetValue("AuthenticationType", ProxyAuthenticationType);
                ILCLogging.HandleLogging("AuthenticationType=" + ProxyAuthenticationType, LogMessageType.Information, LogMessagePriority.Low);
                AppConfigUpdate.SetValue("ProxyAuthenticate", proxyView.ProxyAuthenticated.ToString());
                ILCLogging.HandleLogging("ProxyAuthenticate=" + proxyView.ProxyAuthenticated.ToString(), LogMessageType.Information, LogMessagePriority.Low);
                AppConfigUpdate.SetValue("ProxyID", proxyView.ProxyID);
                ILCLogging.HandleLogging("ProxyID=" + proxyView.ProxyID, LogMessageType.Information, LogMessagePriority.Low);

                string encryptedPassword;
                // The password is stored only in its DPAPI-encrypted form. If encryption reports
                // failure, an empty value is written instead.
                if (CommonUtilities.DPAPIEncryptValue(proxyView.ProxyPassword, out encryptedPassword))
                {
                    AppConfigUpdate.SetValue("ProxyPassword", encryptedPassword);
                }
                else
                {
                    AppConfigUpdate.SetValue("ProxyPassword", "");
                }
            }

            ILCLogging.HandleLogging("Save Config Manager UI changes for Proxy Settings End:", LogMessageType.Information, LogMessagePriority.Low);
        }
    }
}
