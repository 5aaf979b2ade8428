// Stands in for the remote content server's dispatch: service path and operation to the code that answers it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ContentServer
{
    public delegate void Handler(ServerCall call);

    public class Router
    {
        private readonly Store store;
        private readonly Dictionary<string, Handler> routes = new Dictionary<string, Handler>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, Handler>> prefixRoutes = new List<KeyValuePair<string, Handler>>();

        public Router(Store store)
        {
            this.store = store;
            new Accounts(store).Register(this);
            new Identity(store).Register(this);
            new SignIn(store).Register(this);
            new Workspaces(store).Register(this);
            new Templates(store).Register(this);
            new WorkingSets(store).Register(this);
            new FooterAndSplash(store).Register(this);
            new SharePoint(store).Register(this);
            new Contents(store).Register(this);
            new Participants(store).Register(this);
            new Permissions(store).Register(this);
            new CustomFields(store).Register(this);
            new Alerts(store).Register(this);
            new Downloads(store).Register(this);
            new Aggregator(store, this).Register(this);
        }

        /// <summary>
        /// Paths of the XML services are given below their base (/workspaces/...); other paths in full.
        /// A path ending in '*' matches every path that starts with the rest.
        /// </summary>
        public void Add(string method, string path, Handler handler)
        {
            if (path.EndsWith("*"))
            {
                prefixRoutes.Add(new KeyValuePair<string, Handler>(method + " " + path.TrimEnd('*'), handler));
            }
            else
            {
                routes[method + " " + path] = handler;
            }
        }

        public void Serve(HttpListenerContext context)
        {
            ServerCall call = null;
            try
            {
                call = new ServerCall(context);
                Dispatch(call);
                Log(call, null);
            }
            catch (Exception ex)
            {
                try
                {
                    if (call != null && !call.Replied)
                    {
                        call.ReplyXml(Replies.Failure("500", "GEN_0000", ex.Message));
                    }
                    else if (call == null)
                    {
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
                Log(call, ex);
            }
        }

        /// <summary>
        /// Runs the handler the call's path and operation name; every call gets a reply.
        /// </summary>
        public void Dispatch(ServerCall call)
        {
            string path = call.Area.Length > 0 ? call.Path : call.FullPath;
            string key = call.Method + " " + path;
            Handler handler;
            if (!routes.TryGetValue(key, out handler))
            {
                handler = prefixRoutes.Where(r => key.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(r => r.Key.Length).Select(r => r.Value).FirstOrDefault();
            }
            if (handler == null && call.HttpVerb != call.Method)
            {
                routes.TryGetValue(call.HttpVerb + " " + path, out handler);
            }
            if (handler == null)
            {
                NotServed(call);
            }
            else
            {
                lock (store)
                {
                    handler(call);
                }
            }
            if (!call.Replied)
            {
                call.ReplyXml(Replies.Failure("500", "GEN_0000", "No reply was made for " + key));
            }
        }

        private void NotServed(ServerCall call)
        {
            if (call.Area.Length > 0)
            {
                call.ReplyXml(Replies.Failure("404", "GEN_0404", "Operation not served: " + call.Method + " " + call.Path));
            }
            else
            {
                call.ReplyText(404, "text/plain; charset=utf-8", "Not found: " + call.FullPath);
            }
            call.ReplyNote = "not served";
        }

        private static void Log(ServerCall call, Exception error)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff") + " ";
            if (call != null)
            {
                line += call.HttpVerb + " " + call.FullPath + (call.Method != call.HttpVerb ? " [" + call.Method + "]" : "") + " -> " + call.StatusCode;
                if (!string.IsNullOrEmpty(call.ReplyNote))
                {
                    line += " (" + call.ReplyNote + ")";
                }
            }
            if (error != null)
            {
                line += " ERROR " + error;
            }
            Console.WriteLine(line);
        }
    }
}
