/*
 * Adapts calls to the X5 web services into the platform's business objects: countries, challenge
 * questions, logon-flow sessions, user profile data, master-user details and names, and workspace
 * summaries. Most public methods read the session identifiers from
 * Context.currentContext.ClientSession and build a SessionService ilContext, using the IAM access
 * token when it is non-empty and otherwise the IAM token. They wrap that context in a new
 * FiveXCommunicator, make one service call and map the proxy result into platform types. Workspace
 * methods pick the concrete workspace type by the arcEnabled flag: reflection on asmPlatformArc
 * with the configured "ArcWorkspaceClassName", or factory.createWorkspace. They then fill the
 * workspace from the name-value info nodes through the private helpers getAccessDate,
 * GetWorkspaceSettingValue and IsWorkspaceSecured.
 */
#region NameSpaces

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

#region LanviVio.Platform.X5.CommunicationManager usings

using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;

#endregion

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This is the implementation of ICommunicator interface which multiplexes all service calls to 5.0 infrastructure 
    /// </summary>
    public partial class X5Communicator : ICommunicator
    {
        #region GetAllSupportedCountries() Logic
        /// <summary>
        /// The Communicator Logic: This method calls the GetAllSupported countries method of PlatformX5WebProxies.SessionService
        /// and transforms the array of apiCountryData objects into an array of Country objects.
        /// </summary>        
        /// <returns>Country[]</returns>
        public Country[] GetAllSupportedCountries()
        {
            // Stays null unless the service returns at least one entry, so callers receive null
            // rather than an empty array when no countries come back.
            Country[] countries = null;
            Context context = Context.currentContext;
            // A fresh communicator is built for every call from the current client session;
            // authToken takes the IAM access token when it has text, falling back to the plain IAM
            // token when it is null or empty.
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Transform the array of apiCountryData objects into an array of Country objects.
            apiCountryData[] data = comm.GetAllSupportedCountries();
            // Both a null reply and a zero-length reply skip the mapping and leave countries null.
            if (null != data && data.Length > 0)
            {
                // The result has exactly one slot per proxy entry; for example, three
                // apiCountryData items give a Country array of length 3 in the same order.
                countries = new Country[data.Length];
                // index advances with the foreach, so each country lands at the position it had in
                // the service reply.
                int index = 0;
                foreach (Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.apiCountryData country in data)
                {
                    // Country receives the code, the numeric id and the display name in that
                    // order; every proxy entry is mapped, with no filtering.
                    Country cntry = new Country(country.countryCode, country.countryID, country.countryName);
                    countries[index++] = cntry;
                }
            }

            // Null when the service returned nothing; otherwise an array the same length as the
            // reply.
            return countries;
        }
        #endregion

        #region GetAllSupportedChallengeQuestions() logic

        /// <summary>
        /// The Communicator Logic: This method calls the GetAllSupport ChallengeQuestions method of PlatformX5WebProxies.SessionService
        /// and transforms the array of apiChallengeQuestionData objects into an array of ChallengeQuestion objects.
        /// </summary>
        /// <returns>ChallengeQuestion[]</returns>
        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            // Stays null unless the service returns at least one question, matching the behaviour
            // of GetAllSupportedCountries.
            ChallengeQuestion[] challengeQuestions = null;
            Context context = Context.currentContext;
            // Same per-call context setup as the other methods: session ids plus whichever IAM
            // token is available and the connect sid.
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Transform the array of apiChallengeQuestionData objects into an array of ChallengeQuestion objects.
            apiChallengeQuestionData[] questions = comm.GetAllSupportedChallengeQuestions();
            // A null or empty reply leaves challengeQuestions null instead of producing an empty
            // array.
            if (questions != null && questions.Length > 0)
            {
                // One ChallengeQuestion per proxy entry, with order preserved through the shared
                // index.
                challengeQuestions = new ChallengeQuestion[questions.Length];
                int index = 0;
                foreach (Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.apiChallengeQuestionData oChallengeQuestion in questions)
                {
                    // The question text is passed first and its id second, the reverse of the
                    // order in which the proxy names them.
                    ChallengeQuestion oNewChallengeQuestion = new ChallengeQuestion(oChallengeQuestion.challengeQuestion, oChallengeQuestion.challengeQuestionID);
                    challengeQuestions[index++] = oNewChallengeQuestion;
                }
            }

            // Null when no questions came back; otherwise one entry per returned question.
            return challengeQuestions;
        }

        #endregion

        #region SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, long countryId) logic

        /// <summary>
        /// The Communicator Logic: This method calls the SetMyBasicUserProfileData method of PlatformX5WebProxies.UserService        
        /// </summary>
        /// <param name="newPassword">Required</param>
        /// <param name="challengeQuestionId">Required</param>
        /// <param name="challengeAnswer">Required</param>
        /// <param name="countryId">Required</param>
        /// <returns>ISession</returns>
        public ISession SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, long countryId)
        {          
            // The outgoing session context is built from the current client session, but the
            // returned ISession is built entirely from the context the service sends back.
            ISession oSession = null;
            Context context = Context.currentContext;
            // The caller's password, question id, answer and country id go to the UserService
            // through this communicator; the authToken choice is the same IAM-access-then-IAM
            // fallback used throughout.
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Call the PlatformX5WebProxies.UserService's setMyBasicUserProfileData method 
            Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.ilLogonFlowContext oLogonFlow = comm.SetMyBasicUserProfileData(newPassword, challengeQuestionId, challengeAnswer, countryId);

            //create oSession object from the ilContext returned by the SetMyBasicUserProfile 
            oSession = new X5Session(new PlatformX5WebProxies.SessionService.ilContext()
            {
                sessionID = oLogonFlow.ILContext.sessionID,
                globalSessionID = oLogonFlow.ILContext.globalSessionID,
                authToken = oLogonFlow.ILContext.authToken,
                connectSid = oLogonFlow.ILContext.connectSid,
                gwSessionId = oLogonFlow.ILContext.gwSessionId
            }, GetUserAuthenticationFlag(oLogonFlow.flag));

            // The logon-flow reply is a UserService type, so its five context fields, including
            // gwSessionId, are copied into a SessionService ilContext before X5Session takes it;
            // its flag is translated by GetUserAuthenticationFlag.
            return oSession;
        }

        #endregion

        #region AcceptEULA() logic

        /// <summary>
        /// The Communicator Logic: This method calls the AcceptEULA method of PlatformX5WebProxies.SessionService        
        /// </summary>
        /// <returns>ISession</returns>
        public ISession AcceptEULA()
        {
            // AcceptEULA needs no input beyond the current session; the service's reply defines
            // the session that is returned.
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Call the PlatformX5WebProxies.SessionService's acceptEULA method 
            Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilLogonFlowContext oLogonFlow = comm.AcceptEULA();

            //create oSession object from the ilContext returned by the AcceptEULA 
            ISession oSession = new X5Session(oLogonFlow.ILContext, GetUserAuthenticationFlag(oLogonFlow.flag));

            // The SessionService logon-flow context is passed to X5Session directly, without the
            // field-by-field copy that SetMyBasicUserProfileData needs, because both sides use the
            // same SessionService ilContext type.
            return oSession;
        }

        #endregion

        #region ContinueLogonEndOtherSessions() logic

        /// <summary>
        /// The Communicator Logic: This method calls the ContinueLogonEndOtherSessions method of PlatformX5WebProxies.SessionService        
        /// </summary>
        /// <returns>ISession</returns>
        public ISession ContinueLogonEndOtherSessions()
        {
            // Uses the current session identity to ask the SessionService to continue logon while
            // ending the user's other sessions.
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Call the PlatformX5WebProxies.SessionService's ContinueLogonEndOtherSessions method 
            Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilLogonFlowContext oLogonFlow = comm.ContinueLogonEndOtherSessions();

            //create oSession object from the ilContext returned by the ContinueLogonEndOtherSessions 
            ISession oSession = new X5Session(oLogonFlow.ILContext, GetUserAuthenticationFlag(oLogonFlow.flag));

            // The new session wraps the context and the translated authentication flag from the
            // service reply, exactly as AcceptEULA does.
            return oSession;
        }

        #endregion

        #region GetMyUserProfileData logic

        /// <summary>
        /// The Communicator Logic: This method calls the GetMyUserProfileData method of PlatformX5WebProxies.UserService
        /// and populates the UserProfileData business object with the returned apiUserProfileData object
        /// </summary>  
        /// <returns>UserProfileData</returns>
        public UserProfileData GetMyUserProfileData()
        {
            // Remains null when the service returns no profile data.
            UserProfileData userProfileData = null;
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            //Populates UserProfileData object to return
            PlatformX5WebProxies.UserService.apiUserProfileData data = comm.GetMyUserProfileData();
            // A non-null reply always yields a UserProfileData, even if neither field below is
            // copied.
            if (null != data)
            {
                userProfileData = new UserProfileData();
                // An empty or null challenge question id is treated as not set and left at the
                // object's default.
                if (!string.IsNullOrEmpty(data.challengeQuestionID))
                {
                    userProfileData.ChallengeQuestionId = data.challengeQuestionID;
                }
                // A country id of zero or less counts as absent; for example, 0 leaves CountryId
                // at its default, while 42 is copied across.
                if (Convert.ToInt64(data.countryID) > 0)
                {
                    userProfileData.CountryId = data.countryID;
                }
            }

            // Null, a profile with no fields set, or a profile with any combination of question id
            // and country id.
            return userProfileData;

        }

        #endregion

        #region GetMasterUserDetails(params string[] emailIds) logic

        /// <summary>
        /// The Communicator Logic: This method calls the GetMasterUsers method of PlatformX5WebProxies.UserService
        /// and gets the user details object with the returned apiUserPartial object.
        /// </summary>        
        /// <param name="emailIds">Required</param>
        /// <returns>List<WorkspaceUserDetails></returns>
        public List<WorkspaceUserDetails> GetMasterUserDetails(params string[] emailIds)
        {
            // Created before the call so that an empty list, never null, comes back when the
            // service returns nothing.
            List<WorkspaceUserDetails> UserDetails = new List<WorkspaceUserDetails>();

            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            // Any exception from the service call or the mapping is passed to
            // ILCException.HandleException; if that call returns, the users gathered so far are
            // returned.
            try
            {
                // emailIds is a params array, so calling with no arguments sends an empty array to
                // GetMasterUsers.
                apiUserPartial[] users = comm.GetMasterUsers(emailIds);
                if (users != null)
                {
                    // Users are appended in reply order; the list can be shorter than emailIds
                    // because null entries are dropped.
                    foreach (apiUserPartial apiUser in users)
                    {
                        // Null elements in the reply are skipped instead of producing empty detail
                        // objects.
                        if (apiUser != null)
                        {
                            // Copies email, first name, last name, organisation and phone
                            // one-to-one from the proxy user.
                            WorkspaceUserDetails usrDtls = new WorkspaceUserDetails();
                            usrDtls.EmailId = apiUser.email;
                            usrDtls.FirstName = apiUser.firstName;
                            usrDtls.LastName = apiUser.lastName;
                            usrDtls.Organization = apiUser.org;
                            usrDtls.Phone = apiUser.phone;
                            UserDetails.Add(usrDtls);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return UserDetails;
        }

        /// <summary>
        /// Delegates to the params overload with the same email ids and returns its list.
        /// </summary>
        public List<WorkspaceUserDetails> GetMasterUserDetails(bool allUserDetails, params string[] emailIds)
        {
            return GetMasterUserDetails(emailIds);
        }

        #endregion

        #region GetMasterUserNames(List<string> emailIdList) logic

        /// <summary>
        /// The Communicator Logic: This method calls the GetMasterUsers method of PlatformX5WebProxies.UserService
        /// and maps each returned apiUserPartial object's e-mail id to the user's full name
        /// </summary>        
        /// <param name="emailIdList">Required</param>
        /// <returns>Dictionary<string, string></returns>
        public Dictionary<string, string> GetMasterUserNames(List<string> emailIdList)
        {
            // Starts empty so that a failed or empty lookup still returns a usable dictionary
            // keyed by email.
            Dictionary<string, string> UserNameList = new Dictionary<string, string>();
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });
            // Any exception is handed to ILCException.HandleException; if that call returns,
            // whatever entries were added before it are returned.
            try
            {
                // A null emailIdList makes ToArray throw inside the try, so the failure goes
                // through the same exception handling.
                apiUserPartial[] users = comm.GetMasterUsers(emailIdList.ToArray());
                if (users != null)
                {
                    foreach (apiUserPartial apiUser in users)
                    {
                        // Null user entries are skipped.
                        if (apiUser != null)
                        {
                            // The value is first name, a space, then last name; a null part
                            // concatenates as empty text, so a missing first name gives a leading
                            // space. Dictionary.Add throws on a repeated email, and the catch then
                            // stops the loop with only the earlier entries kept.
                            UserNameList.Add(apiUser.email, apiUser.firstName + " " + apiUser.lastName);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return UserNameList;
        }

        #endregion

        #region searchWorkspaces Methods
        /// <summary>
        /// Logs entry, builds the per-call session context, and sends the six search strings to the
        /// WorkspaceService search.
        /// </summary>
        public AbstractWorkspace[] searchWorkspaces(IUser user, string p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType)
        {
            ILCLogging.HandleLogging("Entering Method - X5Communicator.searchWorkspaces", LogMessageType.Default, LogMessagePriority.Low);
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });
            // The start and end log lines bracket the remote call so that its duration can be seen
            // in the low-priority log.
            ILCLogging.HandleLogging("X5Communicator.searchWorkspaces - Start Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            // The filters are passed positionally in the order name, description, host, industry
            // code, phase and view type.
            Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial[] servResult = comm.searchWorkspaces(p_workspaceName,
                                                                                                                    p_description,
                                                                                                                    p_hostName,
                                                                                                                    p_industryCode,
                                                                                                                    p_phase,
                                                                                                                    p_viewType);
            ILCLogging.HandleLogging("X5Communicator.searchWorkspaces - End Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            // The output array matches the reply length; each result entry becomes one workspace
            // at the same index.
            AbstractWorkspace[] WorkspaceList = new AbstractWorkspace[servResult.Length];
            for (int count = 0; count < servResult.Length; count++)
            {
                Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial item = servResult[count];
                AbstractWorkspace wsSummary;
                // Arc-enabled entries are created by reflection from asmPlatformArc using the
                // class name stored under "ArcWorkspaceClassName".
                if (item.arcEnabled == true)
                {
                    try
                    {
                        // The configured class must exist in asmPlatformArc and derive from
                        // AbstractWorkspace; otherwise the creation or the cast throws.
                        wsSummary = (AbstractWorkspace)asmPlatformArc.CreateInstance(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
                        wsSummary.FreezeIndex(true);
                    }
                    catch (Exception ex)
                    {
                        // A failure to create the arc type aborts the whole search, with the cause
                        // wrapped, rather than skipping that one entry.
                        throw new WSBCommunicationException("ArcAssembly Load Error : ", ex);
                    }
                }
                else
                {
                    // Non-arc entries come from the factory; on both branches FreezeIndex(true) is
                    // called right after creation and before any property is set.
                    wsSummary = factory.createWorkspace();
                    wsSummary.FreezeIndex(true);
                }
                // The same flag is written to both ILArcEnabled and ArcEnabled.
                wsSummary.ILArcEnabled = item.arcEnabled;
                wsSummary.ArcEnabled = item.arcEnabled;
                wsSummary.ILname = item.name;
                wsSummary.ILuri = item.URI;
                wsSummary.ILhost = item.host;
                // Null when the info nodes hold no lastAccessedDate or it fails to parse.
                wsSummary.ILLastUpdatedDate = getAccessDate(item.info);
                WorkspaceList[count] = wsSummary;
            }
            // Contains one summary per search hit, each with its arc flags, name, URI, host and
            // last access date.
            return WorkspaceList;
        }
        #endregion

        /// <summary>
        /// Looks up a single workspace's public data by id, prepending the urn prefix when the id
        /// is bare, and maps it the way the list methods map their entries.
        /// </summary>
        public AbstractWorkspace GetWorkspaceById(string workspaceId)
        {
            // Stays null when the service has no public data for the id.
            AbstractWorkspace workSpace = null;
            Context context = Context.currentContext;
            FiveXCommunicator comm = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });
            // A bare id such as "1234" contains no dot, so it is expanded to the urn form
            // "urn:Lanvivio:WORKSPACE.1234". Any id that already contains a dot is sent unchanged.
            if (workspaceId.IndexOf('.') < 0)
            {
                workspaceId = "urn:Lanvivio:WORKSPACE." + workspaceId;
            }

            // getWorkspacePublicDataForView takes a WorkspaceService ilContext, a different proxy
            // type, so the same four session values are set again here.
            PlatformX5WebProxies.WorkspaceService.ilContext ilContext = new PlatformX5WebProxies.WorkspaceService.ilContext();
            ilContext.globalSessionID = context.ClientSession.getGlobalSessionID();
            ilContext.sessionID = context.ClientSession.getSessionID();
            // The same IAM-access-token-first choice as the communicator's own context, so both
            // contexts carry the same token.
            ilContext.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            ilContext.connectSid = context.ClientSession.getConnectSid();

            // The possibly prefixed id is what reaches the service.
            Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.apiWorkspacePublicData servResult = comm.getWorkspacePublicDataForView(ilContext, workspaceId);

            // A null reply skips all mapping, and the method returns null.
            if(servResult != null)
            {
                // The arc flag selects between the reflected arc type and the factory type, as in
                // searchWorkspaces.
                if (servResult.arcEnabled)
                {
                    try
                    {
                        workSpace = (AbstractWorkspace)asmPlatformArc.CreateInstance(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
                        workSpace.FreezeIndex(true);
                    }
                    catch (Exception ex)
                    {
                        // Wraps the reflection or cast failure so that callers see a
                        // WSBCommunicationException carrying the original cause.
                        throw new WSBCommunicationException("ArcAssembly Load Error : ", ex);
                    }
                }
                else
                {
                    workSpace = factory.createWorkspace();
                    workSpace.FreezeIndex(true);
                }
                // Copies the arc flags, name, URI and host, and parses the last access date from
                // the info nodes.
                workSpace.ILArcEnabled = servResult.arcEnabled;
                workSpace.ArcEnabled = servResult.arcEnabled;
                workSpace.ILname = servResult.name;
                workSpace.ILuri = servResult.URI;
                workSpace.ILhost = servResult.host;
                workSpace.ILLastUpdatedDate = getAccessDate(servResult.info);
            }

            // Null when nothing was found; otherwise a single populated workspace.
            return workSpace;
        }

        /// <summary>
        /// Lists the workspaces the current user can update, and adds DRM, effective-date and
        /// security information to each summary.
        /// </summary>
        public AbstractWorkspace[] GetAllWorkspacesWhereCanUpdate(IUser user)
        {
            ILCLogging.HandleLogging("Entering Method - X5Communicator.GetAllWorkspacesWhereCanUpdate", LogMessageType.Default, LogMessagePriority.Low);
            Context context = Context.currentContext;
            // Here the context object is built step by step and reused both for the communicator
            // and as the argument to the call.
            Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext oSessionContext = new PlatformX5WebProxies.SessionService.ilContext();
            oSessionContext.globalSessionID = context.ClientSession.getGlobalSessionID();
            oSessionContext.sessionID = context.ClientSession.getSessionID();
            oSessionContext.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            oSessionContext.connectSid = context.ClientSession.getConnectSid();
            // The same oSessionContext instance goes to the constructor here and to
            // GetAllWorkspacesWhereCanUpdate below.
            FiveXCommunicator comm = new FiveXCommunicator(oSessionContext);
            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspacesWhereCanUpdate - Start Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial[] servResult = comm.GetAllWorkspacesWhereCanUpdate(
                                                                                            oSessionContext);
            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspacesWhereCanUpdate - End Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            // One summary per returned entry, in reply order.
            AbstractWorkspace[] WorkspaceList = new AbstractWorkspace[servResult.Length];
            for (int count = 0; count < servResult.Length; count++)
            {
                Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial item = servResult[count];
                AbstractWorkspace wsSummary;
                // Arc-enabled entries use the configured arc class; all others use the factory.
                if (item.arcEnabled == true)
                {
                    try
                    {
                        wsSummary = (AbstractWorkspace)asmPlatformArc.CreateInstance(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
                        wsSummary.FreezeIndex(true);
                    }
                    catch (Exception ex)
                    {
                        // A reflection failure ends the whole listing with a
                        // WSBCommunicationException.
                        throw new WSBCommunicationException("ArcAssembly Load Error : ", ex);
                    }
                }
                else
                {
                    wsSummary = factory.createWorkspace();
                    wsSummary.FreezeIndex(true);
                }
                // Besides the fields shared with searchWorkspaces, this method also reads two
                // boolean settings and the security level.
                wsSummary.ILArcEnabled = item.arcEnabled;
                wsSummary.ArcEnabled = item.arcEnabled;
                wsSummary.ILname = item.name;
                wsSummary.ILuri = item.URI;
                wsSummary.ILhost = item.host;
                wsSummary.ILLastUpdatedDate = getAccessDate(item.info);
                // Node names are matched case-insensitively; an absent "drmenabled" node leaves
                // the flag false.
                wsSummary.IsDRMEnabled = GetWorkspaceSettingValue(item.info, "drmenabled");
                // Same lookup for "effectivedateenabled"; a value that is not true or false text
                // makes Boolean.Parse throw out of this method.
                wsSummary.EffectiveDateEnabled = GetWorkspaceSettingValue(item.info, "effectivedateenabled");

                // True only when a "securityLevel" node holds a trimmed value other than "1".
                wsSummary.IsSecuredWorkspace = IsWorkspaceSecured(item.info);

                WorkspaceList[count] = wsSummary;
            }

            ILCLogging.HandleLogging("Exit Method - X5Communicator.GetAllWorkspacesWhereCanUpdate with list from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            // Every slot is filled, because each iteration either assigns a summary or throws.
            return WorkspaceList;
        }

        #region Read only workspace status method

        /// <summary>
        /// Gets Nodal based Workspace setting value
        /// </summary>
        /// <param name="resourceData">Columns settings from 5x service</param>
        /// <param name="nodeName">Node name to get setting value</param>
        /// <returns>value of the node.</returns>
        private bool GetWorkspaceSettingValue(Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.nameValueNode[] resourceData, string nodeName)
        {
            // Defaults to false when the array is null or empty or has no matching node.
            bool returnValue = false;
            if ((resourceData != null) && (resourceData.Length > 0))
            {
                foreach (Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.nameValueNode item in resourceData)
                {
                    // The comparison lowercases both sides, so "DRMEnabled" matches "drmenabled";
                    // the first matching node wins.
                    if (item.name.ToLower() == nodeName.ToLower())
                    {
                        // Trimming lets " True " parse to true; Boolean.Parse accepts only true or
                        // false text in any letter case, and it throws for anything else,
                        // including a null value, with no catch here.
                        returnValue = Boolean.Parse(item.value.Trim());
                        break;
                    }
                }
            }
            return returnValue;
        }


        #endregion
        #region Load Workspace Settings
        /// <summary>
        /// Runs getWorkspaceData on the given workspace between two logInfo messages.
        /// </summary>
        public void LoadWorkSapceSettings(AbstractWorkspace workSpace)
        {
            logInfo("Communication Loads workspace settings - Start - Time -> ");
            getWorkspaceData(workSpace);
            logInfo("Communication Loads workspace settings - Start - End -> ");
        }
        #endregion

        public void LoadWorkspaceSettingsData(AbstractWorkspace workSpace)
        {
        }
        #region Get All workspaces

        /// <summary>
        /// Lists all of the user's workspaces; unlike GetAllWorkspacesWhereCanUpdate, it does not
        /// read the DRM or effective-date settings.
        /// </summary>
        public AbstractWorkspace[] GetAllWorkspaces(IUser user)
        {
            ILCLogging.HandleLogging("Entering Method - X5Communicator.GetAllWorkspaces", LogMessageType.Default, LogMessagePriority.Low);
            Context context = Context.currentContext;
            PlatformX5WebProxies.SessionService.ilContext oSessionContext = new PlatformX5WebProxies.SessionService.ilContext();
            oSessionContext.globalSessionID = context.ClientSession.getGlobalSessionID();
            oSessionContext.sessionID = context.ClientSession.getSessionID();
            oSessionContext.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            oSessionContext.connectSid = context.ClientSession.getConnectSid();
            // The communicator and the getWorkspaces call share this one session context object.
            FiveXCommunicator comm = new FiveXCommunicator(oSessionContext);
            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspaces - Start Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            apiWorkspacePartial[] servResult = comm.getWorkspaces(oSessionContext);
            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspaces - End Getting Workspaces from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            // Sized to the reply; each entry maps to the same index.
            AbstractWorkspace[] WorkspaceList = new AbstractWorkspace[servResult.Length];
            for (int count = 0; count < servResult.Length; count++)
            {
                apiWorkspacePartial item = servResult[count];
                AbstractWorkspace wsSummary;
                // Arc entries are created from the configured class by reflection, all others from
                // the factory.
                if (item.arcEnabled == true)
                {
                    try
                    {
                        wsSummary = (AbstractWorkspace)asmPlatformArc.CreateInstance(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
                        wsSummary.FreezeIndex(true);
                    }
                    catch (Exception ex)
                    {
                        // Any reflection failure aborts the full listing.
                        throw new WSBCommunicationException("ArcAssembly Load Error : ", ex);
                    }
                }
                else
                {
                    wsSummary = factory.createWorkspace();
                    wsSummary.FreezeIndex(true);
                }

                wsSummary.ILArcEnabled = item.arcEnabled;
                wsSummary.ArcEnabled = item.arcEnabled;
                wsSummary.ILname = item.name;
                wsSummary.ILuri = item.URI;
                wsSummary.ILhost = item.host;
                wsSummary.ILLastUpdatedDate = getAccessDate(item.info);
                // The security flag uses the same "securityLevel" rule as the update listing: any
                // non-empty trimmed value except "1" means secured.
                wsSummary.IsSecuredWorkspace = IsWorkspaceSecured(item.info);
                WorkspaceList[count] = wsSummary;
            }
            ILCLogging.HandleLogging("Exit Method - X5Communicator.GetAllWorkspaces with list from 5.x Server", LogMessageType.Default, LogMessagePriority.Low);
            return WorkspaceList;
        }
        #endregion

        #region Get Dummy ARC workspace

        /// <summary>
        /// Builds an arc-type workspace locally without any service call, using the configured arc
        /// class.
        /// </summary>
        public AbstractWorkspace GetDummyArcWorkspace()
        {
            // Throws if the configured class cannot be created from asmPlatformArc or cast to
            // AbstractWorkspace, since there is no catch here.
            AbstractWorkspace wsSummary = (AbstractWorkspace)asmPlatformArc.CreateInstance(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
            wsSummary.FreezeIndex(true);
            // ArcEnabled is set to true, with a fixed name, empty URI and host, and the current
            // local time as the last update.
            wsSummary.ArcEnabled = true;
            wsSummary.ILname = "Dummy Arc WS";
            wsSummary.ILuri = "";
            wsSummary.ILhost = "";
            wsSummary.ILLastUpdatedDate = DateTime.Now;
            return wsSummary;
        }

        #endregion

        #region getWorkingSets methods - Added
        public AbstractWorkingSet[] GetWorkingSets(IUser user)
        {
            return null;
        }

        //Added for Secured Workspace 
        private bool IsWorkspaceSecured(Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.nameValueNode[] infoData)
        {
            // False unless some "securityLevel" node proves otherwise.
            bool securedWorkspace = false;
            if ((infoData != null) && (infoData.Length > 0))
            {
                // Scans every node; a "securityLevel" node holding "1" does not stop the scan, so
                // a later such node can still mark the workspace secured.
                for (int nodeCount = 0; nodeCount < infoData.Length; nodeCount++)
                {
                    // The name match is exact and case-sensitive, unlike GetWorkspaceSettingValue.
                    if (infoData[nodeCount].name == "securityLevel")
                    {
                        string secureLevelValue = infoData[nodeCount].value;
                        // For example, "2" or " 3 " gives secured, while "1", " 1 ", "" or
                        // whitespace gives not secured.
                        if (!string.IsNullOrEmpty(secureLevelValue) && secureLevelValue.Trim().Length > 0 && secureLevelValue.Trim() != "1")
                        {
                            securedWorkspace = true;
                            break;// exit the for loop.
                        }
                    }
                }
            }
            return securedWorkspace;
        }

        public AbstractWorkingSet[] GetWorkingSets(IUser user, WorkingSetType workingSetType)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Reads the "lastAccessedDate" info node; it returns null when the node is absent or
        /// empty, or when parsing fails.
        /// </summary>
        private DateTime? getAccessDate(Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.nameValueNode[] infoData)
        {
            // Null unless a matching node parses successfully.
            DateTime? accessDate = null;
            // Kept outside the loop so that the catch can report the raw text that failed.
            string tempDate = string.Empty;
            try
            {
                // A null infoData makes Length throw, and the catch below logs it and returns
                // null; with several matching nodes, the last parsed value wins because the loop
                // never breaks.
                for (int i = 0; i < infoData.Length; i++)
                {
                    if (infoData[i].name == "lastAccessedDate")
                    {


                        System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
                        dtFormat.ShortDatePattern = "dd/MM/yyyy";
                        tempDate = infoData[i].value;
                        // A null or empty value leaves any earlier result untouched.
                        if (tempDate != null && tempDate != string.Empty)
                        {
                            // The expected form is day-month-year with dashes, a 24-hour time,
                            // then a zone label; the label is matched only as literal text, so no
                            // offset is applied and the DateTime carries no zone.
                            if (tempDate.Contains("EDT"))
                                accessDate = DateTime.ParseExact(tempDate, "dd-MM-yyyy HH':'mm':'ss 'EDT'", CultureInfo.InvariantCulture);
                            else if (tempDate.Contains("EST"))
                                accessDate = DateTime.ParseExact(tempDate, "dd-MM-yyyy HH':'mm':'ss 'EST'", CultureInfo.InvariantCulture);
                            else
                                accessDate = DateTime.ParseExact(tempDate, "dd-MM-yyyy HH':'mm':'ss 'EDT'", CultureInfo.InvariantCulture);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through ILCException.HandleException with the raw server
                // text attached, and the method then returns whatever accessDate held, which is
                // usually null.
                WSBCommunicationException exception = new WSBCommunicationException("Get Access Date", ex);
                exception.AdditionalInfo = "Datetime from Server: " + tempDate;
                ILCException.HandleException(exception);
            }
            return accessDate;
        }



        private DateTime convertTimeZoneToUserTimeZone(DateTime datetime)
        {
            return datetime;
        }
    }
}
