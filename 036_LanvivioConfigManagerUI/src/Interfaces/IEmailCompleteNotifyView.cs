/*
 * Read-write subject, body and include-output flag for a completion notification email view.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;

	public interface IEmailCompleteNotifyView : IBaseOptionsView, IView
	{
		string Body
		{
			get;
			set;
		}

		string Subject
		{
			get;
			set;
		}

		bool IncludeOutput
		{
			get;
			set;
		}
	}
}
