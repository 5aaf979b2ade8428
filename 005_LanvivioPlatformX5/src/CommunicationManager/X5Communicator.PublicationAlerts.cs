/*
 * Sends alerts about publications through a FiveXCommunicator built from the current client
 * session. sendAlert is the entry point. When it is given a dictionary of per-recipient custom
 * alert bodies, it hands everything to SendCustomAlertsToGroups and returns. Otherwise it builds
 * alerts from each publication's group permissions, filtered by a list of target groups. Both
 * paths pick recipients from the permissions, fill subject and body by the same three-step
 * fallback and send to the workspace URI, using preference "I" for a single publication and "S"
 * for several.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;

using Lanvivio.Platform.X5.ObjectImpl;
using ObjectImpl = Lanvivio.Platform.X5.ObjectImpl;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {


        /// <summary>
        /// Sends alerts where each key of wsGroupAlerts is a recipient, either a group or a single
        /// user, with its own subject and note. Which branch handles a key depends on three things:
        /// whether there is one publication or several, whether forceImmediateAlert is set, and
        /// whether the key is a group or a user. Every alert sent here carries exactly one alertee.
        /// </summary>
        private void SendCustomAlertsToGroups(Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts, string WorkspaceURI, List<ObjectImpl.X5Publication> sendAlertsToPub, string eventType, bool forceImmediateAlert)
        {
            ServerReport report = new ServerReport();
            List<ServerReport> serverReports = new List<ServerReport>();
            Context context = Context.currentContext;
            // The session context carries the global and local session IDs, the connect SID and an
            // auth token. The IAM access token is used when it is non-empty, and the IAM token
            // otherwise. One communicator serves every alert sent by this call.
            FiveXCommunicator fiveX = new FiveXCommunicator(
                new PlatformX5WebProxies.SessionService.ilContext()
                {
                    globalSessionID = context.ClientSession.getGlobalSessionID(),
                    sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                    connectSid = context.ClientSession.getConnectSid()
                });
            // A null or empty publication list ends the call with no alert sent, even when
            // wsGroupAlerts has entries.
            if (sendAlertsToPub != null && sendAlertsToPub.Count > 0)
            {

                // Each key is handled on its own and its alerts never merge with those of another
                // key. The same user can therefore be reached once through their own key and again
                // as a member of a group key.
                foreach (IBusinessObject wsObject in wsGroupAlerts.Keys)
                {
                    string ilGroupID = string.Empty;
                    IWorkspaceUser[] usersToAlert;
                    // A group key must be an X5WorkspaceUserGroup, and any other key must be an
                    // AbstractWorkspaceUser, or the casts below throw InvalidCastException. For a
                    // user key, ilGroupID holds the user's own ID.
                    if (wsObject is IWorkspaceUserGroup)
                    {
                        // For a group, the recipients are its Members and ilGroupID is the group's
                        // CurrentID. That ID is later matched against the groups in the
                        // publications' permissions.
                        usersToAlert = ((X5WorkspaceUserGroup)wsObject).Members;
                        ilGroupID = ((AbstractUserGroup)(X5WorkspaceUserGroup)wsObject).CurrentID;
                    }
                    else
                    {
                        // A single user becomes a one-element recipient array, so the member loops
                        // below treat users and groups alike.
                        usersToAlert = new IWorkspaceUser[1];
                        usersToAlert[0] = (IWorkspaceUser)wsObject;
                        ilGroupID = ((AbstractWorkspaceUser)wsObject).CurrentId;
                    }

                    // With exactly one publication, alerts use preference "I". With several, the
                    // branches further down use "S".
                    if (sendAlertsToPub.Count == 1)
                    {

                        // This branch handles a group key without forcing. The alert is addressed
                        // to the group ID itself, not to its members, and only when the
                        // publication grants that group a permission. Each ACL entry naming the
                        // group produces one alert, so a group listed twice on the publication
                        // gets two alerts.
                        if (!forceImmediateAlert && wsObject is IWorkspaceUserGroup)
                        {
                            IGroupPermission[] acls = ((AbstractContent)sendAlertsToPub[0]).GetGroupPermissions();
                            if (acls != null && acls.Length > 0)
                            {
                                foreach (IGroupPermission acl in acls)
                                {
                                    // CompareTo returns 0 when the two IDs are equal under the
                                    // current culture's string comparison. A null CurrentID on the
                                    // ACL group throws NullReferenceException here.
                                    if (((IUserGroup)acl.WorkspaceUserGroup).CurrentID.CompareTo(ilGroupID) == 0)
                                    {
                                        PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                                        List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();

                                        PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                        allerteeUser.alerteeURI = ilGroupID;
                                        allerteeUser.alertPreference = "I";
                                        allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                        allertes.Add(allerteeUser);
                                        // The list holds exactly the one alertee added just above,
                                        // so this block runs for every matching ACL entry.
                                        if (allertes.Count > 0)
                                        {
                                            // prepareAlert is called once per alert with the
                                            // publication's CurrentID and eventType. Only its
                                            // subject and body are read, as fallbacks when the
                                            // custom subject or note is empty.
                                            PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)sendAlertsToPub[0]).CurrentID, eventType);
                                            alert.alertees = allertes.ToArray();
                                            alert.alertType = 0;
                                            alert.sourceURI = ((AbstractContent)sendAlertsToPub[0]).CurrentID;
                                            // The lookup uses the key currently being iterated, so
                                            // it cannot miss. A null CustomAlertBody value throws
                                            // NullReferenceException on the next line.
                                            CustomAlertBody customAlert = wsGroupAlerts[wsObject];
                                            // The subject is chosen in this order: the key's
                                            // custom subject, then the prepared subject, then a
                                            // space plus the Alert_Subject resource string.
                                            // Whichever wins passes through TruncateAlertSubject.
                                            // For example, an empty custom subject and a prepared
                                            // subject "Report updated" give
                                            // TruncateAlertSubject("Report updated").
                                            if (!String.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject);
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.subject))
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                                            }
                                            else
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                                            }
                                            // The body follows the same order as the subject but
                                            // is not truncated: custom note, then prepared body,
                                            // then the publication Name, a space and the
                                            // Alert_Body resource string. For example, a
                                            // publication named Q3 gives "Q3 " followed by that
                                            // string.
                                            if (!String.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
                                            {
                                                alert.body = customAlert.AlertNote;
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.body))
                                            {
                                                alert.body = mailAlert.body;
                                            }
                                            else
                                            {
                                                alert.body = ((AbstractContent)sendAlertsToPub[0]).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                                            }
                                            alert.eventType = eventType;
                                            // This send sits inside the ACL loop, so it runs once
                                            // for each ACL entry whose group matched.
                                            fiveX.sendAlert(WorkspaceURI, alert);
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // This branch handles forced alerts, or a user key, with one
                            // publication, and gives each recipient one alert addressed to the
                            // user's ID. The ACL array is only checked for having at least one
                            // entry; its groups are not compared with ilGroupID. A publication
                            // with any group permission lets every recipient be alerted, and one
                            // with none sends nothing.
                            foreach (AbstractWorkspaceUser usertoAlert in usersToAlert)
                            {
                                IGroupPermission[] acls = ((AbstractContent)sendAlertsToPub[0]).GetGroupPermissions();
                                if (acls != null && acls.Length > 0)
                                {
                                    {
                                        PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                                        List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();

                                        PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                        // alerteeURI is the member's CurrentId, so a forced group
                                        // key expands into one alert per member.
                                        allerteeUser.alerteeURI = usertoAlert.CurrentId;
                                        allerteeUser.alertPreference = "I";
                                        allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                        allertes.Add(allerteeUser);
                                        if (allertes.Count > 0)
                                        {
                                            PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)sendAlertsToPub[0]).CurrentID, eventType);
                                            alert.alertees = allertes.ToArray();
                                            alert.alertType = 0;
                                            alert.sourceURI = ((AbstractContent)sendAlertsToPub[0]).CurrentID;
                                            // Every member of a group key shares the group's
                                            // custom subject and note.
                                            CustomAlertBody customAlert = wsGroupAlerts[wsObject];
                                            if (!String.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject);
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.subject))
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                                            }
                                            else
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                                            }
                                            if (!String.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
                                            {
                                                alert.body = customAlert.AlertNote;
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.body))
                                            {
                                                alert.body = mailAlert.body;
                                            }
                                            else
                                            {
                                                alert.body = ((AbstractContent)sendAlertsToPub[0]).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                                            }
                                            alert.eventType = eventType;
                                            fiveX.sendAlert(WorkspaceURI, alert);
                                        }

                                    }
                                }
                            }
                        }
                    }
                    else if (forceImmediateAlert || wsObject is IWorkspaceUser)
                    {
                        // This branch handles several publications with forcing or a user key,
                        // walking recipients, then publications, then ACL entries. For a group
                        // key, each ACL entry matching ilGroupID sends one alert per member. For a
                        // user key, any ACL entry qualifies and the break below limits it to one
                        // alert per publication. Example: a user key with three publications, two
                        // of which have permissions, yields two alerts; a forced group of four
                        // members granted on all three yields twelve.
                        foreach (AbstractWorkspaceUser usertoAlert in usersToAlert)
                        {
                            foreach (X5Publication publication in sendAlertsToPub)
                            {
                                IGroupPermission[] acls = ((AbstractContent)publication).GetGroupPermissions();
                                // Unlike the single-publication branches, an empty ACL array is
                                // not rejected up front; it simply produces no alert.
                                if (acls != null)
                                {
                                    foreach (IGroupPermission acl in acls)
                                    {
                                        // For a user key the left operand is already true, so the
                                        // IDs are never compared and any permission entry counts.
                                        // For a group key, the ACL group's CurrentID must equal
                                        // ilGroupID.
                                        if (!(wsObject is IWorkspaceUserGroup) || acl.WorkspaceUserGroup.CurrentID.CompareTo(ilGroupID) == 0)
                                        {
                                            PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                                            List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();

                                            PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                            allerteeUser.alerteeURI = usertoAlert.CurrentId;
                                            // Alerts built from a list of several publications
                                            // carry preference "S".
                                            allerteeUser.alertPreference = "S";
                                            allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                            allertes.Add(allerteeUser);
                                            // The key's custom body is looked up again for each
                                            // qualifying ACL entry, but it is the same object for
                                            // every publication of this key.
                                            CustomAlertBody customAlert = wsGroupAlerts[wsObject];
                                            if (allertes.Count > 0)
                                            {
                                                PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)publication).CurrentID, eventType);
                                                alert.alertees = allertes.ToArray();
                                                alert.alertType = 0;
                                                alert.sourceURI = ((AbstractContent)publication).CurrentID;
                                                if (!String.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
                                                {
                                                    alert.subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject);
                                                }
                                                else if (!String.IsNullOrEmpty(mailAlert.subject))
                                                {
                                                    alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                                                }
                                                else
                                                {
                                                    alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                                                }
                                                if (!String.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
                                                {
                                                    alert.body = customAlert.AlertNote;
                                                }
                                                else if (!String.IsNullOrEmpty(mailAlert.body))
                                                {
                                                    alert.body = mailAlert.body;
                                                }
                                                else
                                                {
                                                    alert.body = ((AbstractContent)publication).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                                                }
                                                alert.eventType = eventType;
                                                fiveX.sendAlert(WorkspaceURI, alert);
                                                // The break leaves only the ACL loop, so a user key
                                                // still moves on to the next publication. A group
                                                // key keeps scanning for further matching entries.
                                                if (!(wsObject is IWorkspaceUserGroup))
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch handles several publications with a group key and no
                        // forcing. It sends one alert per matching ACL entry on each publication,
                        // addressed to the group ID rather than its members. Example: group G
                        // granted on two of three publications yields two alerts with alerteeURI
                        // G.
                        foreach (X5Publication publication in sendAlertsToPub)
                        {
                            IGroupPermission[] acls = ((AbstractContent)publication).GetGroupPermissions();
                            if (acls != null)
                            {
                                foreach (IGroupPermission acl in acls)
                                {
                                    // This is the same culture-sensitive CompareTo match used in
                                    // the single-publication group branch; a null CurrentID on the
                                    // ACL group throws NullReferenceException.
                                    if (((IUserGroup)acl.WorkspaceUserGroup).CurrentID.CompareTo(ilGroupID) == 0)
                                    {
                                        PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                                        List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();

                                        PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                        allerteeUser.alerteeURI = ilGroupID;
                                        allerteeUser.alertPreference = "S";
                                        allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                        allertes.Add(allerteeUser);
                                        CustomAlertBody customAlert = wsGroupAlerts[wsObject];
                                        if (allertes.Count > 0)
                                        {
                                            PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)publication).CurrentID, eventType);
                                            alert.alertees = allertes.ToArray();
                                            alert.alertType = 0;
                                            alert.sourceURI = ((AbstractContent)publication).CurrentID;
                                            if (!String.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject);
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.subject))
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                                            }
                                            else
                                            {
                                                alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                                            }
                                            if (!String.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
                                            {
                                                alert.body = customAlert.AlertNote;
                                            }
                                            else if (!String.IsNullOrEmpty(mailAlert.body))
                                            {
                                                alert.body = mailAlert.body;
                                            }
                                            else
                                            {
                                                alert.body = ((AbstractContent)publication).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                                            }
                                            alert.eventType = eventType;
                                            fiveX.sendAlert(WorkspaceURI, alert);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entry point for publication alerts. When wsGroupAlerts has entries, only it decides
        /// recipients and text: groupsToSendAlert, customAlertNote and customAlertSubject are then
        /// ignored, and the end log line is not written. Otherwise, recipients come from each
        /// publication's permission groups that IsWSGroupPresentInList finds in groupsToSendAlert.
        /// The single customAlertSubject and customAlertNote then apply to every alert.
        /// </summary>
        private void sendAlert(List<ObjectImpl.X5Publication> sendAlertsToPub, string WorkspaceURI, IWorkspaceUserGroup[] groupsToSendAlert,string eventType, string customAlertNote,string customAlertSubject, Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts, bool forceImmediateAlert)
        {
             logInfo("Five X Send Alert Start");
            
            // A null or empty dictionary falls through to the group-list path below.
            if (wsGroupAlerts != null && wsGroupAlerts.Count > 0)
            {
                SendCustomAlertsToGroups(wsGroupAlerts, WorkspaceURI, sendAlertsToPub, eventType, forceImmediateAlert);
                return;
            }

            ServerReport report = new ServerReport();
            List<ServerReport> serverReports = new List<ServerReport>();
            
            Context context = Context.currentContext;
            // Built the same way as in SendCustomAlertsToGroups; one instance serves all alerts of
            // this call.
            FiveXCommunicator fiveX = new FiveXCommunicator(
                new PlatformX5WebProxies.SessionService.ilContext()
                {
                    globalSessionID = context.ClientSession.getGlobalSessionID(),
                    sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                    connectSid = context.ClientSession.getConnectSid()
                });

            // sendAlertsToPub must be non-null on this path because Count is read without a null
            // check. An empty list sends nothing but still writes the end log line.
            if (sendAlertsToPub.Count > 0)
            {
                // One publication yields at most one alert, which carries every matching alertee
                // with preference "I".
                if (sendAlertsToPub.Count == 1)
                {
                    IGroupPermission[] acls = ((AbstractContent)sendAlertsToPub[0]).GetGroupPermissions();
                    if (acls != null && acls.Length > 0)
                    {
                        // One alert object and one alertee list are shared across all ACL entries,
                        // so every matching group ends up as an alertee of a single send.
                        PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                        List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();

                        foreach (IGroupPermission acl in acls)
                        {

                            if (IsWSGroupPresentInList(groupsToSendAlert, acl.WorkspaceUserGroup))
                            {
                                // Without forcing, the group itself is the alertee; with forcing,
                                // the group expands to one alertee per member. Example: matching
                                // groups A with 3 members and B with 2 give alertees A and B
                                // unforced, or five member alertees forced. A user in both groups
                                // then appears twice.
                                if (!forceImmediateAlert)
                                {
                                    PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                    allerteeUser.alerteeURI = ((IUserGroup)acl.WorkspaceUserGroup).CurrentID;
                                    allerteeUser.alertPreference = "I";
                                    allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                    allertes.Add(allerteeUser);
                                }
                                else
                                {
                                    // Each member must be an AbstractWorkspaceUser, or the foreach
                                    // cast throws InvalidCastException.
                                    foreach (AbstractWorkspaceUser member in acl.WorkspaceUserGroup.Members)
                                    {
                                        PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                        allerteeUser.alerteeURI = member.CurrentId;
                                        allerteeUser.alertPreference = "I";
                                        allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                        allertes.Add(allerteeUser);
                                    }
                                }
                            }
                        }
                        // No alert is sent when no permission group of the publication matched the
                        // target list.
                        if (allertes.Count > 0)
                        {
                            // prepareAlert supplies the fallback subject and body, which are used
                            // only when the caller's custom subject or note is empty.
                            PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)sendAlertsToPub[0]).CurrentID, eventType);
                            alert.alertees = allertes.ToArray();
                            alert.alertType = 0;
                            alert.sourceURI = ((AbstractContent)sendAlertsToPub[0]).CurrentID;
                            // Subject and body use the same precedence as the custom path, with
                            // the caller's customAlertSubject and customAlertNote in first place.
                            if (!String.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                            {
                                alert.subject = CommonUtilities.TruncateAlertSubject(customAlertSubject);
                            }
                            else if (!String.IsNullOrEmpty(mailAlert.subject))
                            {
                                alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                            }
                            else
                            {
                                alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                            }
                            if (!String.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                            {
                                alert.body = customAlertNote;
                            }
                            else if (!String.IsNullOrEmpty(mailAlert.body))
                            {
                                alert.body = mailAlert.body;
                            }
                            else
                            {
                                alert.body = ((AbstractContent)sendAlertsToPub[0]).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                            }
                            alert.eventType = eventType;
                            fiveX.sendAlert(WorkspaceURI, alert);
                        }

                    }
                }
                else
                {
                    // With several publications, each gets its own alert and alertee list, built
                    // as above but with preference "S". A publication with no matching groups is
                    // skipped. Example: of two publications, only the first grants a target group,
                    // so exactly one alert is sent.
                    foreach (X5Publication publication in sendAlertsToPub)
                    {
                        PlatformX5WebProxies.AlertService.apiAlertData alert = new PlatformX5WebProxies.AlertService.apiAlertData();

                        IGroupPermission[] acls = ((AbstractContent)publication).GetGroupPermissions();
                        if (acls != null && acls.Length > 0)
                        {
                            List<PlatformX5WebProxies.AlertService.apiAlerteeData> allertes = new List<PlatformX5WebProxies.AlertService.apiAlerteeData>();
                            foreach (IGroupPermission acl in acls)
                            {
                                if (IsWSGroupPresentInList(groupsToSendAlert, acl.WorkspaceUserGroup))
                                {
                                    if (!forceImmediateAlert)
                                    {
                                        PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                        allerteeUser.alerteeURI = ((IUserGroup)acl.WorkspaceUserGroup).CurrentID;
                                        allerteeUser.alertPreference = "S";
                                        allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                        allertes.Add(allerteeUser);
                                    }
                                    else
                                    {
                                        // As in the single-publication case, forcing expands each
                                        // matching group into its members, so a user in two
                                        // matching groups gets two alertee entries on the same
                                        // alert.
                                        foreach (AbstractWorkspaceUser member in acl.WorkspaceUserGroup.Members)
                                        {

                                            PlatformX5WebProxies.AlertService.apiAlerteeData allerteeUser = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                            allerteeUser.alerteeURI = member.CurrentId;
                                            allerteeUser.alertPreference = "S";
                                            allerteeUser.doForceImmediateSending = forceImmediateAlert;
                                            allertes.Add(allerteeUser);

                                        }
                                    }
                                }
                            }

                            // Sent once per publication, and only when at least one alertee was
                            // collected for it.
                            if (allertes.Count > 0)
                            {
                                PlatformX5WebProxies.AlertService.apiAlertData mailAlert = fiveX.prepareAlert(((AbstractContent)publication).CurrentID, eventType);
                                alert.alertees = allertes.ToArray();
                                alert.alertType = 0;
                                alert.sourceURI = ((AbstractContent)publication).CurrentID;
                                if (!String.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                                {
                                    alert.subject = CommonUtilities.TruncateAlertSubject(customAlertSubject);
                                }
                                else if (!String.IsNullOrEmpty(mailAlert.subject))
                                {
                                    alert.subject = CommonUtilities.TruncateAlertSubject(mailAlert.subject);
                                }
                                else
                                {
                                    alert.subject = CommonUtilities.TruncateAlertSubject(" " + Common.ILResources.ILResources.GetString("Alert_Subject"));
                                }
                                if (!String.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                                {
                                    alert.body = customAlertNote;
                                }
                                else if (!String.IsNullOrEmpty(mailAlert.body))
                                {
                                    alert.body = mailAlert.body;
                                }
                                else
                                {
                                    alert.body = ((AbstractContent)publication).Name + " " + Common.ILResources.ILResources.GetString("Alert_Body");
                                }
                                alert.eventType = eventType;
                                fiveX.sendAlert(WorkspaceURI, alert);
                            }

                        }
                    }
                }
            }

             // Reached after either the single- or the multi-publication path, but never after the
             // early return for custom alert bodies.
             logInfo("Five X Send Alert End");


        }
        public List<ServerReport> updateDocument(List<Lanvivio.Platform.SyncManager.SyncUpdateDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public List<ServerReport> createDocumentBulkUpload(List<Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand> syncDocumentCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
