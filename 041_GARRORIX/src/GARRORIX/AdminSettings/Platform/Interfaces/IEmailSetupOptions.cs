/*
 * Config option for outgoing mail: SMTP server and port, sender address, user id and password, and
 * error-code strings for the sender and for the credentials.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IEmailSetupOptions : IConfigOption
    {
        string EmailFromErrorCd { get; set; }

        string EmailCredErrorCd { get; set; }

        string SmtpServer { get; set; }

        int SmtpPort { get; set; }

        string SendFrom { get; set; }

        string UserId { get; set; }

        string UserPassword { get; set; }
    }
}
