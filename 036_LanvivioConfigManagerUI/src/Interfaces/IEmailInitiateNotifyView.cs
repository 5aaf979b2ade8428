/*
 * Read-write subject and body for an initiation notification email view.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;

	public interface IEmailInitiateNotifyView : IBaseOptionsView, IView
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
	}
}
