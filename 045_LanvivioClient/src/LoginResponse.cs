using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client
{
    /// <summary>
    /// Possible login statuses are Success and Failure
    /// </summary>
    public enum LoginStatus
    {
        /// <summary>
        /// Success is zero, so a LoginStatus left at its default value reads as Success. Set
        /// Failure explicitly wherever a login did not succeed.
        /// </summary>
        Success = 0,
        Failure = 1
    }

    /// <summary>
    /// Response object which the calling client gets after sending a login request
    /// </summary>
    public class LoginResponse
    {
        /// <summary>
        /// constructor of an empty login response; status and flag are set by the login handler
        /// </summary>
        public LoginResponse()
        {
        }

        /// <summary>
        /// constructor of login response object. Applications are not expected to create instance of this class
        /// This class gets initialized by the business process
        /// </summary>
        /// <param name="status">login status</param>
        /// <param name="session">session related to login credentials</param>
        /// <param name="error">Error if login failed</param>
        public LoginResponse(LoginStatus status, Session session, String error)
        {
            this.status = status;
            this.session = session;
            this.error = error;
        }

        /// <summary>
        /// This attribute represent the login status
        /// </summary>
        private LoginStatus status;

        /// <summary>
        /// This attribute represents the client session
        /// </summary>
        private Session session;
        /// <summary>
        /// This attribute represents the error
        /// </summary>
        private String error;

        /// <summary>
        /// This attribute represents the authentication flag of the logged in user
        /// </summary>
        private Lanvivio.Common.UserAuthenticationFlag userAuthenticationFlag;

        /// <summary>
        ///     Property for status 
        /// </summary>
        public LoginStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        /// <summary>
        ///     Property for error 
        /// </summary>
        public String Error
        {
            get
            {
                return error;
            }
        }
        /// <summary>
        ///     Property for session 
        /// </summary>
        public Session Session
        {
            get
            {
                return session;
            }
        }
        /// <summary>
        ///     Property for user authentication flag 
        /// </summary>
        public Lanvivio.Common.UserAuthenticationFlag UserAuthenticationFlag
        {
            get
            {
                return userAuthenticationFlag;
            }
            set
            {
                userAuthenticationFlag = value;
            }
        }
    }


}
