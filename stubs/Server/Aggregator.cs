// Stands in for the remote content server's aggregator: several calls carried in one request, each answered as if sent alone.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcAsk = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace ContentServer
{
    public class Aggregator : Service
    {
        private readonly Router router;

        public Aggregator(Store store, Router router)
            : base(store)
        {
            this.router = router;
        }

        public override void Register(Router target)
        {
            target.Add("POST", "/aggregator", Aggregate);
        }

        /// <summary>
        /// Runs the carried calls in order under the outer caller; the replies come back in the same order.
        /// </summary>
        private void Aggregate(ServerCall call)
        {
            if (Caller(call) == null)
            {
                return;
            }
            ArcAsk.aggregatorSerializeRequest request = Replies.Read<ArcAsk.aggregatorSerializeRequest>(call["xml"]);
            if (request == null || request.Request == null || request.Request.Length == 0)
            {
                Fail(call, "400", "GEN_0400", "The aggregator request carries no calls.");
                return;
            }
            List<string> replies = new List<string>();
            foreach (ArcAsk.request carried in request.Request)
            {
                string url = carried.RelativeURL != null ? carried.RelativeURL.Value : "";
                string xml = carried.RequestXML != null ? carried.RequestXML.Value : "";
                ServerCall inner = new ServerCall(call, url, xml);
                router.Dispatch(inner);
                replies.Add(inner.ReplyBody);
            }
            ArcReply.AggregatorSerializeResponse reply = new ArcReply.AggregatorSerializeResponse();
            reply.Responses = replies.ToArray();
            Ok(call, reply);
        }
    }
}
