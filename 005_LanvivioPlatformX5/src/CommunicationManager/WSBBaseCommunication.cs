/*
 * Base for web service calls that runs the subclass's performOperation with retries on
 * WebException, a temporary certificate validation hook and a configurable timeout.
 * performWebServiceOperation loads the retry count once into leftRetries and calls itself after
 * each WebException until the count is spent, then throws WebServiceCommunicationException.
 * Success or final failure resets the count for the next operation. Timeout converts a seconds
 * value from configuration into milliseconds.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Platform.X5.CommunicationManager
{
    public abstract class WSBBaseCommunication
    {
        #region Protected Members
        /// <summary>
        /// Timeout used in for webservice calls 
        /// </summary>
        protected int timeout = -1;
        #endregion 

        #region Methods

        /// <summary>
        /// Every implelementation has to implement this function
        /// Otherwise DLL will fail to compile
        /// </summary>
        protected abstract void performOperation();
        #endregion 

        private const string INFINITETIME = "INFINITE";
        private const string REQUESTTIMEOUT = "RequestTimeOut";
        /// <summary>
        /// -1 means the count is not loaded yet; any other value is the number of retries left in
        /// the current operation.
        /// </summary>
        private int leftRetries = -1;

        private bool ValidateRemoteCertificate(object sender
            , X509Certificate certificate, X509Chain chain
            , SslPolicyErrors policyErrors)
        {
            // Validate if we need to ignore certificate errors 
            string ignoreCertificateErrors = BusinessConfiguration.GetConfigurationValue("IgnoreCertificateErrors");
            // IgnoreCertificateErrors, trimmed and compared case-insensitively, accepts every
            // certificate when it is "true"; otherwise only a chain with no policy errors passes.
            if (!string.IsNullOrEmpty(ignoreCertificateErrors) && ignoreCertificateErrors.Trim().ToLower() == "true")
            {
                return true;
            }

            return policyErrors == SslPolicyErrors.None;
        }
        
        /// <summary>
        /// This will take the care of calling the webservice
        /// If it fails due to some reason it will retry the call for the configured number of times   
        /// </summary>
        /// <returns>True when the operation has succeeded</returns>
        protected bool performWebServiceOperation()
        {
            // Loaded only at the start of an operation; a non-numeric value makes Int32.Parse
            // throw before the try.
            if (leftRetries == -1)
            {
                leftRetries =
                    Int32.Parse(BusinessConfiguration.GetConfigurationValue(
                                    "NumberOfWebserviceRetry"));
            }

            try
            {
                // Added for ignoring the ssl validation 
                ServicePointManager.ServerCertificateValidationCallback +=
                    ValidateRemoteCertificate;

                // The hook is process-wide through ServicePointManager; each nested retry adds its
                // own subscription, and that call's finally removes it.
                performOperation();
                leftRetries = -1;
                return true;
            }
            catch (WebException wex)
            {
                // With a NumberOfWebserviceRetry of 2, the first failure logs count 2 and retries,
                // the second logs 1 and retries, and the third finds 0 and throws, so there are at
                // most three attempts. Exceptions other than WebException skip this handler and
                // leave leftRetries at its current value.
                if (leftRetries >= 1)
                {
                    ILCLogging.HandleLogging("Retry Call Count:" + leftRetries + Environment.NewLine + "Error:" + wex.Message.ToString(),
                                        LogMessageType.Error, LogMessagePriority.Immediate);

                    leftRetries--;
                    return performWebServiceOperation();
                }
                else
                {

                    leftRetries = 0;
                    String wsbStatus = string.Empty;
                    // An empty status string falls back to the fixed code below.
                    wsbStatus = CommonUtilities.WSBExceptionStatus(wex.Status);
                    ILCLogging.HandleLogging("Retry Call Count:" + leftRetries + Environment.NewLine + "Error:" + wex.Message.ToString(),
                                        LogMessageType.Error, LogMessagePriority.Immediate);
                    WebServiceCommunicationException exc = new WebServiceCommunicationException(wex.Message, wex);
                    if ((!string.IsNullOrEmpty(wsbStatus)))
                    {
                        exc.ErrorCode = wsbStatus;
                    }
                    else
                    {
                        exc.ErrorCode = "IL_3_012_011";
                    }
                    // Reset so that the next operation reloads the configured count.
                    leftRetries = -1;
                    throw exc;
                }
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback -=
                    ValidateRemoteCertificate;
            }
        }

        /// <summary>
        /// This value is read from config file
        /// It specifies the Timeout between the time we send request to webserive and we expect reply from server
        /// </summary>
        public int Timeout
        {
            get
            {
                string strTimeOut = string.Empty;
                strTimeOut = BusinessConfiguration.GetConfigurationValue(REQUESTTIMEOUT);
                // Both branches below replace this value before it is returned.
                int iTimeout = 100; //default value

                if (strTimeOut != null && strTimeOut.ToUpper().Trim() == INFINITETIME)
                {
                    // INFINITE returns the timeout field, -1 unless a subclass changes it, which
                    // web requests treat as no timeout.
                    iTimeout = timeout;
                }
                else
                {
                    try
                    {
                        // Converts seconds to milliseconds, so "30" gives 30000. A missing or
                        // invalid value, including null, throws here and falls back to 100000
                        // milliseconds.
                        iTimeout = Int32.Parse(strTimeOut);
                        iTimeout *= 1000;
                    }
                    catch (Exception ex)
                    {
                        iTimeout = 100000; // 100 seconds
                        ILCLogging.HandleLogging("Request TimeOut entry is not proper in Config. Inner message: " + ex.Message, LogMessageType.Error, LogMessagePriority.Immediate);
                    }
                }
                return iTimeout;
            }
        }
    }
}
