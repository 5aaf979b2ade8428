/*
 * Presents the multi-factor choices of a login to the LoginMFAOptions view and sends the user's
 * actions to the ClientManager singleton. The full constructor stores three factor lists of
 * key/value pairs and a JWT. It switches on the view section of each list that is not empty.
 * SMSChallenge asks for a code for the SMS factor, and the three verify methods send a typed code
 * for their own factor, returning the state token on success. Every failure is reported through
 * the view. ProviderCallback works apart from the stored lists and token.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.ClientCommon
{
    public class LoginMFAOptionsPresenter
    {
        /// <summary>
        /// Each list holds key/value pairs that are searched by key without regard to case, and
        /// only the "id" and "phone" keys are read. A null or empty list hides that factor, and its
        /// methods then return false or empty without calling the server.
        /// </summary>
        private List<Tuple<string, string>> oktaProp;
        private List<Tuple<string, string>> smsProp;
        private List<Tuple<string, string>> othersProp;
        private LoginMFAOptions mView;
        /// <summary>
        /// Passed unchanged to every challenge and verify call; the one-argument constructor leaves
        /// it as the empty string.
        /// </summary>
        private string jwtToken = string.Empty;
        #region CTOR's
        /// <summary>
        /// Leaves all three lists null, so SMSChallenge returns false and every verify method
        /// returns an empty string without contacting the client manager.
        /// </summary>
        public LoginMFAOptionsPresenter(LoginMFAOptions loginMFAOptions)
        {
            this.mView = loginMFAOptions;
        }

        public LoginMFAOptionsPresenter(LoginMFAOptions loginMFAOptions, List<Tuple<string, string>> oktaProp, List<Tuple<string, string>> smsProp, List<Tuple<string, string>> othersProp, string jwtToken)
        {
            this.mView = loginMFAOptions;
            this.oktaProp = oktaProp;
            this.smsProp = smsProp;
            this.othersProp = othersProp;
            this.jwtToken = jwtToken;
            // The Show flags are only ever set to true here, so the view's own defaults decide
            // which sections start hidden.
            if (this.oktaProp != null && this.oktaProp.Count > 0)
            {
                this.mView.ShowOktaVerify = true;
            }

            if (this.smsProp != null && this.smsProp.Count > 0)
            {
                this.mView.ShowSMSVerify = true;
                // Find returns the first pair whose key matches without regard to case, so "Phone"
                // also matches. Without such a pair the SMS section is still shown, but
                // SetSMSLabels is not called.
                Tuple<string, string> phoneTuple = this.smsProp.Find(x => string.Compare(x.Item1, "phone", true) == 0);

                if (phoneTuple != null)
                {
                    this.mView.SetSMSLabels(phoneTuple.Item2);
                }
            }

            if (this.othersProp != null && this.othersProp.Count > 0)
            {
                this.mView.ShowOthersVerify = true;
            }
        }


        #endregion

        /// <summary>
        /// Returns true only when the response status is SUCCESS in any letter case. It returns
        /// false with no message when the list is empty, the id is missing or the controller is not
        /// a ClientManager. Otherwise it returns false after a closing error, for example
        /// "session_expired" shows the session-expired text and closes.
        /// </summary>
        public bool SMSChallenge()
        {
            if (this.smsProp != null && this.smsProp.Count > 0)
            {
                // The factor id is the value of the first "id" pair; an empty value is treated the
                // same as a missing one.
                Tuple<string, string> factorIdTuple = this.smsProp.Find(x => string.Compare(x.Item1, "id", true) == 0);
                if (factorIdTuple != null && !string.IsNullOrEmpty(factorIdTuple.Item2))
                {
                    // The "as" cast yields null when the shared controller instance is some other
                    // type, and then nothing is sent.
                    ClientManager clientManager = AbstractController.getInstance() as ClientManager;
                    if (clientManager != null)
                    {
                        // Only the status in Item1 is read; the list carried in Item2 is ignored.
                        Tuple<string, List<Tuple<string, string>>> challengeResponse = clientManager.DoIAM_MFAChallenge(factorIdTuple.Item2, this.jwtToken);
                        if (challengeResponse != null)
                        {
                            if (string.Compare(challengeResponse.Item1, "SUCCESS", true) == 0)
                            {
                                return true;
                            }
                            else if (string.Compare(challengeResponse.Item1, "SESSION_EXPIRED", true) == 0)
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_SessionExpired);
                            }
                            else
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_GenerateVerificationCodeError);
                            }
                        }
                        else
                        {
                            this.mView.ShowErrorAndClose(Resource.LMFAO_GenerateVerificationCodeError);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the state token from Item2 when the status is SUCCESS, and the empty string in
        /// every other case, so callers treat an empty result as not verified. Only INVALID_CODE
        /// keeps the view open so the user can try another code; every other failure closes it.
        /// </summary>
        public string SMSVerify(string verificationCode)
        {
            string stateToken = string.Empty;
            if (this.smsProp != null && this.smsProp.Count > 0)
            {
                Tuple<string, string> factorIdTuple = this.smsProp.Find(x => string.Compare(x.Item1, "id", true) == 0);
                if (factorIdTuple != null && !string.IsNullOrEmpty(factorIdTuple.Item2))
                {
                    ClientManager clientManager = AbstractController.getInstance() as ClientManager;
                    if (clientManager != null)
                    {
                        // The same verify call is used by OktaVerify and OthersVerify; only the
                        // list that supplies the factor id differs.
                        Tuple<string, string> verifyResponse = clientManager.DoIAM_MFAChallengeVerify(factorIdTuple.Item2, verificationCode, this.jwtToken);
                        if (verifyResponse != null)
                        {
                            if (string.Compare(verifyResponse.Item1, "SUCCESS", true) == 0)
                            {
                                stateToken = verifyResponse.Item2;
                            }
                            else if (string.Compare(verifyResponse.Item1, "SESSION_EXPIRED", true) == 0)
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_SessionExpired);
                            }
                            else if (string.Compare(verifyResponse.Item1, "INVALID_CODE", true) == 0)
                            {
                                // ShowError, unlike ShowErrorAndClose, leaves the dialog open for
                                // a retry.
                                this.mView.ShowError(Resource.LMFAO_InvalidVerificationCode);
                            }
                            else
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                            }
                        }
                        else
                        {
                            this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                        }
                    }
                }
            }

            return stateToken;
        }

        /// <summary>
        /// Follows the same steps and status handling as SMSVerify, but takes the factor id from
        /// oktaProp. No challenge is requested first.
        /// </summary>
        public string OktaVerify(string verificationCode)
        {
            string stateToken = string.Empty;
            if (this.oktaProp != null && this.oktaProp.Count > 0)
            {
                Tuple<string, string> factorIdTuple = this.oktaProp.Find(x => string.Compare(x.Item1, "id", true) == 0);
                if (factorIdTuple != null && !string.IsNullOrEmpty(factorIdTuple.Item2))
                {
                    ClientManager clientManager = AbstractController.getInstance() as ClientManager;
                    if (clientManager != null)
                    {
                        Tuple<string, string> verifyResponse = clientManager.DoIAM_MFAChallengeVerify(factorIdTuple.Item2, verificationCode, this.jwtToken);

                        if (verifyResponse != null)
                        {
                            if (string.Compare(verifyResponse.Item1, "SUCCESS", true) == 0)
                            {
                                stateToken = verifyResponse.Item2;
                            }
                            else if (string.Compare(verifyResponse.Item1, "SESSION_EXPIRED", true) == 0)
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_SessionExpired);
                            }
                            else if (string.Compare(verifyResponse.Item1, "INVALID_CODE", true) == 0)
                            {
                                this.mView.ShowError(Resource.LMFAO_InvalidVerificationCode);
                            }
                            else
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                            }
                        }
                        else
                        {
                            this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                        }
                    }
                }
            }

            return stateToken;
        }

        /// <summary>
        /// Follows the same steps and status handling as SMSVerify, with the factor id taken from
        /// othersProp.
        /// </summary>
        public string OthersVerify(string verificationCode)
        {
            string stateToken = string.Empty;
            if (this.othersProp != null && this.othersProp.Count > 0)
            {
                Tuple<string, string> factorIdTuple = this.othersProp.Find(x => string.Compare(x.Item1, "id", true) == 0);
                if (factorIdTuple != null && !string.IsNullOrEmpty(factorIdTuple.Item2))
                {
                    ClientManager clientManager = AbstractController.getInstance() as ClientManager;
                    if (clientManager != null)
                    {
                        Tuple<string, string> verifyResponse = clientManager.DoIAM_MFAChallengeVerify(factorIdTuple.Item2, verificationCode, this.jwtToken);
                        if (verifyResponse != null)
                        {
                            if (string.Compare(verifyResponse.Item1, "SUCCESS", true) == 0)
                            {
                                stateToken = verifyResponse.Item2;
                            }
                            else if (string.Compare(verifyResponse.Item1, "SESSION_EXPIRED", true) == 0)
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_SessionExpired);
                            }
                            else if (string.Compare(verifyResponse.Item1, "INVALID_CODE", true) == 0)
                            {
                                this.mView.ShowError(Resource.LMFAO_InvalidVerificationCode);
                            }
                            else
                            {
                                this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                            }
                        }
                        else
                        {
                            this.mView.ShowErrorAndClose(Resource.LMFAO_VerifyCodeError);
                        }
                    }
                }
            }

            return stateToken;
        }
    

    /// <summary>
    /// Sends the given cookie together with the configured provider id and returns the client
    /// manager's pair unchanged. It returns null when the controller is not a ClientManager. It
    /// reads neither the factor lists nor jwtToken.
    /// </summary>
    public Tuple<string, string> ProviderCallback(string ilAuthCookie)
        {
            Tuple<string, string> providerTuple = null;
            // The provider id comes from the shared setting in CommonUtilities rather than from
            // any factor list.
            string PROVIDERID = CommonUtilities.IAM_ProviderId;
            ClientManager clientManager = AbstractController.getInstance() as ClientManager;
            if (clientManager != null)
            {
                    providerTuple= clientManager.DoIAMProviderCallback(PROVIDERID, ilAuthCookie);
            }
            return providerTuple;
        }

    }
}
