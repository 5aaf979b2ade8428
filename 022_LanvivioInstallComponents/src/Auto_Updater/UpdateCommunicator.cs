/*
 * Performs the HTTP side of updating: it builds URLs from the configured base URL, fetches and
 * deserializes the manifest, and streams a build file to disk. Process is the single request
 * helper; it turns connection failures into an Exception with a fixed message, and GetManifest
 * recognises that message by its text. Download size and progress live in static fields, so every
 * instance and every caller shares them, and each new instance resets the bytes-read counter.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Channels;

namespace Lanvivio.InstallComponents.Auto_Updater
{
    class UpdateCommunicator
    {
        static UpdateCommunicator()
        {
        }

        private string _baseUrl;
        private const int BUFFERSIZE = 16384;
        /// <summary>
        /// ContentLength of the last response, which .NET reports as -1 when the server sends no
        /// length.
        /// </summary>
        public static long intFileSize;
        public static long intTotalFileRead;
        private WebProxy proxy = null;

        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        public UpdateCommunicator(WebProxy proxy)
        {
            _baseUrl = Helper.UpdateBaseURL;

            if (!_baseUrl.EndsWith("/"))
            {
                _baseUrl = _baseUrl + "/";
            }
            // Progress restarts at zero whenever any communicator is created, including the one
            // IsUpdateAvailable builds only to fetch the manifest.
            intTotalFileRead = 0;
            this.proxy = proxy;
        }

        private WebResponse Process(string url)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            //added for Updatation with a specific internet proxy
            request.Proxy = (IWebProxy)Proxy;
            request.Method = "GET";


            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // GetManifest matches this exact message text, so changing it changes how manifest
                // failures are reported.
                throw new Exception("Can not connect with server", ex);
            }

            return (response);
        }

        public void GetFile(string fileUrl, string updatePath)
        {
            WebResponse response = Process(fileUrl);

            Stream _responseStream = response.GetResponseStream();

            FileStream fs = null;
            try
            {
                // The file is deleted first, so opening it with Append afterwards always starts
                // from an empty file.
                if (File.Exists(updatePath))
                {
                    File.Delete(updatePath);
                }
                intFileSize = response.ContentLength;


                //Create the file and copy the stream to it
                fs = File.Open(updatePath, FileMode.Append, FileAccess.Write);
                int count = 0;

                byte[] buffer = new byte[BUFFERSIZE];
                while ((count = _responseStream.Read(buffer, 0, BUFFERSIZE)) > 0)
                {
                    fs.Write(buffer, 0, count);
                    intTotalFileRead = intTotalFileRead + count;
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                // The original exception is not attached, so callers only see a TransmissionError
                // with the default message.
                throw new TransmissionError();
            }
            finally
            {
                _responseStream.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        public UpdateData GetManifest()
        {



            UpdateData update = new UpdateData();
            WebResponse response = null;

            // A tick-count query parameter makes each manifest URL unique, so caches do not serve
            // a stale manifest.
            string d = DateTime.Now.Ticks.ToString();
            // to disable caching of the manifest
            string Uri = _baseUrl + Helper.ManifestPath + "?rand=" + d;

            try
            {
                response = Process(Uri);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a malformed URL raised by HttpWebRequest.Create, is
                // swallowed. In that case the method returns an empty UpdateData whose
                // ApplicationInfos is null.
                if (ex.Message.ToLower() == "can not connect with server")
                {
                    throw new Exception("The system was unable to connect to the updates server. Please contact administrator.", new Exception("The updates server URL may be incorrect or inaccessible."));
                }

            }
            if (response != null)
            {
                string sData = (new StreamReader(response.GetResponseStream())).ReadToEnd();

                TypeSerializer<UpdateData> serializer = new
                   TypeSerializer<UpdateData>();

                update = serializer.Deserialize(sData);
            }
            return update;
        }
    }
}
