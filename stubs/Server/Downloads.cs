// Stands in for the remote content server's file downloads and its plain files: the maintenance script, the update manifest and messages, the help pages and the site root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanvivio.AutoUpdate;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace ContentServer
{
    public class Downloads : Service
    {
        public Downloads(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/documents/state", PreCheck);
            router.Add("GET", "/workspaces/documents/file", File);
            router.Add("GET", "/workspaces/documents/file/*", File);
            router.Add("GET", "/maintenance/showmaintenance.js", MaintenanceScript);
            router.Add("GET", Store.ManifestPath, Manifest);
            router.Add("GET", "/updates/builds/*", UpdatePackage);
            router.Add("GET", "/help/*", HelpPage);
            foreach (ClientUpdateMessages messages in Store.UpdateMessages)
            {
                ClientUpdateMessages served = messages;
                router.Add("GET", "/updates/" + messages.ClientName + "/UpdateMessages.xml", call => Messages(call, served));
            }
            router.Add("GET", "/", Root);
        }

        /// <summary>
        /// Finds the asked document version the caller may read, or answers with the error and returns null.
        /// </summary>
        private byte[] Content(ServerCall call, out Document document, out Workspace workspace, out Logon logon)
        {
            document = null;
            workspace = null;
            logon = Caller(call);
            if (logon == null)
            {
                return null;
            }
            workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return null;
            }
            document = workspace.FindDocument(ToLong(call["documentId"]));
            if (document == null)
            {
                Fail(call, "404", "1-6-6-1", "Document " + call["documentId"] + " does not exist.");
                return null;
            }
            int versionNumber = document.VersionNumber;
            if (!string.IsNullOrEmpty(call["versionNumber"]) && (!int.TryParse(call["versionNumber"], out versionNumber) || versionNumber < 1 || versionNumber > document.Versions.Count))
            {
                Fail(call, "404", "1-6-6-2", "Document " + document.Id + " has no version " + call["versionNumber"] + ".");
                return null;
            }
            if (call["vap"] == "y" && !string.Equals(document.Extension, "pdf", StringComparison.OrdinalIgnoreCase))
            {
                Fail(call, "400", "1-6-6-3", "Document " + document.Id + " has no PDF rendition.");
                return null;
            }
            return document.Versions[versionNumber - 1];
        }

        /// <summary>
        /// No state entries means the document may be downloaded as asked.
        /// </summary>
        private void PreCheck(ServerCall call)
        {
            Document document;
            Workspace workspace;
            Logon logon;
            if (Content(call, out document, out workspace, out logon) == null)
            {
                return;
            }
            Ok(call, new ArcReply.DocumentAssertionState());
        }

        /// <summary>
        /// The file's bytes, whole or the asked byte range; never as text/xml, which the platform would parse.
        /// </summary>
        private void File(ServerCall call)
        {
            Document document;
            Workspace workspace;
            Logon logon;
            byte[] content = Content(call, out document, out workspace, out logon);
            if (content == null)
            {
                return;
            }
            if (!document.ReadBy.Contains(logon.UserId))
            {
                document.ReadBy.Add(logon.UserId);
            }
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Content-Disposition"] = "attachment; filename*=UTF-8''" + Uri.EscapeDataString(document.FileName);
            string range = call.Header("Range");
            long from;
            long to;
            if (!string.IsNullOrEmpty(range) && ReadRange(range, content.LongLength, out from, out to))
            {
                byte[] part = new byte[to - from + 1];
                Array.Copy(content, from, part, 0, part.Length);
                headers["Content-Range"] = "bytes " + from + "-" + to + "/" + content.LongLength;
                call.Reply(206, "application/octet-stream", part, headers);
                return;
            }
            call.Reply(200, "application/octet-stream", content, headers);
        }

        private static bool ReadRange(string range, long length, out long from, out long to)
        {
            from = 0;
            to = length - 1;
            if (!range.StartsWith("bytes=", StringComparison.OrdinalIgnoreCase) || length == 0)
            {
                return false;
            }
            string[] parts = range.Substring(6).Split(',')[0].Split('-');
            if (parts.Length != 2)
            {
                return false;
            }
            if (parts[0].Trim().Length == 0)
            {
                long suffix;
                if (!long.TryParse(parts[1], out suffix))
                {
                    return false;
                }
                from = Math.Max(0, length - suffix);
            }
            else
            {
                if (!long.TryParse(parts[0], out from))
                {
                    return false;
                }
                long end;
                if (parts[1].Trim().Length > 0 && long.TryParse(parts[1], out end))
                {
                    to = Math.Min(end, length - 1);
                }
            }
            return from <= to && from < length;
        }

        private void MaintenanceScript(ServerCall call)
        {
            Maintenance maintenance = Store.Maintenance;
            StringBuilder script = new StringBuilder();
            script.AppendLine("var show_maintenance_message = " + (maintenance.ShowMessage ? "true" : "false") + ";");
            script.AppendLine("var maintenance_in_progress = " + (maintenance.InProgress ? "true" : "false") + ";");
            script.AppendLine("var warning_override = false;");
            script.AppendLine("var maintenance_begin_time = \"" + maintenance.Begin + "\";");
            script.AppendLine("var maintenance_end_time = \"" + maintenance.End + "\";");
            script.AppendLine("var maintenance_time_zone = \"" + maintenance.TimeZone + "\";");
            call.ReplyText(200, "application/javascript; charset=utf-8", script.ToString());
        }

        /// <summary>
        /// The releases the update check compares its own version with.
        /// </summary>
        private void Manifest(ServerCall call)
        {
            UpdateData manifest = new UpdateData();
            manifest.ApplicationInfos = Store.Updates.Select(u => new ApplicationInfo
            {
                ApplicationType = u.ApplicationType,
                UpdateVersion = u.UpdateVersion,
                MustUpdateversion = u.MustUpdateVersion,
                LastSupportedVersion = u.LastSupportedVersion,
                UpdateSourceUrl = u.SourceUrl,
                UpdateSourceUrlMSI = u.SourceUrlMsi
            }).ToArray();
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            using (MemoryStream buffer = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(buffer, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(UpdateData)).Serialize(writer, manifest, namespaces);
                }
                call.Reply(200, "text/xml; charset=utf-8", WithFallbacks(buffer.ToArray()));
            }
        }

        /// <summary>
        /// The warning and forced-update texts the update check shows, by locale.
        /// </summary>
        private void Messages(ServerCall call, ClientUpdateMessages messages)
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            using (MemoryStream buffer = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(buffer, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(UpdateMessage)).Serialize(writer, messages.Messages, namespaces);
                }
                call.Reply(200, "text/xml; charset=utf-8", buffer.ToArray());
            }
        }

        /// <summary>
        /// Adds to each entry the older release the launcher may fall back to, where the seed names one.
        /// </summary>
        private byte[] WithFallbacks(byte[] manifest)
        {
            if (!Store.Updates.Any(u => !string.IsNullOrEmpty(u.FallbackVersion)))
            {
                return manifest;
            }
            XDocument document = XDocument.Load(new MemoryStream(manifest));
            List<XElement> entries = document.Descendants("ApplicationInfo").ToList();
            for (int i = 0; i < entries.Count; i++)
            {
                UpdateRelease release = Store.Updates[i];
                if (!string.IsNullOrEmpty(release.FallbackVersion))
                {
                    entries[i].Add(new XElement("LastReleaseSupportsFallback", release.FallbackSupported),
                        new XElement("LastReleaseBuildNumber", release.FallbackVersion),
                        new XElement("LastReleaseBuildURL", release.FallbackUrl));
                }
            }
            using (MemoryStream buffer = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(buffer, new UTF8Encoding(false)))
                {
                    document.Save(writer);
                }
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// A release package from the updates/builds folder beside the seed file.
        /// </summary>
        private void UpdatePackage(ServerCall call)
        {
            string path = Path.Combine(Store.Folder, "updates", "builds", Path.GetFileName(call.FullPath));
            if (!System.IO.File.Exists(path))
            {
                call.ReplyText(404, "text/plain; charset=utf-8", "Not found: " + call.FullPath);
                return;
            }
            call.Reply(200, "application/zip", System.IO.File.ReadAllBytes(path));
        }

        /// <summary>
        /// A page of the help folder beside the seed file (getting started, contacts).
        /// </summary>
        private void HelpPage(ServerCall call)
        {
            string path = Path.Combine(Store.Folder, "help", Path.GetFileName(call.FullPath));
            if (!System.IO.File.Exists(path))
            {
                call.ReplyText(404, "text/plain; charset=utf-8", "Not found: " + call.FullPath);
                return;
            }
            call.Reply(200, "text/html; charset=utf-8", System.IO.File.ReadAllBytes(path));
        }

        private void Root(ServerCall call)
        {
            call.ReplyText(200, "text/html; charset=utf-8", "<html><body>Content server</body></html>");
        }
    }
}
