/*
 * Config option holding an email subject and body, plus a flag for including the output file.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IEmailCompleteOptions : IConfigOption
    {
        string Subject { get; set; }

        string Body { get; set; }

        bool IncludeOutputFile { get; set; }
    }
}
