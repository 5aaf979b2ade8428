/*
 * Declares the SMTP setup page: read-write server, integer port, sender, user and password. It
 * also has events raised with a new sender address or a new credential email.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IEmailSetupOptionsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewFromEmail;
        event EventHandler<StatusEventArgs> NewCredEmail;

        //The data /sttate
        string SmtpServer { get; set; }
        int    SmtpPort { get; set; }
        string SendFrom { get; set; }
        string SmtpUser { get; set; }
        string SmtpPassword { get; set; }
    }
}
