using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;

namespace Lanvivio.Communicator.ARC
{
    /// <summary>
    /// This file  holds the file information to chunking, only the stream and object is wrapped here
    /// </summary>
    public class FileWrapperDetail
    {
        /// <summary>
        /// Shared by every chunk, which read it in place, so it must stay open and seekable until
        /// all chunks are sent.
        /// </summary>
        private Stream _file;

        private FileInfo _fileData;

        private List<FileChunkDetail> _chunks;

        private Int32 _totalChunks;

        private uint _completeFileCRC;

        public FileInfo FileData
        {
            get { return _fileData; }
            set { _fileData = value; }
        }

        public uint CompleteFileCRC
        {
            get { return _completeFileCRC; }
            set { _completeFileCRC = value; }
        }

        public int TotalChunks
        {
            get { return _totalChunks; }
            set { _totalChunks = value; }
        }

        public FileWrapperDetail(Stream file)
        {
            this._file = file;
            // Starts empty because CreateChunks appends to this list.
            this._chunks = new List<FileChunkDetail>();
        }

        /// <summary>
        /// This is used to hold the actual File.
        /// </summary>
        public Stream File
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// This property  holds the list of Chunk files 
        /// </summary>
        public List<FileChunkDetail> Chunks
        {
            get { return _chunks; }

            set { _chunks = value; }
        }

        #region methods

        /// <summary>
        /// This method will be called while pausing as the break from the while loop in CRC calculation using stream.
        /// </summary>
        public bool CRCCalculationStopped {
            get
            {
                return CommonUtilities.CRCCalculationStopped;
            }
        }
        public void StopCRCCalculation()
        {
            CommonUtilities.RequestStopCRCCalculation();
        }
        /// <summary>
        /// This method is to wrap the file with chunk information
        /// </summary>
        /// <param name="chunkSize">size of each chunk</param>
        public void WrapFile(Int32 chunkSize)
        {
            FileChunkDetail.CreateChunks(this, chunkSize);
        }

        #endregion
    }
}
