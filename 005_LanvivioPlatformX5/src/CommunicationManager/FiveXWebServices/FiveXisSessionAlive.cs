using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    /// <summary>
    /// Asks the session service whether the stored session is still valid; the result starts as
    /// true.
    /// </summary>
    public class FiveXisSessionAlive : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Starts as true; an invalid-session or session-not-found fault sets it to false, and any
        /// other swallowed exception leaves the last stored value to be returned.
        /// </summary>
        bool isSessionAlive = true;


        /// <summary>
        /// Initializes a new instance of the <see cref="FiveXisSessionAlive"/> class.
        /// </summary>
        /// <param name="p_webserviceObjectsClass">P_webservice objects class.</param>
        public FiveXisSessionAlive(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Checks whether the session is alive.
        /// </summary>
        /// <returns>True if the session is alive.</returns>
        internal bool IsAlive( )
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: IsAlive", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                performWebServiceOperation();
                ILCLogging.HandleLogging("Existing Method: IsAlive", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                return isSessionAlive;
            }
            catch (WebServiceCommunicationException exception)
            {
                ILCException.HandleException(exception, LogMessageType.EXCEPTION);
                return false;
            }
        }
        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url + " (Webmethod Name: IsAlive)", LogMessageType.DEBUG, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetsessionServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                isSessionAlive = m_webserviceObjectsClass.GetsessionServiceObject.isAlive(m_webserviceObjectsClass.sessionServiceILContext);

            }
            catch (SoapHeaderException e)
            {
                if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    isSessionAlive = false;
                }
                ILCException.HandleException(e, LogMessageType.EXCEPTION);
            }
            catch (WebException e)
            {
                // Network failures are rethrown so that the base class can react to them;
                // rethrowing with "throw e" resets the stack trace.
                throw e;
            }

            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.EXCEPTION);
            }
        }

    }
}
