/*
 * Event data with a file path and a Cancel flag; both can be set, so a handler can change the path
 * or cancel, and Cancel starts false.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class FileSysSelectedArgs : EventArgs
    {
        public FileSysSelectedArgs()
        {

        }
        public FileSysSelectedArgs(string filePath)
        {
            m_filePath = filePath;
        }
        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
        private string m_filePath;
        private bool m_cancel;
    }
}
