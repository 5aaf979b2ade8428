/*
 * Extends ContentVersion with the note, comment and local file path kept for one document version.
 * HasNote and IsNoteRequired are independent flags, and nothing here ties them to whether Note is
 * empty.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class for document versions
    /// </summary>
    /// 
    [Serializable]
    public class DocumentVersion : ContentVersion
    {
        /// <summary>
        /// user note 
        /// </summary>

        string note = string.Empty;
        string comment = string.Empty;
        bool hasNote;
        bool isNoteRequired;
        /// <summary>
        /// Starts empty rather than null, like the note and comment, so a freshly built version can
        /// be tested by length without a null check.
        /// </summary>
        string localFilePath = string.Empty;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        public bool HasNote
        {
            get { return hasNote; }
            set { hasNote = value; }
        }

        public bool IsNoteRequired
        {
            get { return isNoteRequired; }
            set { isNoteRequired = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public string LocalFilePath
        {
            get { return localFilePath; }
            set { localFilePath = value; }
        }
    }
}
