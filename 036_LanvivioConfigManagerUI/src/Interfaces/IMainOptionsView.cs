/*
 * Top-level options window contract that extends only IView: SaveChanges and ShutDown events, a
 * read-only title, and a method to show an error message.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;

	using Lanvivio.Common.BusinessObject;
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;

	public interface IMainOptionsView : IView
	{
		event EventHandler<StatusEventArgs> SaveChanges;
		event EventHandler<EventArgs> ShutDown;
		
		string ViewTitle
		{
			get;
		}

		void ShowErrorMessage(string message);
	}
}
