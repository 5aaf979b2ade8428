/*
 * Config option carrying only an email subject and a body text.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IEmailInitiateOptions : IConfigOption
    {
        string Subject { get; set; }

        string Body { get; set; }
    }
}
