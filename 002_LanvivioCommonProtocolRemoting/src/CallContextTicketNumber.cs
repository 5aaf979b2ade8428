namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// This class is serializable and implements ILogicalThreadAffinative, so remoting copies it
    /// with the call context across every remote call made on the logical thread.
    /// </summary>
    [Serializable]
    public class CallContextTicketNumber : ILogicalThreadAffinative
    {
        private string ticketNumber = string.Empty;
        public CallContextTicketNumber(string p_ticketNumber)
        {
            ticketNumber = p_ticketNumber;
        }

        public override string ToString()
        {
            // Returns the stored number as given, which may be null if null was passed to the
            // constructor.
            return ticketNumber;
        }
    }
}
