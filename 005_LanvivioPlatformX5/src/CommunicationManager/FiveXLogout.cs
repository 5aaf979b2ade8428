/*
 * Ends the user's session by calling the session service's userLogoff with the session context
 * held in the shared WebserviceObjectsClass. LogOut runs the base class's
 * performWebServiceOperation and returns its bool. performOperation makes the actual call after
 * copying the current context's proxy onto the service object. Unlike the sibling operations, SOAP
 * header faults and other general exceptions are logged and swallowed here, and only a
 * WebException is rethrown.
 */
using System;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Class to log the user off the session.
    /// </summary>
    class FiveXLogout : WSBBaseCommunication
    {
        #region member variables
        /// <summary>
        /// Supplies both the session service object and its session context; it is set once in the
        /// constructor and read on every logoff.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObjectsClass = null;
        #endregion

        #region Constructor
        public FiveXLogout(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            //Assign the webserviceObject.
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        #endregion

        #region member methods
        /// <summary>
        /// Method that calls performOperation method and relevant methods.
        /// </summary>
        /// <returns>result of the web service operation.</returns>

        internal bool LogOut()
        {
            // Starts as false, so a WebServiceCommunicationException caught below makes LogOut
            // report false.
            var _methodResult = false;
            try
            {
                ILCLogging.HandleLogging("Entering Method: LogOut", LogMessageType.INFO, LogMessagePriority.LOW);
                _methodResult = performWebServiceOperation();
                ILCLogging.HandleLogging("Existing Method: LogOut", LogMessageType.INFO, LogMessagePriority.LOW);
                return _methodResult;
            }
            catch (WebServiceCommunicationException wsEx)
            {
                ILCException.HandleException(wsEx, LogMessageType.ERROR);
                // The assignment from performWebServiceOperation never completed, so this still
                // returns the initial false.
                return _methodResult;
            }
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetorganizerServiceObject.Url + " (Webmethod Name: userLogoff)", LogMessageType.INFO, LogMessagePriority.LOWEST);
                // The proxy is copied only when both the context and its Proxy exist; otherwise
                // the service object keeps whatever proxy it already had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetsessionServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                m_webserviceObjectsClass.GetsessionServiceObject.userLogoff(m_webserviceObjectsClass.sessionServiceILContext);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCException.HandleException(_wsSoapException, LogMessageType.ERROR);
            }
            catch (System.Net.WebException wsEx)
            {
                // Caught ahead of the general Exception handler so network failures leave this
                // method instead of being logged and swallowed like the other exceptions.
                throw wsEx;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
            }
        }
        #endregion
    }
}
