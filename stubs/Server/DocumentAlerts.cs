// Stands in for the remote content server's document alert call: alerts about new or changed documents are recorded for their recipients, not mailed.
using System;
using System.Collections.Generic;
using System.Linq;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using WireCommon = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace ContentServer
{
    public partial class Alerts
    {
        partial void RegisterDocumentAlerts(Router router)
        {
            router.Add("POST", "/workspaces/documents/alerts", SendDocumentAlerts);
        }

        /// <summary>
        /// Records each alert for its documents and recipients (groups or workspace users). Documents
        /// that do not exist come back as failed for every recipient.
        /// </summary>
        private void SendDocumentAlerts(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            CommRequest.documentAlertsRequest request = Replies.Read<CommRequest.documentAlertsRequest>(call["xml"]);
            if (request == null || request.documentAlerts == null || request.documentAlerts.Length == 0)
            {
                Fail(call, "400", "1-10-2-1", "The alert request carries no alert.");
                return;
            }
            List<WireReply.FailedDocumentAlert> failed = new List<WireReply.FailedDocumentAlert>();
            foreach (documentAlerts asked in request.documentAlerts)
            {
                WireCommon.alertRecipient[] recipients = asked.AlertRecipient ?? new WireCommon.alertRecipient[0];
                AlertRecord alert = new AlertRecord();
                alert.Id = Store.NewId();
                alert.SentOn = DateTime.UtcNow;
                alert.SenderUserId = logon.UserId;
                alert.AlertType = asked.AlertType ?? "";
                alert.Subject = asked.Subject ?? "";
                alert.Body = asked.Note ?? "";
                foreach (WireCommon.alertRecipient recipient in recipients)
                {
                    long id = ToLong(recipient.Id);
                    if (workspace.FindGroup(id) != null)
                    {
                        alert.GroupIds.Add(id);
                    }
                    else if (workspace.FindParticipant(id) != null)
                    {
                        alert.UserIds.Add(workspace.FindParticipant(id).UserId);
                    }
                }
                foreach (string documentId in asked.DocumentIds ?? new string[0])
                {
                    if (workspace.FindDocument(ToLong(documentId)) == null)
                    {
                        failed.Add(new WireReply.FailedDocumentAlert { DocumentId = documentId, alertRecipients = recipients });
                    }
                    else
                    {
                        alert.DocumentIds.Add(ToLong(documentId));
                    }
                }
                if (IsTrue(asked.IsNoteModified) && !string.IsNullOrEmpty(alert.AlertType))
                {
                    SaveText(workspace, alert.AlertType, IsTrue(asked.IsSubjectModified) ? alert.Subject : "", alert.Body);
                }
                workspace.Alerts.Add(alert);
                Console.WriteLine("Alert {0} {1} in workspace {2} on {3} document(s) to {4} group(s) and {5} user(s): {6}",
                    alert.Id, alert.AlertType, workspace.Id, alert.DocumentIds.Count, alert.GroupIds.Count, alert.UserIds.Count, alert.Subject);
            }
            WireReply.GetSendAlertResponce reply = new WireReply.GetSendAlertResponce();
            reply.failedDocumentAlerts = failed.ToArray();
            Ok(call, reply);
        }
    }
}
