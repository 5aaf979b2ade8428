// Stands in for what the remote content server's services share: who is calling, in which workspace, and the common replies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContentServer
{
    public abstract class Service
    {
        protected readonly Store Store;

        protected Service(Store store)
        {
            Store = store;
        }

        public abstract void Register(Router router);

        protected void Ok(ServerCall call, object reply)
        {
            call.ReplyXml(Replies.Xml(reply));
        }

        protected void Fail(ServerCall call, string code, string subCode, string message)
        {
            call.ReplyNote = code + " " + subCode + " " + message;
            call.ReplyXml(Replies.Failure(code, subCode, message));
        }

        /// <summary>
        /// The signed-in caller, or null after answering with the session-expired error the platform
        /// turns into a new sign-in.
        /// </summary>
        protected Logon Caller(ServerCall call)
        {
            Logon logon = Store.FindLogon(call.Tokens);
            if (logon == null)
            {
                Fail(call, "403", "1-1-3-1", "Session expired or not signed in.");
            }
            return logon;
        }

        /// <summary>
        /// The workspace named by the workspaceId parameter when the caller takes part in it; otherwise
        /// null after answering with the error.
        /// </summary>
        protected Workspace CallerWorkspace(ServerCall call, Logon logon)
        {
            return CallerWorkspace(call, logon, call["workspaceId"]);
        }

        protected Workspace CallerWorkspace(ServerCall call, Logon logon, string workspaceId)
        {
            Workspace workspace = Store.FindWorkspace(workspaceId);
            if (workspace == null)
            {
                Fail(call, "404", "1-2-1-1", "Workspace " + workspaceId + " does not exist.");
                return null;
            }
            if (workspace.FindParticipantForUser(logon.UserId) == null)
            {
                Fail(call, "403", "1-2-1-2", "You are not a participant of workspace " + workspaceId + ".");
                return null;
            }
            return workspace;
        }

        protected static long ToLong(string value)
        {
            long result;
            long.TryParse((value ?? "").Trim(), out result);
            return result;
        }

        protected static bool IsTrue(string value)
        {
            return string.Equals((value ?? "").Trim(), "T", StringComparison.OrdinalIgnoreCase)
                || string.Equals((value ?? "").Trim(), "true", StringComparison.OrdinalIgnoreCase);
        }

        protected static string Ms(DateTime time)
        {
            return Replies.Ms(time);
        }

        protected Account UserOf(Logon logon)
        {
            return Store.FindUser(logon.UserId);
        }

        protected static string FirstName(Account account)
        {
            return account != null ? account.FirstName : "";
        }

        protected static string LastName(Account account)
        {
            return account != null ? account.LastName : "";
        }

        /// <summary>
        /// The role that decides what a participant may change: managers and publishers may change
        /// content, only managers may change participants and settings.
        /// </summary>
        protected static bool CanPublish(Participant participant)
        {
            switch (participant.Role)
            {
                case "MANAGER":
                case "MANAGER_PLUS":
                case "MANAGER_LTD":
                case "HIDDEN_MANAGER_PLUS":
                case "PUBLISHER":
                case "PUBLISHER_PLUS":
                case "WS_ADMIN":
                    return true;
                default:
                    return false;
            }
        }

        protected static bool CanManage(Participant participant)
        {
            switch (participant.Role)
            {
                case "MANAGER":
                case "MANAGER_PLUS":
                case "MANAGER_LTD":
                case "HIDDEN_MANAGER_PLUS":
                case "WS_ADMIN":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Answers with a 403 and returns false when the caller may not publish in the workspace.
        /// </summary>
        protected bool RequirePublisher(ServerCall call, Workspace workspace, Logon logon)
        {
            if (!CanPublish(workspace.FindParticipantForUser(logon.UserId)))
            {
                Fail(call, "403", "1-3-1-1", "Your role in this workspace does not allow changing content.");
                return false;
            }
            return true;
        }

        protected bool RequireManager(ServerCall call, Workspace workspace, Logon logon)
        {
            if (!CanManage(workspace.FindParticipantForUser(logon.UserId)))
            {
                Fail(call, "403", "1-3-1-2", "Only workspace managers may do this.");
                return false;
            }
            return true;
        }
    }
}
