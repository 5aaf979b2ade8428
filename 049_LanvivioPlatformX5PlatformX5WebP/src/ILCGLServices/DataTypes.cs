/*
 * Request and reply records for the sign-in and password reset operations, plus a fixed error
 * message text. AuthenticationRequest carries a user name and password or a ticket, together with
 * device and client identifiers and two behaviour flags. AuthenticationReply returns two session
 * identifiers and a ticket number. The reset records exchange a ticket for a password.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices
{
    /// <summary>
    /// Sign-in by user name and password, or by ticket when the password is empty.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class AuthenticationRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string Ticket { get; set; }

        /// <summary>
        /// Value-type flags are always serialized, as false when the caller leaves them unset.
        /// </summary>
        public bool EndOtherSessions { get; set; }

        public bool DoNotRememberMe { get; set; }

        public string LoginPlatformType { get; set; }

        public string DeviceId { get; set; }

        public string ClientId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class AuthenticationReply
    {
        public string GlobalSessionID { get; set; }

        public string SessionID { get; set; }

        public string TicketNumber { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class ResetPasswordRequest
    {
        public string Ticket { get; set; }

        public string ClientId { get; set; }

        public string DeviceId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class ResetPasswordReply
    {
        public string Ticket { get; set; }

        public string Password { get; set; }
    }

    public static class MessageTextResource
    {
        /// <summary>
        /// A const, so its text is copied into calling assemblies at compile time; changing it
        /// means rebuilding those assemblies.
        /// </summary>
        public const string MESSAGE_TEXT_SERVICE_EXCEPTION = "The service could not process the request.";
    }
}
