using Lanvivio.Platform.Arc.CommunicationManager;
using System;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities;

namespace PlatformSetupLibrary
{
    /// <summary>
    /// Purpose	    : It provides basic set-up for the common services.
    /// </summary>
    public sealed class SetupHelper
    {
        #region Constructor

        private static SetupHelper Instance = null;
        private static readonly object Instancelock = new object();

        /// <summary>
        /// Gets an instance of SetupHelper class
        /// </summary>
        public static SetupHelper GetInstance()
        {
            if (Instance == null)
            {
                lock (Instancelock)
                {
                    // The second check inside the lock ensures that only one instance is built
                    // when two threads pass the first check together.
                    if (Instance == null)
                    {
                        Instance = new SetupHelper();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// Private construcor, so that only one instance can be created for singleton design pattern.
        /// </summary>
        private SetupHelper()
        {

        }

        #endregion Constructor

        #region PublicProperties

        private Lanvivio.Platform.SessionManager sessionManager;
        /// <summary>
        /// Platform Session Manager instance 
        /// </summary>
        public Lanvivio.Platform.SessionManager SessionManager
        {
            get
            {
                // Setup runs on the first read. If it fails, this returns null, and the next read
                // runs the whole setup again.
                if (sessionManager == null)
                {
                    SetupPlatform();
                }

                return sessionManager;
            }
        }


        #endregion PublicProperties

        #region HelperMethods

        /// <summary>
        /// It performs basic setup activity for services.
        /// </summary>
        private void SetupPlatform()
        {
            try
            {
                //Update App.config to have 'log4net' section. Move logfiles to AppDataPath/ApplicationName/logfiles.
                ConfigurationUpdateHelper.CopyAppConfigToAppData();
                ConfigurationUpdateHelper.UpdateLogfilesPath();

                //Init PDFLib at Application Launch
                PDFLib.InitPDFLib();

                
                // The session manager is assigned only after the communicators are connected. If a
                // step throws, it stays unset, so setup is retried.
                var newSessionManager = new Lanvivio.Platform.SessionManager(typeof(ARCCommunicator));
                // Login and sync each get their own communicator instance.
                Lanvivio.Platform.SynchronizationManager.Instance.setLoginCommunicator(new ARCCommunicator());
                Lanvivio.Platform.SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                sessionManager = newSessionManager;
                
                
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the handler here instead of to the caller, which then
                // reads a null session manager.
                ILCException.HandleException(ex);
            }
        }

        #endregion HelperMethods
    }
}
