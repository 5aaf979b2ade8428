using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC
{
    /// <summary>
    /// This class is responsible for maintaining the chunks information while uploading.
    /// </summary>
    public class DocumentChunkDetails
    {
        /// <summary>
        /// Chunk progress record for one upload, kept so a paused upload can resume from
        /// PausedChunkNumber.
        /// </summary>
        private int _totalChunks;
        private int _uploadedChunks;
        private int _pausedChunkNumber;
        private uint _crc;
        private string _chunkedFileId;
        private List<FileChunkDetail> _chunks;

        public List<FileChunkDetail> Chunks
        {
            get { return _chunks; }
            set { _chunks = value; }
        }

        public uint Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }
        public string ChunkedFileId
        {
            get { return _chunkedFileId; }
            set { _chunkedFileId = value; }
        }

        public int Totalchunks
        {
            get { return _totalChunks; }
            set { _totalChunks = value; }
        }

        /// <summary>
        /// This is the information to show the chunks uploading information.
        /// </summary>
        public int UploadedChunks
        {
            get { return _uploadedChunks; }
            set { _uploadedChunks = value; }
        }

        /// <summary>
        /// This holds the chuck Number while Pausing the chunk upload.
        /// </summary>
        public int PausedChunkNumber
        {
            get { return _pausedChunkNumber; }
            set { _pausedChunkNumber = value; }
        }
    }

    /// <summary>
    /// This class is to hold the details while pausing the documents uploading
    /// </summary>
    public class DocumentPauseDetail
    {
        private DocumentChunkDetails _chunkinfo;

        public DocumentChunkDetails Chunkinfo
        {
            get { return _chunkinfo; }
            set { _chunkinfo = value; }
        }
    }

    /// <summary>
    /// This class gives chunk level information to upload the chunk using Http.
    /// </summary>
    public class FileChunkDetail
    {
        /// <summary>
        /// Describes one slice of the wrapped stream by start offset and length; the data is read
        /// only when needed.
        /// </summary>
        private FileWrapperDetail _file;
        private int _chunkNumber;
        /// <summary>
        /// Upper bound on the bytes requested from the stream in a single Read call inside
        /// ReadChunkData.
        /// </summary>
        private const int READ_BUFFER_SIZE = 4096;        
        private _pauseChunkStatus _chunkStatus;
        private double _progressValue;
        private double _bytesUploaded;
        private bool _isProgressValueAdded;
        public _pauseChunkStatus ChunkStaus
        {
            get { return _chunkStatus; }
            set { _chunkStatus = value; }
        }

        public double ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; }
        }

        public double BytesUploaded
        {
            get { return _bytesUploaded; }
            set { _bytesUploaded = value; }
        }

        public bool IsProgressValueAdded
        {
            get { return _isProgressValueAdded; }
            set { _isProgressValueAdded = value; }
        }

        /// <summary>
        /// This property holds the chunk file info.
        /// </summary>
        [XmlIgnore]
        public FileWrapperDetail File
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// This property returns the chunk number
        /// </summary>
        public int ChunkNumber
        {
            get { return _chunkNumber; }
            set { _chunkNumber = value; }
        }

        /// <summary>
        /// This is to create the chunk and maintain the information. This class derives the chunk number, chunk file data from the fileChunkDetail
        /// </summary>
        /// <param name="file">FileWrapperDetail</param>
        /// <param name="startPositon">long</param>
        /// <param name="chunkSize">long</param>
        /// <param name="chunkNumber">int</param>
        internal FileChunkDetail(FileWrapperDetail file, long startPositon, long chunkSize, Int32 chunkNumber)
        {
            this._file = file;
            startPosition = startPositon;
            _chunkNumber = chunkNumber;
            this.chunkSize = chunkSize;            
        }
        public FileChunkDetail()
        {

        }

        /// <summary>
        /// This function will divide the file into chunks with chunk size given.
        /// </summary>
        /// <param name="file">FileWrapperDetail</param>
        /// <param name="chunkSize">long</param>
        /// <returns>list of chunk info</returns>
        public static System.Collections.Generic.IEnumerable<FileChunkDetail> CreateChunks(FileWrapperDetail file, long chunkSize)
        {
            Stream actialFile = file.File;            
            // Rounds up so a partial tail gets its own chunk, so 10,000 bytes at 4,096 per chunk
            // gives 3 chunks. An empty stream gives 0 chunks.
            var chunkCount = Convert.ToInt32(Math.Ceiling(actialFile.Length / (double)chunkSize)); //This is to derive the number of chunks; ceiling will round up.
            // Chunks are appended to file.Chunks without clearing it, so calling this twice on one
            // wrapper duplicates the list.
            file.TotalChunks = chunkCount;            
            Int64 chunkCountFileSize = actialFile.Length;
            long readLength = 0;
            for (Int32 chunkNumber = 0; chunkNumber < chunkCount; chunkNumber++)
            {
                // Both operands are widened to long, so offsets past 2 GB do not overflow.
                var chunkStartPosition = chunkNumber * chunkSize; //Start position in the file

                FileChunkDetail chunk;
                // The last chunk takes only the remaining bytes. For 10,000 bytes with 4,096 per
                // chunk it gets 10,000 - 8,192 = 1,808.
                if (chunkNumber == (chunkCount - 1)) //Final Chunk.
                    chunk = new FileChunkDetail(file, chunkStartPosition, chunkCountFileSize - readLength, chunkNumber + 1);
                else
                    chunk = new FileChunkDetail(file, chunkStartPosition, chunkSize, chunkNumber + 1);
                readLength = readLength + chunkSize;
                file.Chunks.Add(chunk);
            }
            return file.Chunks;
        }

        private long startPosition;
        private long chunkSize;

        /// <summary>
        /// This holds the start position of the chunk data in the actual file.
        /// </summary>
        public long StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        /// <summary>
        /// This holds the chunk size.
        /// </summary>
        public long ChunkSize
        {
            get { return chunkSize; }
            set { chunkSize = value; }
        }

        private int totalRead;

        /// <summary>
        /// This function will read chunk data from the file given with the start position and chunk size.
        /// </summary>
        /// <returns>the stream of readChunk Data</returns>
        public Stream ReadChunkData()
        {
            var outputStream = new MemoryStream();

            // Sized to the bytes left from startPosition, capped at chunkSize. Reading starts at
            // the stream's current position, so the caller must seek to StartPosition first.
            byte[] buffer = new byte[Convert.ToInt32(Math.Min(File.File.Length - startPosition, chunkSize))];
            // Stream.Read may return fewer bytes than asked for, so the loop advances by the count
            // actually read until the buffer is full.
            for (int i = 0; i < buffer.Length; i += File.File.Read(buffer, i, Math.Min(READ_BUFFER_SIZE, buffer.Length - i)))
            {
            }
            outputStream.Write(buffer, 0, buffer.Length);
            outputStream.Flush();
            buffer = null;
            // Returned with its position at the end, after the write, so a reader must rewind it
            // before reading.
            return outputStream;
        }

        /// <summary>
        /// Read Position for the actual file.
        /// </summary>
        public Int32 Position
        {
            // Counts the bytes handed out by Read; it is not the underlying stream position.
            get
            {
                return totalRead;

            }
            set
            {
                totalRead = value;
            }
        }

        /// <summary>
        /// This function will read data chunk wise.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public Int32 Read(byte[] buffer, Int32 offset, Int32 length)
        {
            Int32 bytesRead = 0;
            // Once totalRead reaches chunkSize this returns 0, which ends the chunk. A single call
            // reads no more than what remains of the chunk.
            if (totalRead < chunkSize)
            {
                bytesRead = File.File.Read(buffer, offset, (Int32)Math.Min(length, chunkSize - totalRead));
                totalRead = totalRead + bytesRead;
            }
            return bytesRead;
        }
    }
}
