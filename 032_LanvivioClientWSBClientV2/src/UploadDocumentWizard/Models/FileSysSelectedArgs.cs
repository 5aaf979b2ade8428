/*
 * Event arguments carrying a file path and a Cancel flag. FilePath stays null and Cancel false
 * unless set, and both remain writable after construction, so a handler can change them and the
 * raiser can read them back.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    public class FileSysSelectedArgs : EventArgs
    {
        private string m_filePath = null;
        private bool m_cancel = false;

        public FileSysSelectedArgs() : base()
        {
        }

        public FileSysSelectedArgs(string filePath) : base()
        {
            this.m_filePath = filePath;
        }
        public string FilePath
        {
            get
            {
                return this.m_filePath;
            }
            set
            {
                this.m_filePath = value;
            }
        }
        public bool Cancel
        {
            get
            {
                return this.m_cancel;
            }
            set
            {
                this.m_cancel = value;
            }
        }

    }
}
