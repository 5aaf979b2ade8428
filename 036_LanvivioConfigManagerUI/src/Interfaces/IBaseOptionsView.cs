/*
 * Base contract that most option views here extend. It gives read-only access to the view name,
 * its presenter and its validation error text, plus an InvalidSettings event.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;
	using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
	using Lanvivio.ConfigManagerUI.Presenters;
	using Lanvivio.Client.BaseUI;

	public interface IBaseOptionsView : IView
	{
		string ViewName
		{
			get;
		}
		BaseConfigPresenter Presenter { get; }
		string ValidationErrors { get; }
		event EventHandler InvalidSettings;
	}
}
