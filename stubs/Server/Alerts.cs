// Stands in for the remote content server's alert calls: document and welcome alerts are recorded (not mailed), their status and texts are read back.
using System;
using System.Collections.Generic;
using System.Linq;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using WireCommon = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace ContentServer
{
    public partial class Alerts : Service
    {
        public Alerts(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/alertText", AlertText);
            router.Add("GET", "/workspaces/documents/alertsStatus", AlertStatus);
            router.Add("POST", "/workspaces/welcomeAlert", WelcomeAlert);
            RegisterDocumentAlerts(router);
        }

        partial void RegisterDocumentAlerts(Router router);

        /// <summary>
        /// The workspace's own text for an alert type, or none (the default note) when it has none.
        /// </summary>
        private void AlertText(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            AlertText text = workspace.AlertTexts.FirstOrDefault(t => string.Equals(t.AlertType, call["workspaceAlertType"], StringComparison.OrdinalIgnoreCase));
            WireReply.AlertTextResponse reply = new WireReply.AlertTextResponse();
            reply.AlertText = new WireReply.AlertText();
            reply.AlertText.CustomSubject = text != null ? text.Subject : "";
            reply.AlertText.CustomNote = text != null ? text.Body : "";
            reply.AlertText.IsDefaultNote = Replies.Flag(text == null);
            Ok(call, reply);
        }

        /// <summary>
        /// For each asked document, every recipient an alert about it went to, with when it went.
        /// </summary>
        private void AlertStatus(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            CommRequest.DocumentAlertsStatusGetRequest request = Replies.Read<CommRequest.DocumentAlertsStatusGetRequest>(call["xml"]);
            List<WireReply.DocumentAlertsStatus> list = new List<WireReply.DocumentAlertsStatus>();
            foreach (string documentId in request != null && request.DocumentIds != null ? request.DocumentIds : new string[0])
            {
                long id = ToLong(documentId);
                List<WireCommon.AlertRecipientsStatus> recipients = new List<WireCommon.AlertRecipientsStatus>();
                foreach (AlertRecord alert in workspace.Alerts.Where(a => a.DocumentIds.Contains(id)))
                {
                    foreach (long userId in Recipients(workspace, alert))
                    {
                        Account account = Store.FindUser(userId);
                        if (account == null)
                        {
                            continue;
                        }
                        recipients.Add(new WireCommon.AlertRecipientsStatus
                        {
                            AlertRecipientEmailId = account.Email,
                            AlertStatus = "SENT",
                            AlertSentDate = new WireCommon.AlertSentDate { MilliSeconds = Ms(alert.SentOn) }
                        });
                    }
                }
                list.Add(new WireReply.DocumentAlertsStatus { DocumentId = documentId, AlertRecipientsStatus = recipients.ToArray() });
            }
            WireReply.GetDocumentAlertsStatusResponse reply = new WireReply.GetDocumentAlertsStatusResponse();
            reply.DocumentAlertsStatus = list.ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// Account ids an alert reaches: the named users and the members of the named groups.
        /// </summary>
        public static IEnumerable<long> Recipients(Workspace workspace, AlertRecord alert)
        {
            HashSet<long> users = new HashSet<long>(alert.UserIds);
            foreach (long groupId in alert.GroupIds)
            {
                Group group = workspace.FindGroup(groupId);
                if (group == null)
                {
                    continue;
                }
                foreach (GroupMember member in group.Members)
                {
                    Participant participant = workspace.FindParticipant(member.ParticipantId);
                    if (participant != null)
                    {
                        users.Add(participant.UserId);
                    }
                }
            }
            return users;
        }

        /// <summary>
        /// Records a welcome alert to the listed workspace users, and keeps its text when asked to.
        /// </summary>
        private void WelcomeAlert(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null || !RequireManager(call, workspace, logon))
            {
                return;
            }
            CommRequest.SendWelcomeAlertSerializedRequest request = Replies.Read<CommRequest.SendWelcomeAlertSerializedRequest>(call["xml"]);
            if (request == null || request.SendWelcomeAlertDetails == null || request.SendWelcomeAlertDetails.UserId == null || request.SendWelcomeAlertDetails.UserId.Id == null)
            {
                Fail(call, "400", "1-10-1-1", "The welcome alert names no recipient.");
                return;
            }
            AlertRecord alert = new AlertRecord();
            alert.Id = Store.NewId();
            alert.SentOn = DateTime.UtcNow;
            alert.SenderUserId = logon.UserId;
            alert.AlertType = "WELCOME";
            alert.Subject = request.SendWelcomeAlertDetails.CustomSubject ?? "";
            alert.Body = request.SendWelcomeAlertDetails.CustomNote ?? "";
            foreach (string id in request.SendWelcomeAlertDetails.UserId.Id)
            {
                Participant participant = workspace.FindParticipant(ToLong(id));
                if (participant == null)
                {
                    Fail(call, "404", "1-10-1-2", "Workspace user " + id + " does not exist.");
                    return;
                }
                alert.UserIds.Add(participant.UserId);
            }
            workspace.Alerts.Add(alert);
            if (IsTrue(request.SendWelcomeAlertDetails.SaveAlertSettings))
            {
                SaveText(workspace, "WELCOME", alert.Subject, alert.Body);
            }
            Console.WriteLine("Alert {0} WELCOME in workspace {1} to {2} user(s): {3}", alert.Id, workspace.Id, alert.UserIds.Count, alert.Subject);
            Ok(call, new WireReply.SendWelcomeAlertSerializedResponse());
        }

        public static void SaveText(Workspace workspace, string alertType, string subject, string body)
        {
            AlertText text = workspace.AlertTexts.FirstOrDefault(t => string.Equals(t.AlertType, alertType, StringComparison.OrdinalIgnoreCase));
            if (text == null)
            {
                text = new AlertText { AlertType = alertType };
                workspace.AlertTexts.Add(text);
            }
            text.Subject = subject ?? "";
            text.Body = body ?? "";
        }
    }
}
