/*
 * Traces SOAP traffic by swapping the wire stream for an in-memory buffer. The attribute's
 * directory reaches Initialize through GetInitializer. ProcessMessage then copies incoming data
 * into the buffer, logging it per method when configured, and copies outgoing data from the buffer
 * back to the wire.
 */
using System;
using System.Web.Services.Protocols;
using System.IO;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies
{
    public class InputTrace : SoapExtension
    {
        Stream oldStream;
        Stream newStream;
        string webMethodName;
        string directoryname;
        string filename;

        /// <summary>
        /// Keeps the real stream and gives the pipeline a MemoryStream, so WriteInput and
        /// WriteOutput move bytes between the two.
        /// </summary>
        public override Stream ChainStream(Stream stream)
        {
            oldStream = stream;
            newStream = new MemoryStream();
            return newStream;
        }

        public override object GetInitializer(Type serviceType)
        {
            return (null);
        }

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return (((InputTraceAttribute)attribute).DirectoryName);
        }

        public override void Initialize(object initializer)
        {
            // WriteInput matches this value by substring, so any method whose name occurs anywhere
            // in it is logged.
            webMethodName = BusinessConfiguration.GetConfigurationValue("WebMethod");
            directoryname = (string)initializer;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            // For example, directory "../logfiles/soapresponse" and method GetUser give
            // "../logfiles/soapresponse/GetUser.log".
            filename = directoryname + "/" + message.MethodInfo.Name + ".log";
            switch (message.Stage)
            {
                case SoapMessageStage.BeforeSerialize:
                    break;
                case SoapMessageStage.AfterSerialize:
                    WriteOutput(message);
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    WriteInput(message);
                    break;
                case SoapMessageStage.AfterDeserialize:
                    break;
                default:
                    break;
            }
        }

        public void WriteOutput(SoapMessage message)
        {
            // Rewinds the buffer that serialization filled so the whole message reaches the
            // original stream.
            newStream.Position = 0;
            Copy(newStream, oldStream);
        }

        public void WriteInput(SoapMessage message)
        {
            // Deserialization reads from the returned buffer rather than the wire, so incoming
            // data must be copied in first.
            Copy(oldStream, newStream);

            if (webMethodName.Contains(message.MethodInfo.Name))
            {
                FileStream fs;
                // A newly created directory gets the file opened for append; an existing one gets
                // it recreated, dropping earlier content.
                if (!LongPaths.Directory.Exists(directoryname))
                {
                    LongPaths.Directory.CreateDirectory(directoryname);
                    fs = LongPaths.File.Open(filename, FileMode.Append, FileAccess.Write);
                }
                else
                {
                    fs = LongPaths.File.Create(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
                }
                StreamWriter w = new StreamWriter(fs);
                w.WriteLine();
                string type = (message is SoapServerMessage) ? "SoapRequest" : "SoapResponse";
                w.WriteLine(">>>>>" + type + " at " + DateTime.Now);
                w.Flush();
                newStream.Position = 0;
                Copy(newStream, fs);
                w.Close();
            }
            // Rewinds so deserialization starts at the beginning of the buffered message.
            newStream.Position = 0;
        }

        /// <summary>
        /// Reads the rest of the source as text and writes it with a trailing newline; nothing is
        /// closed, so both streams stay open.
        /// </summary>
        private void Copy(Stream from, Stream to)
        {
            TextReader reader = new StreamReader(from);
            StreamWriter writer = new StreamWriter(to);
            writer.WriteLine(reader.ReadToEnd());
            writer.Flush();
        }
    }
}
