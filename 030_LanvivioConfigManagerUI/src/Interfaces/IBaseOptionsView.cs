using System;
using System.Linq;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IBaseOptionsView : IView
    {
        //Events
        event EventHandler InvalidSettings;

        //- hack - put in as the option pages are reused but not user by all presenters :-( 
        string ViewName { get; }

        //We should be able to get to the presenter from here!
        BaseConfigPresenter Presenter { get; }

        /// <summary>
        /// Collected validation messages for this page.
        /// </summary>
        string ValidationErrors { get; }

    }
}
