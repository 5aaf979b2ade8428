/*
 * Carries a template identifier with a host name and a last access time as a serializable record;
 * the properties are plain get/set pairs with no checks or defaults of their own.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Common
{
    [Serializable()]
    public class Template
    {
        /// <summary>
        /// To fetch / update / delete the existing template record in ADM_ACCOUNT DB tables
        /// </summary>
        private string templateID;

        public string TemplateID
        {
            get { return templateID; }
            set { templateID = value; }
        }

        private string hostName;

        public string HostName 
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Unset, this holds DateTime.MinValue, since DateTime is not nullable.
        /// </summary>
        private DateTime lastAccessDateTime;

        public DateTime LastAccessDateTime
        {
            get { return lastAccessDateTime; }
            set { lastAccessDateTime = value; }
        }
    }
}
