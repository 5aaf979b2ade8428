// Stands in for the remote content server's logon, session, user profile and flag calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using GetUserDatas = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.GetUserDatas;

namespace ContentServer
{
    public class Accounts : Service
    {
        public Accounts(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("POST", "/logon", Logon);
            router.Add("DELETE", "/logon", Logout);
            router.Add("GET", "/sessions", Sessions);
            router.Add("GET", "/tempSessionToken", TempSessionToken);
            router.Add("GET", "/users", UserProfile);
            router.Add("POST", "/users/profile", MyProfile);
            router.Add("GET", "/users/profile", MyProfile);
            router.Add("GET", "/flags", Flags);
            router.Add("GET", "/masterUsers", MasterUsers);
            router.Add("GET", "/delta-services/user/partnerIdpId", PartnerIdpId);
            router.Add("GET", "/config", ConfigValues);
            router.Add("GET", "/assetLocations", AssetLocations);
        }

        /// <summary>
        /// Logon by the open token an earlier SAML exchange handed out, or by user name and password.
        /// </summary>
        private void Logon(ServerCall call)
        {
            LogonRequest request = Replies.Read<LogonRequest>(call["xml"]);
            string openToken = call["opentoken"];
            Logon logon = null;
            if (!string.IsNullOrEmpty(openToken))
            {
                logon = Store.Logons.FirstOrDefault(l => l.OpenToken == openToken);
                if (logon != null)
                {
                    logon.OpenToken = null;
                    logon.LastUsed = DateTime.UtcNow;
                }
            }
            if (logon == null && request != null && !string.IsNullOrEmpty((request.UserName ?? "").Trim()))
            {
                Account account = Store.FindUser(request.UserName);
                if (account != null && account.Password == request.Password)
                {
                    logon = Store.StartLogon(account);
                }
            }
            if (logon == null)
            {
                Fail(call, "401", "1-1-1-1", "Invalid user name, password or open token.");
                return;
            }
            LogonResponse reply = new LogonResponse();
            reply.SessionId = logon.GlobalSessionId;
            reply.IsArcUser = "T";
            reply.PartnerIdpId = "";
            Ok(call, reply);
        }

        private void Logout(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Store.Logons.Remove(logon);
            Ok(call, new LogoutResponse());
        }

        /// <summary>
        /// The caller's user id and session values; a temporary token is exchanged for the session it
        /// was issued from.
        /// </summary>
        private void Sessions(ServerCall call)
        {
            Logon logon;
            string tempToken = call["tempSessionToken"];
            if (!string.IsNullOrEmpty(tempToken))
            {
                logon = Store.Logons.FirstOrDefault(l => l.TempSessionToken == tempToken);
                if (logon == null)
                {
                    Fail(call, "403", "1-1-3-2", "The temporary session token is not valid.");
                    return;
                }
                logon.TempSessionToken = null;
            }
            else
            {
                logon = Caller(call);
                if (logon == null)
                {
                    return;
                }
            }
            if (IsTrue(call["downloadDomainCheckFail"]))
            {
                Ok(call, new SessionsGetResponse());
                return;
            }
            SessionsGetResponse reply = new SessionsGetResponse();
            reply.AuthenticatedUserId = new GetUserDatas();
            reply.AuthenticatedUserId.UserId = logon.UserId.ToString();
            reply.AuthenticatedUserId.GlobalSessionId = logon.GlobalSessionId;
            reply.AuthenticatedUserId.SessionToken = logon.SessionToken;
            reply.AuthenticatedUserId.SessionTimeout = Store.SessionTimeoutMinutes.ToString();
            reply.AuthenticatedUserId.CsfToken = logon.CsfToken;
            Ok(call, reply);
        }

        private void TempSessionToken(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            logon.TempSessionToken = Store.NewToken();
            TempSessionTokenGetResponse reply = new TempSessionTokenGetResponse();
            reply.TempSessionToken = new TempSessionToken();
            reply.TempSessionToken.SessionToken = logon.TempSessionToken;
            Ok(call, reply);
        }

        private void UserProfile(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Account account = Store.FindUser(ToLong(call["userId"]));
            if (account == null)
            {
                Fail(call, "404", "1-4-1-1", "User " + call["userId"] + " does not exist.");
                return;
            }
            UserProfileResponse reply = new UserProfileResponse();
            reply.UserProfiles = new UserProfiles();
            reply.UserProfiles.UserProfileList = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfile[] { Profile(account) };
            Ok(call, reply);
        }

        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfile Profile(Account account)
        {
            var profile = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfile();
            profile.UserId = account.Id.ToString();
            profile.EmailId = account.Email;
            profile.FirstName = account.FirstName;
            profile.LastName = account.LastName;
            profile.FirstNameSort = account.FirstName;
            profile.LastNameSort = account.LastName;
            profile.Organization = account.Organization;
            profile.OrganizationSort = account.Organization;
            profile.OrganizationId = account.OrganizationId;
            profile.OfficePhone = account.Phone;
            profile.Country = account.Country;
            profile.TimeZone = account.TimeZone;
            profile.Status = "ACTIVE";
            profile.IsAdminUser = "F";
            profile.UserLocale = new UserLocale();
            profile.UserLocale.Language = account.Language;
            profile.UserLocale.Country = account.Country;
            return profile;
        }

        private void MyProfile(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Account account = string.IsNullOrEmpty(call["userId"]) ? UserOf(logon) : Store.FindUser(ToLong(call["userId"]));
            if (account == null)
            {
                Fail(call, "404", "1-4-1-1", "User " + call["userId"] + " does not exist.");
                return;
            }
            UserProfileSerializedResponse reply = new UserProfileSerializedResponse();
            reply.UserProfileData = new UserProfileData();
            reply.UserProfileData.Email = account.Email;
            reply.UserProfileData.FirstName = account.FirstName;
            reply.UserProfileData.LastName = account.LastName;
            reply.UserProfileData.Organization = account.Organization;
            reply.UserProfileData.UserLocale = account.Language + "_" + account.Country;
            // Also read as xs:boolean (GetUserProfileRequest), so true/false rather than T/F.
            reply.UserProfileData.IsAdminUser = "false";
            reply.UserProfileData.UserStatus = "ACTIVE";
            reply.UserProfileData.IsExlSSOUsr = "F";
            reply.UserProfileData.LastLoginSuccessDate = new LastLoginSuccessDate();
            reply.UserProfileData.LastLoginSuccessDate.Milliseconds = Ms(logon.LastUsed);
            Ok(call, reply);
        }

        private void Flags(ServerCall call)
        {
            if (Caller(call) == null)
            {
                return;
            }
            Ok(call, new SerializedGetFlagResponse());
        }

        /// <summary>
        /// Where a workspace's content is kept. Every workspace lives on this server, so the asset
        /// carries no URLs and the client keeps using its usual addresses (no smart mount point).
        /// </summary>
        private void AssetLocations(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            string assetId = call["assetId"];
            if (CallerWorkspace(call, logon, assetId) == null)
            {
                return;
            }
            AssetLocationResponse reply = new AssetLocationResponse();
            reply.Assets = new List<Asset>
            {
                new Asset { AssetId = assetId, AssetType = call["assetType"] ?? "il.workspace", Location = "LOCAL" }
            };
            Ok(call, reply);
        }

        /// <summary>
        /// Profiles of the given e-mail addresses; an address with no account comes back without a user id.
        /// </summary>
        private void MasterUsers(ServerCall call)
        {
            if (Caller(call) == null)
            {
                return;
            }
            MasterUsersRequest request = Replies.Read<MasterUsersRequest>(call["xml"]);
            List<MasterUserProfile> users = new List<MasterUserProfile>();
            foreach (string email in (request != null && request.emailds != null) ? request.emailds : new string[0])
            {
                Account account = Store.FindUser(email);
                MasterUserProfile profile = new MasterUserProfile();
                profile.EmailId = email;
                if (account != null)
                {
                    profile.UserId = account.Id.ToString();
                    profile.FirstName = account.FirstName;
                    profile.LastName = account.LastName;
                    profile.FirstNameSort = account.FirstName;
                    profile.LastNameSort = account.LastName;
                    profile.FirstNameAlphabetical = account.FirstName;
                    profile.LastNameAlphabetical = account.LastName;
                    profile.Organization = account.Organization;
                    profile.OrganizationSort = account.Organization;
                    profile.OfficePhone = account.Phone;
                    profile.Country = account.Country;
                    profile.TimeZone = account.TimeZone;
                    profile.Status = "ACTIVE";
                    profile.LanguagePreference = account.Language + "_" + account.Country;
                }
                users.Add(profile);
            }
            MasterUsersResponse reply = new MasterUsersResponse();
            reply.Users = new MasterUserProfiles();
            reply.Users.UserProfileList = users.ToArray();
            Ok(call, reply);
        }

        private void ConfigValues(ServerCall call)
        {
            if (Caller(call) == null)
            {
                return;
            }
            Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.CGLConfigValuesResponse reply =
                new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.CGLConfigValuesResponse();
            reply.CGLConfigValues = Store.ConfigValues.Select(c => new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.ConfigValue
            {
                Name = c.Name,
                Value = c.Value ?? ""
            }).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// No seeded user signs in through a partner identity provider, so the id is always empty.
        /// </summary>
        private void PartnerIdpId(ServerCall call)
        {
            SerializedGetSSOPartnerIdpIdResponse reply = new SerializedGetSSOPartnerIdpIdResponse();
            reply.PartnerIdpId = "";
            Ok(call, reply);
        }
    }
}
