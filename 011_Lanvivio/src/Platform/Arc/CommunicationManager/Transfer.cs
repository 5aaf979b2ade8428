using System;
using System.IO;
using System.Net;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Summary description for Transfer.
    /// </summary>
    public class Transfer : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Transfer"/> class.
        /// </summary>
        public Transfer() { this.id = Guid.NewGuid().ToString(); this.headers = new WebHeaderCollection(); }

        /// <summary>
        /// Set once in the constructor to a new GUID string; there is no setter, so it never
        /// changes.
        /// </summary>
        private string id;

        /// <summary>
        /// Gets ID.
        /// </summary>
        /// <value>The ID.</value>
        public string ID { get { return this.id; } }

        /// <summary>
        /// Stores <see cref="Stream"/> of data for transfer object.
        /// </summary>
        protected Stream dataStream;

        /// <summary>
        /// Stores the headers of the transfer object.
        /// </summary>
        protected WebHeaderCollection headers;

        private string method;
        private long bytesTransferred;
        /// <summary>
        /// By the BytesTotal contract, -1 means the download size is unknown or the download is
        /// chunked.
        /// </summary>
        private long bytesTotal;
        private WebProxy proxy;
        private string userAgent;

        /// <summary>
        /// Gets or sets the proxy.
        /// </summary>
        /// <value>The proxy.</value>
        public WebProxy Proxy { get { return this.proxy; } set { this.proxy = value; } }

        /// <summary>
        /// Gets or sets the user agent.
        /// </summary>
        /// <value>The user agent.</value>
        public string UserAgent { get { return this.userAgent; } set { this.userAgent = value; } }

        /// <summary>
        /// Gets or sets the requested method.
        /// </summary>
        /// <value>The requested method.</value>
        public string Method { get { return this.method; } set { this.method = value; } }

        /// <summary>
        /// Gets or sets the headers.
        /// </summary>
        /// <value>The headers.</value>
        public WebHeaderCollection Headers { get { return this.headers; } set { this.headers = value; } }

        /// <summary>
        /// BytesTransferred counts the amound of data transferred
        /// between Client and Server for this transfer. Depending
        /// on the Method and data type, any number of roundtrips or
        /// file reconnects can occur between client and sever.
        /// 
        /// Upload: The amount of file data that is transfered from 
        /// the client to server (the file is in the same bytesTotal).
        /// This also includes all reconnection data sent.
        /// 
        /// Download: The amount of file data that is transfered from
        /// the server to the client.
        /// 
        /// </summary>
        /// <value>The bytes transferred.</value>
        public long BytesTransferred { get { return this.bytesTransferred; } set { this.bytesTransferred = value; } }

        /// <summary>
        /// Gets or sets the bytes total.
        /// 
        /// Upload: This is the total size of the original file to be transfered
        /// from the client to the server. Note, this does not include reconnect
        /// data, which is depending on the amout of bytes the server events prone to.
        /// 
        /// download: This is the file size being downloaded. If at anytime it is unknown,
        /// this value will return -1. If the file is chunked, the value will also return -1.
        /// </summary>
        /// <value>The bytes total.</value>
        public long BytesTotal { get { return this.bytesTotal; } set { this.bytesTotal = value; } }

        /// <summary>
        /// Loads the result of the transfer into a <see cref="Stream"/>.
        /// </summary>
        /// <value>The data stream.</value>
        public Stream DataStream
        {
            get
            {
                return dataStream;
            }
            set
            {
                dataStream = value;
            }
        }

        /// <summary>
        /// Releases the resources used by the transfer.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
