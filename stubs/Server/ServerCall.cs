// Stands in for the remote content server's request handling: one HTTP call, its merged parameters, uploaded parts and the reply.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace ContentServer
{
    /// <summary>
    /// One incoming call. Query string, form body and multipart fields are merged into one parameter
    /// set, as the platform puts its parameters in either place.
    /// </summary>
    public class ServerCall
    {
        public const string ARC = "ARC";
        public const string CGL = "CGL";

        private readonly HttpListenerContext context;
        private readonly ServerCall outer;
        private readonly NameValueCollection parameters = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, UploadedFile> files = new Dictionary<string, UploadedFile>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> cookies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private bool replied;

        public ServerCall(HttpListenerContext context)
        {
            this.context = context;
            HttpVerb = context.Request.HttpMethod.ToUpperInvariant();
            ReadPath(context.Request.RawUrl);
            ReadCookies();
            Body = ReadBody();
            ReadForm();
            Method = NormalizeMethod(this["method"] ?? HttpVerb);
        }

        /// <summary>
        /// A call carried inside another one (an aggregator sub-request): its own path, parameters and
        /// xml, the outer call's caller, and a reply that is kept as text.
        /// </summary>
        public ServerCall(ServerCall outer, string relativeUrl, string xml)
        {
            this.outer = outer;
            HttpVerb = "POST";
            ReadPath(relativeUrl);
            Body = new byte[0];
            if (!string.IsNullOrEmpty(xml))
            {
                parameters["xml"] = xml;
            }
            Method = NormalizeMethod(this["method"] ?? HttpVerb);
        }

        /// <summary>
        /// The reply of a carried call.
        /// </summary>
        public string ReplyBody { get; private set; }

        /// <summary>
        /// ARC, CGL, or empty for calls outside both services.
        /// </summary>
        public string Area { get; private set; }

        /// <summary>
        /// Path below the service base, e.g. /workspaces/folders; the full path for other calls.
        /// </summary>
        public string Path { get; private set; }

        public string FullPath { get; private set; }

        public string HttpVerb { get; private set; }

        /// <summary>
        /// The operation asked for: the tunnelled method field, else the HTTP verb, as GET, POST
        /// (create), PUT (update) or DELETE.
        /// </summary>
        public string Method { get; private set; }

        public byte[] Body { get; private set; }

        public string BodyText
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        public string this[string name]
        {
            get { return parameters[name]; }
        }

        public HttpListenerRequest Request
        {
            get { return outer != null ? outer.Request : context.Request; }
        }

        public UploadedFile File(string name)
        {
            UploadedFile file;
            files.TryGetValue(name, out file);
            return file;
        }

        public IEnumerable<UploadedFile> Files
        {
            get { return files.Values; }
        }

        public string Cookie(string name)
        {
            if (outer != null)
            {
                return outer.Cookie(name);
            }
            string value;
            cookies.TryGetValue(name, out value);
            return value;
        }

        public string Header(string name)
        {
            return outer != null ? outer.Header(name) : context.Request.Headers[name];
        }

        public string BearerToken
        {
            get
            {
                string authorization = Header("Authorization");
                if (!string.IsNullOrEmpty(authorization) && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                {
                    return authorization.Substring(7).Trim();
                }
                return null;
            }
        }

        /// <summary>
        /// Every token the caller may have identified itself with.
        /// </summary>
        public IEnumerable<string> Tokens
        {
            get
            {
                yield return BearerToken;
                yield return Cookie("ssoGlobalSessionID");
                yield return Cookie("connect.sid");
                yield return this["sessionId"];
                yield return this["connect.sid"];
                yield return this["tempSessionToken"];
                if (outer != null)
                {
                    foreach (string token in outer.Tokens)
                    {
                        yield return token;
                    }
                }
            }
        }

        public bool Replied
        {
            get { return replied; }
        }

        public int StatusCode { get; private set; }

        public string ReplyNote { get; set; }

        public void Reply(int httpStatus, string contentType, byte[] content, IDictionary<string, string> headers = null)
        {
            if (replied)
            {
                return;
            }
            replied = true;
            StatusCode = httpStatus;
            if (outer != null)
            {
                ReplyBody = Encoding.UTF8.GetString(content);
                return;
            }
            HttpListenerResponse response = context.Response;
            response.StatusCode = httpStatus;
            response.ContentType = contentType;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    response.AddHeader(header.Key, header.Value);
                }
            }
            response.ContentLength64 = content.Length;
            using (Stream output = response.OutputStream)
            {
                output.Write(content, 0, content.Length);
            }
        }

        public void ReplyText(int httpStatus, string contentType, string text, IDictionary<string, string> headers = null)
        {
            Reply(httpStatus, contentType, Encoding.UTF8.GetBytes(text), headers);
        }

        /// <summary>
        /// Always HTTP 200: the platform reads success from the status code inside the XML.
        /// </summary>
        public void ReplyXml(string xml)
        {
            ReplyText(200, "text/xml; charset=utf-8", xml);
        }

        public void ReplyJson(int httpStatus, string json, IDictionary<string, string> headers = null)
        {
            ReplyText(httpStatus, "application/json; charset=utf-8", json, headers);
        }

        private void ReadPath(string rawUrl)
        {
            string url = rawUrl.Replace("%5C", "/").Replace("%5c", "/").Replace('\\', '/');
            int query = url.IndexOf('?');
            string path = query >= 0 ? url.Substring(0, query) : url;
            if (query >= 0)
            {
                AddPairs(url.Substring(query + 1));
            }
            path = HttpUtility.UrlDecode(path);
            while (path.Contains("//"))
            {
                path = path.Replace("//", "/");
            }
            FullPath = path;
            Area = "";
            Path = path;
            if (path.StartsWith("/services/", StringComparison.OrdinalIgnoreCase) || path.Equals("/services", StringComparison.OrdinalIgnoreCase))
            {
                Area = ARC;
                Path = path.Substring("/services".Length);
            }
            else if (path.StartsWith("/ILCGLServices/", StringComparison.OrdinalIgnoreCase) || path.Equals("/ILCGLServices", StringComparison.OrdinalIgnoreCase))
            {
                Area = CGL;
                Path = path.Substring("/ILCGLServices".Length);
            }
            if (Path.Length > 1 && Path.EndsWith("/"))
            {
                Path = Path.TrimEnd('/');
            }
        }

        private void ReadCookies()
        {
            foreach (string header in context.Request.Headers.GetValues("Cookie") ?? new string[0])
            {
                foreach (string part in header.Split(';', ','))
                {
                    int equals = part.IndexOf('=');
                    if (equals > 0)
                    {
                        cookies[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim();
                    }
                }
            }
        }

        private byte[] ReadBody()
        {
            if (!context.Request.HasEntityBody)
            {
                return new byte[0];
            }
            using (MemoryStream buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }

        private void ReadForm()
        {
            string contentType = context.Request.ContentType ?? "";
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                int at = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
                if (at >= 0)
                {
                    ReadMultipart(contentType.Substring(at + "boundary=".Length).Trim('"', ' '));
                }
            }
            else if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase)
                || (contentType.Length == 0 && Body.Length > 0 && Body[0] != '{'))
            {
                AddPairs(BodyText);
            }
        }

        /// <summary>
        /// Splits name=value pairs on '&amp;' and the first '='. Values that carry raw XML survive as long
        /// as they hold no '&amp;' of their own.
        /// </summary>
        private void AddPairs(string text)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int equals = pair.IndexOf('=');
                string name = HttpUtility.UrlDecode(equals >= 0 ? pair.Substring(0, equals) : pair);
                string value = equals >= 0 ? HttpUtility.UrlDecode(pair.Substring(equals + 1)) : "";
                parameters[name] = value;
            }
        }

        private void ReadMultipart(string boundary)
        {
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            List<int> starts = new List<int>();
            int position = IndexOf(Body, delimiter, 0);
            while (position >= 0)
            {
                starts.Add(position);
                position = IndexOf(Body, delimiter, position + delimiter.Length);
            }
            for (int i = 0; i + 1 < starts.Count; i++)
            {
                int partStart = starts[i] + delimiter.Length;
                int partEnd = starts[i + 1];
                if (partStart + 2 <= Body.Length && Body[partStart] == '\r' && Body[partStart + 1] == '\n')
                {
                    partStart += 2;
                }
                if (partEnd - 2 >= partStart && Body[partEnd - 2] == '\r' && Body[partEnd - 1] == '\n')
                {
                    partEnd -= 2;
                }
                int headerEnd = IndexOf(Body, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
                if (headerEnd < 0 || headerEnd > partEnd)
                {
                    continue;
                }
                string headerText = Encoding.UTF8.GetString(Body, partStart, headerEnd - partStart);
                int dataStart = headerEnd + 4;
                byte[] data = new byte[Math.Max(0, partEnd - dataStart)];
                Array.Copy(Body, dataStart, data, 0, data.Length);
                string name = HeaderAttribute(headerText, "name");
                string fileName = HeaderAttribute(headerText, "filename");
                if (name == null)
                {
                    continue;
                }
                if (fileName != null)
                {
                    files[name] = new UploadedFile { FieldName = name, FileName = fileName, Content = data };
                }
                else
                {
                    parameters[name] = Encoding.UTF8.GetString(data);
                }
            }
        }

        private static string HeaderAttribute(string headers, string attribute)
        {
            string marker = attribute + "=\"";
            int at = 0;
            while ((at = headers.IndexOf(marker, at, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                if (at == 0 || headers[at - 1] == ' ' || headers[at - 1] == ';')
                {
                    int end = headers.IndexOf('"', at + marker.Length);
                    return end > at ? headers.Substring(at + marker.Length, end - at - marker.Length) : null;
                }
                at += marker.Length;
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static string NormalizeMethod(string method)
        {
            switch (method.Trim().ToUpperInvariant())
            {
                case "CREATE":
                case "POST":
                    return "POST";
                case "UPDATE":
                case "PUT":
                    return "PUT";
                case "DELETE":
                    return "DELETE";
                default:
                    return "GET";
            }
        }
    }

    public class UploadedFile
    {
        public string FieldName;
        public string FileName;
        public byte[] Content;
    }
}
