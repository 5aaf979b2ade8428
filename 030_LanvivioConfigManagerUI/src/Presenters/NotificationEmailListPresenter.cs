/*
 * Manages the notification e-mail list held in a NotificationEMailListOptions config object. The
 * constructor clears the option's error code, shows the stored list as NotificationContact items
 * and subscribes add, delete and update handlers. Each handler calls the option's add or remove
 * methods and then checks EMailListErrorCd. A non-empty code is logged and returned through the
 * StatusEventArgs. Otherwise the view's list is rebuilt from the option and its edit fields are
 * cleared. Changes reach the option as each event fires.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;
using System;
using System.Collections.Generic;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class NotificationEmailListPresenter : BaseConfigPresenter
    {
        public NotificationEmailListPresenter(INotificationEmailListView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // The option is cast both to INotificationEMailList and to the concrete
            // NotificationEMailListOptions, whose add and remove methods the handlers call.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(NotificationEMailListOptions));
            ((INotificationEMailList)m_configOption).EMailListErrorCd = string.Empty;
            view.SetNotificationList = getNotificationContactList(((INotificationEMailList)m_configOption).EMailList);

            view.AddUser += new EventHandler<StatusEventArgs>(OnAddContact);
            view.DeleteUser += new EventHandler<StatusEventArgs>(OnRemoveContact);
            view.UpdateUser += new EventHandler<StatusEventArgs>(OnUpdateContact);

        }


        /// <summary>
        /// The new contact comes from the edit fields (CurrentEditUser), not the list selection. On
        /// an error the view's list and edit fields are left as they are, so the entry can be
        /// corrected.
        /// </summary>
        private void OnAddContact(object sender, StatusEventArgs e)
        {
            NotificationContact notificationContact = (((INotificationEmailListView)m_view).CurrentEditUser);
            ((NotificationEMailListOptions)m_configOption).AddEmailDetails(notificationContact.ContactName, notificationContact.Email, notificationContact.PasswordNotification);
            string err = ((NotificationEMailListOptions)m_configOption).EMailListErrorCd;
            if (!string.IsNullOrEmpty(err))
            {
                ILCLogging.HandleLogging("NotificationEmailList-OnAddContact:err" + err);
                e.Status = false;
                e.Message = err;
            }
            else
            {
                ((INotificationEmailListView)m_view).SetNotificationList = getNotificationContactList(((INotificationEMailList)m_configOption).EMailList);
                ((INotificationEmailListView)m_view).ClearEditFields();
            }
        }

        private void OnRemoveContact(object sender, StatusEventArgs e)
        {
            NotificationContact notificationContact = (((INotificationEmailListView)m_view).CurrentSelectedUser);
            // The contact name fills the resource format string, and "Title" is passed as the
            // prompt's caption.
            string message = string.Format(Resources.NLV_RemoveUser, notificationContact.ContactName);
            // If the prompt is declined, nothing is removed and e is left unchanged.
            if (((INotificationEmailListView)m_view).AskMessage(message, "Title"))
            {
                ((NotificationEMailListOptions)m_configOption).RemoveEmailDetails(notificationContact.ContactName, notificationContact.Email, notificationContact.PasswordNotification);

                string err = ((NotificationEMailListOptions)m_configOption).EMailListErrorCd;
                if (!string.IsNullOrEmpty(err))
                {
                    ILCLogging.HandleLogging("NotificationEmailList-OnRemoveContact:err" + err);
                    e.Status = false;
                    e.Message = err;
                }
                else
                {
                    ((INotificationEmailListView)m_view).SetNotificationList = getNotificationContactList(((INotificationEMailList)m_configOption).EMailList);
                    ((INotificationEmailListView)m_view).ClearEditFields();
                }
            }
        }

        /// <summary>
        /// An update is a remove of the selected contact followed by an add of the edited one. If
        /// the add fails, the original contact is added back.
        /// </summary>
        private void OnUpdateContact(object sender, StatusEventArgs e)
        {
            // The selected contact is the one currently stored and the edit fields hold its
            // replacement. The update removes the old contact first and then adds the new one.
            NotificationContact currEditUser = (((INotificationEmailListView)m_view).CurrentSelectedUser);
            NotificationContact newEditUser = (((INotificationEmailListView)m_view).CurrentEditUser);

            ((NotificationEMailListOptions)m_configOption).RemoveEmailDetails(currEditUser.ContactName, currEditUser.Email, currEditUser.PasswordNotification);
            ((NotificationEMailListOptions)m_configOption).AddEmailDetails(newEditUser.ContactName, newEditUser.Email, newEditUser.PasswordNotification);

            // The error code is read after the add, before the restore below.
            string err = ((NotificationEMailListOptions)m_configOption).EMailListErrorCd;
            if (!string.IsNullOrEmpty(err))
            {
                ((NotificationEMailListOptions)m_configOption).AddEmailDetails(currEditUser.ContactName, currEditUser.Email, currEditUser.PasswordNotification);
                ILCLogging.HandleLogging("NotificationEmailList-OnRemoveContact:err" + err);
                e.Status = false;
                e.Message = err;
            }
            else
            {
                ((INotificationEmailListView)m_view).SetNotificationList = getNotificationContactList(((INotificationEMailList)m_configOption).EMailList);
                ((INotificationEmailListView)m_view).ClearEditFields();
            }
        }

        /// <summary>
        /// Maps each EmailDetails (name, emailAddress, passwordNotify) to a NotificationContact in
        /// collection order. A null or empty collection gives an empty list, never null, so the
        /// view always receives a list.
        /// </summary>
        private List<NotificationContact> getNotificationContactList(ICollection<EmailDetails> EMailList)
        {
            List<NotificationContact> notificationContactList = new List<NotificationContact>();

            if (EMailList != null && EMailList.Count > 0)
            {
                foreach (EmailDetails emailDetails in EMailList)
                {
                    NotificationContact contact = new NotificationContact(emailDetails.name, emailDetails.emailAddress, emailDetails.passwordNotify);
                    notificationContactList.Add(contact);
                }
            }

            return notificationContactList;
        }
    }
}
