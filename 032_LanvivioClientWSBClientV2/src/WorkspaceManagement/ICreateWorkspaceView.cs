/*
 * New-workspace dialog. The caller supplies templates and shows it, then reads back host name,
 * template ID, workspace name, CUSIP number and description. ProcessAction carries no data, so the
 * handler reads CurrentAction. AllowCreate and the error messages for name and host are pushed
 * back in.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.ClientCommon;
namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public interface ICreateWorkspaceView : IView
    {
        bool ShowCreateWorkspaceView();
        void ShowErrorMessage(string message);

        event EventHandler<EventArgs> ProcessAction;

        string HostName{
            get;
        }
        string TemplateID
        {
            get;
        }
        string WorkspaceName
        {
            get;
        }
        string CUSIPnumber
        {
            get;
        }
        string Description
        {
            get;

        }
        ICollection<UIWorkspaceTemplateItem> WorkspaceTemplates
        {
            set;
        }
        /// <summary>
        /// Name and host errors have separate methods, so each can be reported on its own.
        /// </summary>
        void ShowExchangeNameErrorMessage(string errorMessage);
        void ShowHostNameErrorMessage(string errorMessage);

        /// <summary>
        /// Does UI has all the data for CENT
        /// </summary>
        bool AllowCreate
        {
            set;
        }

        CreateExchangeAction CurrentAction
        {
            get;
        }

      
    }
}
