/*
 * Turns a raw error code into a prefixed code string for the communicator.
 */
using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.Security;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        static string getCGLErrorCode(string errorCode)
        {
            // For example, "42" becomes "IL_CGL_42"; a null code yields just "IL_CGL_".
            return "IL_CGL_"+errorCode;
        }
    }
}
