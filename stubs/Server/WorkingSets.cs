// Stands in for the remote content server's working set calls: a user's own sets and the workspaces in one set.
using System;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace ContentServer
{
    public class WorkingSets : Service
    {
        public WorkingSets(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workingsets", List);
            router.Add("GET", "/workingsets/items", Items);
        }

        /// <summary>
        /// The caller's working sets: all of them for PERSONAL, else those holding the asked kind of item.
        /// </summary>
        private void List(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            string type = call["workingSetType"] ?? "PERSONAL";
            ArcReply.GetWorkingSetsResponse reply = new ArcReply.GetWorkingSetsResponse();
            reply.workingSets = Store.WorkingSets
                .Where(s => s.OwnerId == logon.UserId && (string.Equals(type, "PERSONAL", StringComparison.OrdinalIgnoreCase) || string.Equals(type, s.SetType, StringComparison.OrdinalIgnoreCase)))
                .Select(s => new ArcCommon.WorkingSet { Id = s.Id.ToString(), Name = s.Name, Description = s.Description, WorkingSetType = s.SetType })
                .ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// The workspaces of one of the caller's working sets that he still takes part in.
        /// </summary>
        private void Items(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            WorkingSet set = Store.WorkingSets.FirstOrDefault(s => s.Id == ToLong(call["workingSetId"]) && s.OwnerId == logon.UserId);
            if (set == null)
            {
                Fail(call, "404", "1-2-8-1", "Working set " + call["workingSetId"] + " does not exist.");
                return;
            }
            ArcReply.GetWorkingSetChildrensResponse reply = new ArcReply.GetWorkingSetChildrensResponse();
            reply.workspaces = set.WorkspaceIds
                .Select(id => Store.FindWorkspace(id.ToString()))
                .Where(w => w != null && w.FindParticipantForUser(logon.UserId) != null)
                .Select(w => new ArcReply.WorkspaceDetails { Id = w.Id.ToString(), WorkspaceName = w.Name, Phase = w.Phase, WorkspaceType = "ARC", Host = w.Host, SecurityLevel = w.SecurityLevel })
                .ToArray();
            Ok(call, reply);
        }
    }
}
