/*
 * Sends one batched user-management request to ARC that holds add, remove and update sections for
 * a workspace, then writes the per-user results back onto the sync commands it was given. Each
 * command is marked InProgress while its request entry is built. The three sections are serialized
 * into one XML body on the shared requestPro object and sent through m_communicator. Response
 * entries are matched to commands by position, and only when their count equals the command count.
 * When no usable response arrives, the method waits a configured time, asks
 * ValidateUserCommandsOnFailure what actually took effect, and completes or fails commands from
 * that answer.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGLRequest;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using System;

    /// <summary>
    /// This is a communicator class to communicate to ARC.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Methods
        /// <summary>
        /// The method returns nothing; its results are written into the command objects: status,
        /// start and end times, ErrorReason, WSBErrorCode and, for creates and updates, the user
        /// details the server returns. Each list is read through Count below, so an empty list
        /// simply leaves its section out of the request. Session-expired and permission exceptions
        /// from the call propagate to the caller. Other failures end in the fallback branch.
        /// </summary>
        public void UsersManagement(System.Collections.Generic.List<SyncCreateUserCommand> syncCreateUserCmds, System.Collections.Generic.List<SyncUpdateUserCommand> syncUpdateUserCmds, System.Collections.Generic.List<SyncDeleteUserCommand> syncDeleteUserCmds, string removeUserCustomNote)
        {            
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("UsersManagement", syncCreateUserCmds);
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("UsersManagement", syncUpdateUserCmds);
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("UsersManagement", syncDeleteUserCmds);

            // requestPro is a field of this partial class. It is created on first use and then
            // reused by later calls on the same instance, and each call replaces its Xml before
            // sending.
            if (null == requestPro)
            {
                requestPro = new RequestProperty();
            }

            // usersManagerRequest carries the transport call, while usersManagerRequestBody is the
            // object that gets serialized to XML.
            UsersManagerRequest usersManagerRequest = new UsersManagerRequest();
            userManagementRequest usersManagerRequestBody = new userManagementRequest();

            // Each section array holds exactly one element, and that element exists even when its
            // list is empty. For this reason, the checks before sending test the element's user
            // array rather than the section array itself.
            addUsersRequest[] addUsersRequestData = new addUsersRequest[1];
            addUsersRequestData[0] = new addUsersRequest();         

            updateUsersRequest[] updateUsersRequestData = new updateUsersRequest[1];
            updateUsersRequestData[0] = new updateUsersRequest();            

            removeUsersRequest[] removeUsersRequestData = new removeUsersRequest[1];
            removeUsersRequestData[0] = new removeUsersRequest();                        

            // responseObject stays null unless Invoke returns a UsersManagerResponse, and a null
            // value routes the method to the fallback branch at the end.
            UsersManagerResponse responseObject = null;
            // errorCode and errorMessage are filled only by the catch blocks. After a normal call
            // they stay empty strings and are passed to the error-out helpers that way.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;

            #region prepare xml for adding users
            // The add section is built first, then remove, then update. The user array is sized to
            // the list, so iCounter never runs past its end.
            if (syncCreateUserCmds.Count > 0)
            {
                addUsersRequestData[0].user = new userData[syncCreateUserCmds.Count];                
                // The workspace id is taken from the first command only, so every user in the list
                // is sent under that workspace. This runs outside the try block, so a non-numeric
                // id throws straight to the caller and no request is sent.
                addUsersRequestData[0].workspaceId = long.Parse(syncCreateUserCmds[0].User.Workspace.getWorkSpaceID());              
                // iCounter keeps the array slot in step with the foreach position, and the
                // response handling later reads results by these same positions.
                int iCounter = 0;
                foreach (SyncCreateUserCommand eachSyncCreateUserCommand in syncCreateUserCmds)
                {
                    addUsersRequestData[0].user[iCounter] = new userData();
                    // Placeholder users are sent with no email. The service's flags are the
                    // strings "T" and "F", not booleans.
                    addUsersRequestData[0].user[iCounter].email = eachSyncCreateUserCommand.User.UserDetails.IsPlaceHolderUser ? null : eachSyncCreateUserCommand.User.UserDetails.EmailId;
                    addUsersRequestData[0].user[iCounter].firstName = eachSyncCreateUserCommand.User.UserDetails.FirstName;
                    addUsersRequestData[0].user[iCounter].isKeyContact = eachSyncCreateUserCommand.User.UserDetails.KeyContact;
                    addUsersRequestData[0].user[iCounter].isPlaceholderUser = eachSyncCreateUserCommand.User.UserDetails.IsPlaceHolderUser ? "T" : "F";
                    addUsersRequestData[0].user[iCounter].doNotSendAlert = eachSyncCreateUserCommand.User.UserDetails.DoNotSendAlert ? "T" : "F";
                    // The Specified flag is set together with the value it accompanies. The same
                    // pairing is used for id in the remove and update sections.
                    addUsersRequestData[0].user[iCounter].isKeyContactSpecified = true;
                    addUsersRequestData[0].user[iCounter].lastName = eachSyncCreateUserCommand.User.UserDetails.LastName;
                    addUsersRequestData[0].user[iCounter].org = eachSyncCreateUserCommand.User.UserDetails.Organization;
                    addUsersRequestData[0].user[iCounter].phone = eachSyncCreateUserCommand.User.UserDetails.Phone;
                    // preparing address request object
                    address addressRequest = new address();
                    addressRequest.address1 = eachSyncCreateUserCommand.User.UserDetails.Address1;
                    addressRequest.address2 = eachSyncCreateUserCommand.User.UserDetails.Address2;
                    addressRequest.state = eachSyncCreateUserCommand.User.UserDetails.State;
                    addressRequest.postalCode = eachSyncCreateUserCommand.User.UserDetails.Zip;
                    addressRequest.country = eachSyncCreateUserCommand.User.UserDetails.Country;
                    addressRequest.city = eachSyncCreateUserCommand.User.UserDetails.City;
                    // Assingnning address object to each addUsersRequestData
                    addUsersRequestData[0].user[iCounter].address = addressRequest;
                    addUsersRequestData[0].user[iCounter].title = eachSyncCreateUserCommand.User.UserDetails.JobTitle;
                    addUsersRequestData[0].user[iCounter].industry = eachSyncCreateUserCommand.User.UserDetails.IndustryName;
                    addUsersRequestData[0].user[iCounter].mobilePhone = eachSyncCreateUserCommand.User.UserDetails.Mobile;
                    addUsersRequestData[0].user[iCounter].fax = eachSyncCreateUserCommand.User.UserDetails.Fax;
                    // The time zone is sent as zoneName, but it is read back from the response
                    // field timeZone.
                    addUsersRequestData[0].user[iCounter].zoneName = eachSyncCreateUserCommand.User.UserDetails.TimeZone;
                    addUsersRequestData[0].user[iCounter].functionalArea = eachSyncCreateUserCommand.User.UserDetails.FunctionalArea;
                    // A welcome alert carrying the user's custom text is attached only when alerts
                    // are not suppressed. With DoNotSendAlert true, welcomeAlertDetails stays null
                    // and doNotSendAlert is "T".
                    if (!eachSyncCreateUserCommand.User.UserDetails.DoNotSendAlert)
                    {
                        addUsersRequestData[0].user[iCounter].welcomeAlertDetails = new welcomeAlertDetailsData();
                        addUsersRequestData[0].user[iCounter].welcomeAlertDetails.customNote = eachSyncCreateUserCommand.User.UserDetails.CustomAlertText;
                    }

                    // qnaAttributes is sent only when a coordinator value exists. The cast unwraps
                    // the nullable value, so true gives "T", false gives "F", and a missing value
                    // sends no element at all.
                    if (null != eachSyncCreateUserCommand.User.UserDetails.QnAAttributes && eachSyncCreateUserCommand.User.UserDetails.QnAAttributes.QnACoordinator != null)
                    {
                       addUsersRequestData[0].user[iCounter].qnaAttributes = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest.qnaAttributesData();
                       addUsersRequestData[0].user[iCounter].qnaAttributes.qnaCoordinator = (bool)eachSyncCreateUserCommand.User.UserDetails.QnAAttributes.QnACoordinator == true ? "T" : "F";
                    }

                    // populate sortable user field firstName & lastNameSort
                    if(null != eachSyncCreateUserCommand.User.UserDetails.UserFields && eachSyncCreateUserCommand.User.UserDetails.UserFields.Count > 0)
                    {
                        // Only Alphabet and Sort fields named exactly "First Name" or "Last Name"
                        // with a non-empty value are mapped; all other fields and null entries are
                        // skipped. If the list repeats a name and type pair, the later value wins.
                        // For example, a Sort field "Last Name" with value "abc" sets lastNameSort
                        // to "abc".
                        foreach (UserField userField in eachSyncCreateUserCommand.User.UserDetails.UserFields)
                        {
                            if(userField != null)
                            {
                                if(userField.FieldType==UserFieldTypes.Alphabet && !string.IsNullOrEmpty(userField.FieldValue))
                                {
                                    switch (userField.FieldName)
                                    {
                                        case "First Name":
                                            addUsersRequestData[0].user[iCounter].firstNameAlphabetical = userField.FieldValue;
                                            break;
                                        case "Last Name":
                                            addUsersRequestData[0].user[iCounter].lastNameAlphabetical = userField.FieldValue;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                if(userField.FieldType==UserFieldTypes.Sort && !string.IsNullOrEmpty(userField.FieldValue))
                                {
                                    switch (userField.FieldName)
                                    {
                                        case "First Name":
                                            addUsersRequestData[0].user[iCounter].firstNameSort = userField.FieldValue;
                                            break;
                                        case "Last Name":
                                            addUsersRequestData[0].user[iCounter].lastNameSort = userField.FieldValue;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }                            
                        }
                    }

                    // locale construction
                    string cultureName = LanguagePreferences.GetCultureNameFromLanguage(eachSyncCreateUserCommand.User.UserDetails.LanguagePreference);
                    // Hyphens in the culture name become underscores, so en-US is sent as en_US. A
                    // null or empty name is sent unchanged as userLocale.
                    if(!string.IsNullOrEmpty(cultureName))
                    {
                        cultureName=cultureName.Replace('-','_');
                    }
                    addUsersRequestData[0].user[iCounter].userLocale = cultureName;

                    // Assigning role for users
                    addUsersRequestData[0].user[iCounter].role = GetWorkspaceUserRole(eachSyncCreateUserCommand.User.UserDetails.Role);

                    iCounter++;

                    // The start time and InProgress status are set while the request is still
                    // being built. If a long.Parse further on throws, the commands already visited
                    // keep this state.
                    eachSyncCreateUserCommand.StartDateTime = System.DateTime.Now;
                    eachSyncCreateUserCommand.setStatus(Lanvivio.Common.SyncCommandStatus.InProgress);
                }
            }
			#endregion
			#region prepare xml for deleting users
			// Remove entries carry only id, version and, optionally, the shared alert note.
			if (syncDeleteUserCmds.Count > 0)
            {
                removeUsersRequestData[0].user = new userPartialType[syncDeleteUserCmds.Count];                
                removeUsersRequestData[0].workspaceId = long.Parse(syncDeleteUserCmds[0].User.Workspace.getWorkSpaceID());
                int iCounter = 0;
                foreach (SyncDeleteUserCommand eachSyncDeleteUserCommand in syncDeleteUserCmds)
                {
                    // Entries are created as userData but stored and set through the
                    // userPartialType element type of the remove section.
                    removeUsersRequestData[0].user[iCounter] = new userData();
                    removeUsersRequestData[0].user[iCounter].version = eachSyncDeleteUserCommand.User.Version;
                    // CurrentId has to hold numeric text, because long.Parse throws on null or
                    // non-numeric input before the try block is reached.
                    removeUsersRequestData[0].user[iCounter].id = long.Parse(eachSyncDeleteUserCommand.User.CurrentId);
                    // When a note is given, the same note goes on every removed user in the batch.
                    // Otherwise no alertDetails element is sent.
                    if (!string.IsNullOrEmpty(removeUserCustomNote))
                    {
                        removeUsersRequestData[0].user[iCounter].alertDetails = new alertDetailsData();
                        removeUsersRequestData[0].user[iCounter].alertDetails.note = removeUserCustomNote;
                    }
                    removeUsersRequestData[0].user[iCounter].idSpecified = true;
                    iCounter++;
                    eachSyncDeleteUserCommand.StartDateTime = System.DateTime.Now;
                    eachSyncDeleteUserCommand.setStatus(Lanvivio.Common.SyncCommandStatus.InProgress);
                }
            }
			#endregion
			#region prepare xml for updating users
            // Update entries carry only id, version, key contact, placeholder flag, role and Q&A
            // coordinator. Names, address, locale and user fields are not sent for updates.
            if (syncUpdateUserCmds.Count > 0)
            {
                updateUsersRequestData[0].user = new userData[syncUpdateUserCmds.Count];                
                updateUsersRequestData[0].workspaceId = long.Parse(syncUpdateUserCmds[0].User.Workspace.getWorkSpaceID());
                int iCounter = 0;
                foreach (SyncUpdateUserCommand eachSyncUpdtUsrcmd in syncUpdateUserCmds)
                {
                    updateUsersRequestData[0].user[iCounter] = new userData();
                    updateUsersRequestData[0].user[iCounter].version = eachSyncUpdtUsrcmd.User.Version;
                    updateUsersRequestData[0].user[iCounter].id = long.Parse(eachSyncUpdtUsrcmd.User.CurrentId);
                    updateUsersRequestData[0].user[iCounter].idSpecified = true;
                    updateUsersRequestData[0].user[iCounter].isKeyContact = eachSyncUpdtUsrcmd.User.UserDetails.KeyContact;
                    updateUsersRequestData[0].user[iCounter].isKeyContactSpecified = true;
                    updateUsersRequestData[0].user[iCounter].isPlaceholderUser = eachSyncUpdtUsrcmd.User.UserDetails.IsPlaceHolderUser ? "T" : "F";                    
                    updateUsersRequestData[0].user[iCounter].role = GetWorkspaceUserRole(eachSyncUpdtUsrcmd.User.UserDetails.Role);
                    if (null != eachSyncUpdtUsrcmd.User.UserDetails.QnAAttributes && eachSyncUpdtUsrcmd.User.UserDetails.QnAAttributes.QnACoordinator != null)
                    {
                        updateUsersRequestData[0].user[iCounter].qnaAttributes = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest.qnaAttributesData();
                        updateUsersRequestData[0].user[iCounter].qnaAttributes.qnaCoordinator = (bool)eachSyncUpdtUsrcmd.User.UserDetails.QnAAttributes.QnACoordinator == true ? "T" : "F";
                    }
                    iCounter++;
                    eachSyncUpdtUsrcmd.StartDateTime = System.DateTime.Now;
                    eachSyncUpdtUsrcmd.setStatus(Lanvivio.Common.SyncCommandStatus.InProgress);
                }
            }
			#endregion
            // Only serialization and the service call are inside this try. Building the sections
            // above happens outside it.
            try
            {
                // With all three lists empty nothing is sent and responseObject stays null. The
                // method then returns from the fallback branch without waiting.
                if (((null != addUsersRequestData[0].user) && (addUsersRequestData[0].user.Length > 0)) || ((null != removeUsersRequestData[0].user) && (removeUsersRequestData[0].user.Length > 0)) || ((null != updateUsersRequestData[0].user) && (updateUsersRequestData[0].user.Length > 0)))
                {
                    // A section is attached to the body only when it has users, so an empty list
                    // produces no element for it in the XML.
                    if ((null != addUsersRequestData[0].user) && (addUsersRequestData[0].user.Length > 0))
                    {
                        usersManagerRequestBody.addUsersRequest = addUsersRequestData;                        
                    }
                    if ((null != removeUsersRequestData[0].user) && (removeUsersRequestData[0].user.Length > 0))
                    {
                        usersManagerRequestBody.removeUsersRequest = removeUsersRequestData;                        
                    }
                    if ((null != updateUsersRequestData[0].user) && (updateUsersRequestData[0].user.Length > 0))
                    {
                        usersManagerRequestBody.updateUsersRequest = updateUsersRequestData;                        
                    }

                    // The body is serialized as userManagementRequest and stored on requestPro.
                    // That object is handed to the request wrapper before m_communicator.Invoke
                    // sends it.
                    string xml = SerializeToXml(usersManagerRequestBody, typeof(userManagementRequest));
                    requestPro.Xml = xml;

                    try
                    {
                        usersManagerRequest.usersManagerRequest(requestPro);
                        // The as cast yields null when Invoke returns anything other than a
                        // UsersManagerResponse. Control then goes to the fallback branch, the same
                        // as after a failed call.
                        responseObject = m_communicator.Invoke(usersManagerRequest) as UsersManagerResponse;
                    }
                    catch
                    {
                        // Exceptions from the call pass unchanged to the outer catch blocks below.
                        throw;
                    }
                }
            }
            catch (ILCBaseApplicationException illEx)
            {
                // Every ILCBaseApplicationException is logged first. Session-expired and
                // permission errors then leave the method with the commands still InProgress. Any
                // other error keeps its code and message for the fallback below.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(illEx, LogMessageType.ErrorLog);
                if (illEx is SessionExpiredException || illEx is Lanvivio.Common.Utilities.Exceptions.PermissionException)
                {
                    throw illEx;
                }
                else
                {
                    errorCode = illEx.ErrorCode;
                    errorMessage = illEx.Message;
                }
            }
            catch (System.Threading.ThreadAbortException thrEx)
            {
                // A thread abort is only logged here; no error code or message is recorded from
                // it.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(thrEx);
            }
            catch (Exception Ex)
            {
                // For any other exception only the message is kept. errorCode stays empty, so the
                // fallback uses IL_ARC_500_999 for any list it cannot check.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(Ex, LogMessageType.ErrorLog);
                errorMessage = Ex.Message;
            }
            // Results are applied only when a response body came back; otherwise the else branch
            // performs the delayed check. Each section is matched by position only when its user
            // count equals the command count. For example, with three create commands and three
            // returned users, user[1] belongs to the second command; with only two returned users,
            // all three commands are errored out together.
            if (null != responseObject && null != responseObject.m_userManagementResponse)
            {
                    if (null != responseObject.m_userManagementResponse.addUsersResponse && null != responseObject.m_userManagementResponse.addUsersResponse.user && responseObject.m_userManagementResponse.addUsersResponse.user.Length == syncCreateUserCmds.Count)
                    {
                        int iUserCounter = 0;
                        foreach (SyncCreateUserCommand eachSyncCreateUserCommand in syncCreateUserCmds)
                        {
                            // A null entry at a position is skipped, and that command keeps the
                            // InProgress status set while building.
                            if (null != responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter])
                            {
                                // Creates are judged by IsValidCGLSuccessCode. Removes and updates
                                // below accept only the literal code "200".
                                if (Lanvivio.Common.Utilities.CommonUtilities.IsValidCGLSuccessCode(responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].status.code))
                                {
                                    eachSyncCreateUserCommand.EndDateTime = System.DateTime.Now;
                                    eachSyncCreateUserCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                    // ErrorReason and WSBErrorCode are filled even on success,
                                    // from the status message and from getCGLErrorCode applied to
                                    // the status code.
                                    eachSyncCreateUserCommand.ErrorReason = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].status.message;
                                    eachSyncCreateUserCommand.WSBErrorCode=getCGLErrorCode(responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].status.code);
                                    // populate userDetails of each command to return current id back to calling application.
                                    eachSyncCreateUserCommand.User.CurrentId = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.id.ToString();                                                                        
                                    // The server's id, version and details overwrite the local
                                    // values, so the caller holds the user as stored.
                                    // isPlaceholderUser maps "T" to true and any other value to
                                    // false.
                                    eachSyncCreateUserCommand.User.Version = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.version;                                    
                                    eachSyncCreateUserCommand.User.UserDetails.EmailId = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.email;
                                    eachSyncCreateUserCommand.User.UserDetails.AliasEmailId = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.aliasEmail;
                                    eachSyncCreateUserCommand.User.UserDetails.IsPlaceHolderUser = (responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.isPlaceholderUser == "T" ? true : false);
                                    eachSyncCreateUserCommand.User.UserDetails.FirstName = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.firstName;
                                    eachSyncCreateUserCommand.User.UserDetails.LastName = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.lastName;
                                    eachSyncCreateUserCommand.User.UserDetails.Organization = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.org;
                                    eachSyncCreateUserCommand.User.UserDetails.Phone = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.phone;
                                    eachSyncCreateUserCommand.User.UserDetails.Fax = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.fax;
                                    eachSyncCreateUserCommand.User.UserDetails.Mobile = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.mobile;
                                    eachSyncCreateUserCommand.User.UserDetails.JobTitle = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.jobTitle;
                                    eachSyncCreateUserCommand.User.UserDetails.IndustryName = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.industryName;
                                    eachSyncCreateUserCommand.User.UserDetails.FunctionalArea = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.functionalArea;
                                    eachSyncCreateUserCommand.User.UserDetails.TimeZone = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.timeZone;
                                    eachSyncCreateUserCommand.User.UserDetails.City = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.city;
                                    eachSyncCreateUserCommand.User.UserDetails.Country = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.country;
                                    eachSyncCreateUserCommand.User.UserDetails.State = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.state  ;
                                    eachSyncCreateUserCommand.User.UserDetails.Zip = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.zip;
                                    eachSyncCreateUserCommand.User.UserDetails.Address1 = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.address1;
                                    eachSyncCreateUserCommand.User.UserDetails.Address2 = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.address2;
                                    eachSyncCreateUserCommand.User.UserDetails.Address3 = responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.address3;
                                    // Four name fields are then appended rather than replaced, so
                                    // fields already on the command remain and may appear twice. A
                                    // sort value equal to the plain name is stored as an empty
                                    // string: if firstName is "abc", a firstNameSort of "abc"
                                    // gives "", while "abd" is kept as is.
                                    if (null == eachSyncCreateUserCommand.User.UserDetails.UserFields)
                                    {
                                        eachSyncCreateUserCommand.User.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                                    }

                                    // Populating user sortable fields in Return object.
                                    eachSyncCreateUserCommand.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, (responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.firstNameSort!=responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.firstName ? responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.firstNameSort : "" )))
                                    ;                                    
                                    eachSyncCreateUserCommand.User.UserDetails.UserFields.Add(new UserField("Last Name" , UserFieldTypes.Sort, responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.lastNameSort!=responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.lastName ? responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.lastNameSort : "" ));

                                    //Populating alphabetic user fields in Return object.
                                    eachSyncCreateUserCommand.User.UserDetails.UserFields.Add(new UserField("First Name" , UserFieldTypes.Alphabet, responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.firstNameAlphabetical));
                                    eachSyncCreateUserCommand.User.UserDetails.UserFields.Add(new UserField("Last Name" , UserFieldTypes.Alphabet, responseObject.m_userManagementResponse.addUsersResponse.user[iUserCounter].detail.lastNameAlphabetical));
                                }
                                else
                                {
                                    // SetCreateUserCommandErrorOut reads the status at this
                                    // position in the response and fails this one command with it.
                                    SetCreateUserCommandErrorOut(responseObject, iUserCounter, eachSyncCreateUserCommand);
                                }
                            }
                            // The counter advances for null entries as well, which keeps positions
                            // aligned with the response array.
                            iUserCounter++;
                        }
                    }
                    else
                    {
                        //************** Logic After User Management API Meets Socket Timeout ******************
                        SetCreateUserCommandsErrorOut(syncCreateUserCmds,
                                         errorCode,
                                         errorMessage);
                        //************** Logic After User Management API Meets Socket Timeout ******************
                    }
                    // The create branch above uses the bulk error-out whenever the add response is
                    // missing or its count differs. After a normal call, errorCode and
                    // errorMessage are still empty at that point. An empty create list with no add
                    // section in the response also reaches that call. Removes use the same
                    // positional matching.
                    if (null != responseObject.m_userManagementResponse.removeUsersResponse && null != responseObject.m_userManagementResponse.removeUsersResponse.user && responseObject.m_userManagementResponse.removeUsersResponse.user.Length == syncDeleteUserCmds.Count)
                    {
                        int iUserCounter = 0;
                        foreach (SyncDeleteUserCommand eachSyncDeleteUserCommand in syncDeleteUserCmds)
                        {
                            if (null != responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter])
                            {
                                // A successful remove copies back only the id and version; no
                                // other details are returned for it.
                                if (responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter].status.code == "200")
                                {
                                    eachSyncDeleteUserCommand.EndDateTime = System.DateTime.Now;
                                    eachSyncDeleteUserCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                    eachSyncDeleteUserCommand.ErrorReason = responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter].status.message;
                                    eachSyncDeleteUserCommand.WSBErrorCode = getCGLErrorCode(responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter].status.code);
                                    // populate userDetails of each command to return current id back to calling application.
                                    eachSyncDeleteUserCommand.User.CurrentId = responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter].detail.id.ToString();
                                    eachSyncDeleteUserCommand.User.Version = responseObject.m_userManagementResponse.removeUsersResponse.user[iUserCounter].detail.version;
                                
                                }
                                else
                                {
                                    // The status at this position is used to fail just this remove
                                    // command.
                                    SetDeleteUserCommandErrorOut(responseObject, iUserCounter, eachSyncDeleteUserCommand);
                                }
                            }
                            iUserCounter++;
                        }
                    }
                    else
                    {
                        //************** Logic After User Management API Meets Socket Timeout ******************
                        SetDeleteUserCommandsErrorOut(syncDeleteUserCmds,
                                         errorCode,
                                         errorMessage);
                        //************** Logic After User Management API Meets Socket Timeout ******************
                    }
                    // Update results follow the create results, except that success requires
                    // exactly the code "200".
                    if (null != responseObject.m_userManagementResponse.updateUsersResponse && null != responseObject.m_userManagementResponse.updateUsersResponse.user && responseObject.m_userManagementResponse.updateUsersResponse.user.Length == syncUpdateUserCmds.Count)
                    {
                        int iUserCounter = 0;
                        foreach (SyncUpdateUserCommand eachSyncUpdtUsrcmd in syncUpdateUserCmds)
                        {
                            if (null != responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter])
                            {
                                if (responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].status.code == "200")
                                {
                                    eachSyncUpdtUsrcmd.EndDateTime = System.DateTime.Now;
                                    eachSyncUpdtUsrcmd.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                    eachSyncUpdtUsrcmd.ErrorReason = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].status.message;
                                    eachSyncUpdtUsrcmd.WSBErrorCode = getCGLErrorCode(responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].status.code);
                                    // populate userDetails of each command to return current id back to calling application.
                                    eachSyncUpdtUsrcmd.User.CurrentId = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.id.ToString();                                    
                                    // As for creates, the server's version and details replace the
                                    // local values on success.
                                    eachSyncUpdtUsrcmd.User.Version = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.version;
                                    eachSyncUpdtUsrcmd.User.UserDetails.EmailId = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.email;
                                    eachSyncUpdtUsrcmd.User.UserDetails.AliasEmailId = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.aliasEmail;
                                    eachSyncUpdtUsrcmd.User.UserDetails.IsPlaceHolderUser = (responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.isPlaceholderUser == "T" ? true : false);
                                    eachSyncUpdtUsrcmd.User.UserDetails.FirstName = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.firstName;
                                    eachSyncUpdtUsrcmd.User.UserDetails.LastName = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.lastName;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Organization = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.org;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Phone = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.phone;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Fax = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.fax;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Mobile = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.mobile;
                                    eachSyncUpdtUsrcmd.User.UserDetails.JobTitle = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.jobTitle;
                                    eachSyncUpdtUsrcmd.User.UserDetails.IndustryName = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.industryName;
                                    eachSyncUpdtUsrcmd.User.UserDetails.FunctionalArea = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.functionalArea;
                                    eachSyncUpdtUsrcmd.User.UserDetails.TimeZone = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.timeZone;
                                    eachSyncUpdtUsrcmd.User.UserDetails.City = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.city;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Country = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.country;
                                    eachSyncUpdtUsrcmd.User.UserDetails.State = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.state;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Zip = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.zip;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Address1 = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.address1;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Address2 = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.address2;
                                    eachSyncUpdtUsrcmd.User.UserDetails.Address3 = responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.address3;
                                    // Updated users get the same append-and-compare treatment for
                                    // the four name fields as created users.
                                    if (null == eachSyncUpdtUsrcmd.User.UserDetails.UserFields)
                                    {
                                        eachSyncUpdtUsrcmd.User.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                                    }

                                    // Populating user sortable fields in Return object.
                                    eachSyncUpdtUsrcmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, (responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.firstNameSort!=responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.firstName ? responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.firstNameSort : "")))
                                    ;
                                    eachSyncUpdtUsrcmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.lastNameSort!=responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.lastName? responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.lastNameSort : ""));

                                    //Populating alphabetic user fields in Return object.
                                    eachSyncUpdtUsrcmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.firstNameAlphabetical));
                                    eachSyncUpdtUsrcmd.User.UserDetails.UserFields.Add(new UserField("Last Name" , UserFieldTypes.Alphabet, responseObject.m_userManagementResponse.updateUsersResponse.user[iUserCounter].detail.lastNameAlphabetical));

                                }
                                else
                                {
                                    SetUpdateUserCommandErrorOut(responseObject, iUserCounter, eachSyncUpdtUsrcmd);
                                }
                            }
                            iUserCounter++;
                        }
                    }
                    else
                    {
                        //************** Logic After User Management API Meets Socket Timeout ******************
                        SetUpdateUserCommandsErrorOut(syncUpdateUserCmds,
                                         errorCode,
                                         errorMessage);
                        return;
                    }
            }
            else
            {
                if (syncCreateUserCmds.Count == 0 && syncUpdateUserCmds.Count == 0 && syncDeleteUserCmds.Count == 0)
                {
                    return;
                }
                // The wait is read from configuration as a number of seconds, and the calling
                // thread is blocked for the whole wait. A missing, unparsable or zero value gives
                // 300 seconds. For example, "120" sleeps 120000 ms, and "abc" sleeps 300000 ms,
                // five minutes.
                string waitTimeValue = BusinessConfiguration.GetConfigurationValue("WaitForUserGroupFallbackCheck");
                int waitTime = 0;
                int.TryParse(waitTimeValue, out waitTime);
                if (waitTime == 0)
                {
                    waitTime = 300;
                }
                System.Threading.Thread.Sleep(waitTime * 1000);
                
                // ValidateUserCommandsOnFailure assigns all three dictionaries through out
                // parameters. This code reads a create entry as the user found, or null, and a
                // remove or update entry as true or false. A dictionary that comes back empty
                // leaves its list to be errored out in bulk at the end.
                System.Collections.Generic.Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser> createCommandWorkspaceUserDictionary = new System.Collections.Generic.Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser>();
                System.Collections.Generic.Dictionary<SyncUpdateUserCommand, bool> updateCommandUserDictionary = new System.Collections.Generic.Dictionary<SyncUpdateUserCommand, bool>();
                System.Collections.Generic.Dictionary<SyncDeleteUserCommand, bool> deleteCommandUserDictionary = new System.Collections.Generic.Dictionary<SyncDeleteUserCommand, bool>();

                //************** Logic After User Management API Meets Socket Timeout ******************
                ValidateUserCommandsOnFailure(syncCreateUserCmds, syncUpdateUserCmds, syncDeleteUserCmds, out createCommandWorkspaceUserDictionary, out updateCommandUserDictionary, out deleteCommandUserDictionary);

                // Each flag records whether its list had any dictionary entry. A list whose flag
                // stays false is failed as a whole in the last region.
                bool createCommandEvaluated = false;
                bool updateCommandEvaluated = false;
                bool deleteCommandEvaluated = false;

                #region Evaluate Create User Commands
                
                // A command missing from the dictionary is not touched here and keeps its
                // InProgress status, even though the flag marks its list as evaluated.
                if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0 && createCommandWorkspaceUserDictionary.Count > 0)
                {
                    createCommandEvaluated = true;
                    foreach (SyncCreateUserCommand createCommand in syncCreateUserCmds)
                    {
                        if (createCommandWorkspaceUserDictionary.ContainsKey(createCommand))
                        {
                            AbstractWorkspaceUser user = createCommandWorkspaceUserDictionary[createCommand];

                            // A found user completes the command, and its stored details are
                            // copied back just as after a normal response. Its user fields are
                            // appended as new UserField copies, not shared instances.
                            if (user != null)
                            {
                                createCommand.EndDateTime = System.DateTime.Now;
                                createCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                createCommand.User.CurrentId = user.CurrentId;
                                createCommand.User.Version = user.Version;
                                createCommand.User.UserDetails.EmailId = user.UserDetails.EmailId;
                                createCommand.User.UserDetails.AliasEmailId = user.UserDetails.AliasEmailId;
                                createCommand.User.UserDetails.IsPlaceHolderUser = user.UserDetails.IsPlaceHolderUser;
                                createCommand.User.UserDetails.FirstName = user.UserDetails.FirstName;
                                createCommand.User.UserDetails.LastName = user.UserDetails.LastName;
                                createCommand.User.UserDetails.Organization = user.UserDetails.Organization;
                                createCommand.User.UserDetails.Phone = user.UserDetails.Phone;
                                createCommand.User.UserDetails.Fax = user.UserDetails.Fax;
                                createCommand.User.UserDetails.Mobile = user.UserDetails.Mobile;
                                createCommand.User.UserDetails.JobTitle = user.UserDetails.JobTitle;
                                createCommand.User.UserDetails.IndustryName = user.UserDetails.IndustryName;
                                createCommand.User.UserDetails.FunctionalArea = user.UserDetails.FunctionalArea;
                                createCommand.User.UserDetails.TimeZone = user.UserDetails.TimeZone;
                                createCommand.User.UserDetails.City = user.UserDetails.City;
                                createCommand.User.UserDetails.Country = user.UserDetails.Country;
                                createCommand.User.UserDetails.State = user.UserDetails.State;
                                createCommand.User.UserDetails.Zip = user.UserDetails.Zip;
                                createCommand.User.UserDetails.Address1 = user.UserDetails.Address1;
                                createCommand.User.UserDetails.Address2 = user.UserDetails.Address2;
                                createCommand.User.UserDetails.Address3 = user.UserDetails.Address3;
                                if (null == createCommand.User.UserDetails.UserFields)
                                {
                                    createCommand.User.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                                }
                                if (null != (user.UserDetails.UserFields) && user.UserDetails.UserFields.Count > 0)
                                {
                                    foreach (UserField userField in user.UserDetails.UserFields)
                                    {
                                        UserField newUserField = new UserField()
                                        {
                                            FieldName = userField.FieldName,
                                            FieldType = userField.FieldType,
                                            FieldValue = userField.FieldValue
                                        };
                                        createCommand.User.UserDetails.UserFields.Add(newUserField);

                                    }
                                }
                            }
                            else
                            {
                                // A null user fails the command with code IL_ARC_500_999 and the
                                // resource text stored under that key.
                                createCommand.EndDateTime = System.DateTime.Now;
                                createCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                                createCommand.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                createCommand.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }                        
                    }
                }

                #endregion

                #region Evaluate Delete User Commands

                // For removes, true completes the command and false fails it with IL_ARC_500_999.
                // Null commands and commands absent from the dictionary are left as they are. No
                // details are copied back.
                if (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0 && deleteCommandUserDictionary.Count > 0)
                {
                    deleteCommandEvaluated = true;
                    foreach (SyncDeleteUserCommand deleteCommand in syncDeleteUserCmds)
                    {
                        if (deleteCommand != null && deleteCommandUserDictionary.ContainsKey(deleteCommand))
                        {
                            if (deleteCommandUserDictionary[deleteCommand])
                            {
                                deleteCommand.EndDateTime = System.DateTime.Now;
                                deleteCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                            }
                            else
                            {
                                deleteCommand.EndDateTime = System.DateTime.Now;
                                deleteCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                                deleteCommand.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                deleteCommand.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }

                #endregion

                #region Evaluate Update User Commands

                // Updates follow the same rule. A completed update keeps the details it already
                // has, since nothing is copied back in this branch.
                if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0 && updateCommandUserDictionary.Count > 0)
                {
                    updateCommandEvaluated = true;
                    foreach (SyncUpdateUserCommand updateCommand in syncUpdateUserCmds)
                    {
                        if (null != updateCommand && updateCommandUserDictionary.ContainsKey(updateCommand))
                        {
                            if (updateCommandUserDictionary[updateCommand])
                            {
                                updateCommand.EndDateTime = System.DateTime.Now;
                                updateCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                            }
                            else
                            {
                                updateCommand.EndDateTime = System.DateTime.Now;
                                updateCommand.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                                updateCommand.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                updateCommand.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }

                #endregion


                #region Evaluate commands for which user evaluation do not find
                // Lists whose dictionary came back empty are failed in bulk. errorCode defaults to
                // IL_ARC_500_999 when no application exception supplied one, and once set it is
                // reused for the lists that follow. errorMessage may still be empty, for instance
                // when Invoke returned no usable response without throwing.
                if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0 && createCommandEvaluated == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetCreateUserCommandsErrorOut(syncCreateUserCmds,
                                     errorCode,
                                     errorMessage);
                }
                if (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0 && deleteCommandEvaluated == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetDeleteUserCommandsErrorOut(syncDeleteUserCmds,
                                     errorCode,
                                     errorMessage);
                }
                if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0 && updateCommandEvaluated == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetUpdateUserCommandsErrorOut(syncUpdateUserCmds,
                                     errorCode,
                                     errorMessage);
                }
                #endregion

                //************** Logic After User Management API Meets Socket Timeout ******************
            }
           
        }
        #endregion
    }
}
