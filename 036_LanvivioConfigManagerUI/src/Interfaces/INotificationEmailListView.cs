/*
 * Notification contact list view contract. The list is replaced through a write-only setter, the
 * selected and edited contacts are read-only, and the add, update and delete events carry
 * StatusEventArgs.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;
	using System.Collections.Generic;

	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;

	public interface INotificationEmailListView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> AddUser;
		event EventHandler<StatusEventArgs> UpdateUser;
		event EventHandler<StatusEventArgs> DeleteUser;

		List<NotificationContact> SetNotificationList { set; }
		NotificationContact CurrentSelectedUser { get; }
		NotificationContact CurrentEditUser { get; }

		void ClearEditFields();
		bool AskMessage(string msg,string title);
	}
}
