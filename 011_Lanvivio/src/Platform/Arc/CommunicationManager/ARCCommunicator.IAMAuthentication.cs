/*
 * Runs a client-side login flow against an IAM HTTP service whose base address comes from the
 * IAM_HOST configuration value. The flow covers probing whether the new authentication service is
 * on, checking whether an email needs migration, logging in, requesting and verifying an MFA
 * challenge, and exchanging the resulting il-authn cookie for access and refresh tokens. Each
 * method builds its own HttpWebRequest, forces TLS 1.2 and picks a proxy. Every method except the
 * availability probe reuses and fills the shared IAMWebProxy member, so proxy detection normally
 * runs once. Login returns a partial token (jwt) that the two MFA calls send in the
 * x-il-authn-partial-token header. A SUCCESS login or verify yields the il-authn cookie that
 * DoIAMProviderCallback sends back. The probe and the provider callback rethrow after
 * HandleException, while the other methods turn failures into false or into status strings such as
 * LOGIN_FAILED, SESSION_EXPIRED, INVALID_CODE and FAILED.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ProxyTestUtility;
using System.Net;
using System.IO;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO.Compression;

using System.Threading;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Sends a GET to authStatus and returns data.newAuth, but only when the JSON _status.code
        /// is 200, 201 or 202. It returns false when IAM_HOST is empty, the body is empty, the code
        /// is anything else, or newAuth is missing. Unlike the other methods, it runs proxy
        /// detection on every call and never stores the result in IAMWebProxy. Any other failure
        /// (network, HTTP error, malformed JSON, missing _status) goes to HandleException and is
        /// rethrown, so callers must catch it.
        /// </summary>
        public bool IsNewIAMAuthServiceAvailable()
        {
            bool isIAMAuthServiceAvailable = false;
            HttpWebRequest request = null;
            try
            {
                ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                // Proxy detection takes the PAC file URL, proxy IP and the two authentication-type
                // settings from the proxy configuration, with both remaining arguments empty. A
                // null result falls back to the system proxy below.
                WebProxy oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // SecurityProtocol is a static ServicePointManager setting, so assigning it here
                // affects every connection the process opens afterwards, not only this request; it
                // is set before the request is created.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(iamHost))
                {
                    // The host and path are joined with no separator handling, so a trailing slash
                    // in IAM_HOST produces a double slash in the path.
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/authStatus", iamHost)) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "GET";
                    request.KeepAlive = true;
                    // With Timeout.Infinite, GetResponse has no time limit and blocks the calling
                    // thread until the server answers or the connection fails.
                    request.Timeout = Timeout.Infinite;
                    // HttpWebRequest throws WebException for non-success HTTP statuses, so
                    // reaching the body means a success status; the 200/201/202 test below reads
                    // the code the service puts inside the JSON.
                    using (HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            string response = streamReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject oJson = JObject.Parse(response);
                                // A missing _status object makes the second indexer run on null
                                // and throw, which the outer catch rethrows. The string conversion
                                // accepts a JSON number or a string, so both 200 and "200" compare
                                // equal below.
                                string strCode = (string)oJson["_status"]["code"];
                                if (string.Compare(strCode, "200", true) == 0 || string.Compare(strCode, "201", true) == 0 || string.Compare(strCode, "202", true) == 0)
                                {
                                    if (oJson["data"] != null && oJson["data"]["newAuth"] != null)
                                    {
                                        try
                                        {
                                            // A newAuth value that cannot be converted to bool
                                            // throws here, the empty catch swallows it, and the
                                            // result stays false.
                                            isIAMAuthServiceAvailable = (bool)(oJson["data"]["newAuth"]);
                                        }
                                        catch { }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                // The caller receives the exception instead of a false result, so an unreachable
                // service is distinguishable from newAuth being false.
                throw ex;
            }

            return isIAMAuthServiceAvailable;
        }

        /// <summary>
        /// Posts the email to the auth check endpoint and returns data.migrationRequired. The
        /// method never throws: every failure is passed to HandleException and reported as false. A
        /// false result therefore means either "no migration" or "check failed". An empty email
        /// skips the request but still runs proxy lookup and reads the configuration.
        /// </summary>
        public bool IAMLoginPreCheck(string emailAddress)
        {
            bool migrationRequired = false;
            HttpWebRequest request = null;
            try
            {
                WebProxy oProxy = null;
                // The first call that finds IAMWebProxy null runs detection and stores the result.
                // If detection returns null, null is stored, so the next call detects again.
                if (IAMWebProxy != null)
                    oProxy = IAMWebProxy;
                else
                {
                    ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                    oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = oProxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    // IAM_HOST is not tested for emptiness here. An empty host leaves a relative
                    // path that WebRequest.Create rejects, and the catch turns that into false.
                    // The method=POST, httpStatus=F and client query values are sent as given on
                    // every authentication call here.
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-authentication/auth/check?method=POST&httpStatus=F&client={1}", iamHost, ConnectionParameters.GetClientId())) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "POST";
                    request.Accept = "application/json";
                    request.ContentType = "application/json";
                    // The user agent joins the client id and app version with a hyphen, e.g.
                    // client "abc" and version "1.2" give "abc-1.2".
                    request.UserAgent = ConnectionParameters.GetClientId() + "-" + Lanvivio.Common.Utilities.CommonUtilities.GetAppVersion();
                    request.KeepAlive = true;
                    request.Timeout = Timeout.Infinite;

                    // Disposing the writer closes the request stream, which completes the body;
                    // this has to happen before GetResponse is called. GetRequestStream also opens
                    // the connection, so connection failures surface here.
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // JsonConvert.ToString emits a quoted, escaped JSON string, so quotes or
                        // backslashes in the email cannot break the hand-built JSON; e.g. a"b
                        // becomes "a\"b".
                        string json = "{\"data\":{\"email\":" + JsonConvert.ToString(emailAddress) + "}}";
                        streamWriter.Write(json);
                    }

                    using (HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse())
                    {

                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            string response = streamReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject oJson = JObject.Parse(response);
                                if (oJson["data"] != null)
                                {
                                    // A JSON true converts to the string "True", which the
                                    // case-insensitive bool.TryParse accepts. A missing field
                                    // converts to null, TryParse fails, and migrationRequired
                                    // stays false.
                                    bool.TryParse((string)oJson["data"]["migrationRequired"], out migrationRequired);
                                }

                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is only handled, not rethrown, so the false set at the start is
                // returned.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return migrationRequired;
        }

        /// <summary>
        /// Logs in with email, password and device token and returns (status, token, factors).
        /// Item1 is the server's data.status, or LOGIN_FAILED or FAILED from the error paths. For
        /// MFA_REQUIRED, Item2 is data.jwt, the partial token the MFA calls need, and Item3 lists
        /// the offered factors. For SUCCESS, Item2 is the il-authn cookie value when one is found.
        /// Null is returned when the username or password is empty, or when the response body is
        /// empty or lacks data.
        /// </summary>
        public Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> authenticationResult = null;
            HttpWebRequest request = null;
            HttpWebResponse httpResponse = null;
            try
            {
                WebProxy oProxy = null;
                if (IAMWebProxy != null)
                    oProxy = IAMWebProxy;
                else
                {
                    ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                    oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = oProxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-authentication/auth/login?method=POST&httpStatus=F&client={1}", iamHost, ConnectionParameters.GetClientId())) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "POST";
                    request.Accept = "application/json";
                    request.ContentType = "application/json";
                    request.UserAgent = ConnectionParameters.GetClientId() + "-" + Lanvivio.Common.Utilities.CommonUtilities.GetAppVersion();
                    request.KeepAlive = true;
                    request.Timeout = Timeout.Infinite;

                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // Each field goes through JsonConvert.ToString so user-entered text is
                        // escaped as a JSON string literal before being spliced into the body.
                        string json = "{\"data\":{\"email\":" + JsonConvert.ToString(username) + ",\"password\":" + JsonConvert.ToString(password) + ",\"deviceToken\":" + JsonConvert.ToString(deviceToken) + "}}";
                        streamWriter.Write(json);
                    }
                    // This inner try covers sending, receiving and parsing, whose failures are
                    // mapped to login statuses. Failures before it, including proxy setup and
                    // writing the body, fall to the outer catch and always become FAILED.
                    try
                    {
                        // httpResponse is declared outside the try so the catch below can refer to
                        // it; it stays null if GetResponse throws.
                        using (httpResponse = (HttpWebResponse)request.GetResponse())
                        {

                            using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                            {
                                string response = streamReader.ReadToEnd();

                                if (!string.IsNullOrEmpty(response))
                                {
                                    JObject oJson = JObject.Parse(response);
                                    if (oJson["data"] != null)
                                    {
                                        string status = (string)oJson["data"]["status"];
                                        string cookie = string.Empty;
                                        // jwt is captured whatever the status. It is the partial
                                        // token for MFA_REQUIRED and the fallback Item2 when
                                        // SUCCESS carries no il-authn cookie.
                                        if (oJson["data"]["jwt"] != null)
                                        {
                                            cookie = (string)oJson["data"]["jwt"];
                                        }
                                        // A data object with no or empty status is treated as a
                                        // rejected login rather than a transport failure.
                                        if (!string.IsNullOrEmpty(status))
                                        {
                                            if (string.Compare(status, "MFA_REQUIRED", true) == 0)
                                            {
                                                // Each factor becomes a list of name/value pairs in
                                                // the fixed order id, factorType, provider, phone,
                                                // holding only the fields that are present and
                                                // non-empty. For example,
                                                // {"id":"f1","factorType":"sms"} becomes
                                                // [(id,f1),(factorType,sms)]. Without data.factors,
                                                // the list is empty but not null.
                                                List<List<Tuple<string, string>>> factors = new List<List<Tuple<string, string>>>();
                                                if (oJson["data"]["factors"] != null)
                                                {
                                                    foreach (JToken obj in oJson["data"]["factors"])
                                                    {
                                                        // An array element that is not a JSON object throws
                                                        // InvalidCastException. That lands in the inner
                                                        // catch, and the login result becomes FAILED.
                                                        JObject oFactor = (JObject)obj;
                                                        if (oFactor != null)
                                                        {
                                                            List<Tuple<string, string>> factor = new List<Tuple<string, string>>();
                                                            if (oFactor["id"] != null)
                                                            {
                                                                string id = (string)oFactor["id"];
                                                                if (!string.IsNullOrEmpty(id))
                                                                {
                                                                    factor.Add(new Tuple<string, string>("id", id));
                                                                }
                                                            }
                                                            if (oFactor["factorType"] != null)
                                                            {
                                                                string factorType = (string)oFactor["factorType"];
                                                                if (!string.IsNullOrEmpty(factorType))
                                                                {
                                                                    factor.Add(new Tuple<string, string>("factorType", factorType));
                                                                }
                                                            }
                                                            if (oFactor["provider"] != null)
                                                            {
                                                                string provider = (string)oFactor["provider"];
                                                                if (!string.IsNullOrEmpty(provider))
                                                                {
                                                                    factor.Add(new Tuple<string, string>("provider", provider));
                                                                }
                                                            }
                                                            if (oFactor["phone"] != null)
                                                            {
                                                                string phone = (string)oFactor["phone"];
                                                                if (!string.IsNullOrEmpty(phone))
                                                                {
                                                                    factor.Add(new Tuple<string, string>("phone", phone));
                                                                }
                                                            }
                                                            // A factor with none of the four fields is left out,
                                                            // so the list can be shorter than the server's
                                                            // array.
                                                            if (factor.Count > 0)
                                                            {
                                                                factors.Add(factor);
                                                            }
                                                        }
                                                    }
                                                }
                                                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>(status, cookie, factors);
                                            }
                                            else if (string.Compare(status, "SUCCESS", true) == 0)
                                            {
                                                // WebHeaderCollection merges repeated Set-Cookie
                                                // headers into one comma-joined value, which is why
                                                // the value is split on commas below.
                                                if (httpResponse.Headers != null && httpResponse.Headers.Count > 0)
                                                {
                                                    for (int i = 0; i < httpResponse.Headers.Count; i++)
                                                    {
                                                        if (string.Compare(httpResponse.Headers.GetKey(i), "Set-Cookie", true) == 0)
                                                        {
                                                            string cookies = httpResponse.Headers.Get(i);
                                                            if (!string.IsNullOrEmpty(cookies))
                                                            {
                                                                string[] eachCookie = cookies.Split(',');
                                                                foreach (string strCookie in eachCookie)
                                                                {
                                                                    // The lazy groups take the text before the first '='
                                                                    // as the name and the text up to the next ';' as the
                                                                    // value. For example, "il-authn=abc123; Path=/"
                                                                    // gives key il-authn and value abc123. A fragment
                                                                    // with no ';' does not match, its groups read as
                                                                    // empty strings, and it is skipped.
                                                                    Match match = Regex.Match(strCookie, @"(.+?)=(.+?);");
                                                                    if (match.Groups.Count >= 0)
                                                                    {
                                                                        string cookieKey = match.Groups[1].ToString();
                                                                        string cookieValue = match.Groups[2].ToString();
                                                                        if (string.Compare(cookieKey, "il-authn", true) == 0)
                                                                        {
                                                                            cookie = cookieValue;
                                                                            // The break only leaves the fragment loop; the
                                                                            // header loop keeps scanning, though the cookie
                                                                            // already found is what is returned.
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                                // If no il-authn cookie is found, Item2 keeps the
                                                // jwt from the body, or empty, so callers should not
                                                // assume Item2 is always the cookie on SUCCESS.
                                                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>(status, cookie, null);
                                            }
                                            else
                                            {
                                                // Any other server status passes through unchanged
                                                // with the jwt, so callers must handle statuses
                                                // beyond the ones named here.
                                                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>(status, cookie, null);
                                            }
                                        }
                                        else
                                        {
                                            authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // HandleException runs before the error is classified, so every failure is
                        // handled this way even when it becomes LOGIN_FAILED.
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                        if (ex is WebException)
                        {
                            // Only an HTTP 401 carried in the WebException counts as bad
                            // credentials; other HTTP errors and network failures fall through to
                            // FAILED below.
                            if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                            {
                                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
                            }
                        }
                        else if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
                        }

                        // Failures not recognised as 401, such as 5xx responses, timeouts or
                        // malformed JSON, are reported as a generic FAILED.
                        if (authenticationResult == null)
                        {
                            authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("FAILED", "", null);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                // Configuration, proxy and request-body failures cannot be told apart here and all
                // become FAILED with an empty token.
                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("FAILED", "", null);
            }
            return authenticationResult;
        }

        /// <summary>
        /// Asks the server to start the challenge for the factor with id mfaIdentifier, authorised
        /// by the partial jwt from DoIAMAuthentication's Item2. It returns ("SUCCESS", pairs
        /// describing the challenged factor) when data.status is MFA_CHALLENGE, ("SESSION_EXPIRED",
        /// null) on HTTP 401, and ("FAILED", null) otherwise. An empty mfaIdentifier returns null
        /// without a request.
        /// </summary>
        public Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            Tuple<string, List<Tuple<string, string>>> mfaChallenge = null;
            HttpWebRequest request = null;
            HttpWebResponse httpResponse = null;
            try
            {
                WebProxy oProxy = null;
                if (IAMWebProxy != null)
                    oProxy = IAMWebProxy;
                else
                {
                    ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                    oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = oProxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(mfaIdentifier))
                {
                    // This POST writes no body; the factor id is carried only in the path.
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-authentication/auth/factors/{1}/challenge?method=POST&httpStatus=F&client={2}", iamHost, mfaIdentifier, ConnectionParameters.GetClientId())) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "POST";
                    request.Accept = "application/json";
                    request.ContentType = "application/json";
                    request.UserAgent = ConnectionParameters.GetClientId() + "-" + Lanvivio.Common.Utilities.CommonUtilities.GetAppVersion();
                    request.KeepAlive = true;
                    request.Timeout = Timeout.Infinite;
                    // The single-argument Headers.Add splits "name:value" at the colon, so the
                    // partial token becomes the value of x-il-authn-partial-token.
                    request.Headers.Add("x-il-authn-partial-token:" + jwt);
                    using (httpResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            string response = streamReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject oJson = JObject.Parse(response);
                                if (oJson["data"] != null)
                                {
                                    string status = (string)oJson["data"]["status"];
                                    if (!string.IsNullOrEmpty(status) && string.Compare(status, "MFA_CHALLENGE", true) == 0)
                                    {
                                        // Status is SUCCESS as soon as the server confirms
                                        // MFA_CHALLENGE, even if data.factor is absent and the
                                        // pair list stays empty. Pairs follow the same id,
                                        // factorType, provider, phone order used for login
                                        // factors.
                                        mfaChallenge = new Tuple<string, List<Tuple<string, string>>>("SUCCESS", new List<Tuple<string, string>>());
                                        if (oJson["data"]["factor"] != null)
                                        {
                                            // A data.factor that is not a JSON object throws here,
                                            // and the catch reports FAILED.
                                            JObject oFactor = (JObject)oJson["data"]["factor"];
                                            if (oFactor["id"] != null)
                                            {
                                                string id = (string)oFactor["id"];
                                                if (!string.IsNullOrEmpty(id))
                                                {
                                                    mfaChallenge.Item2.Add(new Tuple<string, string>("id", id));
                                                }
                                            }
                                            if (oFactor["factorType"] != null)
                                            {
                                                string factorType = (string)oFactor["factorType"];
                                                if (!string.IsNullOrEmpty(factorType))
                                                {
                                                    mfaChallenge.Item2.Add(new Tuple<string, string>("factorType", factorType));
                                                }
                                            }
                                            if (oFactor["provider"] != null)
                                            {
                                                string provider = (string)oFactor["provider"];
                                                if (!string.IsNullOrEmpty(provider))
                                                {
                                                    mfaChallenge.Item2.Add(new Tuple<string, string>("provider", provider));
                                                }
                                            }
                                            if (oFactor["phone"] != null)
                                            {
                                                string phone = (string)oFactor["phone"];
                                                if (!string.IsNullOrEmpty(phone))
                                                {
                                                    mfaChallenge.Item2.Add(new Tuple<string, string>("phone", phone));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This catches an empty body, a missing data object or any status other than
                    // MFA_CHALLENGE. Because it sits inside the mfaIdentifier check, an empty
                    // identifier still returns null.
                    if (mfaChallenge == null)
                    {
                        mfaChallenge = new Tuple<string, List<Tuple<string, string>>>("FAILED",null);
                    }
                }
            }
            catch(Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                if (ex is WebException)
                {
                    // A 401 here means the partial token was rejected, which is reported as an
                    // expired session so the caller can restart login rather than retry the
                    // challenge.
                    if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                    {
                        mfaChallenge = new Tuple<string, List<Tuple<string, string>>>("SESSION_EXPIRED", null);
                    }
                }
                else if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    mfaChallenge = new Tuple<string, List<Tuple<string, string>>>("SESSION_EXPIRED", null);
                }
                // Any other exception, including non-401 HTTP errors, yields FAILED with a null
                // factor list.
                if(mfaChallenge==null)
                {
                    mfaChallenge = new Tuple<string, List<Tuple<string, string>>>("FAILED", null);
                }
            }
            return mfaChallenge;
        }

        /// <summary>
        /// Submits the user's verification code for factor mfaIdentifier using the partial jwt. It
        /// returns (status, il-authn cookie) only when data.status is SUCCESS and a Set-Cookie
        /// header carries il-authn; that cookie is what DoIAMProviderCallback expects. HTTP 401
        /// gives SESSION_EXPIRED and HTTP 403 gives INVALID_CODE. Everything else gives FAILED with
        /// an empty cookie, and the method never returns null.
        /// </summary>
        public Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            Tuple<string, string> mfaChallengeVerify = null;
            HttpWebRequest request = null;
            HttpWebResponse httpResponse = null;
            try
            {
                WebProxy oProxy = null;
                if (IAMWebProxy != null)
                    oProxy = IAMWebProxy;
                else
                {
                    ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                    oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = oProxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Only the code is checked for emptiness here, not mfaIdentifier; an empty code
                // skips the request and ends as FAILED.
                if (!string.IsNullOrEmpty(verificationCode))
                {
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-authentication/auth/factors/{1}/verify?method=POST&httpStatus=F&client={2}", iamHost, mfaIdentifier, ConnectionParameters.GetClientId())) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "POST";
                    request.Accept = "application/json";
                    request.ContentType = "application/json";
                    request.UserAgent = ConnectionParameters.GetClientId() + "-" + Lanvivio.Common.Utilities.CommonUtilities.GetAppVersion();
                    request.KeepAlive = true;
                    request.Timeout = Timeout.Infinite;
                    request.Headers.Add("x-il-authn-partial-token:" + jwt);
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // rememberDevice is always sent as true, and the code is escaped through
                        // JsonConvert.ToString like the other bodies.
                        string json = "{\"data\":{\"verificationCode\":" + JsonConvert.ToString(verificationCode) + ",\"rememberDevice\":true}}";
                        streamWriter.Write(json);
                    }

                    using (httpResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            string response = streamReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject oJson = JObject.Parse(response);
                                if (oJson["data"] != null)
                                {
                                    string status = (string)oJson["data"]["status"];
                                    // A SUCCESS status alone does not set a result; without a
                                    // matching il-authn cookie the method still reports FAILED.
                                    if (string.Compare(status,"SUCCESS",true)==0 && httpResponse.Headers != null && httpResponse.Headers.Count > 0)
                                    {
                                        for (int i = 0; i < httpResponse.Headers.Count; i++)
                                        {
                                            if (string.Compare(httpResponse.Headers.GetKey(i), "Set-Cookie", true) == 0)
                                            {
                                                string cookies = httpResponse.Headers.Get(i);
                                                if (!string.IsNullOrEmpty(cookies))
                                                {
                                                    string[] eachCookie = cookies.Split(',');
                                                    foreach (string strCookie in eachCookie)
                                                    {
                                                        // Same cookie parsing as the login method: for
                                                        // example, "il-authn=xyz; Path=/" yields key
                                                        // il-authn and value xyz; fragments without ';' are
                                                        // skipped.
                                                        Match match = Regex.Match(strCookie, @"(.+?)=(.+?);");
                                                        if (match.Groups.Count >= 0)
                                                        {
                                                            string cookieKey = match.Groups[1].ToString();
                                                            string cookieValue = match.Groups[2].ToString();
                                                            if (string.Compare(cookieKey, "il-authn", true) == 0)
                                                            {
                                                                // The returned status is the server's own SUCCESS
                                                                // text, and the value is the il-authn cookie to pass
                                                                // on to the provider callback.
                                                                mfaChallengeVerify = new Tuple<string, string>(status, cookieValue);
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
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                if (ex is WebException)
                {
                    if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse)
                    {
                        // 401 means the partial token is no longer accepted, while 403 is read as
                        // a wrong verification code, so the caller can re-prompt for the code
                        // instead of restarting login.
                        if (((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            mfaChallengeVerify = new Tuple<string, string>("SESSION_EXPIRED", "");
                        }
                        else if (((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Forbidden)
                        {
                            mfaChallengeVerify = new Tuple<string, string>("INVALID_CODE", "");
                        }
                    }
                }
                else if (httpResponse != null)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        mfaChallengeVerify = new Tuple<string, string>("SESSION_EXPIRED", "");
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                    {
                        mfaChallengeVerify = new Tuple<string, string>("INVALID_CODE", "");
                    }
                }
            }
            // This sits after the catch, so it covers every path that set no result: empty code,
            // non-SUCCESS status, missing cookie and unclassified exceptions.
            if (mfaChallengeVerify == null)
            {
                mfaChallengeVerify = new Tuple<string, string>("FAILED", "");
            }
            return mfaChallengeVerify;
        }

        /// <summary>
        /// Exchanges the il-authn cookie from a SUCCESS login or MFA verify for an access token and
        /// refresh token from the provider callback of providerId. It returns (accessToken,
        /// refreshToken) only when both are non-empty. It returns null when either input is empty
        /// or either token is missing. HTTP, network and parse failures are passed to
        /// HandleException and rethrown to the caller.
        /// </summary>
        public Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            Tuple<string, string> tokens = null;
            HttpWebRequest request = null;
            try
            {
                WebProxy oProxy = null;
                if (IAMWebProxy != null)
                    oProxy = IAMWebProxy;
                else
                {
                    ProxyTestUtility.ProxyInfo objProxyInfo = new ProxyTestUtility.ProxyInfo();
                    oProxy = objProxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                    IAMWebProxy = oProxy;
                }
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if(!string.IsNullOrEmpty(providerId) && !string.IsNullOrEmpty(ilAuthCookie))
                {
                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/providers/{1}/callback?method=POST&httpStatus=F&client={2}", iamHost, providerId, ConnectionParameters.GetClientId())) as HttpWebRequest;

                    if (oProxy != null)
                        request.Proxy = oProxy;
                    else
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    request.Method = "POST";
                    request.Accept = "application/json";
                    // This call sends a form-encoded body rather than JSON, to match the
                    // redirect=false payload below.
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.UserAgent = ConnectionParameters.GetClientId() + "-" + Lanvivio.Common.Utilities.CommonUtilities.GetAppVersion();
                    request.KeepAlive = true;
                    request.Timeout = Timeout.Infinite;
                    // The cookie is added as a raw Cookie header built from the value returned by
                    // the earlier steps, with no CookieContainer involved.
                    request.Headers.Add("Cookie: il-authn=" + ilAuthCookie);
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // The only form field sent is redirect=false.
                        streamWriter.Write("redirect=false");
                    }
                    using (HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            string response = streamReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject oJson = JObject.Parse(response);
                                if (oJson["data"] != null)
                                {
                                    string accessToken = (string)oJson["data"]["accessToken"];
                                    string refreshToken = (string)oJson["data"]["refreshToken"];
                                    // Both tokens must be present; a response carrying only one of
                                    // them is treated the same as no tokens and yields null.
                                    if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
                                    {
                                        tokens = new Tuple<string, string>(accessToken, refreshToken);
                                    }
                                }                            
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                // Rethrowing means callers see a WebException for a rejected cookie, unlike the
                // MFA methods, which map 401 to a status string.
                throw ex;
            }
            return tokens;
        }
    }
}
