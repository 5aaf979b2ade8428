// Stands in for the remote content server the platform talks to (ARC and CGL XML services, sign-in SOAP and IAM JSON, maintenance and update files).
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;

namespace ContentServer
{
    public static class Program
    {
        private const int DefaultPort = 8642;
        private const string SeedFileName = "ServerSeed.xml";

        /// <summary>
        /// Arguments: [port] [seed file]. Serves http://127.0.0.1:port/ until the process is stopped.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = DefaultPort;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: ContentServer [port] [seed file]");
                return 2;
            }
            string seedPath = args.Length > 1 ? args[1] : Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SeedFileName);
            Store store;
            try
            {
                store = Store.Load(seedPath);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot read seed file " + seedPath + ": " + ex.Message);
                return 1;
            }

            Router router = new Router(store);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot listen on port " + port + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("Content server listening on http://127.0.0.1:{0}/ ({1} users, {2} workspaces)", port, store.Users.Count, store.Workspaces.Count);

            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(state => router.Serve((HttpListenerContext)state), context);
            }
            return 0;
        }
    }
}
