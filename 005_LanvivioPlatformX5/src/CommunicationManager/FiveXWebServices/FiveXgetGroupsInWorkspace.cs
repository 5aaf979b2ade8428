/*
 * Lists the groups in a workspace through the group web service and assembles them into the result
 * array, with an extra slot for a participant group partial when one is present.
 * getGroupsInWorkspace stores the workspace URI and the flag in fields, runs the inherited
 * performWebServiceOperation, and returns totalGroup as performOperation leaves it.
 * performOperation applies the current context's proxy when present, calls getGroupsInWorkspace on
 * the service, and then picks one of three ways to build the result. SOAP header faults are mapped
 * to typed application exceptions and rethrown.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    internal class FiveXgetGroupsInWorkspace : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;

        bool m_getParticipantGroup;
        /// <summary>
        /// Result array built by performOperation. It is the value getGroupsInWorkspace returns.
        /// </summary>
        apiGroupPartial[] totalGroup;
        private string m_WorkspaceUri;

        public FiveXgetGroupsInWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;

        }

        internal apiGroupPartial[] getGroupsInWorkspace(string p_workspaceUri, bool p_getParticipantGroup)
        {
            m_WorkspaceUri = p_workspaceUri;
            m_getParticipantGroup = p_getParticipantGroup;
            performWebServiceOperation();
            return totalGroup;
        }

        protected override void performOperation()
        {
            // Both locals are reset to null on every call. participantgroupPart decides which of
            // the branches below builds totalGroup.
            apiGroupPartial[] groupPartArray = null;
            apiGroupPartial participantgroupPart = null;

            try
            {
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetgroupServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                // The reply's Length is read next without a null check, so a null reply would
                // raise NullReferenceException, which this catch block does not handle.
                groupPartArray = m_webserviceObjectsClass.GetgroupServiceObject.getGroupsInWorkspace(m_webserviceObjectsClass.groupServiceILContext, m_WorkspaceUri);
              
                //First check if any groups exist in the Workspace

                if (groupPartArray.Length != 0)
                {

                    //If both Participant Group AND BCs are requested:
                    if (participantgroupPart != null)
                    {
                        //Calculate the total number of partials
                        int totalNumberOfPartials = groupPartArray.Length + 1;

                        //Create array of apiGroupPartial with size totalNumberOfPartials
                        totalGroup = new apiGroupPartial[totalNumberOfPartials];

                        //Populate totalGroup with BCs returned in the groupPartArray array
                        for (int i = 0; i <= groupPartArray.Length - 1; i++)
                        {
                            // Copies each service partial to the same index. For example, with 3
                            // groups the array has length 4, indices 0 to 2 hold the groups, and
                            // index 3 is kept for the participant group.
                            totalGroup[i] = groupPartArray[i];
                        }

                        //Populate participantgroup to totalGroup manually
                        totalGroup[groupPartArray.Length] = participantgroupPart;
                    }
                    //If only BCs are requested:
                    else
                    {
                        // When no participant group partial is present, totalGroup ends up
                        // referring to the service's own array rather than a copy.
                        totalGroup = new apiGroupPartial[groupPartArray.Length];
                        totalGroup = groupPartArray;
                    }
                }
                //If only PG is requested:
                else if (participantgroupPart != null)
                {
                    // With no workspace groups but a participant group partial, the result is a
                    // one-element array holding that partial. If both are absent, totalGroup is
                    // not assigned during this call.
                    totalGroup = new apiGroupPartial[1];

                    //Populate participantgroup to totalGroup
                    totalGroup[0] = participantgroupPart;
                }
            }
            catch (SoapHeaderException ilcex)
            {
                ILCBaseApplicationException ile;
                // An invalid or missing session gives SessionExpiredException with IL_3_002_001.
                // The permission faults give PermissionException with IL_3_003_003 or
                // IL_3_003_005. Any other fault code is converted by ConvertWSBErrorCode.
                if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ile = new SessionExpiredException("Session Expired.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_002_001";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_003";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_005";
                }
                
                else
                {
                    ile = new WSBSoapHeaderException("Soap Header Error.", (Exception)ilcex);
                    ile.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + ile.Message, LogMessageType.ExceptionMessage, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                // The mapped exception is logged, handled and thrown, so no partial result reaches
                // the caller when a SOAP header fault occurs.
                throw ile;
            }
        }

    }
}
