using System;
using System.Resources;
using System.Reflection;
using System.Linq;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon.Properties;
using DotNetBrowser.WinForms;
using DotNetBrowser;
using DotNetBrowser.Browser;
using DotNetBrowser.Engine;
using DotNetBrowser.Chromium;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Client.ClientCommon
{
  public class SSOBrowserView : System.Windows.Forms.Form
  {
    private DotNetBrowser.WinForms.BrowserView webView;
    private IBrowser browser;
    private IEngine engine;
    private System.ComponentModel.IContainer components;

    public string IAM_Token = string.Empty;
    public string Connect_Sid = string.Empty;
    public string SSOGlobalSessionId = string.Empty;

    #region Constructor

    public SSOBrowserView()
    {
      InitializeComponent();
    }

    public SSOBrowserView(string ssoUrl)
    {
      string logFileName = string.Format("DotNetBrowser-{0}.txt", Guid.NewGuid());
      DotNetBrowser.Logging.LoggerProvider.Instance.Level = System.Diagnostics.SourceLevels.All;
      DotNetBrowser.Logging.LoggerProvider.Instance.FileLoggingEnabled = true;
      DotNetBrowser.Logging.LoggerProvider.Instance.OutputFile = Path.Combine(CommonUtilities.GetPlatformLogFilesFolder(), logFileName);

      //create the browser view
      this.webView = new DotNetBrowser.WinForms.BrowserView();
      this.webView.Dock = System.Windows.Forms.DockStyle.Fill;

      //create the browser here

      string localdatapath = CommonUtilities.GetDotnetBrowserCachePath(ChromiumInfo.Version.ToString());

      engine = EngineFactory.Create(new EngineOptions.Builder
      {
        ChromiumDirectory = localdatapath,
        SandboxDisabled = true,
        RenderingMode = RenderingMode.OffScreen,
        LicenseKey = CommonUtilities.GetDotNetBrowserControlLicense(),
        BinariesExtractionOptions = new BinariesExtractionOptions(false, null)
      }.Build());

      SetupProxyServer();

      this.browser = engine.CreateBrowser();
      browser.Settings.LocalStorageEnabled = true;
      this.webView.InitializeFrom(browser);
     
      browser.Navigation.LoadUrl(ssoUrl);
      browser.Navigation.NavigationFinished += Navigation_NavigationFinished;
      InitializeComponent();
      this.Controls.Add(webView);  
    }

    #endregion

    private void SetupProxyServer()
    {
      try
      {
        //PAC proxy
        if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL")))
        {
          string pacURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
          if (Uri.TryCreate(pacURL, UriKind.Absolute, out Uri uriPAC) &&
                    (uriPAC.Scheme == Uri.UriSchemeHttp || uriPAC.Scheme == Uri.UriSchemeHttps))
          {
            engine.Profiles.Default.Proxy.Settings = new DotNetBrowser.Net.Proxy.PacProxySettings(pacURL);
          }
        }
        else if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyIp")))
        {
          //If there is no pac file value but there is proxy value use settings        
          string proxyIPPort = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
          engine.Profiles.Default.Proxy.Settings = new DotNetBrowser.Net.Proxy.CustomProxySettings(proxyIPPort);
        }
        else
        {
          engine.Profiles.Default.Proxy.Settings = new DotNetBrowser.Net.Proxy.SystemProxySettings();
        }

        //Setup Proxy crendentials if any
        if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyID"))
            && !string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyPassword")))
        {
          //Proxy Handler
          string proxyId = BusinessConfiguration.GetProxySettingConfigValue("ProxyID");
          string proxyPwd = string.Empty;
          CommonUtilities.DPAPIDecryptValue(BusinessConfiguration.GetProxySettingConfigValue("ProxyPassword"), ref proxyPwd);

          engine.Profiles.Default.Network.AuthenticateHandler = new DotNetBrowser.Handlers.Handler<DotNetBrowser.Net.Handlers.AuthenticateParameters, DotNetBrowser.Net.Handlers.AuthenticateResponse>(p => {
            return DotNetBrowser.Net.Handlers.AuthenticateResponse.Continue(proxyId, proxyPwd);
          });
        }
      }
      catch
      {
        engine.Profiles.Default.Proxy.Settings = new DotNetBrowser.Net.Proxy.SystemProxySettings();
      }
    }

    #region Event Handler
    [STAThread]
    private void Navigation_NavigationFinished(object sender, DotNetBrowser.Navigation.Events.NavigationFinishedEventArgs e)
    {
      //Read IAM_Token
      var readIAMToken = engine.Profiles.Default.CookieStore.GetAllCookies().Result;
      var cookiesfromIAM = readIAMToken.ToList();

     if(cookiesfromIAM !=null)
      {
        foreach (var cookie in cookiesfromIAM)
        {
          if (cookie != null)
          {
            if (string.Compare(cookie.Name, "IL_IAM", true) == 0)
            {
              this.IAM_Token = cookie.Value;
            }
            else if (string.Compare(cookie.Name, "connect.sid", true) == 0)
            {
              this.Connect_Sid = cookie.Value;
            }
            else if (string.Compare(cookie.Name, "ssoGlobalSessionId", true) == 0)
            {
              this.SSOGlobalSessionId = cookie.Value;
            }
          }
        }
      }

      //close the form
      if (!string.IsNullOrEmpty(this.Connect_Sid) || !string.IsNullOrEmpty(this.SSOGlobalSessionId))
      {
        this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
          Close();
          }));
      }
    }

    private void SSOBrowserView_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        //throws exception on close
        if (engine != null)
        {
          engine.Dispose();
        }
      }
      catch
      {
      }
    }
    #endregion Event Handler

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSOBrowserView));
      this.SuspendLayout();
      // 
      // SSOBrowserView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1108, 702);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "SSOBrowserView";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Welcome to Lanvivio";
      this.TopMost = true;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SSOBrowserView_FormClosed);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
