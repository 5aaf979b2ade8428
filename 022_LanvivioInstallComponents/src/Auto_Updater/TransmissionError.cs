/*
 * Exception type that UpdateCommunicator.GetFile throws for any download failure; its overrides
 * just return the base Exception behaviour.
 */
using System;

namespace Lanvivio.InstallComponents.Auto_Updater
{
    public class TransmissionError : Exception
    {
        public override string Message
        {
            get
            {
                return base.Message;
            }
        }

        public override Exception GetBaseException()
        {
            return base.GetBaseException();
        }
    }
}
