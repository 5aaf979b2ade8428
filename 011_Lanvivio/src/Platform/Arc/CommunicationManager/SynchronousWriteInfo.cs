/*
 * Carries the state of one asynchronous upload between write callbacks: the network stream being
 * written, the bytes of the current write, the footer to send last, and the source, either a file
 * chunk or a local stream.
 */
using System.IO;
using Lanvivio.Communicator.ARC;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public class SynchronousWriteInfo
    {
        public byte[] ByteArray { get;  set; }
        public Stream NetworkStream { get;  set; }

        public FileChunkDetail ChunkInfo { get;  set; }
        public byte[] FooterBytes { get; set; }
        
        public Stream LocalStream { get; set; }

        public SynchronousWriteInfo(byte[] byteArray, Stream stream,FileChunkDetail chunkInfo, byte[] footerBytes,Stream localStream)
        {
            ByteArray = byteArray;
            NetworkStream = stream;
            ChunkInfo = chunkInfo;
            FooterBytes = footerBytes;
            LocalStream = localStream;
        }
    }
}
