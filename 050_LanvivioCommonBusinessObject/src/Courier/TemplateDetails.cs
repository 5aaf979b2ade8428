/*
 * Holds a template's id, name and host as serializable properties over private fields; any value,
 * null included, is stored as given without checks.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Courier
{
    /// <summary>
    /// A workspace template offered by a business group.
    /// </summary>
    [Serializable()]
    public class TemplateDetails
    {
        private string templateId;
        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string host;
        public string Host
        {
            get { return host; }
            set { host = value; }
        }
    }
}
