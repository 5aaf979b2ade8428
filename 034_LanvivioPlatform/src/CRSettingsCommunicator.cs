/*
 * Lazily loads one shared adapter provider by opening an assembly file and creating a class, both
 * named in configuration, then returns the cached instance on every later read of Instance.
 */
using System;
using System.Reflection;
using Lanvivio.Common.BusinessObject.Interface.Adapters;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform
{
    public class CRSettingsCommunicator
    {
        static IAdapterProvider communicator;

        public static IAdapterProvider Instance
        {
            get
            {
                if (communicator == null)
                {
                    try
                    {
                        // GetAssemblyName reads the identity from an assembly file, so the
                        // AdapterProviderAssembly setting must be a file path, not a display name.
                        Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("AdapterProviderAssembly")));
                        communicator = (IAdapterProvider)assembly.CreateInstance(BusinessConfiguration.GetConfigurationValue("AdapterProviderClass"));
                    }
                    catch (Exception exp)
                    {
                        ILCLogging.HandleLogging("Exception occured while loading Adapter settings assembly for communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.MARGINAL);
                        ILCException.HandleException(exp);
                    }
                }
                // Returns null if loading failed and HandleException returned, or if
                // CreateInstance found no such class; the next read then tries again.
                return communicator;
            }
        }
    }
}
