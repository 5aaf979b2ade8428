using CommonBusinessObject.ExceptionHandle;
using CommonUtilities;
using HighSpeedFileTransfer;
using ILLogger;
using ILResources;
using Lanvivio.Platform.Arc.DataBus;
using Lanvivio.Platform.Arc.Defaults;
using Lanvivio.Platform.Arc.Logging;
using Lanvivio.Platform.Arc.Resources;
using Lanvivio.Platform.Arc.Security;
using Lanvivio.Platform.Arc.Transfer;
using Lanvivio.Platform.Arc.Types;
using ProxyUtility;
using ProxyUtility.IQAgent;
using QMessageLogger;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Builds the prefixed code by plain concatenation; a null errorCode yields just "IL_CGL_",
        /// and an empty one gives the same result.
        /// </summary>
        static string getCGLErrorCode(string errorCode)
        {
            // For example, "1042" becomes "IL_CGL_1042".
            return "IL_CGL_"+errorCode;
        }
    }
}
