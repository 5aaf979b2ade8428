/*
 * Builds and sends the server update for one document after chunking, and rates network bandwidth
 * from finished sync commands. UpdateDocumentPostChunking turns an MnADocument into a one-element
 * XML document array holding its name, metadata, effective date, note, custom fields, ownership
 * and workspace permission with a DRM string. It then serializes the request into requestProperty
 * and hands it to m_communicator. The two GetNetworkBandwidthRate overloads, one for create and
 * one for update commands, rate each usable command by file size and elapsed time. Across the list
 * they keep the best rating seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.CommunicationManager;
using Lanvivio.Communicator.CommunicationManager.Request;
using Lanvivio.Communicator.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.OfflineServer;
using Lanvivio.Common.OnlineServer;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.CertificateValidator;
using Lanvivio.Common.AuthManager;
using Lanvivio.Common.Utilities.InputMonitor;
using Lanvivio.Common.CommunicationManager.Request;
using Lanvivio.Common.CommunicationManager.Response;
using Lanvivio.Common.CommunicationManager.InterruptRequest;

using Lanvivio.Common.ObjectImpl.Interface;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.MAndAManager;
using Lanvivio.Platform.Arc.CommunicationManager.SettingsManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.App;
using Lanvivio.Platform.Arc.Enumeration;
using Lanvivio.CBO;
using Lanvivio.Platform.Arc.CommunicationManager.Response.Apns;
using Lanvivio.Platform.Arc.CommunicationOptions;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// This method updates a document post chunking.
        /// </summary>
        /// <param name="absdocument">The Document to be updated</param>
        /// <param name="permissionedWorkspaceGroup">The Key value pair of workspace unique name and user email</param>
        /// <param name="permissions">All the Permissions for this workspace</param>
        //3.5.108 - DRM Changes (Added permissions parameter to pass DRM permissions from DAL)
        private void UpdateDocumentPostChunking(AbstractDocument absdocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions)
        {
            // These are declared outside the loop because they are set inside it and read after
            // it. GroupId stays empty unless the workspace group pair has a non-blank Value.
            string GroupId = string.Empty;
            bool IsPermissionEnable = false;

            // p and its grantee and permission info are built up front. p.PermissionInfo is filled
            // only when workspace permissioning is on, and the check after the loop uses that to
            // decide whether p replaces the default permission.
            Response.CommonSerializeClass.permission p = new Response.CommonSerializeClass.permission();
            Response.CommonSerializeClass.GranteeInfo granteeInfo = new Response.CommonSerializeClass.GranteeInfo();
            Response.CommonSerializeClass.permissionInfo permissioninfo = new Response.CommonSerializeClass.permissionInfo();

            // absdocument is checked here, before any of its properties are read.
            CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);
            // requestProperty gathers the file path, document id, workspace id and serialized XML.
            // It is the only argument given to updateDocumentRequest at the end.
            RequestProperty requestProperty = new RequestProperty();

            UpdateDocumentRequest req = new UpdateDocumentRequest();
            DocumentUpdateRequest deserializedObject = new DocumentUpdateRequest();
            // The request carries an array of exactly one document element, which matches the
            // single pass of the loop below writing xmldoc[0].
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[] xmldoc = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];

            // The loop body runs once, with i = 0, so every value set inside it describes the
            // single document passed in.
            for (int i = 0; i < 1; i++)
            {
                MnADocument doc = absdocument as MnADocument;

                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document d1 = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                d1.m_id = doc.CurrentID;
                // DisplayType is trimmed before the comparison, so padding does not matter.
                // Placeholders keep their full name, and every other document sends its name
                // without the extension, so "Minutes.docx" goes out as "Minutes".
                if (doc.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                {
                    d1.m_name = doc.Name;
                }
                else
                {
                    d1.m_name = LongPaths.Path.GetFileNameWithoutExtension(doc.Name);
                }
                d1.m_mimeType = doc.MimeType;
                d1.m_orderNumber = doc.ILorderNumber;
                d1.m_parentId = doc.ParentID;
                d1.m_version = doc.Version;

                d1.m_indexNumber = doc.Indexer.Index;
                // The size goes into the XML as text.
                d1.m_fileSize = Convert.ToString(doc.Size);

                // long.Parse requires CurrentID to be numeric text. Otherwise it throws a
                // FormatException here, outside the try at the end, and no request is sent.
                requestProperty.FilePath = doc.SysFilePath;
                requestProperty.DocumentId = long.Parse(doc.CurrentID);

                // The effective date is handled only when the workspace has EffectiveDateEnabled
                // and the document's EffectiveDateHasChanged is set. An unchanged date leaves
                // m_effectiveDate unset, so no effectiveDate element is sent.
                Response.CommonSerializeClass.effectiveDate efftDate = null;
                if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled)
                {
                    // A changed, non-null date is sent as the text of its Java-style millisecond
                    // value, computed by ConvertDateTimeToJavaMiliSecond.
                    if (doc.EffectiveDate != null && doc.EffectiveDateHasChanged)
                    {
                        efftDate = new Response.CommonSerializeClass.effectiveDate();
                        efftDate.Milliseconds = Convert.ToString(efftDate.ConvertDateTimeToJavaMiliSecond((DateTime)doc.EffectiveDate));
                        d1.m_effectiveDate = efftDate;
                    }
                }
                
                // This second check covers a date that was cleared. The two conditions exclude
                // each other on EffectiveDate being null, so at most one of the two blocks assigns
                // m_effectiveDate.
                if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled)
                {
                    if (doc.EffectiveDate == null && doc.EffectiveDateHasChanged)
                    {
                        //empty effective date tag should be set to remove the effective date
                        efftDate = new Response.CommonSerializeClass.effectiveDate();
                        d1.m_effectiveDate = efftDate;
                    }
                }


                // The note and its required flag, encoded as "T" or "F", are sent only when the
                // note changed.
                if (doc.NoteHasChanged)
                {
                    d1.m_note = doc.Note;
                    d1.m_noteRequired = doc.NoteRequired ? "T" : "F";
                }

                // The privacy flag is sent on every update, whether or not it changed.
                d1.m_isPrivate = doc.IsPrivate ? "T" : "F";

                //Update for McsbCopentDocUpdate Task
                Dictionary<string, string> customFields = doc.getUpdatedCustomFields();
                // Only updated custom fields are sent. A null or empty dictionary leaves
                // CustomFields unset. Otherwise the array is sized to Count and filled in the
                // dictionary's enumeration order, so two entries land in fields[0] and fields[1].
                if (customFields != null && customFields.Count > 0)
                {
                    d1.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                    d1.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[customFields.Count];
                    int fieldCounter = 0;
                    foreach (KeyValuePair<string, string> field in customFields)
                    {
                        d1.CustomFields.fields[fieldCounter] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                        d1.CustomFields.fields[fieldCounter].Id = field.Key;
                        d1.CustomFields.fields[fieldCounter].FieldValue = field.Value;
                        fieldCounter++;
                    }
                }
                //Update for McsbCopentDocUpdate Task


                // RsaOwnership Release 3.3.2: Added ownership values for Update document
                if (doc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                {
                    // Ownership is added only when the workspace enables it, the type is not NONE
                    // and at least one owner is set. Otherwise d1.Ownership stays unset.
                    if (doc.OwnershipType != DocumentOwnershipType.NONE)
                    {
                        if (doc.OwningGroup != null || doc.OwningUser != null)
                        {
                            d1.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();

                            // A group owner alone gives type "GROUP" with the group's id, name and
                            // type.
                            if (doc.OwningGroup != null)
                            {
                                d1.Ownership.OwnershipType = "GROUP";
                                d1.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                d1.Ownership.OwnershipGroup.GroupId = doc.OwningGroup.CurrentID;
                                d1.Ownership.OwnershipGroup.GroupName = doc.OwningGroup.GroupDetails.GroupName;
                                d1.Ownership.OwnershipGroup.GroupType = doc.OwningGroup.GroupDetails.GroupType.ToString();
                            }
                            // A user owner overwrites the type set above. It becomes "USER" alone,
                            // or "GROUPUSER" when a group is also set, and in that case both the
                            // group and the user elements are sent.
                            if (doc.OwningUser != null)
                            {
                                d1.Ownership.OwnershipType = "USER";
                                if (doc.OwningGroup != null)
                                {
                                    // This has been added so that the Ownership value set in the Iternal services is either GROUP or USER or GROUPUSER,
                                    // and not just USER, even for the document owned by User-inside-group. Otherwise this information has
                                    // been stored in the client database while user-inside-group owns the document in the Internal services DB.
                                    d1.Ownership.OwnershipType = "GROUPUSER";
                                }
                                d1.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                d1.Ownership.OwnershipUser.Id = doc.OwningUser.CurrentId;
                                d1.Ownership.OwnershipUser.EmailId = doc.OwningUser.UserDetails.EmailId;
                                d1.Ownership.OwnershipUser.FirstName = doc.OwningUser.UserDetails.FirstName;
                                d1.Ownership.OwnershipUser.LastName = doc.OwningUser.UserDetails.LastName;
                                d1.Ownership.OwnershipUser.Organization = doc.OwningUser.UserDetails.Organization;

                                // MIN3.0 - Retrieve the UserId while updating the Ownership for
                                // document owned by user inside a group
                                (doc.OwningUser as AbstractWorkspaceUser).getUserId();
                                // getUserId() is called just before this line and its return value
                                // is not used; UserID is read after that call. The element's Id
                                // comes from CurrentId, while UserId comes from UserID.
                                d1.Ownership.OwnershipUser.UserId = (doc.OwningUser as AbstractWorkspaceUser).UserID;
                            }

                        }
                    }
                }

                // This is the default permission. It stays in the request unless the check after
                // the loop replaces it with p.
                deserializedObject.Permission = CommunicatorUtility.CreateDocumentPermission(doc);
                // Workspace permissioning turns on only when the pair's Value is non-null and not
                // just whitespace. A default KeyValuePair, whose Value is null, leaves it off. The
                // Key then becomes GroupId.
                if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                {
                    GroupId = permissionedWorkspaceGroup.Key;
                    IsPermissionEnable = true;
                }

                // The DRM string comes from GetPermission(permissions) when the list is non-empty,
                // workspace DRM is enabled and IsValidProtectionDocument accepts the mime type
                // with the workspace IRM flag. It is DRM_NONE when DRM is enabled but another
                // condition fails, and an empty string when DRM is off.
                if (IsPermissionEnable)
                {
                    // DRM Logging - CR && Restrictions - Start
                    string drm = string.Empty;
                    // Condition has been added to check wheather Document DRM enabled in workspace
                    // and meme type should not be pdf 
                    if (permissions != null && permissions.Count > 0 && doc.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(doc.MimeType, doc.Workspace.IsIRMEnabled))
                    {
                        drm = GetPermission(permissions);
                    }
                    else if (doc.Workspace.IsDRMEnabled)
                    {
                        drm = DRM_NONE;
                    }
                    // DRM Logging - CR && Restrictions - End

                    granteeInfo.GranteeId = Convert.ToInt64(GroupId);
                    // The grantee is the workspace group whose id is GroupId passed through
                    // Convert.ToInt64, so the pair's Key must be numeric text. The grantee type is
                    // GRANTEETYPE_WORKSPACE and the permission is PERMISSION.
                    granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                    permissioninfo.GranteeInfo = granteeInfo;
                    permissioninfo.Permission = PERMISSION;

                    // PermissionInfo holds a single entry. Its Drm is set after the entry is
                    // placed in the array.
                    p.PermissionInfo = new Response.CommonSerializeClass.permissionInfo[1];
                    p.PermissionInfo[0] = permissioninfo;
                    p.PermissionInfo[0].Drm = drm;
                    // The document is recorded in ListOfPDFDocUpdOrCreated whenever workspace
                    // permission info is attached to it.
                    ListOfPDFDocUpdOrCreated.Add(doc);
                }
                else if (p != null && p.PermissionInfo != null && p.PermissionInfo.Length != 0)
                {
                    ListOfPDFDocUpdOrCreated.Add(doc);
                }

                // d1 fills the array's only slot.
                xmldoc[i] = d1;
                // WorkspaceId is parsed with long.Parse, so the workspace id must also be numeric
                // text.
                requestProperty.WorkspaceId = long.Parse(doc.Workspace.getWorkSpaceID());
            }

            // p replaces the default from CreateDocumentPermission only when permissioning was
            // enabled or p received permission info. In every other case the default is what gets
            // serialized.
            if (IsPermissionEnable || p.PermissionInfo != null)
            {
                deserializedObject.Permission = p;
            }

            deserializedObject.documents = xmldoc;
            // Serialization must come after documents and Permission are assigned, because the XML
            // string captures the request as it stands at this moment.
            string xml = SerializeToXml(deserializedObject, typeof(DocumentUpdateRequest));
            requestProperty.Xml = xml;

            try
            {
                // updateDocumentRequest fills req from requestProperty, and m_communicator.Invoke
                // then sends it. Exceptions from either call are passed to
                // ILCException.HandleException.
                req.updateDocumentRequest(requestProperty);
                m_communicator.Invoke(req);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }


        #region ARC RED 12.7 - Network Performance Test inferences
        /// <summary>
        /// Method to return the Network bandwith rate by analyzing the latest SyncCreateDocument commands
        /// </summary>
        /// <remarks>Referred by SyncServerStrategy.RedirectToProcessorQueue(), @ ARC RED 12.7, Jira: MOBILE2.0-22192</remarks>
        /// <param name="syncCreateDocuments">List of SyncCreateDocument commands</param>
        /// <returns>NetworkBandwithRate enumeration value</returns>
        private NetworkBandwidthRate GetNetworkBandwidthRate(List<SyncCreateDocumentCommand> syncCreateDocuments)
        {
            // Returns the best rating among the usable create commands, ranked Unknown < Slow <
            // Degraded < Good. A null or empty list returns Unknown. For example, commands rated
            // Slow, Good, Degraded give Good.
            NetworkBandwidthRate createDocBandwidthRate = NetworkBandwidthRate.Unknown;
            if (syncCreateDocuments != null && syncCreateDocuments.Count > 0)
            {
                foreach (SyncCreateDocumentCommand syncCreateDocument in syncCreateDocuments)
                {
                    // Each command starts out Unknown, and Unknown never changes the combined
                    // result.
                    NetworkBandwidthRate localBandwidthRate = NetworkBandwidthRate.Unknown; // local vraiable to store the outcome of the individual commands

                    // A command is skipped, staying Unknown, when it is null, has no document, is
                    // not FINISHED or has an empty SysFilePath.
                    if (syncCreateDocument != null && //Command should not be null 
                        syncCreateDocument.Document != null && //Document should not be null
                        syncCreateDocument.hasStatus(SyncCommandStatus.FINISHED) == true && //Command should be FINISHED (not FAILED)
                        !string.IsNullOrEmpty(syncCreateDocument.Document.SysFilePath)) //the file should exist
                    {
                        // A zero elapsed time is skipped. This keeps unmeasured commands out and
                        // prevents a division by zero in the throughput calculation below.
                        if (syncCreateDocument.TimeElapsed.TotalSeconds > 0)
                        {
                            // Size tiers come from GetSizeInBytesFromMB. In this tier, up to 1200
                            // ms inclusive is Good, up to 2000 ms is Degraded and anything longer
                            // is Slow, so 1500 ms rates Degraded.
                            if (syncCreateDocument.Document.Size <= GetSizeInBytesFromMB(2)) //file less than or equal to 2 MB
                            {
                                if (syncCreateDocument.TimeElapsed.TotalMilliseconds <= 1200)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Good; //ARC RED 12.7 - Table#1 row#1
                                }
                                else if (syncCreateDocument.TimeElapsed.TotalMilliseconds > 1200 && syncCreateDocument.TimeElapsed.TotalMilliseconds <= 2000)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Degraded; //Table#1 row#2
                                }
                                else if (syncCreateDocument.TimeElapsed.TotalMilliseconds > 2000)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Slow; //Table#1 row#3
                                }
                            }
                            else if (syncCreateDocument.Document.Size > GetSizeInBytesFromMB(2) && syncCreateDocument.Document.Size <= GetSizeInBytesFromMB(5)) //file greater than 2 MB and less than or equal to 5 MB
                            {
                                // In the middle tier, up to 2000 ms is Good, up to 3500 ms is
                                // Degraded and anything longer is Slow. For example, 3000 ms is
                                // Degraded and 4000 ms is Slow.
                                if (syncCreateDocument.TimeElapsed.TotalMilliseconds <= 2000)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Good; //Table#2 row#1
                                }
                                else if (syncCreateDocument.TimeElapsed.TotalMilliseconds > 2000 && syncCreateDocument.TimeElapsed.TotalMilliseconds <= 3500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Degraded; //Table#2 row#2
                                }
                                else if (syncCreateDocument.TimeElapsed.TotalMilliseconds > 3500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Slow; //Table#2 row#3
                                }
                            }
                            else if (syncCreateDocument.Document.Size > GetSizeInBytesFromMB(5)) //file greater than 5 MB
                            {
                                // Large files are rated by throughput rather than time: the size
                                // in bytes divided by elapsed seconds gives bytes per second.
                                double throughput = (syncCreateDocument.Document.Size / syncCreateDocument.TimeElapsed.TotalSeconds);
                                double mbps = 0;
                                if (throughput > 0)
                                {
                                    // For example, Size 10485760 in 1 second gives 10485760 B/s,
                                    // which is 10 MB/s and so 80 Mbps, rated Good. The same size
                                    // over 10 seconds gives 8 Mbps, rated Slow.
                                    mbps = ((throughput / 1024) / 1024) * 8; //=> Bytes/sec to Kbytes/sec to MBytes/sec to Mbits/sec (Mbps)
                                    // 50 Mbps or more is Good, 10 up to but not including 50 is
                                    // Degraded, and below 10 is Slow. Exactly 10 is therefore
                                    // Degraded.
                                    if (mbps >= 50)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Good;
                                    }
                                    else if (mbps >= 10 && mbps < 50)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Degraded;
                                    }
                                    else if (mbps < 10)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Slow;
                                    }
                                }
                                // This diagnostic, tagged "CR", reports size, seconds and speed
                                // through ILCException.HandleException for every large file. That
                                // includes a throughput of 0, where the reported speed is 0 and
                                // the rating stays Unknown.
                                ILCException.HandleException(new Exception("GetNetworkBandwidthRate() CR - Size = " + syncCreateDocument.Document.Size + ", Time In Secs = " + syncCreateDocument.TimeElapsed.TotalSeconds + ", Speed = " + mbps + "Mbps"));
                            }
                        }
                    }

                    // The merge keeps the best rating seen so far, so the order of commands in the
                    // list does not change the result.
                    if (localBandwidthRate != NetworkBandwidthRate.Unknown)
                    {
                        if (localBandwidthRate == NetworkBandwidthRate.Slow)
                        {
                            // Slow only fills an Unknown or Slow result, so it never lowers a
                            // Degraded or Good rating.
                            if (createDocBandwidthRate == NetworkBandwidthRate.Unknown || //Previous value is Undefined
                            createDocBandwidthRate == NetworkBandwidthRate.Slow)   //Previous value is Slow
                            {
                                createDocBandwidthRate = localBandwidthRate;
                            }
                        }
                        else if (localBandwidthRate == NetworkBandwidthRate.Degraded)
                        {
                            // Degraded replaces Unknown, Slow or Degraded but not Good.
                            if (createDocBandwidthRate == NetworkBandwidthRate.Unknown || //Previous value is Undefined
                            createDocBandwidthRate == NetworkBandwidthRate.Slow || //Previous value is Slow
                            createDocBandwidthRate == NetworkBandwidthRate.Degraded) //Previous value is Degraded
                            {
                                createDocBandwidthRate = localBandwidthRate;
                            }
                        }
                        else if (localBandwidthRate == NetworkBandwidthRate.Good)
                        {
                            // Good always wins, and once the result is Good it stays Good for the
                            // rest of the list.
                            createDocBandwidthRate = localBandwidthRate; //Overwrite the previous value irrespective of whatever the previous values were
                        }
                    }

                } //foreach
            } // if (syncCreateDocuments != null && syncCreateDocuments.Count > 0)

            // Unknown is returned when no command had a usable measurement.
            return createDocBandwidthRate;
        }

        /// <summary>
        /// Method to return the Network bandwith rate by analyzing the latest SyncUpdateDocument commands
        /// </summary>
        /// <remarks>Referred by SyncServerStrategy.RedirectToProcessorQueue(), @ ARC RED 12.7, Jira: MOBILE2.0-22192</remarks>
        /// <param name="syncUpdateDocuments">List of SyncUpdateDocument commands</param>
        /// <returns>NetworkBandwithRate enumeration value</returns>
        private NetworkBandwidthRate GetNetworkBandwidthRate(List<SyncUpdateDocumentCommand> syncUpdateDocuments)
        {
            // This works the same way as the create overload, but applied to update commands. It
            // differs only in the small-file Degraded limit, which is 2500 ms, and in the "UP" tag
            // on the diagnostic.
            NetworkBandwidthRate updateDocBandwidthRate = NetworkBandwidthRate.Unknown;
            if (syncUpdateDocuments != null && syncUpdateDocuments.Count > 0)
            {
                foreach (SyncUpdateDocumentCommand syncUpdateDocument in syncUpdateDocuments)
                {
                    NetworkBandwidthRate localBandwidthRate = NetworkBandwidthRate.Unknown; // local vraiable to store the outcome of the individual commands

                    // The same filter applies: null commands, missing documents, unfinished
                    // commands and empty file paths are skipped and leave the result untouched.
                    if (syncUpdateDocument != null && //Command should not be null 
                        syncUpdateDocument.Document != null && //Document should not be null
                        syncUpdateDocument.hasStatus(SyncCommandStatus.FINISHED) == true && //Command should be FINISHED (not FAILED)
                        !string.IsNullOrEmpty(syncUpdateDocument.Document.SysFilePath)) //the file should exist
                    {
                        if (syncUpdateDocument.TimeElapsed.TotalSeconds > 0)
                        {
                            if (syncUpdateDocument.Document.Size <= GetSizeInBytesFromMB(2)) //file less than or equal to 2 MB
                            {
                                // For small files, up to 1200 ms is Good, up to 2500 ms is
                                // Degraded and anything longer is Slow. So 2200 ms is Degraded
                                // here but Slow in the create overload.
                                if (syncUpdateDocument.TimeElapsed.TotalMilliseconds <= 1200)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Good; //ARC RED 12.7 - Table#1 row#1
                                }
                                else if (syncUpdateDocument.TimeElapsed.TotalMilliseconds > 1200 && syncUpdateDocument.TimeElapsed.TotalMilliseconds <= 2500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Degraded; //Table#1 row#2
                                }
                                else if (syncUpdateDocument.TimeElapsed.TotalMilliseconds > 2500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Slow; //Table#1 row#3
                                }
                            }
                            else if (syncUpdateDocument.Document.Size > GetSizeInBytesFromMB(2) && syncUpdateDocument.Document.Size <= GetSizeInBytesFromMB(5)) //file greater than 2 MB and less than or equal to 5 MB
                            {
                                // The middle tier uses the same 2000 ms and 3500 ms limits as the
                                // create overload.
                                if (syncUpdateDocument.TimeElapsed.TotalMilliseconds <= 2000)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Good;     //Table#2 row#1
                                }
                                else if (syncUpdateDocument.TimeElapsed.TotalMilliseconds > 2000 && syncUpdateDocument.TimeElapsed.TotalMilliseconds <= 3500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Degraded; //Table#2 row#2
                                }
                                else if (syncUpdateDocument.TimeElapsed.TotalMilliseconds > 3500)
                                {
                                    localBandwidthRate = NetworkBandwidthRate.Slow;     //Table#2 row#3
                                }
                            }
                            else if (syncUpdateDocument.Document.Size > GetSizeInBytesFromMB(5)) //file greater than 5 MB
                            {
                                // For example, Size 10485760 over 4 seconds gives 2621440 B/s,
                                // which is 2.5 MB/s and so 20 Mbps, rated Degraded.
                                double throughput = (syncUpdateDocument.Document.Size / syncUpdateDocument.TimeElapsed.TotalSeconds);
                                double mbps = 0;
                                if (throughput > 0)
                                {
                                    mbps = ((throughput / 1024) / 1024) * 8; //=> Bytes/sec to Kbytes/sec to MBytes/sec to Mbits/sec (Mbps)
                                    if (mbps >= 50)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Good;
                                    }
                                    else if (mbps >= 10 && mbps < 50)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Degraded;
                                    }
                                    else if (mbps < 10)
                                    {
                                        localBandwidthRate = NetworkBandwidthRate.Slow;
                                    }
                                }
                                // Same diagnostic as the create overload, tagged "UP", reported
                                // for every large file that reaches this branch.
                                ILCException.HandleException(new Exception("GetNetworkBandwidthRate() UP - Size = " + syncUpdateDocument.Document.Size + ", Time In Secs = " + syncUpdateDocument.TimeElapsed.TotalSeconds + ", Speed = " + mbps + "Mbps"));
                            }
                        }
                    }

                    // Same best-rating merge; for example, updates rated Degraded then Slow give
                    // Degraded.
                    if (localBandwidthRate != NetworkBandwidthRate.Unknown)
                    {
                        if (localBandwidthRate == NetworkBandwidthRate.Slow)
                        {
                            if (updateDocBandwidthRate == NetworkBandwidthRate.Unknown || //Previous value is Undefined
                            updateDocBandwidthRate == NetworkBandwidthRate.Slow)   //Previous value is Slow
                            {
                                updateDocBandwidthRate = localBandwidthRate;
                            }
                        }
                        else if (localBandwidthRate == NetworkBandwidthRate.Degraded)
                        {
                            if (updateDocBandwidthRate == NetworkBandwidthRate.Unknown || //Previous value is Undefined
                            updateDocBandwidthRate == NetworkBandwidthRate.Slow || //Previous value is Slow
                            updateDocBandwidthRate == NetworkBandwidthRate.Degraded) //Previous value is Degraded
                            {
                                updateDocBandwidthRate = localBandwidthRate;
                            }
                        }
                        else if (localBandwidthRate == NetworkBandwidthRate.Good)
                        {
                            updateDocBandwidthRate = localBandwidthRate; //Overwrite the previous value irrespective of whatever the previous values were
                        }
                    }

                } //foreach
            } // if (syncUpdateDocuments != null && syncUpdateDocuments.Count > 0)

            // Unknown is returned when the list is null, empty or has no usable measurement.
            return updateDocBandwidthRate;
        }
        #endregion
    }
}
