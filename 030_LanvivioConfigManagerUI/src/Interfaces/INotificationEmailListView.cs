using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// List view (handle add, update remove)
    /// </summary>
    public interface INotificationEmailListView : IBaseOptionsView
    {
        /// <summary>
        /// Raised for add, update and delete of a notice contact; the presenter then sets the new
        /// list.
        /// </summary>
        event EventHandler<StatusEventArgs> AddUser;
        event EventHandler<StatusEventArgs> UpdateUser;
        event EventHandler<StatusEventArgs> DeleteUser;

        //From presenter NB - as this around more than one notification type its not held in here
        List<NotificationContact> SetNotificationList { set; }

        //Atomic data items for getting to the User view
        NotificationContact CurrentSelectedUser {get;} 
        /// <summary>
        /// The contact being edited, which can differ from the one selected in the list.
        /// </summary>
        NotificationContact CurrentEditUser { get; } 

        // non event data changing methods
        void ClearEditFields(); 

        /// <summary>
        /// Returns true when the user confirms the message.
        /// </summary>
        bool AskMessage(string msg, string title);
    }
}
