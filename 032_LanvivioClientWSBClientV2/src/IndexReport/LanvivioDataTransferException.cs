namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    using System;

    /// <summary>
    /// Raised when an exchange cannot be transferred from the server.
    /// </summary>
    [Serializable]
    public class LanvivioDataTransferException : Exception
    {
        public LanvivioDataTransferException()
        {
        }
    }
}
