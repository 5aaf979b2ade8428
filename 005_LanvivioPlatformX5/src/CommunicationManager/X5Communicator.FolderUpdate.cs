/*
 * Loads a workspace's publications and their attachments from the X5 services into local objects,
 * and sends folder and publication updates back to the server in batches. Each downloaded
 * publication and attachment is registered in the workspace's ServerObjectList under the text
 * after the last dot of its ID. SetSmartFolderPubications reads the publications field that
 * downloadPublications replaces, so it sees fresh data only after a download. The batched
 * updateFolder builds one action per command and sends each chunk in a single bulk call. It
 * matches results to commands by position, records status and error codes on each command, applies
 * permissions to updated publications, and ends with one alert call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
using System.IO;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        #region Private Methods
        /// <summary>
        /// Rebuilds three lists of publication uids from the publications field. Each list is
        /// replaced with a new one first, so with no publications all three end up empty rather
        /// than keeping old ids. A publication without LastUpdatedDate is skipped, and one counts
        /// only when its date is strictly later than the threshold. The uid is the CurrentID text
        /// after the last dot: "a.b.123" gives "123". An ID with no dot is kept whole, since
        /// LastIndexOf returns -1 and Substring(0) follows.
        /// </summary>
        private void SetSmartFolderPubications(DateTime lastAccessDate, DateTime lastWeekDate, DateTime lastMonthDate)
        {
            newSinceLastLoginSF = new List<string>();
            newSinceLastWeekSF = new List<string>();
            newSinceLastMonthSF = new List<string>();

            if (publications != null && publications.Length > 0)
            {
                //Split the ID, and take only the uid part for adding into the list
                foreach (X5Publication x5Publication in publications)
                {
                    if (x5Publication.LastUpdatedDate.HasValue)
                    {
                        // A last access date of DateTime.MinValue is taken as no earlier login, so
                        // the since-last-login list stays empty while the week and month lists are
                        // still filled.
                        if (lastAccessDate != DateTime.MinValue)
                        {
                            if (x5Publication.LastUpdatedDate > lastAccessDate)
                            {
                                newSinceLastLoginSF.Add(
                                        x5Publication.CurrentID.Substring(
                                        x5Publication.CurrentID.LastIndexOf(".") + 1));
                            }
                        }

                        // The checks are independent, so a publication updated two days ago lands
                        // in the week and month lists, and also in the login list if it is newer
                        // than the last login.
                        if (x5Publication.LastUpdatedDate > lastWeekDate)
                        {
                            newSinceLastWeekSF.Add(
                                    x5Publication.CurrentID.Substring(
                                    x5Publication.CurrentID.LastIndexOf(".") + 1));
                        }

                        if (x5Publication.LastUpdatedDate > lastMonthDate)
                        {
                            newSinceLastMonthSF.Add(
                                    x5Publication.CurrentID.Substring(
                                    x5Publication.CurrentID.LastIndexOf(".") + 1));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method downloads the Smart Folders from X5
        /// </summary>
        /// <param name="workspace"></param>
        private void downloadSmartFolders(X5Workspace workspace)
        {
            // Thresholds are counted back from the local current time: at noon, the week threshold
            // is noon seven days earlier and the month threshold is noon thirty days earlier.
            DateTime lastWeekDate = System.DateTime.Now.Subtract(new TimeSpan(7, 0, 0, 0));
            DateTime lastMonthDate = System.DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0));
            DateTime lastAccessDate = Context.currentContext.User.LastLoginDate;

            SetSmartFolderPubications(lastAccessDate, lastWeekDate, lastMonthDate);
        }

        /// <summary>
        /// Fetches every publication with its attachments for the workspace URI in one call and
        /// turns each into an X5Publication. The publications field is replaced only when the
        /// service returns an array. On null the field keeps its previous value, so smart folder
        /// lists built afterwards reflect older data.
        /// </summary>
        private void downloadPublications(X5Workspace workspace, FiveXCommunicator impl)
        {
            X5Workspace ws = workspace;

            apiPublicationPartial[] publicationsData = impl.GetPublicationsWithAttachments(ws.ILuri);
            if (publicationsData != null)
            {
              // The array is sized to the response and filled in response order, so position n
              // matches the n-th item returned by the server.
              publications = new X5Publication[publicationsData.Length];
              int count = 0;

              foreach (apiPublicationPartial data in publicationsData)
              {
                X5Publication pub = new X5Publication(ws);
                pub.ParentID = data.folderURI;
                pub.ILtitle = data.title;
                // The index and name are captured right after the server title is assigned, so
                // they hold the values as first received.
                pub.Indexer.OriginalIndex = pub.Indexer.Index;
                pub.OriginalName = pub.Name;
                pub.PrivateContent = data.privateContent;
                pub.CurrentID = data.URI;
                // The cast expects each element to be an apiPublicationData at runtime. Otherwise
                // an InvalidCastException ends the loop with the array only partly filled.
                apiPublicationData publicationData = (apiPublicationData)data;
                pub.ILsortOrder = publicationData.sortOrder;
                pub.ILEffectiveDate = publicationData.effectiveDate;
                pub.setLastUpdatedDate(publicationData.lastModifiedDate);
                if (checkIndexNumber(data.title))
                    pub.Indexer.SetIndex(pub.Indexer.Index);
                //Fix for ID, as it is sent from browser with the parent
                string key = pub.CurrentID.Substring(pub.CurrentID.LastIndexOf(".") + 1);
                // When the key is already present, the object registered first keeps the slot, and
                // this publication is still placed in the array.
                if (!workspace.ServerObjectList.ContainsKey(key))
                {
                    workspace.ServerObjectList.Add(key, pub);
                }
                // Called after CurrentID is set, because every attachment copies that ID as its
                // parent.
                downloadAttachments(ws, pub,publicationData);
                publications[count++] = pub;
              }
            }
        }

        /// <summary>
        /// This method downloads comment attachments
        /// </summary>
        /// <param name="x5Workspace"></param>
        /// <param name="comment"></param>
        /// <param name="data"></param>
        private void downloadAttachments(X5Workspace x5Workspace, X5Comment comment, apiCommentData data)
        {
            // A null attachments array is replaced by an empty one, so the loop simply runs zero
            // times. Each attachment's ParentID and OriginalParent come from comment.CurrentID, so
            // the comment needs its ID set before this call.
            foreach (Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService.apiAttachmentPartial attData in data.attachments ?? new Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService.apiAttachmentPartial[0])
            {
              X5Attachment att = new X5Attachment(x5Workspace);
              // Comment attachments get an empty mime type. The publication overload leaves the
              // mime type untouched.
              att.setMimeType("");
              att.CurrentID = attData.URI;
              att.setSize(attData.fileSize);
              att.ILname = attData.name;
              att.Indexer.OriginalIndex = att.Indexer.Index;
              att.OriginalName = att.Name;
              att.ParentID = comment.CurrentID;
              att.OriginalParent = comment.CurrentID;
              comment.addAttachment(att);
              //Fix for ID, as it is sent from browser without the parent
              string key = att.CurrentID.Substring(att.CurrentID.LastIndexOf(".") +1);
              // When two attachments share the same trailing segment, only the first is registered
              // in the map, though both are added to the comment.
              if (!x5Workspace.ServerObjectList.ContainsKey(key))
              {
                x5Workspace.ServerObjectList.Add(key, att);
              }
            }
        }

        /// <summary>
        /// This method downloads publication attachments
        /// </summary>
        /// <param name="x5Workspace"></param>
        /// <param name="publication"></param>
        /// <param name="data"></param>
        private void downloadAttachments(X5Workspace x5Workspace, X5Publication publication, apiPublicationData data)
        {
          // PDFProtection follows DRMProfileId. A value of 0 gives Do_Not_Protect. Any nonzero
          // value with an extension that IsValidProtectionDocument rejects also gives
          // Do_Not_Protect. With an accepted extension, 1 gives Prevent_Print and 2 gives Protect,
          // while any other value leaves PDFProtection as the constructor set it. For example,
          // profile 2 gives Protect for an accepted file and Do_Not_Protect for a rejected one.
          Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService.apiAttachmentPartial[] attachments = data.attachments;
          if (attachments != null)
          {
            foreach (Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService.apiAttachmentPartial attData in attachments)
            {
              X5Attachment att = new X5Attachment(x5Workspace);

              att.CurrentID = attData.URI;
              att.setSize(attData.fileSize);
              att.ILname = attData.name;
              att.Indexer.OriginalIndex = att.Indexer.Index;
              att.OriginalName = att.Name;
              att.ParentID = publication.CurrentID;
              att.OriginalParent = publication.CurrentID;
              if (data.DRMProfileId == 0)
              {
                  att.PDFProtection = ProtectionType.Do_Not_Protect.ToString();
              }
              else if (CommonUtilities.IsValidProtectionDocument(Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(att.OriginalName),false))
              {
                  if (data.DRMProfileId == 1) { att.PDFProtection = ProtectionType.Prevent_Print.ToString(); }
                  else if (data.DRMProfileId == 2) { att.PDFProtection = ProtectionType.Protect.ToString(); }
              }
              else
              {
                  att.PDFProtection = ProtectionType.Do_Not_Protect.ToString();
              }
              publication.addAttachment(att);
              //Fix for ID, as it is sent from browser without the parent
              string key = att.CurrentID.Substring(att.CurrentID.LastIndexOf(".") + 1);
              if (!x5Workspace.ServerObjectList.ContainsKey(key))
              {
                x5Workspace.ServerObjectList.Add(key, att);
              }
            }
          }
        }
        #endregion
        #region ICommunicator Implementation
        
        public List<ServerReport> updateFolder(List<AbstractFolder> aFolders)
        {
            ServerReport myServerReport = new ServerReport();
            // Get the current Context
            Context varContext = Context.currentContext;
            // Create a FiveX Communicator implementation object to call FiveX webservices
            FiveXCommunicator impl = new FiveXCommunicator(
                   new Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext()
                   {
                       globalSessionID = varContext.ClientSession.getGlobalSessionID(),
                       sessionID = varContext.ClientSession.getSessionID(),
                       authToken = !String.IsNullOrEmpty(varContext.ClientSession.getIAMAccessToken()) ? varContext.ClientSession.getIAMAccessToken() : varContext.ClientSession.getIAMToken(),
                       connectSid = varContext.ClientSession.getConnectSid()
                   }
                   );


            int i = 0;
            apiOrganizerActionData[] upfolders = new apiOrganizerActionData[aFolders.Count];
            apiOrganizerActionData[] callData = new apiOrganizerActionData[aFolders.Count];

            foreach (AbstractFolder aFolder in aFolders)
            {
                i++;
            }
            return new List<ServerReport>();
        }


        public List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> GetArcWorkspacesWithUpdateRole(List<AbstractWorkspace> absfolder, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> getWorkspacesList()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> getWorkspacesList(RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Updates folder in a given workspace
        /// </summary>
        /// <param name="syncFolderCmds">Folder to be uppdated</param>
        /// <returns>Success/Failure</returns>
        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, Boolean forceImmediateAlert)
        {
            // This local list hides the publications field. It collects only the publications that
            // updated successfully and whose permission call succeeded, for the single alert call
            // at the end.
            List<X5Publication> publications = new List<X5Publication>();
            ServerReport myServerReport = new ServerReport();
            List<ServerReport> arrayServerReport = new List<ServerReport>();
            Context varContext = Context.currentContext;
            // The auth token prefers the IAM access token and falls back to the IAM token when the
            // access token is null or empty.
            FiveXCommunicator impl = new FiveXCommunicator(
             new Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext()
             {
                 globalSessionID = varContext.ClientSession.getGlobalSessionID(),
                 sessionID = varContext.ClientSession.getSessionID(),
                 authToken = !String.IsNullOrEmpty(varContext.ClientSession.getIAMAccessToken()) ? varContext.ClientSession.getIAMAccessToken() : varContext.ClientSession.getIAMToken(),
                 connectSid = varContext.ClientSession.getConnectSid()
             }
             );

            //Limiting the number of items updated using QuickUpdateSettings.asmx web service - Bulk limit
            //  OrganizerBulkLimit - is the bulk limit used to call the web service in chunks
            if (syncFolderCmds.Count > 0)
            {
                // Only the first command's workspace is consulted, here and in each bulk call
                // below, so the whole list is treated as belonging to one workspace.
                setOrganizerLimit(syncFolderCmds[0].Folder.Workspace.ILuri, impl);
            }

            // These alert settings are overwritten by each non-folder command. After the loop they
            // hold the values of the last such command, and the final alert uses them.
            bool sendAlertForPermissioning = false, convertOfficeDocsToPDF = false, convertImagesToPDF = false;
            apiPermissionData[] permData = new apiPermissionData[1];
            ArrayList permList = new ArrayList();
            string permissionedWSGId = string.Empty;
            string permissionType = string.Empty;
            Lanvivio.Platform.X5.ObjectImpl.X5Workspace workspaceobj = null;
            string strWSBErrorCode = string.Empty;
            string fwdstrWSBErrorCode = string.Empty;
            string strCustomAlertNote = string.Empty;
            string strCustomAlertSubject = string.Empty;
            Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();

            // Each chunk returned here is sent as one entitiesInBulk call, so a failed call
            // affects only the commands in that chunk.
            List<List<SyncUpdateFolderCommand>> batches = BreakIntoChunks(syncFolderCmds, OrganizerBulkLimit);

            for (int index = 0; index < batches.Count; index++)
            {
                // The parameter is reassigned to the current chunk, so after the loop it holds the
                // last chunk, which the alert section reads groups from.
                syncFolderCmds = batches[index];

                // One action slot per command in the same order. Results are later applied to
                // commands by position, so the server's result order must match this array.
                apiOrganizerActionData[] callData = new apiOrganizerActionData[syncFolderCmds.Count];

                for (int filterIndex = 0; filterIndex <= syncFolderCmds.Count - 1; filterIndex++)
                {
                    //setting StartDateTime  for SynCmd
                    syncFolderCmds[filterIndex].StartDateTime = System.DateTime.Now;

                    syncFolderCmds[filterIndex].setStatus(SyncCommandStatus.InProgress);
                    // Any command whose Folder is not an X5Folder is handled as an X5Publication
                    // in the branch below.
                    if (syncFolderCmds[filterIndex].Folder is X5Folder)
                    {
                        X5Folder myFolder = (X5Folder)syncFolderCmds[filterIndex].Folder;
                        apiOrganizerActionData folder = null;
                        // A null, empty or generic folder type is replaced before the action is
                        // built, so the action never carries an empty type.
                        if ((myFolder).DisplayType == null || (myFolder).DisplayType == "" || (myFolder).DisplayType == TypeCollection.FOLDER_TYPE)
                        {
                            myFolder.setDisplayType("X5Folder");
                        }
                        folder = ActionCreator.GetActionDataForUpdateEntity(myFolder.DisplayType, myFolder.getDisplayName(), myFolder.CurrentID, myFolder.ParentID, myFolder.ILsortOrder);
                        callData[filterIndex] = folder;
                    }
                    else
                    {
                        #region get Alerts Values, WS group

                        //Below list contains both folders and pubs so try catch must
                        try
                        {
                            if (syncFolderCmds.Count > 0)
                            {
                                sendAlertForPermissioning = syncFolderCmds[filterIndex].SendAlertForPermissioning;
                                convertOfficeDocsToPDF = syncFolderCmds[filterIndex].ConvertOfficeDocsToPDF;
                                convertImagesToPDF = syncFolderCmds[filterIndex].ConvertImagesToPDF;
                                strCustomAlertNote = syncFolderCmds[filterIndex].CustomAlertNote;
                                strCustomAlertSubject = syncFolderCmds[filterIndex].CustomAlertSubject;
                                wsGroupAlerts = syncFolderCmds[filterIndex].WSGroupAlerts;

                                // permissionedWSGId changes only when the key is non-null, and
                                // permissionType only when an ID is already set. Otherwise both
                                // keep the values left by an earlier command.
                                if (syncFolderCmds[filterIndex].PermissionedWorkspaceGroup.Key != null)
                                {
                                    permissionedWSGId = syncFolderCmds[filterIndex].PermissionedWorkspaceGroup.Key.ToString();
                                }

                                if (syncFolderCmds[filterIndex].PermissionedWorkspaceGroup.Value != null && permissionedWSGId != string.Empty)
                                {
                                    permissionType = syncFolderCmds[filterIndex].PermissionedWorkspaceGroup.Value;
                                }
                                workspaceobj = (Lanvivio.Platform.X5.ObjectImpl.X5Workspace)syncFolderCmds[filterIndex].Folder.Workspace;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while reading these settings is logged at debug level.
                            // Processing then continues with whatever values were set before the
                            // failure.
                            ILCException.HandleException(ex, LogMessageType.DEBUG);
                        }
                        #endregion
                        // Cast to X5Publication; a Folder of any other non-X5Folder type throws
                        // InvalidCastException here.
                        X5Publication publication = (X5Publication)syncFolderCmds[filterIndex].Folder;
                        apiOrganizerActionData pub = null;
                        if ((publication).DisplayType == null || (publication).DisplayType == "" || (publication).DisplayType == TypeCollection.PUBLICATION_TYPE)
                        {
                            publication.setDisplayType("X5Publication");
                        }

                        pub = ActionCreator.GetActionDataForUpdateEntity(publication.DisplayType, publication.getDisplayName(), publication.CurrentID, publication.ParentID, publication.ILsortOrder);

                        callData[filterIndex] = pub;
                    }
                    
                }
            
                

                // Stays null when the bulk call throws a handled exception, which sends the whole
                // chunk to the generic error branch below.
                apiOrganizerResultData[] results = null;

                try
                {
                    results = impl.entitiesInBulk(syncFolderCmds[0].Folder.Workspace.ILuri, callData);
                }
                catch (ILCBaseApplicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.DEBUG);
                    // Session expiry, permission and communication failures end the whole update
                    // and leave later chunks unsent. Other application errors keep their code and
                    // message for this chunk's commands.
                    if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                        throw ex;
                    else
                    {
                        fwdstrWSBErrorCode = ex.ErrorCode;
                        strWSBErrorCode = ex.Message;
                    }
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    // Only the message is kept here, with no error code, so the commands get the
                    // generic 400 code built below.
                    ILCException.HandleException(ex, LogMessageType.DEBUG);
                    strWSBErrorCode = ex.Message;
                }
                int resultCount = 0;
                if (results != null && results.Length > 0)
                {
                    foreach (apiOrganizerResultData r in results)
                    {
                        myServerReport = new ServerReport();
                        // A fault code of "0" counts as success. Any other code marks the matching
                        // command as Error with the server's description.
                        if (r.faultCode == "0")
                        {
                            myServerReport.FaultCode = r.faultCode;
                            myServerReport.Id = r.resourceURI;

                            syncFolderCmds[resultCount].setStatus(SyncCommandStatus.Complete);
                            syncFolderCmds[resultCount].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                            syncFolderCmds[resultCount].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(r.faultCode, r.faultCode, ErrorCodeDestination.Client);
                            syncFolderCmds[resultCount].Progress = 100;
                            syncFolderCmds[resultCount].EndDateTime = System.DateTime.Now;

                            // Permission and alert handling also requires the parser to map the
                            // fault code to HTTP 200.
                            if (syncFolderCmds[resultCount].Folder is X5Publication && ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(r.faultCode)) == (int)HttpStatusCode.OK))
                            {
                                //Publication alert call need only publication uri.
                                X5Publication pubitem = syncFolderCmds[resultCount].Folder as X5Publication;
                                // The URI returned by the server replaces the local ID before the
                                // permission and alert calls use it.
                                pubitem.CurrentID = r.resourceURI;

                                pubitem.Alert = true;
                                pubitem.GroupId = permissionedWSGId;
                                // A publication joins the alert list only when applying its
                                // permissions reports success.
                                if (SetPermissionToPublication(r.resourceURI, pubitem, impl, syncFolderCmds[resultCount].Permissions, permissionedWSGId))
                                {
                                    publications.Add(pubitem);
                                }
                            }
                        }
                        else
                        {
                            myServerReport.FaultCode = r.faultCode;
                            myServerReport.FaultDescription = r.faultDescription;

                            syncFolderCmds[resultCount].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[resultCount].ErrorReason = r.faultDescription;
                            syncFolderCmds[resultCount].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(r.faultCode, r.faultCode, ErrorCodeDestination.Client);
                            syncFolderCmds[resultCount].Progress = 100;
                        }
                        syncFolderCmds[resultCount].EndDateTime = System.DateTime.Now;
                        //This counter is used to keep track of the 
                        //Business object whose status needs to be updated
                        resultCount++;
                        // Reports are added only for result rows, in result order across all
                        // chunks.
                        arrayServerReport.Add(myServerReport);
                    }
                }
                else
                {
                    //Add Generic error - Error code 400
                    for (int filterIndex = 0; filterIndex <= syncFolderCmds.Count - 1; filterIndex++)
                    {
                        syncFolderCmds[filterIndex].setStatus(SyncCommandStatus.Error);

                        if (strWSBErrorCode == string.Empty)
                            syncFolderCmds[filterIndex].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                        else
                            syncFolderCmds[filterIndex].ErrorReason = strWSBErrorCode;
                        if (String.IsNullOrEmpty(fwdstrWSBErrorCode))
                            syncFolderCmds[filterIndex].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.Client);
                        else
                            syncFolderCmds[filterIndex].WSBErrorCode = fwdstrWSBErrorCode;
                        syncFolderCmds[filterIndex].Progress = 100;
                        syncFolderCmds[filterIndex].EndDateTime = System.DateTime.Now;
                    }
                }
            }
            //Make an alert call
            if (sendAlertForPermissioning && publications.Count > 0 && ((Lanvivio.Platform.X5.ObjectImpl.X5Workspace)workspaceobj).ILuri != null)
            {
                IWorkspaceUserGroup[] userGroups = null;
                // Groups come from the first command of the last chunk. When there are none, null
                // is passed on.
                if (syncFolderCmds != null && syncFolderCmds.Count > 0 && syncFolderCmds[0].GroupsToSendAlert != null && syncFolderCmds[0].GroupsToSendAlert.Length > 0)
                    userGroups = syncFolderCmds[0].GroupsToSendAlert;
                sendAlert(publications, ((Lanvivio.Platform.X5.ObjectImpl.X5Workspace)workspaceobj).ILuri, userGroups, EVENT_TYPE_UPDATE, strCustomAlertNote, strCustomAlertSubject, wsGroupAlerts, forceImmediateAlert);
            }

            return arrayServerReport;
        }

        #endregion

    }
}
