namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    /// <summary>
    /// Config option made of four boolean flags that choose which events produce an email
    /// notification.
    /// </summary>
    public interface IEmailNotification : IConfigOption
    {
        bool OnJobInitiation { get; set; }

        bool OnError { get; set; }

        bool OnSuccess { get; set; }

        bool Always { get; set; }
    }
}
