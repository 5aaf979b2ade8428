/*
 * Declares a domain exclusion list page: add and remove events, a read-only current domain, and a
 * list of excluded domains that the view can only receive.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;



namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IDomainExclusionListView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> AddDomain;
        event EventHandler<StatusEventArgs> RemoveDomain;
        
        string CurrentDomain { get; }
        List<string> ExcludedDomains { set; }
    }
}
