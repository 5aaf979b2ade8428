/*
 * Starts a local server that exposes one SessionManager object over a TCP channel, using the port
 * given as the first command-line argument. Configuration and log paths are set up first, then the
 * channel is registered, the PDF library is initialised and the communicators are handed to the
 * SynchronizationManager singleton. Only after that is the session manager published. The process
 * then waits on console input, and any startup exception goes to the shared exception handler.
 */
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Platform.X5.CommunicationManager;
using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Platform.PrivoNo
{
    public class Platform
    {
        #region Main

        public static void Main(string[] args)
        {
            try
            {
				ConfigurationUpdateHelper.CopyAppConfigToAppData();
				ConfigurationUpdateHelper.UpdateLogfilesPath();

                // If no argument is given, args[0] throws IndexOutOfRangeException, which the
                // catch handles before any channel is registered.
                ILCLogging.HandleLogging("WSB Server is starting at port" + System.Convert.ToString(args[0]), Common.Utilities.LogMessageType.Diagnostic, Common.Utilities.LogMessagePriority.High);
                Hashtable props = new Hashtable();
                props["port"] = args[0];
                // Binding to loopback means only processes on the same machine can connect.
                props["bindTo"] = IPAddress.Loopback.ToString();
                TcpChannel channel = new TcpChannel(props, null, null);
                ChannelServices.RegisterChannel(channel, false);
                WellKnownServiceTypeEntry wellKnownServiceData = new WellKnownServiceTypeEntry(typeof(SessionManager), "SessionManager", WellKnownObjectMode.Singleton);

                RemotingConfiguration.ApplicationName = "PrivoNo";
              
                Common.Utilities.PDFLib.InitPDFLib();

                SessionManager sm = new SessionManager(typeof(X5.CommunicationManager.X5Communicator));
                SynchronizationManager.Instance.setLoginCommunicator(new X5.CommunicationManager.X5Communicator());
                SynchronizationManager.Instance.SetArcCommunicator(new Arc.CommunicationManager.ARCCommunicator());

                // Marshal publishes this already-built instance, so every client call reaches the
                // same sm object.
                RemotingServices.Marshal(sm, "SessionManager");
                Console.WriteLine("The server has been started and listening for request.");
                ILCLogging.HandleLogging("WSB Server has been started......  ", Common.Utilities.LogMessageType.Error, Common.Utilities.LogMessagePriority.Unknown);
                // Blocking here keeps the process, and so the channel, alive until a line is
                // entered on the console.
                Console.ReadLine();
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }

        #endregion
    }
    
}
