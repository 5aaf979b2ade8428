/*
 * SharePoint site view with a two-way site content list. Requests arrive through one
 * ProcessSPAction event that carries plain EventArgs, so the handler reads CurrentAction for the
 * request kind and NewURL for the target. ValidURL pushes the result back.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.SharePointCommunicator.Common;
using Lanvivio.Client.SharePointCommunicator;

namespace Lanvivio.Client.WSBClientV2.SharePointSiteView
{
    public interface ISPSiteView : IView
    {
        UISiteContentList SiteList
        {
            get;
            set;
        }

        event EventHandler<EventArgs> ProcessSPAction;

        SharePointCommand CurrentAction { get;}
        string NewURL { get; }

        bool ValidURL { set; }

    }

    public enum SharePointCommand
    {
       TestConnection,
       ChangeServer
    }


}
