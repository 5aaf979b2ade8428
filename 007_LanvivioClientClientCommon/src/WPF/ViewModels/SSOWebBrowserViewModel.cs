namespace Lanvivio.Client.ClientCommon.WPF.ViewModels
{
    using System.Windows.Input;

    #region using
    using Lanvivio.Client.ClientCommon.Common.Infrastructure;
    using Lanvivio.Client.ClientCommon.Properties;
    using Lanvivio.Client.ClientCommon.UI.Base.Presenters;
    using Lanvivio.Client.ClientCommon.UI.Base.ViewModel;
    using Lanvivio.Client.ClientCommon.WPF.Infrastructure;
    #endregion

    /// <summary>
    /// SSOWebBrowser view model
    /// </summary>
    public class SSOWebBrowserViewModel : ObservableObject, ISSOWebBrowserViewModel
    {
    #region Local Variables
    /// <summary>
    /// Login presenter instance.
    /// </summary>
    private SSOWebBrowserPresenter _presenter;

    /// <summary>
    /// Login enabled flag
    /// </summary>
    private bool _isLoginEnabled;

    /// <summary>
    /// Dialog result flag
    /// </summary>
    private bool? _isDialogResult;
    #endregion
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SSOWebBrowserViewModel"/> class.
    /// </summary>
    public SSOWebBrowserViewModel()
    {
            // The presenter is created without a view model or view, so it only supplies
            // configuration values: the URL and the cookie name.
            _presenter = new SSOWebBrowserPresenter();
            this.InitResources();
    }
    #endregion
    /// <summary>
    /// Initializes window properties.
    /// </summary>
    public void InitResources()
    {
        // The title is set once during construction. WindowTitle raises no change notification, so
        // later changes would not reach bindings.
        this.WindowTitle = Resource.LP_LoginTitle;
           
    }

    /// <summary>
    /// Gets or sets Window title.
    /// </summary>
    public string WindowTitle { get; set; }

    /// <summary>
    /// Gets or sets Login enabled flag.
    /// </summary>
    public bool IsLoginEnabled 
    {
        get
        {
            return this._isLoginEnabled;
        }
        set
        {
             // No change notification is raised, so bound controls do not refresh when the
             // presenter disables login.
             this._isLoginEnabled = value;

        }
    }

    /// <summary>
    /// Gets or sets UserName
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// Gets or sets Password
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Gets or sets Dialog result
    /// </summary>
    public bool? IsDialogResult
    {
        get
        {
            return this._isDialogResult;
        }

        set
        {
            // A change notification is raised here, so bindings to IsDialogResult update
            // when Exit sets it.
            if (value != this._isDialogResult)
            {
                this._isDialogResult = value;      
                this.OnPropertyChanged("IsDialogResult");
            }            
        }
    }

    /// <summary>
    /// Gets SSOLoginCommand
    /// </summary>
    public ICommand SSOLoginCommand
    {
        get
        {
            // A new RelayCommand is created on every read of the property. It carries no state, so
            // this has no visible effect.
            return new RelayCommand(this.DoSSOLogin);
        }
    }

    /// <summary>
    /// SSO login
    /// </summary>
    public void DoSSOLogin()
    {
        // "DoSSOLoginAction" is not a real property. It is raised only as a signal, and the view
        // responds by navigating to the sign-on page. Renaming it here requires the same change in
        // the view's switch.
        this.OnPropertyChanged("DoSSOLoginAction");
    }

    /// <summary>
    /// Sets CloseApplication
    /// </summary>
    public bool CloseApplication
    {
        // Write-only trigger. Setting true closes through Exit, and setting false does nothing.
        set
        {
            if (value)
            {
                this.Exit();
            }
        }
    }

    /// <summary>
    /// Close window
    /// </summary>
    public void Exit()
    {
        this.IsDialogResult = true;
    }

    /// <summary>
    /// Close view
    /// </summary>
    public void CloseView()
    {
        this.Exit();
    }

    /// <summary>
    /// Gets the SSO URL call
    /// </summary>
    public string GetSSOUrl()
    {
        return this._presenter.GetSSOUrl();
    }

    /// <summary>
    /// Gets the SSO Cookie Name
    /// </summary>
    public string GetSSOCookieName()
    {
        return this._presenter.GetSSOCookieName();
    }

    /// <summary>
    /// Gets or sets a value indicating whether initial login is successful or not.
    /// </summary>
    public bool IsInitialLoginSuccessful { get; set; }

    /// <summary>
    /// Gets or sets GlobalSessionId
    /// </summary>
    public string GlobalSessionId { get; set; }
    }
}
