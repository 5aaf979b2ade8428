/*
 * Holds the server-issued context of one logged-on session, together with tokens attached after
 * creation, and hands them to service callers. Session and global IDs, the auth token and the
 * connect sid are read from the ilContext object on each call. The csf and IAM tokens are kept in
 * fields that are set through their setters. SetIAMTokens also writes the access token to the
 * static ProxyExtensions.IAMAccessToken, which is shared by every session in the process.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common;
using Lanvivio.Platform.X5.PlatformX5WebProxies;

namespace Lanvivio.Platform.X5
{
    /// <summary>
    /// This class represents a session context which service caller should
    /// produce in order to perform a service invocation.
    /// </summary>
    public class X5Session : ISession
    {
        /// <summary>
        /// SessionService.ilContext of this session.
        /// </summary>
        private ilContext ilContext;

        /// <summary>
        /// csf token in this session
        /// </summary>
        private string csfToken = string.Empty;

        /// <summary>
        /// UserAuthenticationFlag in this session
        /// </summary>
        private UserAuthenticationFlag userAuthenticationFlag;

        /// <summary>
        /// IAM access token and IAM refresh tokens
        /// </summary>
        private string iamAccessToken = string.Empty;
        /// <summary>
        /// Only stored and returned through getIAMRefreshToken; SetIAMTokens does not pass it to
        /// ProxyExtensions.
        /// </summary>
        private string iamRefreshToken = string.Empty;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ilContext"></param>
        public X5Session(ilContext ilContext)
        {
            // The context is stored as given. A null context makes every getter that reads through
            // it throw NullReferenceException.
            this.ilContext = ilContext;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ilContext"></param>
        public X5Session(ilContext ilContext, UserAuthenticationFlag userAuthenticationFlag)
        {
            this.ilContext = ilContext;
            // The one-argument constructor leaves this flag at its type's default value.
            this.userAuthenticationFlag = userAuthenticationFlag;
        }

        /// <summary>
        /// Sets the csf token.
        /// </summary>
        /// <param name="csfToken">csf token.</param>
        public void setCsfToken(string csfToken)
        {
            // The value is stored as given, so null replaces the empty-string default.
            this.csfToken = csfToken;
        }

        /// <summary>
        /// Sets the iam access and refresh tokens 
        /// </summary>
        /// <param name="iamAccessToken">accesstoken</param>
        /// <param name="iamRefreshToken">refresh token</param>
        public void SetIAMTokens(string iamAccessToken, string iamRefreshToken)
        {
            this.iamAccessToken = iamAccessToken;
            this.iamRefreshToken = iamRefreshToken;
            // ProxyExtensions.IAMAccessToken is static, so the last call from any session
            // overwrites the value held there.
            ProxyExtensions.IAMAccessToken = iamAccessToken;
        }

        /// <summary>
        /// Gets ILContext of this session.
        /// </summary>
        /// <returns></returns>
        public ilContext getILContext()
        {
            return this.ilContext;
        }

        /// <summary>
        /// Gets global session ID of this session.
        /// </summary>
        /// <returns></returns>
        public String getGlobalSessionID()
        {
            // Read live from the context, so changes made to the shared context object show up
            // here.
            return this.ilContext.globalSessionID;
        }

        /// <summary>
        /// Gets session id of this session.
        /// </summary>
        /// <returns></returns>
        public String getSessionID()
        {
            return this.ilContext.sessionID;
        }

        /// <summary>
        /// Get the flag to decide whether authenticate user or not.
        /// </summary>
        /// <returns></returns>
        public UserAuthenticationFlag getUserAuthenticationFlag()
        {
            return this.userAuthenticationFlag;
        }

        /// <summary>
        /// Gets csf token of this session.
        /// </summary>
        /// <returns></returns>
        public String getCsfToken()
        {
            return csfToken;
        }

        /// <summary>
        /// Gets IAM token of this session.
        /// </summary>
        /// <returns></returns>
        public String getIAMToken()
        {
            // Returns the context's authToken, which is separate from the IAM access token set by
            // SetIAMTokens.
            return ilContext.authToken;
        }

        /// <summary>
        /// Gets connect sid of this session.
        /// </summary>
        /// <returns></returns>
        public string getConnectSid()
        {
            return ilContext.connectSid;
        }
        /// <summary>
        /// get the IAM access token
        /// </summary>
        /// <returns></returns>
        public String getIAMAccessToken()
        {
            // Returns this session's own copy, which can differ from
            // ProxyExtensions.IAMAccessToken after another session calls SetIAMTokens.
            return this.iamAccessToken;
        }
        /// <summary>
        /// Gets the IAM refresh Token
        /// </summary>
        /// <returns></returns>
        public String getIAMRefreshToken()
        {
            return this.iamRefreshToken;
        }
    }
}
