/*
 * Clone-exchange dialog that also reports progress. The caller fills in the clonable exchanges,
 * templates and cloning options, and sets length limits for name and description. ProcessAction
 * carries no data, so the handler reads CurrentAction and the getters for the chosen exchange, new
 * name, description, host name and the option being edited. AllowCreate is pushed in once the
 * inputs are complete.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceList;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public interface ICloneExchangeView : IView,IProgressNotificationView
    {
        ICollection<UIWorkspaceItem> ClonableExchanges
        {
            set;
        }

        ICollection<CloningOptionUIObject> CloningOptions
        {
            get;
            set;
        }
        
        bool ShowCloneExchangeView();
        /// <summary>
        /// The two ShowErrorMessage overloads differ: this one takes a caption, a message and an
        /// error flag, and the other takes a caption, a title and a message.
        /// </summary>
        void ShowErrorMessage(string caption,string message, bool isError);


        CloningAction CurrentAction { get; }

        UIWorkspaceItem CurrentExchange
        {
            get;
        }

        event EventHandler<EventArgs> ProcessAction;
        
        string NewExchangeName
        {
            get;
        }
        
        string NewExchangeDescription
        {
            get;
        }

        string ExchangeHostName
        {
            get;
        }

        int ExchangeNameMaxLength
        {
            set;
        }

        int ExchangeDescriptionMaxLength
        {
            set;
        }

        void ShowExchangeNameErrorMessage(string errorMessage);
        void ShowExchangeDescriptionErrorMessage(string errorMessage);

        void ShowErrorMessage(string caption, string title, string message);

        /// <summary>
        /// Does UI has all the data necessary to throw request to CENT
        /// </summary>
        bool AllowCreate
        {
            set;
        }

        /// <summary>
        /// InvalidExchangeName can be read and written, while InvalidHostName can only be read.
        /// </summary>
        bool InvalidExchangeName {
         get;
         set;
        }

        void ShowHostNameErrorMessage(string errorMessage);
        bool InvalidHostName
        {
            get;
        }

        void CreateCopyExchangeWizardView();

        WorkspaceCloningOptionType EditOptionType
        {
            get;
        }

        CloningOptionUIObject EditOption
        {
            get;
        }

        ICollection<UIWorkspaceTemplateItem> ExchangeTemplates
        {
            set;
        }
        UIWorkspaceTemplateItem SelectedTemplate
        {
            get;
            set;
        }     
    }

 
}
