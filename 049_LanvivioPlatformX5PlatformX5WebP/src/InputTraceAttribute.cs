/*
 * Marks a web method for tracing by naming InputTrace as its extension and carrying the log
 * directory and priority.
 */
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies
{
    [AttributeUsage(AttributeTargets.Method)]
    public class InputTraceAttribute : SoapExtensionAttribute
    {
        /// <summary>
        /// Relative default, used when the attribute sets no DirectoryName.
        /// </summary>
        private string directoryName = "../logfiles/soapresponse";
        private int priority;

        public string DirectoryName
        {
            get { return (directoryName); }
            set { directoryName = value; }
        }

        public override Type ExtensionType
        {
            get { return (typeof(InputTrace)); }
        }

        public override int Priority
        {
            get { return (priority); }
            set { priority = value; }
        }
    }
}
