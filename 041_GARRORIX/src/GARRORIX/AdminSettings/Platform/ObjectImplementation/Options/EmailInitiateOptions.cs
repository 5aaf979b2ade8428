/*
 * Holds the subject and body for the job-initiation e-mail, starting from resource text; both
 * setters store values without validation.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class EmailInitiateOptions : IEmailInitiateOptions, IConfigOption
    {
        string m_subject;
        string m_body;

        public EmailInitiateOptions()
        {
            // Subject and body start from resource strings, so callers only need to set them to
            // override.
            m_subject = Properties.Resources.GARRORIX_EmailInitSub;
            m_body = Properties.Resources.GARRORIX_EmailInitBody;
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
    }
}
