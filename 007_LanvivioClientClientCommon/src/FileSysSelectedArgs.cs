using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// To provide file event arguments
    /// </summary>
    public class FileSysSelectedArgs : EventArgs
    {
        /// <summary>
        /// To store file path
        /// </summary>
        string m_filePath;
        /// <summary>
        /// Defaults to false. The dialog is cancelled only if a handler sets it.
        /// </summary>
        bool m_cancel;

        /// <summary>
        /// To provide Constructor
        /// </summary>
        public FileSysSelectedArgs()
        {
        }

        /// <summary>
        /// To provide Constructor
        /// </summary>
        /// <param name="filePath">file path</param>
        public FileSysSelectedArgs(string filePath)
        {
            // The path is stored as given, with no checks. The parameterless constructor leaves it
            // null.
            m_filePath = filePath;
        }

        /// <summary>
        /// To get and to set filepath
        /// </summary>
        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        /// <summary>
        /// Indicates whether file selection dialog should be cancelled
        /// </summary>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }

}
