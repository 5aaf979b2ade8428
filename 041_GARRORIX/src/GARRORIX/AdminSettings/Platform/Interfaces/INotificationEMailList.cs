namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System.Collections.Generic;
    using Lanvivio.Common;
    using Lanvivio.Common.Utilities;

    /// <summary>
    /// Config option holding notification recipients as EmailDetails entries with an error-code
    /// string; AddEmailDetails and RemoveEmailDetails each take a name, an address and a
    /// password-notify flag and return a bool.
    /// </summary>
    public interface INotificationEMailList : IConfigOption
    {
        ICollection<EmailDetails> EMailList { get; set; }

        string EMailListErrorCd { get; set; }

        bool AddEmailDetails(string name, string email, bool passwordNotify);

        bool RemoveEmailDetails(string name, string email, bool passwordNotify);
    }
}
