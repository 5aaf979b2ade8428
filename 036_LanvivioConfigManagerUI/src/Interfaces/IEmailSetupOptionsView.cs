/*
 * SMTP setup view contract: a read-write server, integer port, sender, user and password, plus two
 * StatusEventArgs events named NewFromEmail and NewCredEmail.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using System;

	public interface IEmailSetupOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> NewFromEmail;
		event EventHandler<StatusEventArgs> NewCredEmail;

		string SmtpServer
		{
			get;
			set;
		}

		int SmtpPort
		{
			get;
			set;
		}

		string SendFrom
		{
			get;
			set;
		}

		string SmtpUser
		{
			get;
			set;
		}

		string SmtpPassword
		{
			get;
			set;
		}
	}
}
