/*
 * Loads a file-split communicator from an assembly file and a class name read from configuration.
 * The result is cached on this object rather than statically, so each new FileSplitCommunicator
 * loads it again. Every call to GetFileSplitCommunicator also switches the persistence
 * configuration to the file-split platform type before returning.
 */
using System;
using System.Reflection;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PersistenceHelper;


namespace Lanvivio.Platform
{
    public class FileSplitCommunicator
    {
        IFileSplitCommunicator fileSplitCommunicator = null;

        /// <summary>
        /// The user argument is not used here; construction does no work, and loading waits for the
        /// first GetFileSplitCommunicator call.
        /// </summary>
        public FileSplitCommunicator(User user)
        {
        }

        public IFileSplitCommunicator GetFileSplitCommunicator()
        {
            if (fileSplitCommunicator == null)
            {
                try
                {
                    Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("PlatformFileSplitAssembly")));
                    fileSplitCommunicator = (IFileSplitCommunicator)assembly.CreateInstance(BusinessConfiguration.GetConfigurationValue("FileSplitCommunicatorClassName"));
                }
                catch (Exception exp)
                {
                    ILCLogging.HandleLogging("Exception occured while loading File split assembly for communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.MARGINAL);
                    ILCException.HandleException(exp);
                }
            }

            // Runs on every call, whether the communicator came from the cache or is null because
            // loading failed and HandleException returned.
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            return fileSplitCommunicator;
        }
    }
}
