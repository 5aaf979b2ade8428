/*
 * Implements the IAM sign-in calls of ARCCommunicator as JSON POSTs over HttpWebRequest: a
 * password login that may ask for a second factor, the MFA challenge and verify steps, exchanging
 * an il-authn cookie for provider tokens, and client-credentials token requests. Each method
 * resolves a proxy, sets the process-wide TLS protocols, builds a URL under the configured
 * IAM_HOST and reads the "data" object of the JSON reply. The login and MFA methods take their
 * token from the response body or from the il-authn value in Set-Cookie. The MFA calls send that
 * token in the x-il-authn-partial-token header, and DoIAMProviderCallback sends it back as an
 * il-authn cookie. The login and MFA methods turn failures into status strings, while the three
 * token methods pass exceptions on to their callers.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HighSpeedFileTransfer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
  public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
  {
    #region CR KV-4907
    #region Public methods

    /// <summary>
    /// To perform IAM authentication
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    /// <param name="deviceToken"></param>
    /// <returns></returns>
    public Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
    {
      // Stays null unless a branch below assigns it, so the caller gets null in these cases: an
      // empty username or password, an empty body, a body without "data", or a status other than
      // MFA_REQUIRED or SUCCESS.
      Tuple<string, string, List<List<Tuple<string, string>>>> authenticationResult = null; 
      HttpWebRequest httpRequest = null;
      HttpWebResponse httpResponse = null;
      try
      {
        System.Net.WebProxy webProxy = null;
        // IAMWebProxy is shared by every IAM login and MFA call in this class, so the proxy probe
        // runs only until it returns a non-null proxy. If the probe returns null, the field stays
        // null, the probe runs again on the next call, and the request falls back to the system
        // proxy.
        if (IAMWebProxy != null)
        {
          webProxy = IAMWebProxy;
        }
        else
        {
          ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
          webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                            BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                            String.Empty, String.Empty);
          IAMWebProxy = webProxy;
        }
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        // Sets the allowed protocols on ServicePointManager, which applies to the whole process
        // and not just this request. It is set before WebRequest.Create so that this connection
        // can negotiate TLS 1.2.
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        // Without both credentials no request is sent and no status is produced, so the method
        // returns null rather than LOGIN_FAILED.
        if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
        {
          // The client id goes into both the query string and the user agent. The method and
          // httpStatus query parameters are sent as fixed text on every IAM user call in this
          // class.
          httpRequest = System.Net.WebRequest.Create(String.Format("{0}/v3/apis/il-authentication/auth/login?method=POST&httpStatus=F&client={1}", IAM_HOST, ConnectionParameters.GetClientId())) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            // Used only when the proxy probe gave nothing, so the request still follows the
            // machine's configured proxy settings.
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          httpRequest.ContentType = "application/json";
          // Builds the user agent as client id, a dash, then the app version, for example "X-1.0"
          // for client X and version 1.0.
          httpRequest.UserAgent = ConnectionParameters.GetClientId() + "-" + CommonUtilities.GetAppVersion();
          // Disabling keep-alive makes each call open its own connection instead of reusing one
          // from a previous IAM request.
          httpRequest.KeepAlive = false;
          // The timeout is in milliseconds, so 100000 allows 100 seconds before GetRequestStream
          // or GetResponse fails with a WebException.
          httpRequest.Timeout = 100000;

          // Disposing the writer closes the request stream. The body must be fully written and
          // closed before GetResponse is called.
          using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
          {
            // The JSON is built by concatenation, so each value goes through EscapeJsonValue
            // first. A password of a"b is written as a\"b, and a null deviceToken is written as an
            // empty string.
            string json = "{\"data\":{\"email\":\"" + EscapeJsonValue(username) + "\",\"password\":\"" + EscapeJsonValue(password) + "\",\"deviceToken\":\"" + EscapeJsonValue(deviceToken) + "\"}}";
            streamWriter.Write(json);
          }

          // This inner try covers only the response phase, so that an HTTP 401 from the login
          // endpoint becomes LOGIN_FAILED. Failures while probing the proxy or writing the body
          // reach the outer catch and give FAILED.
          try
          {
            // The response is assigned to the outer variable so that the catch below can still
            // inspect its status code. HttpWebRequest throws a WebException for non-success status
            // codes instead of returning them here.
            using (httpResponse = (HttpWebResponse)httpRequest.GetResponse())
            {
              using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
              {
                string result = sr.ReadToEnd();
                if (!String.IsNullOrEmpty(result))
                {
                  var joResponse = JObject.Parse(result);
                  if (joResponse["data"] != null)
                  {
                    // Casting a missing property gives null, so a reply without status reaches the
                    // LOGIN_FAILED branch instead of throwing.
                    string status = (string)joResponse["data"]["status"];
                    // Defaults to an empty string so that both result shapes always carry a
                    // non-null token, even when the body has no jwt.
                    string jwt = String.Empty;
                    if (joResponse["data"]["jwt"] != null)
                    {
                      jwt = (string)joResponse["data"]["jwt"];
                    }
                    if (!String.IsNullOrEmpty(status))
                    {
                      // Comparisons are case-insensitive, so "mfa_required" also takes this
                      // branch. Any other non-empty status that is not SUCCESS leaves the result
                      // null.
                      if (String.Compare(status, "MFA_REQUIRED", true) == 0)
                      {
                        // Each inner list describes one factor as name/value pairs, in the fixed
                        // order id, factorType, provider, phone. A property that is missing or
                        // empty is simply left out of that list.
                        List<List<Tuple<string, string>>> keyValuePairs = new List<List<Tuple<string, string>>>();
                        if (joResponse["data"]["factors"] != null)
                        {
                          foreach (JToken token in joResponse["data"]["factors"])
                          {
                            // A factors element that is not a JSON object makes this cast throw.
                            // That lands in the inner catch with a 200 response, so the whole call
                            // returns FAILED.
                            JObject setting = (JObject)token;
                            if (setting != null)
                            {
                              List<Tuple<string, string>> mfaFactorDetails = new List<Tuple<string, string>>();
                              if (setting["id"] != null)
                              {
                                string id = (string)setting["id"];
                                if (!String.IsNullOrEmpty(id))
                                {
                                  mfaFactorDetails.Add(new Tuple<string, string>("id", id));
                                }
                              }
                              if (setting["factorType"] != null)
                              {
                                string factorType = (string)setting["factorType"];
                                if (!String.IsNullOrEmpty(factorType))
                                {
                                  mfaFactorDetails.Add(new Tuple<string, string>("factorType", factorType));
                                }
                              }
                              if (setting["provider"] != null)
                              {
                                string provider = (string)setting["provider"];
                                if (!String.IsNullOrEmpty(provider))
                                {
                                  mfaFactorDetails.Add(new Tuple<string, string>("provider", provider));
                                }
                              }
                              if (setting["phone"] != null)
                              {
                                string phone = (string)setting["phone"];
                                if (!String.IsNullOrEmpty(phone))
                                {
                                  mfaFactorDetails.Add(new Tuple<string, string>("phone", phone));
                                }
                              }
                              // Factors with no usable properties are dropped. For example,
                              // {"id":"f1","phone":""} becomes [("id","f1")], and an empty object
                              // {} adds nothing.
                              if (mfaFactorDetails.Count > 0)
                              {
                                keyValuePairs.Add(mfaFactorDetails);
                              }
                            }
                          }
                        }
                        // On MFA_REQUIRED the token comes from the body's jwt field, and the
                        // factor list may be empty but is never null.
                        authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>(status, jwt, keyValuePairs);
                      }
                      else if (String.Compare(status, "SUCCESS", true) == 0)
                      {
                        // On SUCCESS the token is taken from the il-authn Set-Cookie value. If no
                        // such cookie is found, the body jwt (or an empty string) is returned
                        // instead.
                        if (httpResponse.Headers != null && httpResponse.Headers.Count > 0)
                        {
                          for (int iKey = 0; iKey < httpResponse.Headers.Count; iKey++)
                          {
                            if (String.Compare(httpResponse.Headers.GetKey(iKey), "Set-Cookie", true) == 0)
                            {
                              // When a response has several Set-Cookie headers, the collection
                              // returns them as one comma-joined string, which is why the value is
                              // split on commas next.
                              string value = httpResponse.Headers.Get(iKey);
                              if (!String.IsNullOrEmpty(value))
                              {
                                string[] values = value.Split(',');
                                if (values != null && values.Length > 0)
                                {
                                  foreach (string val in values)
                                  {
                                    // The lazy groups capture the text before the first '=' and
                                    // the text up to the next ';'. For example, "il-authn=abc.def;
                                    // Path=/" gives the name "il-authn" and the value "abc.def". A
                                    // piece with no ';' does not match, and both groups read as
                                    // empty strings.
                                    Match match = Regex.Match(val, @"(.+?)=(.+?);");
                                    if (match.Groups.Count >= 0)
                                    {
                                      string key1 = match.Groups[1].ToString();
                                      string val2 = match.Groups[2].ToString();
                                      if (String.Compare(key1, "il-authn", true) == 0)
                                      {
                                        jwt = val2;
                                        // Only the loop over this header's pieces stops here. The
                                        // header loop goes on, so an il-authn value in a later
                                        // Set-Cookie entry would replace this one.
                                        break;
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                        // A successful login carries no factor list, so Item3 is null here while
                        // it is a list in the MFA case.
                        authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>(status, jwt, null);
                      }
                    }
                    else
                    {
                      // Reached when "data" exists but status is missing or empty.
                      authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
                    }
                  }
                }
              }
            }
          }
          catch (Exception ex)
          {
            // The exception goes to ILCException.HandleException and is then turned into a status
            // here, never rethrown.
            ILCException.HandleException(ex);
            if (ex is WebException)
            {
              // Only a 401 carried on the WebException counts as LOGIN_FAILED. Other HTTP errors,
              // timeouts and name-resolution failures fall through to FAILED.
              if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
              {
                authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
              }
            }
            else if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
            {
              authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("LOGIN_FAILED", "", null);
            }
            // Covers every other failure in the response phase, such as invalid JSON or a bad
            // cast, so this catch always leaves a non-null result.
            if (authenticationResult == null)
            {
              authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("FAILED", "", null);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Failures before the response phase, such as the proxy probe, request creation or writing
        // the body, all become FAILED.
        ILCException.HandleException(ex);
        authenticationResult = new Tuple<string, string, List<List<Tuple<string, string>>>>("FAILED", "", null);
      }
      return authenticationResult;
    }

    /// <summary>
    /// To send MFA Challenge
    /// </summary>
    /// <param name="mfaIdentifier"></param>
    /// <param name="jwt"></param>
    /// <returns></returns>
    public Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
    {
      // An empty mfaIdentifier skips the whole request, and because the FAILED fallback sits
      // inside that branch, the method then returns null.
      Tuple<string, List<Tuple<string, string>>> loginResult = null;
      HttpWebRequest httpRequest = null;
      HttpWebResponse httpResponse = null;
      try
      {
        System.Net.WebProxy webProxy = null;
        // Uses the same cached IAMWebProxy as the login call, with the same rule of probing again
        // while it is null.
        if (IAMWebProxy != null)
        {
          webProxy = IAMWebProxy;
        }
        else
        {
          ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
          webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                            BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                            String.Empty, String.Empty);
          IAMWebProxy = webProxy;
        }
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        if (!String.IsNullOrEmpty(mfaIdentifier))
        {
          // The factor identifier is placed into the URL path as given, where it names the factor
          // to challenge.
          httpRequest = System.Net.WebRequest.Create(String.Format("{0}/v3/apis/il-authentication/auth/factors/{1}/challenge?method=POST&httpStatus=F&client={2}", IAM_HOST, mfaIdentifier, ConnectionParameters.GetClientId())) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          httpRequest.ContentType = "application/json";
          httpRequest.UserAgent = ConnectionParameters.GetClientId() + "-" + CommonUtilities.GetAppVersion();
          httpRequest.KeepAlive = false;
          httpRequest.Timeout = 100000;
          // Headers.Add accepts a "name:value" string. The token passed in is sent as the partial
          // token, and no request body is written for this call.
          httpRequest.Headers.Add("x-il-authn-partial-token:" + jwt);
          // This method has no inner try, so every failure, whether in setup or in the response,
          // ends in the single catch below.
          using (httpResponse = (HttpWebResponse)httpRequest.GetResponse())
          {
            using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
            {
              string result = sr.ReadToEnd();
              if (!String.IsNullOrEmpty(result))
              {
                var joResponse = JObject.Parse(result);
                if (joResponse["data"] != null)
                {
                  string status = (string)joResponse["data"]["status"];
                  if (!String.IsNullOrEmpty(status))
                  {
                    // Only MFA_CHALLENGE counts as success, and it is reported to the caller as
                    // "SUCCESS" rather than as the server's own status text.
                    if (String.Compare(status, "MFA_CHALLENGE", true) == 0)
                    {
                      // The list starts empty so that a challenge reply without a factor object
                      // still returns SUCCESS with an empty list instead of null.
                      loginResult = new Tuple<string, List<Tuple<string, string>>>("SUCCESS", new List<Tuple<string, string>>());
                      if (joResponse["data"]["factor"] != null)
                      {
                        // A "factor" value that is not an object makes this cast throw, and the
                        // catch below maps that to FAILED.
                        JObject factor = (JObject)joResponse["data"]["factor"];
                        if (factor["id"] != null)
                        {
                          string id = (string)factor["id"];
                          if (!String.IsNullOrEmpty(id))
                          {
                            // Pairs are added in the order id, factorType, provider, phone, and an
                            // empty property is skipped, the same as in the login factor list.
                            loginResult.Item2.Add(new Tuple<string, string>("id", id));
                          }
                        }
                        if (factor["factorType"] != null)
                        {
                          string factorType = (string)factor["factorType"];
                          if (!String.IsNullOrEmpty(factorType))
                          {
                            loginResult.Item2.Add(new Tuple<string, string>("factorType", factorType));
                          }
                        }
                        if (factor["provider"] != null)
                        {
                          string provider = (string)factor["provider"];
                          if (!String.IsNullOrEmpty(provider))
                          {
                            loginResult.Item2.Add(new Tuple<string, string>("provider", provider));
                          }
                        }
                        if (factor["phone"] != null)
                        {
                          string phone = (string)factor["phone"];
                          if (!String.IsNullOrEmpty(phone))
                          {
                            loginResult.Item2.Add(new Tuple<string, string>("phone", phone));
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          // A readable reply with any other status, or without "data", becomes FAILED with a null
          // list.
          if (loginResult == null)
          {
            loginResult = new Tuple<string, List<Tuple<string, string>>>("FAILED", null);
          }
        }
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        if (ex is WebException)
        {
          // A 401 here is reported as SESSION_EXPIRED, not LOGIN_FAILED as in the login call.
          // Other HTTP errors become FAILED.
          if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
          {
            loginResult = new Tuple<string, List<Tuple<string, string>>>("SESSION_EXPIRED", null);
          }
        }
        else if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
        {
          loginResult = new Tuple<string, List<Tuple<string, string>>>("SESSION_EXPIRED", null);
        }
        // Makes sure the catch always returns a status, so only the empty-identifier case can
        // return null.
        if (loginResult == null)
        {
          loginResult = new Tuple<string, List<Tuple<string, string>>>("FAILED", null);
        }
      }
      return loginResult;
    }

    /// <summary>
    /// To get IAM new token
    /// </summary>
    /// <param name="mfaIdentifier"></param>
    /// <param name="verificationCode"></param>
    /// <param name="jwt"></param>
    /// <returns></returns>
    public Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
    {
      // Unlike the challenge call, the FAILED fallback sits after the try/catch, so every path
      // returns a non-null pair, including an empty verification code.
      Tuple<string, string> loginResult = null;
      HttpWebRequest httpRequest = null;
      HttpWebResponse httpResponse = null;
      try
      {
        System.Net.WebProxy webProxy = null;
        // Reuses the shared IAMWebProxy in the same way as the other login and MFA calls.
        if (IAMWebProxy != null)
        {
          webProxy = IAMWebProxy;
        }
        else
        {
          ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
          webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                            BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                            String.Empty, String.Empty);
          IAMWebProxy = webProxy;
        }
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        // Only the verification code is checked. An empty mfaIdentifier still sends a request,
        // with an empty path segment.
        if (!String.IsNullOrEmpty(verificationCode))
        {
          // Posts to the verify path of the same factor that the challenge call used, with the
          // identifier placed in the path as given.
          httpRequest = System.Net.WebRequest.Create(String.Format("{0}/v3/apis/il-authentication/auth/factors/{1}/verify?method=POST&httpStatus=F&client={2}", IAM_HOST, mfaIdentifier, ConnectionParameters.GetClientId())) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          httpRequest.ContentType = "application/json";
          httpRequest.UserAgent = ConnectionParameters.GetClientId() + "-" + CommonUtilities.GetAppVersion();
          httpRequest.KeepAlive = false;
          httpRequest.Timeout = 100000;
          // Sends the same partial token header as the challenge call. The header name and value
          // are split at the first colon.
          httpRequest.Headers.Add("x-il-authn-partial-token:" + jwt);

          using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
          {
            // The code is escaped like the login values, and rememberDevice is always sent as
            // true.
            string json = "{\"data\":{\"verificationCode\":\"" + EscapeJsonValue(verificationCode) + "\",\"rememberDevice\":true}}";
            streamWriter.Write(json);
          }

          using (httpResponse = (HttpWebResponse)httpRequest.GetResponse())
          {
            using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
            {
              string result = sr.ReadToEnd();
              if (!String.IsNullOrEmpty(result))
              {
                var joResponse = JObject.Parse(result);
                if (joResponse["data"] != null)
                {
                  string status = (string)joResponse["data"]["status"];
                  // A missing status reads as null, and String.Compare then returns non-zero, so
                  // the result falls through to FAILED.
                  if (String.Compare(status, "SUCCESS", true) == 0)
                  {
                    if (httpResponse.Headers != null && httpResponse.Headers.Count > 0)
                    {
                      for (int iKey = 0; iKey < httpResponse.Headers.Count; iKey++)
                      {
                        if (String.Compare(httpResponse.Headers.GetKey(iKey), "Set-Cookie", true) == 0)
                        {
                          string value = httpResponse.Headers.Get(iKey);
                          if (!String.IsNullOrEmpty(value))
                          {
                            string[] values = value.Split(',');
                            if (values != null && values.Length > 0)
                            {
                              foreach (string val in values)
                              {
                                Match match = Regex.Match(val, @"(.+?)=(.+?);");
                                if (match.Groups.Count >= 0)
                                {
                                  string key1 = match.Groups[1].ToString();
                                  string val2 = match.Groups[2].ToString();
                                  if (String.Compare(key1, "il-authn", true) == 0)
                                  {
                                    // Item1 keeps the server's status text as received, so its
                                    // case may differ from "SUCCESS". Item2 is the il-authn cookie
                                    // value. A SUCCESS reply without that cookie ends as FAILED.
                                    loginResult = new Tuple<string, string>(status, val2);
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
        }
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        if (ex is WebException)
        {
          // The error code carried on the WebException decides the result: 401 gives
          // SESSION_EXPIRED, 403 gives INVALID_CODE, and any other code falls through to FAILED.
          if ((ex as WebException).Response != null && (ex as WebException).Response is HttpWebResponse)
          {
            if (((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
            {
              loginResult = new Tuple<string, string>("SESSION_EXPIRED", "");
            }
            else if (((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Forbidden)
            {
              loginResult = new Tuple<string, string>("INVALID_CODE", "");
            }
          }
        }
        else if (httpResponse != null)
        {
          // Applies the same 401 and 403 mapping when a non-web exception is thrown after a
          // response was read.
          if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
          {
            loginResult = new Tuple<string, string>("SESSION_EXPIRED", "");
          }
          else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
          {
            loginResult = new Tuple<string, string>("INVALID_CODE", "");
          }
        }
      }
      // This fallback runs after both the try and the catch, so an empty code, an unexpected
      // status or any unmapped error all return ("FAILED", "").
      if (loginResult == null)
      {
        loginResult = new Tuple<string, string>("FAILED", "");
      }
      return loginResult;
    }

    /// <summary>
    /// To generate Sync or Sharepoint acesscode and refreshtoken from IAM
    /// </summary>
    /// <param name="providerId"></param>
    /// <param name="ilAuthCookie"></param>
    /// <returns></returns>
    public Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
    {
      // Stays null when either argument is empty, when "data" is missing, or when either token is
      // missing. Exceptions are rethrown to the caller rather than mapped to a status.
      Tuple<string, string> tokenResult = null;
      HttpWebRequest httpRequest = null;
      try
      {
        System.Net.WebProxy webProxy = null;
        // Shares the cached IAMWebProxy with the login and MFA calls.
        if (IAMWebProxy != null)
        {
          webProxy = IAMWebProxy;
        }
        else
        {
          ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
          webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                            BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                            String.Empty, String.Empty);
          IAMWebProxy = webProxy;
        }
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        if (!String.IsNullOrEmpty(providerId) && !String.IsNullOrEmpty(ilAuthCookie))
        {
          // Uses the provider callback path under il-iam rather than the il-authentication paths
          // used by the login calls.
          httpRequest = System.Net.WebRequest.Create(String.Format("{0}/v3/apis/il-iam/providers/{1}/callback?method=POST&httpStatus=F&client={2}", IAM_HOST, providerId, ConnectionParameters.GetClientId())) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          // This is the only call here that sends a form-encoded body, and the body written below
          // is that form content.
          httpRequest.ContentType = "application/x-www-form-urlencoded";
          httpRequest.UserAgent = ConnectionParameters.GetClientId() + "-" + CommonUtilities.GetAppVersion();
          httpRequest.KeepAlive = false;
          httpRequest.Timeout = 100000;
          // The cookie is added as a raw header with the value concatenated after "il-authn=",
          // without any CookieContainer.
          httpRequest.Headers.Add("Cookie: il-authn=" + ilAuthCookie);

          using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
          {
            // Sends the single form field redirect=false, even though the variable is named json.
            string json = "redirect=false";
            streamWriter.Write(json);
          }

          using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
          {
            using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
            {
              string result = sr.ReadToEnd();
              if (!String.IsNullOrEmpty(result))
              {
                var joResponse = JObject.Parse(result);
                if (joResponse["data"] != null)
                {
                  string accessToken = (string)joResponse["data"]["accessToken"];
                  string refreshToken = (string)joResponse["data"]["refreshToken"];
                  // Both tokens must be present. Item1 is the access token and Item2 is the
                  // refresh token.
                  if (!String.IsNullOrEmpty(accessToken) && !String.IsNullOrEmpty(refreshToken))
                  {
                    tokenResult = new Tuple<string, string>(accessToken, refreshToken);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        // After handing the exception to ILCException, it is thrown again, so callers must catch
        // network and parse errors themselves.
        throw ex;
      }
      return tokenResult;
    }

    /// <summary>
    /// To get external app token from IAM using client id and client secret
    /// </summary>
    /// <param name="clientId"></param>
    /// <param name="clientSecret"></param>
    /// <returns></returns>
    public Tuple<string, string> IAMExternalAppAuthentication(string clientId, string clientSecret)
    {
      // Returns null when the host, client id or secret is empty, or when the reply lacks either
      // token. Other failures are rethrown.
      Tuple<string, string> providerData = null;
      HttpWebRequest httpRequest = null;
      try
      {
        System.Net.WebProxy webProxy = null;
        // Uses its own cache field, externalAppWebProxy, so it is probed separately from the
        // IAMWebProxy used by the user login calls.
        if (externalAppWebProxy == null)
        {
          ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
          webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                                    BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                                    String.Empty, String.Empty);
          externalAppWebProxy = webProxy;
        }
        else
        {
          webProxy = externalAppWebProxy;
        }
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        // Unlike the user flows, this method also checks that IAM_HOST is configured before
        // building the URL.
        if (!String.IsNullOrEmpty(IAM_HOST) && !String.IsNullOrEmpty(clientId) && !String.IsNullOrEmpty(clientSecret))
        {
          string uri = String.Format("{0}/v3/apis/il-iam/oauth/token", IAM_HOST);
          // Builds the Basic credential as "id:secret" and then base64-encodes it. For example,
          // clientId "a" and secret "b" give "a:b", which encodes to "YTpi".
          string decodedClientIDSecret = "{0}:{1}";
          decodedClientIDSecret = String.Format(decodedClientIDSecret, clientId, clientSecret);
          decodedClientIDSecret = Base64Encode(decodedClientIDSecret);

          httpRequest = System.Net.WebRequest.Create(uri) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          httpRequest.ContentType = "application/json";
          // No user agent is set on this request, unlike the login and MFA calls.
          httpRequest.Headers.Add("Authorization: Basic " + decodedClientIDSecret);
          httpRequest.KeepAlive = false;
          httpRequest.Timeout = 100000;

          using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
          {
            // Requests the client_credentials grant inside a "data" wrapper, the same wrapper used
            // by the other JSON bodies here.
            string json = "{\"data\":{\"grant_type\":\"client_credentials\"}}";
            streamWriter.Write(json);
          }

          using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
          {
            using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
            {
              string result = sr.ReadToEnd();
              if (!String.IsNullOrEmpty(result))
              {
                var joResponse = JObject.Parse(result);
                if (joResponse["data"] != null)
                {
                  string accessToken = (string)joResponse["data"]["accessToken"];
                  string refreshToken = (string)joResponse["data"]["refreshToken"];
                  if (!String.IsNullOrEmpty(accessToken) && !String.IsNullOrEmpty(refreshToken))
                  {
                    // Item1 holds the access token and Item2 the refresh token, in the same order
                    // as the provider callback result.
                    providerData = new Tuple<string, string>(accessToken, refreshToken);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        // Rethrown after handling, so a 401 for bad client credentials reaches the caller as a
        // WebException.
        throw ex;
      }
      return providerData;
    }

    /// <summary>
    /// To get IAM access token using client id and client secret
    /// </summary>
    /// <param name="clientId"></param>
    /// <param name="clientSecret"></param>
    /// <returns></returns>
    public Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
    {
      // This two-string overload sends the same token request as IAMExternalAppAuthentication. It
      // differs only in running the proxy probe on every call without caching the result.
      Tuple<string, string> providerData = null;
      HttpWebRequest httpRequest = null;
      try
      {
        // The probe result is used for this request only and is never stored, so each call pays
        // the cost of the proxy check.
        System.Net.WebProxy webProxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                    BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                                    BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                                    String.Empty, String.Empty);
        string IAM_HOST = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        // Returns null without sending anything if the host, client id or secret is empty.
        if (!String.IsNullOrEmpty(IAM_HOST) && !String.IsNullOrEmpty(clientId) && !String.IsNullOrEmpty(clientSecret))
        {
          string uri = String.Format("{0}/v3/apis/il-iam/oauth/token", IAM_HOST);
          string decodedClientIDSecret = "{0}:{1}";
          decodedClientIDSecret = String.Format(decodedClientIDSecret, clientId, clientSecret);
          // Gives the same encoding as the external-app call: "id:secret" as UTF-8, then base64.
          decodedClientIDSecret = Base64Encode(decodedClientIDSecret);

          httpRequest = System.Net.WebRequest.Create(uri) as System.Net.HttpWebRequest;
          if (webProxy != null)
          {
            httpRequest.Proxy = webProxy;
          }
          else
          {
            httpRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          }
          httpRequest.Method = "POST";
          httpRequest.Accept = "application/json";
          httpRequest.ContentType = "application/json";
          httpRequest.Headers.Add("Authorization: Basic " + decodedClientIDSecret);
          httpRequest.KeepAlive = false;
          httpRequest.Timeout = 100000;

          using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
          {
            string json = "{\"data\":{\"grant_type\":\"client_credentials\"}}";
            streamWriter.Write(json);
          }

          using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
          {
            using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
            {
              string result = sr.ReadToEnd();
              if (!String.IsNullOrEmpty(result))
              {
                var joResponse = JObject.Parse(result);
                if (joResponse["data"] != null)
                {
                  string accessToken = (string)joResponse["data"]["accessToken"];
                  string refreshToken = (string)joResponse["data"]["refreshToken"];
                  if (!String.IsNullOrEmpty(accessToken) && !String.IsNullOrEmpty(refreshToken))
                  {
                    // Only a reply carrying both tokens produces a result. Otherwise null is
                    // returned without an exception.
                    providerData = new Tuple<string, string>(accessToken, refreshToken);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        // Rethrows after handling, so network and JSON errors reach the caller.
        throw ex;
      }
      return providerData;
    }
    #endregion  
    #endregion

    #region Private methods
    /// <summary>
    /// To Endcode plain text
    /// </summary>
    /// <param name="plainText"></param>
    /// <returns></returns>
    private string Base64Encode(string plainText)
    {
      // Encodes the text as UTF-8 and then as standard padded base64. For example, "ab" becomes
      // "YWI=".
      return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plainText));
    }

    /// <summary>
    /// To escape a value placed inside a JSON string literal
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string EscapeJsonValue(string value)
    {
      // Null and empty input both return an empty string, so a null value is written into the JSON
      // as "" and not as null.
      if (String.IsNullOrEmpty(value))
      {
        return String.Empty;
      }
      // JsonConvert.ToString returns a complete JSON string literal, with surrounding double
      // quotes and escaped quotes, backslashes and control characters.
      string quoted = JsonConvert.ToString(value);
      // Removing the first and last characters drops the surrounding quotes. For example, a"b
      // becomes "a\"b" and then a\"b, ready to place between quotes the caller writes itself.
      return quoted.Substring(1, quoted.Length - 2);
    }
    #endregion
  }
}
