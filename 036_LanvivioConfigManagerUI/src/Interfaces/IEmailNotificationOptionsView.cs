/*
 * Four read-write flags, named for the start, error, complete and all notification cases.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;

	public interface IEmailNotificationOptionsView : IBaseOptionsView, IView
	{
		bool OnStart
		{
			get;
			set;
		}

		bool OnError
		{
			get;
			set;
		}

		bool OnComplete
		{
			get;
			set;
		}

		bool OnAll
		{
			get;
			set;
		}
	}
}
