/*
 * Sends JSON requests over HTTP for four tasks: emergency termination of an exchange, lookup of
 * the signed-in user's id, lookup of a workspace's details, and a shipping archive order. Each
 * request method builds its URL from the URLScheme and ArcHostName settings and takes its session
 * cookie or bearer token, and its proxy, from the shared Context.currentContext; most then judge
 * success by the _status.code inside the reply body. In every request method a 401 reply becomes
 * SessionExpiredException, other web errors are rethrown, and any other exception is logged and
 * absorbed, so the caller gets the default failure or empty value. The two public termination
 * methods wrap an Impl method in a sleep-and-retry loop. OrderShippingArchive calls GetIAMUserId
 * and GetIAMWorkspaceDetails before writing its order body.
 */
using System;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using HighSpeedFileTransfer;

    /// <summary>
    /// SOAPCommunicator derives the class ICommunicator
    /// All SOAP calls are defined in this class
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Validates an Emergency Termination request, retrying on web failures
        /// </summary>
        /// <param name="exchangeId">The id of the exchange</param>
        /// <returns>Status- Success or failure</returns>
        public WSBResponse ValidateExchangeTermination(string exchangeId)
        {
            // Starts as a failure so that, if the first call and every retry throw, the caller
            // receives WSB_FAIL rather than null.
            WSBResponse wsbResponse = new WSBResponse() { MainResponse = Response.WSB_FAIL };
            try
            {
                wsbResponse = this.ValidateExchangeTerminationImpl(exchangeId);
            }
            catch (System.Exception exception)
            {
                // Only web failures start the retry loop; any other exception from the first
                // attempt is rethrown to the caller by the else branch below.
                if (exception is WebException)
                {
                    int retryCountDefault = 0;
                    int bulkRetryCount = 0;
                    int retryIntervalDefault = 0;

                    // TryParse leaves 0 when a setting is missing or not an integer, and the
                    // checks that follow turn 0 or a negative value into the built-in defaults: 3
                    // general retries, 5 bulk retries and a 3-second bulk interval.
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("NumberOfWebserviceRetry"), out retryCountDefault);
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("MaxILPAPIRetries"), out bulkRetryCount);
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("ILPAPIRetryInterval"), out retryIntervalDefault);
                    if (retryCountDefault <= 0)
                    {
                        retryCountDefault = 3;
                    }

                    if (bulkRetryCount <= 0)
                    {
                        bulkRetryCount = 5;
                    }

                    if (retryIntervalDefault <= 0)
                    {
                        retryIntervalDefault = 3;
                    }

                    // The general retry count applies to every client, and the interval is used
                    // only by the "meltevel" branch below. The later checks for values of zero or less
                    // can never fire after the defaults above, but they keep the loop bounds
                    // positive if those defaults change.
                    int retryCount = retryCountDefault;
                    int retryInterval = 1;
                    // The comparison ignores case, so "Meltevel" or "MELTEVEL" in ClientName also
                    // selects the bulk retry count and interval.
                    if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
                    {
                        retryCount = bulkRetryCount;
                        retryInterval = retryIntervalDefault;
                    }

                    if(retryCount <= 0)
                    {
                        retryCount = 3;
                    }

                    if(retryInterval <= 0)
                    {
                        retryInterval = 1;
                    }

                    // The loop makes up to retryCount further attempts after the failed first one
                    // and stops at the first call that returns. If all of them fail, wsbResponse
                    // still holds the initial WSB_FAIL and is returned without an exception.
                    for (int index = 0; index < retryCount; index++)
                    {
                        // Sleeping nth time for (n+1)*(n+1) seconds
                        if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
                        {
                            // With the default interval of 3, the waits for index 0 to 4 are 3,
                            // 12, 27, 48 and 75 seconds, that is (index+1)² times the interval.
                            // That adds up to 165 seconds of waiting over five retries.
                            System.Threading.Thread.Sleep((index + 1) * (retryInterval * (index + 1)) * 1000);
                        }
                        else
                        {
                            // For other clients the wait is (index+1)² seconds with no interval
                            // factor, so the default three retries sleep 1, 4 and 9 seconds, 14
                            // seconds in all.
                            System.Threading.Thread.Sleep((index + 1) * (index + 1) * 1000);
                        }

                        try
                        {
                            // Any return from the Impl call counts as done, whatever MainResponse
                            // it carries; only a thrown exception leads to another wait and
                            // attempt.
                            wsbResponse = this.ValidateExchangeTerminationImpl(exchangeId);
                            break;
                        }
                        catch (System.Exception err)
                        {
                            // Handling the exceptions lik webexception / timeout, to prepare for the retry, by handling it here
                            ILCException.HandleException(err);
                            // Any other error from a retry, web or not, is only logged, and the
                            // loop goes on to the next wait.
                            if (err is SessionExpiredException)
                            {
                                throw err; // burble up exception for session expiration immediatedly
                            }
                        }
                    }
                }
                else
                {
                    throw exception;
                }
            }

            // Reached on first-call success, on the first retry that returns, or with WSB_FAIL
            // once the retries are spent.
            return wsbResponse;
        }

        /// <summary>
        /// Submit a emergency termination request
        /// </summary>
        /// <param name="createdBy">Person who initiated the request</param>
        /// <param name="createdByEmail">Person who initiated the request</param>
        /// <param name="dealComplete"> Whether to release funds now. DealComplete Enum</param>
        /// <param name="dealCurrency"> Currency Enumeration Type</param>
        /// <param name="dealCompleteRange">Deal range Enum type </param>
        /// <param name="dealClosingDate">Pulling closing date selected</param>
        /// <param name="exchangeId">The id of the exchange</param>
        /// <param name="exchangeName">The String value of the name of the exchange for shipping</param>
        /// <returns>Status- Success or failure</returns>
        private WSBResponse ExchangeTerminationImpl(string createdBy, string createdByEmail, DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, System.DateTime dealClosingDate, string exchangeId, string exchangeName)
        {
            // Stays WSB_FAIL in four cases: exchangeId or createdBy is empty, the reply body is
            // empty, it has no _status.code, or the code falls outside 200-399.
            WSBResponse wsbResponse = new WSBResponse() { MainResponse = Response.WSB_FAIL };

            try
            {
                // No request is sent at all unless both exchangeId and createdBy are non-empty;
                // otherwise the method returns the failure response straight away.
                if (!string.IsNullOrEmpty(exchangeId) && !string.IsNullOrEmpty(createdBy))
                {
                    string uri = string.Format("{0}://{1}/v3/apis/il-archive-mgmt/exchangeTermination", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                    // This assignment changes the process-wide ServicePointManager protocol list,
                    // so it affects every later HTTPS connection in the process, not only this
                    // request.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string sessionToken = string.Empty;
                    string iamToken = string.Empty;
                    // Without a current context or client session, both tokens stay empty and the
                    // request goes out with no authentication header.
                    if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                    {
                        sessionToken = Context.currentContext.ClientSession.getConnectSid();
                        iamToken = Context.currentContext.ClientSession.getIAMAccessToken();
                    }

                    // The proxy comes from the context when one is set; otherwise the system's
                    // configured proxy is used.
                    HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
                    if (Context.currentContext != null && Context.currentContext.Proxy != null)
                    {
                        httpWebRequest.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                    }
                    else
                   {
                        httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
                    }

                    httpWebRequest.Method = "POST";
                    httpWebRequest.Accept = "application/json";
                    httpWebRequest.ContentType = "application/json";
                    // KeepAlive off forces a fresh connection for each call. Timeout is in
                    // milliseconds, so after 100 seconds GetRequestStream or GetResponse throws a
                    // WebException, which the public wrapper treats as retryable.
                    httpWebRequest.KeepAlive = false;
                    httpWebRequest.Timeout = 100000;
                    // The session cookie wins: the bearer token is sent only when there is no
                    // connect.sid value, so at most one of the two credentials goes with the
                    // request.
                    if (!string.IsNullOrEmpty(sessionToken))
                    {
                        httpWebRequest.Headers.Add("Cookie: connect.sid=" + sessionToken);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(iamToken))
                        {
                            httpWebRequest.Headers.Add("Authorization: Bearer " + iamToken);
                        }
                    }

                    // convert string flags to its API equivalents
                    string newDealComplete = string.Empty;
                    // An enum value outside these three cases leaves newDealComplete empty, and
                    // the body then carries "dealComplete":"" rather than omitting the field.
                    switch (dealComplete)
                    {
                        case DealComplete.YES:
                            newDealComplete = "Y";
                            break;

                        case DealComplete.NO:
                            newDealComplete = "N";
                            break;

                        case DealComplete.NA:
                            newDealComplete = "NA";
                            break;

                        // no default, none is supported!!
                    }

                    string newDealRange = string.Empty;
                    // Unlike dealComplete, an unmatched range leaves the string empty, and the
                    // dealRange field is then dropped from the body entirely.
                    switch (dealCompleteRange)
                    {
                        case DealCompleteRange.ZeroToTwoHalfMillion:
                            newDealRange = "0M - 250M";
                            break;

                        case DealCompleteRange.TwoHalfMillionToFiveHundredMillion:
                            newDealRange = "250M - 500M";
                            break;

                        case DealCompleteRange.FiveHundredMillionToSevenHundredAndFiftyMillion:
                            newDealRange = "500M - 750M";
                            break;

                        case DealCompleteRange.SevenHundredAndFiftyMillionToOneBillion:
                            newDealRange = "750M - 1B";
                            break;

                        case DealCompleteRange.OneBillionToTenBillion:
                            newDealRange = "1B - 10B";
                            break;

                        case DealCompleteRange.TenBillionToFiftyBillion:
                            newDealRange = "10B - 50B";
                            break;

                        case DealCompleteRange.FiftyBillionOrGreater:
                            newDealRange = "50B+";
                            break;

                            // no default, none is supported!!
                    }

                    // The body is written before GetResponse is called. Disposing the writer at
                    // the end of this block closes the request stream, and that must happen before
                    // the response is requested.
                    using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        // Free-text values go through JsonConvert.ToString, so quotes and
                        // backslashes are escaped. exchangeId goes through FormatJsonNumber, so
                        // "42" is sent as 42 while a non-numeric id stays a quoted string. The
                        // closing date is written as four-digit year, two-digit month and
                        // two-digit day.
                        string json = "{\"data\":" +
                                      "{\"createdBy\":" + JsonConvert.ToString(createdBy) + "," +
                                      "\"exchangeId\":" + FormatJsonNumber(exchangeId) + "," +
                                      "\"exchangeName\":" + JsonConvert.ToString(exchangeName) + "," +
                                      "\"createdByEmail\":" + JsonConvert.ToString(createdByEmail) + "," +
                                      "\"exchangeCloseDate\":\"" + dealClosingDate.ToString("yyyy-MM-dd") + "\"," +
                                      "\"dealComplete\":\"" + newDealComplete + "\"";

                        // Optional fields are appended with a leading comma, so the object stays
                        // valid whether or not they are present; the two closing braces are added
                        // only after them.
                        if (!string.IsNullOrEmpty(newDealRange))
                        {
                            json = json + ",\"dealRange\":\"" + newDealRange + "\"";
                        }

                        if (dealCurrency != DealCurrency.None)
                        {
                            // The currency is sent as the enum member's name, and
                            // DealCurrency.None leaves the field out.
                            json = json + ",\"dealCurrency\":\"" + dealCurrency.ToString() + "\"";
                        }

                        json += "}}";

                        streamWriter.Write(json);
                    }

                    // GetResponse throws a WebException for HTTP error statuses, so this block
                    // parses only replies with a non-error HTTP status. Success is then decided by
                    // the _status.code inside the JSON, not by the HTTP status.
                    using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(result))
                            {
                                JObject json = JObject.Parse(result);

                                if (json["_status"] != null && json["_status"]["code"] != null)
                                {
                                    int statusCode = (int)json["_status"]["code"];
                                    // Body codes from 200 through 399 count as success, so a body
                                    // code of 302 is success while 404 is not.
                                    if (statusCode >= 200 && statusCode <= 399)
                                    {
                                        wsbResponse.MainResponse = Response.WSB_SUCCESS;
                                        // The service's order number goes back to the caller in
                                        // ErrorCode; for an id of zero or less, ErrorCode is left
                                        // untouched.
                                        int orderId = (int)json["data"]["orderId"];
                                        if (orderId > 0)
                                        {
                                            wsbResponse.ErrorCode = orderId.ToString(); // make use of this property
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Every failure is logged first. A WebException is then converted or rethrown,
                // while any other exception, such as a JSON parse error, ends here, and the method
                // returns its current wsbResponse.
                ILCException.HandleException(exception);
                if (exception is WebException)
                {
                    // The using disposes the error response carried by the WebException before
                    // either throw leaves the block.
                    using (WebResponse webResponse = (exception as WebException).Response)
                    {
                        // A 401 becomes SessionExpiredException, which the retry wrapper rethrows
                        // at once instead of retrying. Any other web error is rethrown as is,
                        // including one with no response such as a timeout, so the wrapper retries
                        // it.
                        if (webResponse != null && ((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
            }

            return wsbResponse;
        }

        /// <summary>
        /// Submit a emergency termination request
        /// </summary>
        /// <param name="createdBy">Person who initiated the request</param>
        /// <param name="createdByEmail">Person who initiated the request</param>
        /// <param name="dealComplete"> Whether to release funds now. DealComplete Enum</param>
        /// <param name="dealCurrency"> Currency Enumeration Type</param>
        /// <param name="dealCompleteRange">Deal range Enum type </param>
        /// <param name="dealClosingDate">Pulling closing date selected</param>
        /// <param name="exchangeId">The id of the exchange</param>
        /// <param name="exchangeName">The String value of the name of the exchange for shipping</param>
        /// <returns>Status- Success or failure</returns>
        public WSBResponse ExchangeTermination(string createdBy, string createdByEmail, DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, System.DateTime dealClosingDate, string exchangeId, string exchangeName)
        {
            // The caller gets WSB_FAIL only if the first attempt throws a WebException and every
            // retry also throws.
            WSBResponse wsbResponse = new WSBResponse() { MainResponse = Response.WSB_FAIL };
            try
            {
                wsbResponse = this.ExchangeTerminationImpl(createdBy, createdByEmail, dealComplete, dealCurrency, dealCompleteRange, dealClosingDate, exchangeId, exchangeName);
            }
            catch (System.Exception exception)
            {
                // Only a WebException from the first attempt leads into the retry loop; anything
                // else goes to the rethrow in the else branch.
                if (exception is WebException)
                {
                    int retryCountDefault = 0;
                    int bulkRetryCount = 0;
                    int retryIntervalDefault = 0;

                    // These are the same three settings as in ValidateExchangeTermination. A value
                    // of 0, a negative value or one that fails to parse falls back to 3, 5 and 3
                    // respectively.
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("NumberOfWebserviceRetry"), out retryCountDefault);
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("MaxILPAPIRetries"), out bulkRetryCount);
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("ILPAPIRetryInterval"), out retryIntervalDefault);
                    if (retryCountDefault <= 0)
                    {
                        retryCountDefault = 3;
                    }

                    if (bulkRetryCount <= 0)
                    {
                        bulkRetryCount = 5;
                    }

                    if (retryIntervalDefault <= 0)
                    {
                        retryIntervalDefault = 3;
                    }

                    // The retry count and interval switch to the bulk settings only when
                    // ClientName matches "meltevel", ignoring case.
                    int retryCount = retryCountDefault;
                    int retryInterval = 1;
                    // ClientName is also read again on each loop pass below, so both the chosen
                    // count and the sleep formula follow this setting.
                    if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
                    {
                        retryCount = bulkRetryCount;
                        retryInterval = retryIntervalDefault;
                    }

                    if(retryCount <= 0)
                    {
                        retryCount = 3;
                    }

                    if(retryInterval <= 0)
                    {
                        retryInterval = 1;
                    }

                    // Each pass sleeps before it calls, so even the first retry waits at least one
                    // second, or retryInterval seconds for the bulk client.
                    for (int index = 0; index < retryCount; index++)
                    {
                        // Sleeping nth time for (n+1)*(n+1) seconds
                        if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
                        {
                            // Example with MaxILPAPIRetries = 2 and ILPAPIRetryInterval = 4: waits
                            // of 1·4·1 = 4 and 2·4·2 = 16 seconds before the two retries.
                            System.Threading.Thread.Sleep((index + 1) * (retryInterval * (index + 1)) * 1000);
                        }
                        else
                        {
                            // Example with NumberOfWebserviceRetry = 4: waits of 1, 4, 9 and 16
                            // seconds, 30 seconds in all.
                            System.Threading.Thread.Sleep((index + 1) * (index + 1) * 1000);
                        }

                        try
                        {
                            // The arguments are passed unchanged on each attempt. The first call
                            // that returns replaces the initial WSB_FAIL and ends the loop through
                            // the break.
                            wsbResponse = this.ExchangeTerminationImpl(createdBy, createdByEmail, dealComplete, dealCurrency, dealCompleteRange, dealClosingDate, exchangeId, exchangeName);
                            break;
                        }
                        catch (System.Exception err)
                        {
                            // Handling the exceptions lik webexception / timeout, to prepare for the retry, by handling it here
                            ILCException.HandleException(err);
                            // Only a session expiry ends the retries early, and it propagates to
                            // the caller. Other errors are logged, and the next wait follows.
                            if (err is SessionExpiredException)
                            {
                                throw err; // burble up exception for session expiration immediatedly
                            }
                        }
                    }
                }
                else
                {
                    throw exception;
                }
            }

            return wsbResponse;
        }

        /// <summary>
        /// Fetches the IAM user id
        /// </summary>
        /// <returns>IAM user Id</returns>
        public string GetIAMUserId()
        {
            // Stays empty in several cases: the reply is empty, the status code is outside
            // 200-399, data or data.id is missing, or a non-web error was caught and logged.
            string userId = string.Empty;
            try
            {
                // Scheme and host come from the same settings as the archive calls, and the
                // configured ClientName is passed as the client query value.
                string uri = string.Format("{0}://{1}/v3/apis/il-iam/profile?fields=isLinkedIdentity&client={2}&httpStatus=F", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"), BusinessConfiguration.GetConfigurationValue("ClientName"));
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string sessionToken = string.Empty;
                string iamToken = string.Empty;
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    sessionToken = Context.currentContext.ClientSession.getConnectSid();
                    iamToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    httpWebRequest.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                else
                {
                    httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
                }

                // A GET with a JSON Accept header. No body is written, so GetResponse is called
                // directly.
                httpWebRequest.Method = "GET";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Timeout = 100000;
                if (!string.IsNullOrEmpty(sessionToken))
                {
                    httpWebRequest.Headers.Add("Cookie: connect.sid=" + sessionToken);
                }
                else
                {
                    if (!string.IsNullOrEmpty(iamToken))
                    {
                        httpWebRequest.Headers.Add("Authorization: Bearer " + iamToken);
                    }
                }

                // Update the last api request time.
                SessionInactivityHelper.UpdateLastRequestTime();
                // The inactivity timestamp above is set before this call, so it is refreshed even
                // if the request then fails.
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(result))
                        {
                            JObject json = JObject.Parse(result);

                            if (json["_status"] != null && json["_status"]["code"] != null)
                            {
                                int statusCode = (int)json["_status"]["code"];
                                // Both data and data.id are checked here, so a success code
                                // without an id yields an empty string rather than an exception.
                                if (statusCode >= 200 && statusCode <= 399 && json["data"] != null && json["data"]["id"] != null)
                                {
                                    // The explicit string conversion accepts any JSON scalar, so a
                                    // numeric id such as 1234 comes back as "1234".
                                    userId = (string)json["data"]["id"];
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                ILCException.HandleException(exception);
                // Only web failures leave the method. When OrderShippingArchive calls this, a
                // thrown exception lands in that method's own catch block.
                if (exception is WebException)
                {
                    using (WebResponse webResponse = (exception as WebException).Response)
                    {
                        if (webResponse != null && ((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
            }

            return userId;
        }

        /// <summary>
        /// Fetches the IAM workspace details
        /// </summary>
        /// <returns>Workspace details</returns>
        public Dictionary<string, string> GetIAMWorkspaceDetails(string workspaceId)
        {
            // Null is returned if the call fails before a response is read. An empty dictionary
            // means a reply arrived but its body was empty or held none of the four fields.
            Dictionary<string, string> workspaceDetails = null;
            try
            {
                // workspaceId fills both the path segment and the workspaceId query value, and the
                // ClientName setting is passed as client.
                string uri = string.Format("{0}://{1}/v3/apis/il-archive-mgmt/viewPointUsers/{2}?client={3}&httpStatus=F&workspaceId={4}", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"), workspaceId, BusinessConfiguration.GetConfigurationValue("ClientName"), workspaceId);
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string sessionToken = string.Empty;
                string iamToken = string.Empty;
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    sessionToken = Context.currentContext.ClientSession.getConnectSid();
                    iamToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    httpWebRequest.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                else
                {
                    httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
                }

                // No Method is set here, so HttpWebRequest sends its default GET.
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Timeout = 100000;
                if (!string.IsNullOrEmpty(sessionToken))
                {
                    httpWebRequest.Headers.Add("Cookie: connect.sid=" + sessionToken);
                }
                else
                {
                    if (!string.IsNullOrEmpty(iamToken))
                    {
                        httpWebRequest.Headers.Add("Authorization: Bearer " + iamToken);
                    }
                }

                // Update the last api request time.
                SessionInactivityHelper.UpdateLastRequestTime();
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        // The dictionary is created before the body is read. A parse failure after
                        // this point therefore returns the empty or partly filled dictionary
                        // rather than null.
                        workspaceDetails = new Dictionary<string, string>();
                        var result = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(result))
                        {
                            // Unlike the other calls, this reply is read from top-level fields
                            // with no _status check, so any reply with a non-error HTTP status is
                            // used as is.
                            JObject json = JObject.Parse(result);

                            // Each key is added only when present, so callers must check
                            // ContainsKey before reading a value. The four keys are distinct, so
                            // Add never meets a duplicate.
                            if (json["contractId"] != null)
                            {
                                workspaceDetails.Add("contractId", (string)json["contractId"]);
                            }

                            if (json["exchangeName"] != null)
                            {
                                workspaceDetails.Add("exchangeName", (string)json["exchangeName"]);
                            }

                            if (json["mountPoint"] != null)
                            {
                                workspaceDetails.Add("mountPoint", (string)json["mountPoint"]);
                            }

                            if (json["orgName"] != null)
                            {
                                workspaceDetails.Add("orgName", (string)json["orgName"]);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                ILCException.HandleException(exception);
                if (exception is WebException)
                {
                    using (WebResponse webResponse = (exception as WebException).Response)
                    {
                        if (webResponse != null && ((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
            }

            return workspaceDetails;
        }

        /// <summary>
        /// OrderShippingArchive
        /// </summary>
        /// <param name="exchangeId">exchangeId</param>
        /// <param name="includeAuditInfo">includeAuditInfo</param>
        /// <param name="viewpointUser">viewpointUser</param>
        /// <param name="archiveType">archiveType</param>
        /// <param name="archiveDeliveryFormat">archiveDeliveryFormat</param>
        /// <param name="recipientEmail">recipientEmail</param>
        /// <param name="viewpointUserId">viewpointUserId</param>
        /// <param name="viewpointUserRole">viewpointUserRole</param>
        /// <param name="shippedUSBQuantity">shippedUSBQuantity</param>
        /// <param name="shippingFirstName">shippingFirstName</param>
        /// <param name="shippingLastName">shippingLastName</param>
        /// <param name="shippingCompany">shippingCompany</param>
        /// <param name="shippingAddress1">shippingAddress1</param>
        /// <param name="shippingAddress2">shippingAddress2</param>
        /// <param name="shippingCity">shippingCity</param>
        /// <param name="shippingState">shippingState</param>
        /// <param name="shippingPostalCode">shippingPostalCode</param>
        /// <param name="shippingCountryId">shippingCountryId</param>
        /// <param name="shippingPhone">shippingPhone</param>
        /// <returns>Status- Success or failure</returns>
        public WSBResponse OrderShippingArchive(string exchangeId, bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string viewpointUserId, string viewpointUserRole, int shippedUSBQuantity, string shippingFirstName, string shippingLastName, string shippingCompany, string shippingAddress1, string shippingAddress2, string shippingCity, string shippingState, string shippingPostalCode, string shippingCountryId, string shippingPhone)
        {
            // Stays WSB_FAIL unless the reply's data array holds an item with an orderId, or
            // unless a non-web error is caught.
            WSBResponse wsbResponse = new WSBResponse() { MainResponse = Response.WSB_FAIL };
            try
            {
                // Posts to the bulk order endpoint, but the body always holds a single-element
                // bulkArchiveOrders array.
                string uri = string.Format("{0}://{1}/v3/apis/il-archive-mgmt/bulkArchiveOrders", BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string sessionToken = string.Empty;
                string iamToken = string.Empty;
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    sessionToken = Context.currentContext.ClientSession.getConnectSid();
                    iamToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    httpWebRequest.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                else
                {
                    httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
                }

                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Timeout = 100000;
                if (!string.IsNullOrEmpty(sessionToken))
                {
                    httpWebRequest.Headers.Add("Cookie: connect.sid=" + sessionToken);
                }
                else
                {
                    if (!string.IsNullOrEmpty(iamToken))
                    {
                        httpWebRequest.Headers.Add("Authorization: Bearer " + iamToken);
                    }
                }

                // Both lookups run as separate requests before the body is written. An empty user
                // id or null or empty workspace details simply leave the matching fields out of
                // the order.
                string iamUserId = this.GetIAMUserId();

                Dictionary<string, string> workspaceDetails = GetIAMWorkspaceDetails(exchangeId);

                // Fields that are always present end with a comma, and the last field of each
                // object carries none: companyName in shippingAddress and emailAddress in
                // requestContact. Optional fields must therefore either sit before a fixed field
                // with a trailing comma, or follow the last one with a leading comma.
                using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string json = "{\"data\": { \"bulkArchiveOrders\": [{";
                    // A viewpointUserId such as "815" goes out as the number 815, and a
                    // non-numeric one as a quoted string.
                    json = json + "\"viewPointId\":" + FormatJsonNumber(viewpointUserId) + ",";
                    // includeAuditInfo alone decides archiveType: 1 when audit information is
                    // included, 2 when it is not.
                    if (includeAuditInfo == true)
                    {
                        json += "\"archiveType\": 1,";
                    }
                    else
                    {
                        json += "\"archiveType\": 2,";
                    }

                    // Several delivery settings are fixed for this call: no expediting, billing as
                    // per contract, truncation enabled and the exchange kept (deleteExchange
                    // false).
                    json += "\"deliveryMode\": 4,"; // shipping
                    json += "\"expediteId\": false,";
                    json += "\"isBillAsPerContract\": true,";
                    json = json + "\"viewpointEmail\": " + JsonConvert.ToString(viewpointUser) + ",";
                    // The int is concatenated directly, so the quantity is written as a bare JSON
                    // number, for example "quantityValue": 2.
                    json = json + "\"quantityValue\": " + shippedUSBQuantity + ",";
                    json = json + "\"viewpointRole\": " + JsonConvert.ToString(viewpointUserRole) + ",";
                    // Any delivery format other than VHD or ZIP leaves fileExtn out of the order.
                    if (archiveDeliveryFormat == ArchiveDeliveryFormat.VHD)
                    {
                        json += "\"fileExtn\": \"vhd\",";
                    }
                    else if (archiveDeliveryFormat == ArchiveDeliveryFormat.ZIP)
                    {
                        json += "\"fileExtn\": \"zip\",";
                    }

                    json += "\"truncationEnabled\": true,";
                    json = json + "\"exchangeId\": " + FormatJsonNumber(exchangeId) + ",";

                    // Only exchangeName, mountPoint and contractId are copied from the workspace
                    // lookup, and each is skipped when the lookup did not return it.
                    if (workspaceDetails != null && workspaceDetails.Count > 0)
                    {
                        if (workspaceDetails.ContainsKey("exchangeName"))
                        {
                            json = json + "\"exchangeName\": " + JsonConvert.ToString(workspaceDetails["exchangeName"]) + ",";
                        }

                        if (workspaceDetails.ContainsKey("mountPoint"))
                        {
                            json = json + "\"mountPoint\": " + JsonConvert.ToString(workspaceDetails["mountPoint"]) + ",";
                        }

                        if (workspaceDetails.ContainsKey("contractId"))
                        {
                            json = json + "\"contractId\": " + JsonConvert.ToString(workspaceDetails["contractId"]) + ",";
                        }
                    }

                    json += "\"deleteExchange\": false,";
                    json += "\"shippingAddress\": {";
                    json = json + "\"address1\": " + JsonConvert.ToString(shippingAddress1) + ",";
                    json = json + "\"address2\": " + JsonConvert.ToString(shippingAddress2) + ",";
                    json = json + "\"city\": " + JsonConvert.ToString(shippingCity) + ",";
                    json = json + "\"state\": " + JsonConvert.ToString(shippingState) + ",";
                    json = json + "\"zipcode\": " + JsonConvert.ToString(shippingPostalCode) + ",";
                    json = json + "\"phoneNumber\": " + JsonConvert.ToString(shippingPhone) + ",";
                    json = json + "\"emailAddress\": " + JsonConvert.ToString(recipientEmail) + ",";
                    // The first and last names are joined with one space, so "A" and "B" give "A
                    // B"; a null part is concatenated as empty text.
                    json = json + "\"recipientName\": " + JsonConvert.ToString(shippingFirstName + " " + shippingLastName) + ",";
                    // The country id is sent as a number when it parses as one, so "840" becomes
                    // 840.
                    json = json + "\"countryId\": " + FormatJsonNumber(shippingCountryId) + ",";
                    json = json + "\"companyName\": " + JsonConvert.ToString(shippingCompany);
                    // recipientUserId is added only when the recipient email matches a user of
                    // this exchange's workspace in the current context. It takes a leading comma
                    // because companyName was written without a trailing one.
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        IWorkspace workSpace = Context.currentContext.User.GetWorkspaceById(exchangeId);
                        if (workSpace != null)
                        {
                            IWorkspaceUser workspaceUser = workSpace.GetWorkspaceUser(recipientEmail);
                            if (workspaceUser != null)
                            {
                                json = json + ",\"recipientUserId\": " + JsonConvert.ToString(Convert.ToString(workspaceUser.UserID));
                            }
                        }
                    }

                    // Closes shippingAddress. The trailing comma is needed because requestContact
                    // is always written after it.
                    json += "},";
                    if (!string.IsNullOrEmpty(iamUserId))
                    {
                        json = json + "\"userId\": " + JsonConvert.ToString(iamUserId) + ",";
                    }

                    // createdUserEmail is filled from the current user's Name property, not from
                    // Email.
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        json = json + "\"createdUserEmail\": " + JsonConvert.ToString(Convert.ToString(Context.currentContext.User.Name)) + ",";
                    }

                    // requestContact is always emitted. With no context user, no matching
                    // workspace, or no user details, it is the empty object {}.
                    json += "\"requestContact\": {";

                    // Get First + Last Name
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        IWorkspace workSpace = Context.currentContext.User.GetWorkspaceById(exchangeId);
                        if (workSpace != null)
                        {
                            // The contact is looked up by the current user's Email, while the
                            // emailAddress written below comes from the user's Name.
                            IWorkspaceUser workspaceUser = workSpace.GetWorkspaceUser(Context.currentContext.User.Email);
                            if (workspaceUser != null && workspaceUser.UserDetails != null)
                            {
                                json = json + "\"firstName\": " + JsonConvert.ToString(Convert.ToString(workspaceUser.UserDetails.FirstName)) + ",";
                                json = json + "\"lastName\": " + JsonConvert.ToString(Convert.ToString(workspaceUser.UserDetails.LastName)) + ",";
                                json = json + "\"orgName\": " + JsonConvert.ToString(Convert.ToString(workspaceUser.UserDetails.Organization)) + ",";
                                json = json + "\"emailAddress\": " + JsonConvert.ToString(Convert.ToString(Context.currentContext.User.Name));
                            }
                        }
                    }

                    json += "}";
                    // Closes, in order, the order object, the bulkArchiveOrders array, data and
                    // the root object.
                    json += "}]}}";
                    streamWriter.Write(json);
                }

                // Update the last api request time.
                SessionInactivityHelper.UpdateLastRequestTime();
                // The inactivity timestamp is refreshed after the body is written but before the
                // reply is awaited.
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(result))
                        {
                            JObject json = JObject.Parse(result);

                            if (json["_status"] != null && json["_status"]["code"] != null)
                            {
                                int statusCode = (int)json["_status"]["code"];
                                if (statusCode >= 200 && statusCode <= 399)
                                {
                                    if(json["data"] != null)
                                    {
                                        // The first element with an orderId decides success, and
                                        // the loop stops there; later elements are ignored.
                                        foreach(JToken item in json["data"])
                                        {
                                            JObject itemAsJObject = (JObject)item;
                                            if (itemAsJObject != null && itemAsJObject["orderId"] != null)
                                            {
                                                wsbResponse.MainResponse = Response.WSB_SUCCESS;
                                                int orderId = (int)itemAsJObject["orderId"];
                                                if (orderId > 0)
                                                {
                                                    // As in ExchangeTerminationImpl, the order number is
                                                    // returned in ErrorCode and only when it is
                                                    // positive.
                                                    wsbResponse.ErrorCode = orderId.ToString(); // make use of this property
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Non-web exceptions are logged and the method returns its current response. These
                // include failures from the lookups or while building the body.
                ILCException.HandleException(exception);
                if (exception is WebException)
                {
                    using (WebResponse webResponse = (exception as WebException).Response)
                    {
                        if (webResponse != null && ((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
            }

            return wsbResponse;
        }

        /// <summary>
        /// Writes a numeric identifier as a JSON number, or as a JSON string when it is not numeric
        /// </summary>
        /// <param name="value">The identifier</param>
        /// <returns>JSON representation of the identifier</returns>
        private static string FormatJsonNumber(string value)
        {
            long number;
            // Only an optional leading sign is allowed, so "-7" and "+7" become -7 and 7. " 7",
            // "7.0", "1,000" and any value beyond the long range fall through to a quoted string.
            if (long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
            {
                // The number is written back with the invariant culture, which also normalises its
                // form: "007" becomes 7 and "+7" becomes 7.
                return number.ToString(CultureInfo.InvariantCulture);
            }

            // JsonConvert.ToString adds the surrounding quotes and escapes the content, so abc
            // becomes "abc" and a value containing a quote stays valid JSON.
            return JsonConvert.ToString(value);
        }
    }
}
