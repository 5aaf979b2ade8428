/*
 * Turns batches of user create, update and delete sync commands into one user-management
 * web-service request, then writes each user's outcome back onto its command. UsersManagement
 * builds a session context from the current client session and fills one add, one remove and one
 * update sub-request, marking every command InProgress as it goes. It sends the combined request
 * once, then walks each response section by position to mark commands Complete or Error. The
 * per-command and per-batch error helpers record status, end time, message and error code, and the
 * create helper also copies back any user detail the service returned. Response entries are paired
 * with commands only by index, so list order must not change between building the request and
 * reading the response.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Services;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

using Lanvivio.Platform.X5.PlatformX5WebProxies;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : Lanvivio.Platform.ICommunicator
    {
        
		
        #region Users Management
        /// <summary>
        /// Takes the three command lists together, and each must be non-null because its Count is
        /// read directly. removeUserCustomNote is attached to every removed user. Nothing is
        /// returned: results are written onto the command objects themselves. Three kinds of
        /// application exception from the call are rethrown, which leaves the commands InProgress.
        /// </summary>
        public void UsersManagement(List<SyncCreateUserCommand> syncCreateUserCmds, List<SyncUpdateUserCommand> syncUpdateUserCmds,
                                    List<SyncDeleteUserCommand> syncDeleteUserCmds, string removeUserCustomNote)
        {
            // Session identity is copied from the ambient context into the proxy's session
            // context, so the web-service call runs as the current client session.
            Context currentContext = Context.currentContext;
            Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext x5SessionCtx = new Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext();
            x5SessionCtx.globalSessionID = currentContext.ClientSession.getGlobalSessionID();
            x5SessionCtx.sessionID = currentContext.ClientSession.getSessionID();
            // The IAM access token is used when present; only when it is null or empty does the
            // auth token fall back to the IAM token.
            if (!String.IsNullOrEmpty(currentContext.ClientSession.getIAMAccessToken()))
            {
                x5SessionCtx.authToken = currentContext.ClientSession.getIAMAccessToken();
            }
            else
            {
                x5SessionCtx.authToken = currentContext.ClientSession.getIAMToken();
            }
            x5SessionCtx.connectSid = currentContext.ClientSession.getConnectSid();
            // The communicator is bound to this session context for the single ManageUsers call
            // below.
            FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(x5SessionCtx);
            Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementRequest usersMgrRequest = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementRequest();
            // Each sub-request is a one-element array whose element is always allocated, even when
            // its list is empty. An empty element keeps users null, and the send check below uses
            // that to leave the section off the request.
            Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.AddUsersRequest[] addUsersRequests = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.AddUsersRequest[1];
            addUsersRequests[0] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.AddUsersRequest();

            Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UpdateUsersRequest[] updateUsersRequests = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UpdateUsersRequest[1];
            updateUsersRequests[0] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UpdateUsersRequest();

            Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.RemoveUsersRequest[] removeUsersRequests = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.RemoveUsersRequest[1];
            removeUsersRequests[0] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.RemoveUsersRequest();

            // Stays null unless ManageUsers returns; the result phase treats null as meaning the
            // call was skipped, failed or returned nothing.
            Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementResponse userMgmtResponse = null;
            // These hold the code and message from a caught exception and become the error reason
            // for whole batches. They stay empty whenever ManageUsers returned a response, because
            // no exception can be caught after that assignment.
            string ws_code = string.Empty;
            string ws_message = string.Empty;

            #region Construct wsb input arguments
            // Request order follows list order: users[k] is built from syncCreateUserCmds[k], and
            // the result phase relies on this to pair addUserResponses[0].users[k] with the same
            // command.
            if (syncCreateUserCmds.Count > 0)
            {
                addUsersRequests[0].users = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserData[syncCreateUserCmds.Count];
                // The workspace for the whole add batch comes from the first command only. A
                // non-numeric ID makes long.Parse throw here, before the try block, so the
                // exception is not caught by this method.
                addUsersRequests[0].workspaceId = long.Parse(syncCreateUserCmds[0].User.Workspace.getWorkSpaceID());

                int cmdindex = 0;
                foreach (SyncCreateUserCommand createCmd in syncCreateUserCmds)
                {
                    addUsersRequests[0].users[cmdindex] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserData();
                    addUsersRequests[0].users[cmdindex].email = createCmd.User.UserDetails.EmailId;
                    addUsersRequests[0].users[cmdindex].firstName = createCmd.User.UserDetails.FirstName;
                    addUsersRequests[0].users[cmdindex].isKeyContact = createCmd.User.UserDetails.KeyContact;
                    addUsersRequests[0].users[cmdindex].lastName = createCmd.User.UserDetails.LastName;
                    addUsersRequests[0].users[cmdindex].org = createCmd.User.UserDetails.Organization;
                    addUsersRequests[0].users[cmdindex].phone = createCmd.User.UserDetails.Phone;
                    addUsersRequests[0].users[cmdindex].title = createCmd.User.UserDetails.JobTitle;
                    addUsersRequests[0].users[cmdindex].industry = createCmd.User.UserDetails.IndustryName;
                    addUsersRequests[0].users[cmdindex].mobilePhone = createCmd.User.UserDetails.Mobile;
                    addUsersRequests[0].users[cmdindex].fax = createCmd.User.UserDetails.Fax;
                    addUsersRequests[0].users[cmdindex].timeZone = createCmd.User.UserDetails.TimeZone;
                    addUsersRequests[0].users[cmdindex].functionalArea = createCmd.User.UserDetails.FunctionalArea;
                    Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.address userAddress = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.address();
                    userAddress.address1 = createCmd.User.UserDetails.Address1;
                    userAddress.address2 = createCmd.User.UserDetails.Address2;
                    userAddress.state = createCmd.User.UserDetails.State;
                    userAddress.postalCode = createCmd.User.UserDetails.Zip;
                    userAddress.country = createCmd.User.UserDetails.Country;
                    userAddress.city = createCmd.User.UserDetails.City;
                    addUsersRequests[0].users[cmdindex].address = userAddress;
                    // The language preference is mapped to a culture name whose hyphen becomes an
                    // underscore, for example en-US becomes en_US. A null or empty culture name is
                    // passed on unchanged.
                    string userLocaleCultureName = LanguagePreferences.GetCultureNameFromLanguage(createCmd.User.UserDetails.LanguagePreference);
                    if (!string.IsNullOrEmpty(userLocaleCultureName))
                    {
                        userLocaleCultureName = userLocaleCultureName.Replace('-', '_');
                    }
                    addUsersRequests[0].users[cmdindex].userLocale = userLocaleCultureName;
                    // GetWorkspaceUserRole translates the local role into the service's role
                    // value; the update batch uses the same mapping.
                    addUsersRequests[0].users[cmdindex].role = GetWorkspaceUserRole(createCmd.User.UserDetails.Role);
                    cmdindex++;
                    // StartDateTime and InProgress are set while the request is built, before the
                    // call. Any command that never gets a matching result entry keeps this state.
                    createCmd.StartDateTime = System.DateTime.Now;
                    createCmd.setStatus(SyncCommandStatus.InProgress);
                }
            }
            // Delete commands build UserPartial entries holding email, version and numeric id.
            // Instead of profile fields they carry an alert note.
            if (syncDeleteUserCmds.Count > 0)
            {
                removeUsersRequests[0].users = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserPartial[syncDeleteUserCmds.Count];
                // The workspace again comes from the first delete command only. If parsing fails
                // here, the exception escapes after every create command has already been set
                // InProgress.
                removeUsersRequests[0].workspaceId = long.Parse(syncDeleteUserCmds[0].User.Workspace.getWorkSpaceID());
                int cmdindex = 0;
                foreach (SyncDeleteUserCommand deleteCmd in syncDeleteUserCmds)
                {
                    removeUsersRequests[0].users[cmdindex] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserPartial();
                    removeUsersRequests[0].users[cmdindex].email = deleteCmd.User.UserDetails.EmailId;
                    removeUsersRequests[0].users[cmdindex].version = deleteCmd.User.Version;
                    // The numeric id is the text after the last dot of CurrentId, so
                    // "ws.user.1234" gives 1234. With no dot, LastIndexOf returns -1, the
                    // substring starts at 0 and the whole string is parsed. A non-numeric tail
                    // makes long.Parse throw before the try block.
                    removeUsersRequests[0].users[cmdindex].id = long.Parse(deleteCmd.User.CurrentId.Substring(deleteCmd.User.CurrentId.LastIndexOf(".") + 1));
                    removeUsersRequests[0].users[cmdindex].alertDetails = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.alertDetailsData();
                    // The same caller-supplied note goes on every removed user's alertDetails.
                    removeUsersRequests[0].users[cmdindex].alertDetails.note = removeUserCustomNote;
                    cmdindex++;
                    deleteCmd.StartDateTime = System.DateTime.Now;
                    deleteCmd.setStatus(SyncCommandStatus.InProgress);
                }
            }
            // Updates send only role, version, key-contact flag and id; names, address and other
            // profile fields are not sent. On success, the detail the service returns still
            // overwrites those fields locally.
            if (syncUpdateUserCmds.Count > 0)
            {
                updateUsersRequests[0].users = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserData[syncUpdateUserCmds.Count];
                updateUsersRequests[0].workspaceId = long.Parse(syncUpdateUserCmds[0].User.Workspace.getWorkSpaceID());
                int cmdindex = 0;
                foreach (SyncUpdateUserCommand updateCmd in syncUpdateUserCmds)
                {
                    updateUsersRequests[0].users[cmdindex] = new Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserData();
                    updateUsersRequests[0].users[cmdindex].role = GetWorkspaceUserRole(updateCmd.User.UserDetails.Role);
                    updateUsersRequests[0].users[cmdindex].version = updateCmd.User.Version;
                    updateUsersRequests[0].users[cmdindex].isKeyContact = updateCmd.User.UserDetails.KeyContact;
                    updateUsersRequests[0].users[cmdindex].id = long.Parse(updateCmd.User.CurrentId.Substring(updateCmd.User.CurrentId.LastIndexOf(".") + 1));
                    cmdindex++;
                    updateCmd.StartDateTime = System.DateTime.Now;
                    updateCmd.setStatus(SyncCommandStatus.InProgress);
                }
            }
            #endregion

            try
            {
                // The service is called only if at least one section has users. With all three
                // lists empty, no request is sent, the response stays null and the fall-back
                // branch below has nothing to mark.
                if ((addUsersRequests[0].users != null && addUsersRequests[0].users.Length != 0) ||
                    (removeUsersRequests[0].users != null && removeUsersRequests[0].users.Length != 0) ||
                    (updateUsersRequests[0].users != null && updateUsersRequests[0].users.Length != 0))
                {
                    // Only non-empty sections are attached, so absent sections stay null on the
                    // request.
                    if (addUsersRequests[0].users != null && addUsersRequests[0].users.Length != 0)
                        usersMgrRequest.addUserRequests = addUsersRequests;
                    if (removeUsersRequests[0].users != null && removeUsersRequests[0].users.Length != 0)
                        usersMgrRequest.removeUserRequests = removeUsersRequests;
                    if (updateUsersRequests[0].users != null && updateUsersRequests[0].users.Length != 0)
                        usersMgrRequest.updateUserRequests = updateUsersRequests;
                    // One round trip carries every add, remove and update, so a failure here
                    // affects all three batches together.
                    userMgmtResponse = fiveXCommunicator.ManageUsers(usersMgrRequest);
                }
            }
            catch (ILCBaseApplicationException ilcBaseEx)
            {
                // The exception is logged first in every case, whether it is rethrown or turned
                // into a batch error.
                ILCException.HandleException(ilcBaseEx, LogMessageType.Error);
                // Session-expired, permission and communication exceptions propagate to the
                // caller. The result phase is never reached, so the commands stay InProgress.
                if (ilcBaseEx is SessionExpiredException || ilcBaseEx is PermissionException || ilcBaseEx is WebServiceCommunicationException)
                {
                    throw ilcBaseEx;
                }
                else
                {
                    // Other application exceptions are kept as a code and message. The response
                    // stays null, and the fall-back branch marks every pending command Error with
                    // them.
                    ws_code = ilcBaseEx.ErrorCode;
                    ws_message = ilcBaseEx.Message;
                }
            }
            catch (ThreadAbortException threadEx)
            {
                //catching and eating exception
                ILCException.HandleException(threadEx);
            }
            catch (Exception wsErr)
            {
                // Any other exception is logged and only its message is kept. ws_code stays empty,
                // so batch errors from this path carry a message but no code.
                ILCException.HandleException(wsErr, LogMessageType.Error);
                ws_message = wsErr.Message;
            }
            //Set results
            if (userMgmtResponse != null)
            {
                // The create results are read per command only if the response has exactly one add
                // section whose users count equals the command count. Otherwise the whole create
                // batch is failed. For example, 3 creates with 2 returned users sends all 3
                // commands to SetCreateUserCommandsErrorOut.
                if (userMgmtResponse.addUserResponses != null && userMgmtResponse.addUserResponses.Length == 1 &&
                    userMgmtResponse.addUserResponses[0].users != null && userMgmtResponse.addUserResponses[0].users.Length == syncCreateUserCmds.Count)
                {
                    int cmdindex = 0;
                    foreach (SyncCreateUserCommand syncCreateCmd in syncCreateUserCmds)
                    {
                        // A null result entry is skipped and its command stays InProgress. The
                        // index still advances below, so later entries stay aligned.
                        if (userMgmtResponse.addUserResponses[0].users[cmdindex] != null)
                        {
                            // Create success is judged by CommonUtilities.IsValidCGLSuccessCode,
                            // while deletes and updates below compare the status code with the
                            // literal "200".
                            if (CommonUtilities.IsValidCGLSuccessCode(userMgmtResponse.addUserResponses[0].users[cmdindex].status.code))
                            {
                                syncCreateCmd.EndDateTime = System.DateTime.Now;
                                syncCreateCmd.setStatus(SyncCommandStatus.Complete);
                                // Even on success, the status message and mapped code are stored
                                // in ErrorReason and WSBErrorCode, so a value in these fields does
                                // not by itself mean failure.
                                syncCreateCmd.ErrorReason = userMgmtResponse.addUserResponses[0].users[cmdindex].status.message;
                                syncCreateCmd.WSBErrorCode = getCGLErrorCode(userMgmtResponse.addUserResponses[0].users[cmdindex].status.code);
                                // The service-assigned id and version replace the local values,
                                // and the returned detail overwrites the profile fields, so the
                                // local user reflects what the service stored.
                                syncCreateCmd.User.CurrentId = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.id.ToString();
                                syncCreateCmd.User.Version = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.version;
                                syncCreateCmd.User.UserDetails.EmailId = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.email;
                                syncCreateCmd.User.UserDetails.AliasEmailId = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.aliasEmail;
                                syncCreateCmd.User.UserDetails.FirstName = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.firstName;
                                syncCreateCmd.User.UserDetails.LastName = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.lastName;
                                syncCreateCmd.User.UserDetails.Organization = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.org;
                                syncCreateCmd.User.UserDetails.Phone = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.phone;
                                syncCreateCmd.User.UserDetails.Fax = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.fax;
                                syncCreateCmd.User.UserDetails.Mobile = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.mobile;
                                syncCreateCmd.User.UserDetails.JobTitle = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.jobTitle;
                                syncCreateCmd.User.UserDetails.IndustryName = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.industryName;
                                syncCreateCmd.User.UserDetails.FunctionalArea = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.functionalArea;
                                syncCreateCmd.User.UserDetails.TimeZone = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.timeZone;
                                syncCreateCmd.User.UserDetails.City = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.city;
                                syncCreateCmd.User.UserDetails.Country = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.country;
                                syncCreateCmd.User.UserDetails.State = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.state;
                                syncCreateCmd.User.UserDetails.Zip = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.zip;
                                syncCreateCmd.User.UserDetails.Address1 = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.address1;
                                syncCreateCmd.User.UserDetails.Address2 = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.address2;
                                syncCreateCmd.User.UserDetails.Address3 = userMgmtResponse.addUserResponses[0].users[cmdindex].detail.address3;
                                // UserFields may be null on a new user, so a list is created
                                // before the four derived fields are appended.
                                if (syncCreateCmd.User.UserDetails.UserFields == null)
                                {
                                    syncCreateCmd.User.UserDetails.UserFields = new List<UserField>();
                                }

                                // A sort field is stored only when it differs from the plain name,
                                // otherwise an empty string is stored. With firstName "Ann", a
                                // firstNameSort of "Ann" gives "", while "ann" gives "ann" because
                                // the comparison is ordinal. Entries are appended, so any existing
                                // UserFields entries remain alongside them.
                                syncCreateCmd.User.UserDetails.UserFields.Add(new UserField("First Name",UserFieldTypes.Sort, userMgmtResponse.addUserResponses[0].users[cmdindex].detail.firstNameSort != userMgmtResponse.addUserResponses[0].users[cmdindex].detail.firstName ? userMgmtResponse.addUserResponses[0].users[cmdindex].detail.firstNameSort : ""));
                                syncCreateCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, userMgmtResponse.addUserResponses[0].users[cmdindex].detail.lastNameSort != userMgmtResponse.addUserResponses[0].users[cmdindex].detail.lastName ? userMgmtResponse.addUserResponses[0].users[cmdindex].detail.lastNameSort : ""));
                                // Alphabet fields are stored exactly as returned, without the
                                // comparison used for the sort fields.
                                syncCreateCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, userMgmtResponse.addUserResponses[0].users[cmdindex].detail.firstNameAlphabetical));
                                syncCreateCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, userMgmtResponse.addUserResponses[0].users[cmdindex].detail.lastNameAlphabetical));
                                
                            }
                            else
                            {
                                SetCreateUserCommandErrorOut(userMgmtResponse, cmdindex, syncCreateCmd);
                            }
                        }
                        // Incremented for every command, including those with a null result, so
                        // cmdindex always equals the command's position in the list.
                        cmdindex++;
                    }
                }
                else
                {
                    // Reached when a response exists but its add section is missing or the wrong
                    // size, including when the create list is empty. The code and message passed
                    // here are both empty, because the call returned normally.
                    SetCreateUserCommandsErrorOut(syncCreateUserCmds, ws_code, ws_message);
                }

                // Deletes use the same shape check and index pairing as creates, applied to
                // removeUserResponses.
                if (userMgmtResponse.removeUserResponses != null && userMgmtResponse.removeUserResponses.Length == 1 &&
                    userMgmtResponse.removeUserResponses[0].users != null && userMgmtResponse.removeUserResponses[0].users.Length == syncDeleteUserCmds.Count)
                {
                    int cmdindex = 0;
                    foreach (SyncDeleteUserCommand syncDeleteCmd in syncDeleteUserCmds)
                    {
                        if (userMgmtResponse.removeUserResponses[0].users[cmdindex] != null)
                        {
                            // Only the exact string "200" counts as success; any other code goes
                            // to SetDeleteUserCommandErrorOut.
                            if (userMgmtResponse.removeUserResponses[0].users[cmdindex].status.code == "200")
                            {
                                syncDeleteCmd.EndDateTime = System.DateTime.Now;
                                syncDeleteCmd.setStatus(SyncCommandStatus.Complete);
                                syncDeleteCmd.ErrorReason = userMgmtResponse.removeUserResponses[0].users[cmdindex].status.message;
                                syncDeleteCmd.WSBErrorCode = getCGLErrorCode(userMgmtResponse.removeUserResponses[0].users[cmdindex].status.code);
                                // On success only the id and version are copied back; the removed
                                // user's profile fields are left as they were.
                                syncDeleteCmd.User.CurrentId = userMgmtResponse.removeUserResponses[0].users[cmdindex].detail.id.ToString();
                                syncDeleteCmd.User.Version = userMgmtResponse.removeUserResponses[0].users[cmdindex].detail.version;
                            }
                            else
                            {
                                SetDeleteUserCommandErrorOut(userMgmtResponse, cmdindex, syncDeleteCmd);
                            }
                        }
                        cmdindex++;
                    }
                }
                else
                {
                    // Every delete command is marked Error with empty code and message. With an
                    // empty list, the loop in SetDeleteUserCommandsErrorOut does nothing.
                    SetDeleteUserCommandsErrorOut(syncDeleteUserCmds, ws_code, ws_message);
                }

                // Updates repeat the shape check against updateUserResponses, so a count mismatch
                // fails the whole update batch.
                if (userMgmtResponse.updateUserResponses != null && userMgmtResponse.updateUserResponses.Length == 1 &&
                    userMgmtResponse.updateUserResponses[0].users != null && userMgmtResponse.updateUserResponses[0].users.Length == syncUpdateUserCmds.Count)
                {
                    int cmdindex = 0;
                    foreach (SyncUpdateUserCommand syncUpdateCmd in syncUpdateUserCmds)
                    {
                        if (userMgmtResponse.updateUserResponses[0].users[cmdindex] != null)
                        {
                            // As with deletes, success is the literal code "200". On success, the
                            // full returned detail replaces the local profile, not just the fields
                            // that were sent.
                            if (userMgmtResponse.updateUserResponses[0].users[cmdindex].status.code == "200")
                            {
                                syncUpdateCmd.EndDateTime = System.DateTime.Now;
                                syncUpdateCmd.setStatus(SyncCommandStatus.Complete);
                                syncUpdateCmd.ErrorReason = userMgmtResponse.updateUserResponses[0].users[cmdindex].status.message;
                                syncUpdateCmd.WSBErrorCode = getCGLErrorCode(userMgmtResponse.updateUserResponses[0].users[cmdindex].status.code);
                                syncUpdateCmd.User.CurrentId = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.id.ToString();
                                syncUpdateCmd.User.Version = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.version;
                                syncUpdateCmd.User.UserDetails.EmailId = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.email;
                                syncUpdateCmd.User.UserDetails.AliasEmailId = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.aliasEmail;
                                syncUpdateCmd.User.UserDetails.FirstName = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.firstName;
                                syncUpdateCmd.User.UserDetails.LastName = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.lastName;
                                syncUpdateCmd.User.UserDetails.Organization = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.org;
                                syncUpdateCmd.User.UserDetails.Phone = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.phone;
                                syncUpdateCmd.User.UserDetails.Fax = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.fax;
                                syncUpdateCmd.User.UserDetails.Mobile = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.mobile;
                                syncUpdateCmd.User.UserDetails.JobTitle = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.jobTitle;
                                syncUpdateCmd.User.UserDetails.IndustryName = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.industryName;
                                syncUpdateCmd.User.UserDetails.FunctionalArea = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.functionalArea;
                                syncUpdateCmd.User.UserDetails.TimeZone = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.timeZone;
                                syncUpdateCmd.User.UserDetails.City = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.city;
                                syncUpdateCmd.User.UserDetails.Country = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.country;
                                syncUpdateCmd.User.UserDetails.State = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.state;
                                syncUpdateCmd.User.UserDetails.Zip = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.zip;
                                syncUpdateCmd.User.UserDetails.Address1 = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.address1;
                                syncUpdateCmd.User.UserDetails.Address2 = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.address2;
                                syncUpdateCmd.User.UserDetails.Address3 = userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.address3;
                                if (syncUpdateCmd.User.UserDetails.UserFields == null)
                                {
                                    syncUpdateCmd.User.UserDetails.UserFields = new List<UserField>();
                                }

                                // The same sort-field rule applies as for creates. Because the
                                // four fields are appended, each successful update of the same
                                // user object adds further entries rather than replacing earlier
                                // ones.
                                syncUpdateCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.firstNameSort != userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.firstName ? userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.firstNameSort : ""));
                                syncUpdateCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.lastNameSort != userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.lastName ? userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.lastNameSort : ""));
                                syncUpdateCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.firstNameAlphabetical));
                                syncUpdateCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, userMgmtResponse.updateUserResponses[0].users[cmdindex].detail.lastNameAlphabetical));
                            }
                            else
                            {
                                SetUpdateUserCommandErrorOut(userMgmtResponse, cmdindex, syncUpdateCmd);
                            }
                        }
                        // Kept in step with the list position for the same reason as in the create
                        // loop.
                        cmdindex++;
                    }
                }
                else
                {
                    // The call returned normally on this path, so the code and message passed are
                    // both empty strings.
                    SetUpdateUserCommandsErrorOut(syncUpdateUserCmds, ws_code, ws_message);
                }

            }
            else
            {
                // No response means no list had commands, ManageUsers returned null, or a
                // non-rethrown exception was caught. Each non-empty batch is marked Error with the
                // captured code and message; when nothing was sent, every list is empty and no
                // command changes.
                if (syncCreateUserCmds.Count > 0)
                {
                    SetCreateUserCommandsErrorOut(syncCreateUserCmds, ws_code, ws_message);
                }
                if (syncDeleteUserCmds.Count > 0)
                {
                    SetDeleteUserCommandsErrorOut(syncDeleteUserCmds, ws_code, ws_message);
                }
                if (syncUpdateUserCmds.Count > 0)
                {
                    SetUpdateUserCommandsErrorOut(syncUpdateUserCmds, ws_code, ws_message);
                }
            }
        }
		#endregion Users Management
        #region Groups management
        #region Command error helpers
        /// <summary>
        /// Set the failure related properties on a delete group command
        /// </summary>
        /// <param name="groupsMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="deleteCmd"></param>
        private static void SetDeleteGroupCommandErrorOut(
                                                         Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagementResponse groupsMgrResponse, 
                                                         int i, 
                                                         SyncDeleteGroupCommand deleteCmd
                                                         )
        {
            // Reads the status at deleteGroupResponses[0].groups[i], so i must be the command's
            // position in the batch that produced this response, and that entry must exist.
            deleteCmd.setStatus(SyncCommandStatus.Error);
            deleteCmd.EndDateTime = System.DateTime.Now;
            deleteCmd.ErrorReason = groupsMgrResponse.deleteGroupResponses[0].groups[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.deleteGroupResponses[0].groups[i].status.code);
        }
        /// <summary>
        /// Set the failure related properties on an update group command
        /// </summary>
        /// <param name="groupsMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="updateCmd"></param>
        private static void SetUpdateGroupCommandErrorOut(
                                                         Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagementResponse groupsMgrResponse,
                                                         int i,
                                                         SyncUpdateGroupCommand updateCmd
                                                         )
        {
            // Same pattern as the delete-group helper, reading updateGroupResponses[0].groups[i].
            // The status code is mapped through getCGLErrorCode before it is stored.
            updateCmd.setStatus(SyncCommandStatus.Error);
            updateCmd.EndDateTime = System.DateTime.Now;
            updateCmd.ErrorReason = groupsMgrResponse.updateGroupResponses[0].groups[i].status.message;
            updateCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.updateGroupResponses[0].groups[i].status.code);
        }
        /// <summary>
        /// Set the failure related properties on an update user command
        /// </summary>
        /// <param name="usersMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="updateCmd"></param>
        private static void SetUpdateUserCommandErrorOut(Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementResponse usersMgrResponse, int i, SyncUpdateUserCommand updateCmd)
        {
            // Called from the update loop with the command's list position. Only status, end time,
            // message and code are set; the user object is not touched.
            updateCmd.setStatus(SyncCommandStatus.Error);
            updateCmd.EndDateTime = System.DateTime.Now;
            updateCmd.ErrorReason = usersMgrResponse.updateUserResponses[0].users[i].status.message;
            updateCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.updateUserResponses[0].users[i].status.code);
        }
        ///<summary>
        /// Set the failure related properties on a delete user command
        /// </summary>
        /// <param name="usersMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="deleteCmd"></param>
        private static void SetDeleteUserCommandErrorOut(
                                                         Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementResponse usersMgrResponse, 
                                                         int i, 
                                                         SyncDeleteUserCommand deleteCmd
                                                         )
        {
            // Works like the update helper but reads removeUserResponses. On failure the user's id
            // and version are left unchanged.
            deleteCmd.setStatus(SyncCommandStatus.Error);
            deleteCmd.EndDateTime = System.DateTime.Now;
            deleteCmd.ErrorReason = usersMgrResponse.removeUserResponses[0].users[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.removeUserResponses[0].users[i].status.code);
        }
        /// <summary>
        /// Set the failure related properties on a create user command
        /// </summary>
        /// <param name="usersMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="createCmd"></param>
        private static void SetCreateUserCommandErrorOut(
                                                         Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagementResponse usersMgrResponse, 
                                                         int i, 
                                                         SyncCreateUserCommand createCmd
                                                         )
        {
            // Marks the create as Error but, unlike the other per-command helpers, also copies any
            // returned user detail onto the local user. A failed create can therefore still
            // receive an id and version from the service.
            createCmd.setStatus(SyncCommandStatus.Error);
            createCmd.EndDateTime = System.DateTime.Now;
            createCmd.ErrorReason = usersMgrResponse.addUserResponses[0].users[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.addUserResponses[0].users[i].status.code);
            // Detail is optional on failure; when it is null, only the status fields above are
            // set. The four derived UserFields entries are never added on this path.
            if (usersMgrResponse.addUserResponses[0].users[i].detail != null)
            {
                createCmd.User.CurrentId = usersMgrResponse.addUserResponses[0].users[i].detail.id.ToString();
                createCmd.User.Version = usersMgrResponse.addUserResponses[0].users[i].detail.version;
                createCmd.User.UserDetails.EmailId = usersMgrResponse.addUserResponses[0].users[i].detail.email;
                createCmd.User.UserDetails.AliasEmailId = usersMgrResponse.addUserResponses[0].users[i].detail.aliasEmail;
                createCmd.User.UserDetails.FirstName = usersMgrResponse.addUserResponses[0].users[i].detail.firstName;
                createCmd.User.UserDetails.LastName = usersMgrResponse.addUserResponses[0].users[i].detail.lastName;
                createCmd.User.UserDetails.Organization = usersMgrResponse.addUserResponses[0].users[i].detail.org;
                createCmd.User.UserDetails.Phone = usersMgrResponse.addUserResponses[0].users[i].detail.phone;
                createCmd.User.UserDetails.Fax = usersMgrResponse.addUserResponses[0].users[i].detail.fax;
                createCmd.User.UserDetails.Mobile = usersMgrResponse.addUserResponses[0].users[i].detail.mobile;
                createCmd.User.UserDetails.JobTitle = usersMgrResponse.addUserResponses[0].users[i].detail.jobTitle;
                createCmd.User.UserDetails.IndustryName = usersMgrResponse.addUserResponses[0].users[i].detail.industryName;
                createCmd.User.UserDetails.FunctionalArea = usersMgrResponse.addUserResponses[0].users[i].detail.functionalArea;
                createCmd.User.UserDetails.TimeZone = usersMgrResponse.addUserResponses[0].users[i].detail.timeZone;
                createCmd.User.UserDetails.City = usersMgrResponse.addUserResponses[0].users[i].detail.city;
                createCmd.User.UserDetails.Country = usersMgrResponse.addUserResponses[0].users[i].detail.country;
                createCmd.User.UserDetails.State = usersMgrResponse.addUserResponses[0].users[i].detail.state;
                createCmd.User.UserDetails.Zip = usersMgrResponse.addUserResponses[0].users[i].detail.zip;
                createCmd.User.UserDetails.Address1 = usersMgrResponse.addUserResponses[0].users[i].detail.address1;
                createCmd.User.UserDetails.Address2 = usersMgrResponse.addUserResponses[0].users[i].detail.address2;
                createCmd.User.UserDetails.Address3 = usersMgrResponse.addUserResponses[0].users[i].detail.address3;
            }    
        }
        /// <summary>
        /// Set the failure related properties on a create group command
        /// </summary>
        /// <param name="groupsMgrResponse"></param>
        /// <param name="i"></param>
        /// <param name="createCmd"></param>
        private static void SetCreateGroupCommandErrorOut(
                                                         Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagementResponse groupsMgrResponse,
                                                         int i,
                                                         SyncCreateGroupCommand createCmd
                                                         )
        {
            // i indexes createGroupResponses[0].groups and must match the command's position in
            // the create-group batch; that entry must be present.
            createCmd.setStatus(SyncCommandStatus.Error);
            createCmd.EndDateTime = System.DateTime.Now;
            createCmd.ErrorReason = groupsMgrResponse.createGroupResponses[0].groups[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.createGroupResponses[0].groups[i].status.code);

        }

        #endregion Command error helpers
        /// <summary>
        /// Set the error related properties on a batch of delete user commands
        /// </summary>
        /// <param name="syncDeleteUserCmds"></param>
        /// <param name="errorcode"></param>
        /// <param name="message"></param>
        private static void SetDeleteUserCommandsErrorOut(List<SyncDeleteUserCommand> syncDeleteUserCmds, string errorcode, string message)
        {
            
            // Applies one shared code and message to every command in the list, and an empty list
            // changes nothing. The caller passes empty strings when no exception supplied them.
            foreach (SyncDeleteUserCommand syncDeleteCmd in syncDeleteUserCmds)
            {
                syncDeleteCmd.EndDateTime = DateTime.Now;
                syncDeleteCmd.setStatus(SyncCommandStatus.Error);
                // The batch-level message replaces any earlier ErrorReason on every command.
                syncDeleteCmd.ErrorReason = message;
                syncDeleteCmd.WSBErrorCode = errorcode;
            }
            
        }
        #endregion Groups management
    }
}
