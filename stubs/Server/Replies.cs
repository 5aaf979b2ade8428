// Stands in for the remote content server's XML replies: the platform's own serialized classes, with the status element it checks first.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace ContentServer
{
    public static class Replies
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        private static XmlSerializer SerializerFor(Type type)
        {
            return serializers.GetOrAdd(type, t => new XmlSerializer(t));
        }

        /// <summary>
        /// Reads a request's xml parameter into the platform's request class; null when it is absent
        /// or does not fit.
        /// </summary>
        public static T Read<T>(string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            try
            {
                using (XmlTextReader reader = new XmlTextReader(new StringReader(xml.Trim())))
                {
                    reader.XmlResolver = null;
                    return SerializerFor(typeof(T)).Deserialize(reader) as T;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes a reply class without namespaces. The root gets a status element as its first
        /// child carrying the given code, whether or not the class has one of its own.
        /// </summary>
        public static string Xml(object reply, string code = "200")
        {
            XmlDocument document = new XmlDocument();
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            StringBuilder text = new StringBuilder();
            using (StringWriter writer = new StringWriter(text))
            {
                SerializerFor(reply.GetType()).Serialize(writer, reply, namespaces);
            }
            document.LoadXml(text.ToString());
            XmlElement root = document.DocumentElement;
            XmlElement status = null;
            foreach (XmlNode child in root.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == "status")
                {
                    status = (XmlElement)child;
                    break;
                }
            }
            if (status == null)
            {
                status = document.CreateElement("status");
            }
            else
            {
                root.RemoveChild(status);
            }
            XmlElement codeElement = status["code"];
            if (codeElement == null)
            {
                codeElement = document.CreateElement("code");
                status.PrependChild(codeElement);
            }
            if (string.IsNullOrEmpty(codeElement.InnerText))
            {
                codeElement.InnerText = code;
            }
            root.PrependChild(status);
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + root.OuterXml;
        }

        /// <summary>
        /// The error document the platform parses when the status code is 400 or more.
        /// </summary>
        public static string Failure(string code, string subCode, string message)
        {
            FailureResponse failure = new FailureResponse();
            failure.m_status = new errorStatus();
            failure.m_status.code = code;
            failure.m_status.subcode = subCode;
            failure.m_status.message = message;
            failure.m_status.errorId = Guid.NewGuid().ToString("N");
            error detail = new error();
            detail.code = code;
            detail.subcode = subCode;
            detail.message = message;
            failure.errors = new error[] { detail };
            return Xml(failure, code);
        }

        public static string Ms(DateTime time)
        {
            return Store.Milliseconds(time).ToString();
        }

        public static string Flag(bool value)
        {
            return value ? "T" : "F";
        }
    }
}
