// Stands in for the identity service's JSON calls: password and second-factor sign-in, provider callback, tokens, session and logout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ContentServer
{
    public class Identity : Service
    {
        private const string AuthCookie = "il-authn";

        /// <summary>
        /// Proofs of a finished password (and second factor) sign-in, by cookie value, waiting for the
        /// provider callback that turns them into tokens.
        /// </summary>
        private readonly Dictionary<string, long> signedIn = new Dictionary<string, long>();

        /// <summary>
        /// Partial tokens of sign-ins that still need the second factor.
        /// </summary>
        private readonly Dictionary<string, long> awaitingFactor = new Dictionary<string, long>();

        public Identity(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/v3/apis/il-iam/authStatus", AuthStatus);
            router.Add("POST", "/v3/apis/il-authentication/auth/check", Check);
            router.Add("POST", "/v3/apis/il-authentication/auth/login", PasswordLogin);
            router.Add("POST", "/v3/apis/il-authentication/auth/factors/*", Factor);
            router.Add("POST", "/v3/apis/il-iam/providers/*", ProviderCallback);
            router.Add("POST", "/v3/apis/il-iam/oauth/token", Token);
            router.Add("GET", "/v3/apis/il-iam/auth/login", SsoLookup);
            router.Add("GET", "/v3/apis/il-gateway/session", GatewaySession);
            router.Add("DELETE", "/v3/apis/il-iam/logout", Logout);
        }

        private static string Reply(string code, JObject data)
        {
            JObject reply = new JObject();
            reply["_status"] = new JObject(new JProperty("code", code));
            if (data != null)
            {
                reply["data"] = data;
            }
            return reply.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static string Error(string code, string errorCode, string detail)
        {
            JObject reply = new JObject();
            reply["_status"] = new JObject(
                new JProperty("code", code),
                new JProperty("status", code),
                new JProperty("errors", new JArray(new JObject(new JProperty("code", errorCode), new JProperty("detail", detail)))));
            return reply.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static JObject Data(ServerCall call)
        {
            try
            {
                JObject body = JObject.Parse(call.BodyText);
                return body["data"] as JObject ?? new JObject();
            }
            catch (Exception)
            {
                return new JObject();
            }
        }

        private void AuthStatus(ServerCall call)
        {
            call.ReplyJson(200, Reply("200", new JObject(new JProperty("newAuth", Store.NewAuth))));
        }

        private void Check(ServerCall call)
        {
            call.ReplyJson(200, Reply("200", new JObject(new JProperty("migrationRequired", false))));
        }

        private void PasswordLogin(ServerCall call)
        {
            JObject data = Data(call);
            Account account = Store.FindUser((string)data["email"]);
            if (account == null || account.Password != (string)data["password"])
            {
                call.ReplyNote = "wrong e-mail or password";
                call.ReplyJson(401, Error("401", "il-authentication:INVALID_CREDENTIALS", "The e-mail address or password is not correct."));
                return;
            }
            if (!string.IsNullOrEmpty(account.VerificationCode))
            {
                string partial = Store.NewToken();
                awaitingFactor[partial] = account.Id;
                JObject factor = new JObject(
                    new JProperty("id", "sms-" + account.Id),
                    new JProperty("factorType", "sms"),
                    new JProperty("provider", "IL"),
                    new JProperty("phone", account.FactorPhone));
                call.ReplyJson(200, Reply("200", new JObject(
                    new JProperty("status", "MFA_REQUIRED"),
                    new JProperty("jwt", partial),
                    new JProperty("factors", new JArray(factor)))));
                return;
            }
            string proof = Store.NewToken();
            signedIn[proof] = account.Id;
            call.ReplyJson(200, Reply("200", new JObject(new JProperty("status", "SUCCESS"))), AuthCookieHeader(proof));
        }

        private static Dictionary<string, string> AuthCookieHeader(string proof)
        {
            return new Dictionary<string, string> { { "Set-Cookie", AuthCookie + "=" + proof + "; Path=/; HttpOnly" } };
        }

        /// <summary>
        /// /auth/factors/{id}/challenge sends the code; /auth/factors/{id}/verify checks it.
        /// </summary>
        private void Factor(ServerCall call)
        {
            string partial = call.Header("x-il-authn-partial-token");
            long userId;
            if (string.IsNullOrEmpty(partial) || !awaitingFactor.TryGetValue(partial, out userId))
            {
                call.ReplyJson(401, Error("401", "il-authentication:AUTHENTICATION_ERROR", "The sign-in has expired."));
                return;
            }
            Account account = Store.FindUser(userId);
            string[] parts = call.FullPath.Split('/');
            string factorId = parts.Length >= 2 ? parts[parts.Length - 2] : "";
            if (call.FullPath.EndsWith("/challenge", StringComparison.OrdinalIgnoreCase))
            {
                JObject factor = new JObject(
                    new JProperty("id", factorId),
                    new JProperty("factorType", "sms"),
                    new JProperty("provider", "IL"),
                    new JProperty("phone", account.FactorPhone));
                call.ReplyJson(200, Reply("200", new JObject(new JProperty("status", "MFA_CHALLENGE"), new JProperty("factor", factor))));
            }
            else if (call.FullPath.EndsWith("/verify", StringComparison.OrdinalIgnoreCase))
            {
                if ((string)Data(call)["verificationCode"] != account.VerificationCode)
                {
                    call.ReplyNote = "wrong verification code";
                    call.ReplyJson(403, Error("403", "il-authentication:INVALID_CODE", "The verification code is not correct."));
                    return;
                }
                awaitingFactor.Remove(partial);
                string proof = Store.NewToken();
                signedIn[proof] = account.Id;
                call.ReplyJson(200, Reply("200", new JObject(new JProperty("status", "SUCCESS"))), AuthCookieHeader(proof));
            }
            else
            {
                call.ReplyJson(404, Error("404", "il-authentication:NOT_FOUND", "Unknown factor operation."));
            }
        }

        /// <summary>
        /// /providers/{id}/callback: the sign-in proof cookie becomes an access and a refresh token.
        /// </summary>
        private void ProviderCallback(ServerCall call)
        {
            string proof = call.Cookie(AuthCookie);
            long userId;
            if (!call.FullPath.EndsWith("/callback", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(proof) || !signedIn.TryGetValue(proof, out userId))
            {
                call.ReplyJson(401, Error("401", "il-gateway:AUTHENTICATION_ERROR", "Credentials not found."));
                return;
            }
            signedIn.Remove(proof);
            Logon logon = Store.StartLogon(Store.FindUser(userId));
            call.ReplyJson(200, Reply("200", TokenData(logon)));
        }

        private JObject TokenData(Logon logon)
        {
            logon.AccessToken = Store.NewToken();
            logon.RefreshToken = Store.NewToken();
            return new JObject(
                new JProperty("accessToken", logon.AccessToken),
                new JProperty("refreshToken", logon.RefreshToken),
                new JProperty("expiresIn", Store.SessionTimeoutMinutes * 60));
        }

        /// <summary>
        /// Client credentials (Basic id:secret) start a new logon; a refresh token renews its logon's tokens.
        /// </summary>
        private void Token(ServerCall call)
        {
            string refreshToken = call["refresh_token"];
            if (!string.IsNullOrEmpty(refreshToken))
            {
                Logon logon = Store.Logons.FirstOrDefault(l => l.RefreshToken == refreshToken);
                if (logon == null)
                {
                    call.ReplyJson(401, Error("401", "il-gateway:AUTHENTICATION_ERROR", "The refresh token is not valid."));
                    return;
                }
                logon.LastUsed = DateTime.UtcNow;
                call.ReplyJson(200, Reply("200", TokenData(logon)));
                return;
            }
            string authorization = call.Header("Authorization") ?? "";
            Account account = null;
            if (authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string pair;
                try
                {
                    pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                }
                catch (FormatException)
                {
                    pair = "";
                }
                int colon = pair.IndexOf(':');
                if (colon > 0)
                {
                    string clientId = pair.Substring(0, colon);
                    string secret = pair.Substring(colon + 1);
                    account = Store.Users.FirstOrDefault(u => !string.IsNullOrEmpty(u.ClientId) && u.ClientId == clientId && u.ClientSecret == secret);
                }
            }
            if (account == null)
            {
                call.ReplyJson(401, Error("401", "il-iam:INVALID_CLIENT", "The client id or secret is not correct."));
                return;
            }
            call.ReplyJson(200, Reply("200", TokenData(Store.StartLogon(account))));
        }

        /// <summary>
        /// Whether the address signs in through single sign-on; no seeded user does.
        /// </summary>
        private void SsoLookup(ServerCall call)
        {
            call.ReplyJson(200, Reply("200", new JObject(new JProperty("ssoEnabled", false))));
        }

        private void GatewaySession(ServerCall call)
        {
            Logon logon = Store.FindLogon(call.Tokens);
            if (logon == null)
            {
                call.ReplyJson(401, Error("401", "il-gateway:AUTHENTICATION_ERROR", "Credentials not found."));
                return;
            }
            call.ReplyJson(200, Reply("200", new JObject(new JProperty("timeout", Store.SessionTimeoutMinutes * 60000))));
        }

        private void Logout(ServerCall call)
        {
            Logon logon = Store.FindLogon(call.Tokens);
            if (logon == null)
            {
                call.ReplyJson(401, Error("401", "il-gateway:AUTHENTICATION_ERROR", "Credentials not found."));
                return;
            }
            Store.Logons.Remove(logon);
            call.ReplyJson(200, Reply("200", null));
        }
    }
}
