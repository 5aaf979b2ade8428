/*
 * Holds the subject, body and include-output-file flag for the job-completion e-mail; subject and
 * body start from resource text, and every setter stores its value without any check.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class EmailCompleteOptions : IEmailCompleteOptions, IConfigOption
    {
        string m_subject;
        string m_body;
        /// <summary>
        /// Not set in the constructor, so a new instance starts with false and the output file is
        /// not included until a caller turns it on.
        /// </summary>
        bool m_includeOutput;

        public EmailCompleteOptions()
        {
            // Resource defaults give a new instance usable text before any caller sets its own.
            m_subject = Properties.Resources.GARRORIX_EmaiCompSub;
            m_body = Properties.Resources.GARRORIX_EmaiCompBody;
        }
        /// <summary>
        /// Email Subject
        /// </summary>
        public string Subject
        {
            set
            {
                this.m_subject = value;
            }
            get { return this.m_subject; }
        }

        /// <summary>
        /// E-mail Body
        /// </summary>
        public string Body
        {
            set
            {
                this.m_body = value;
            }
            get { return this.m_body; }
        }

        /// <summary>
        /// Includes Output file in mail.
        /// </summary>
        public bool IncludeOutputFile
        {
            set
            {
                this.m_includeOutput = value;
            }
            get { return this.m_includeOutput; }
        }
    }
}
