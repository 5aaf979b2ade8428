/*
 * Holds the six values describing one workspace template (name, business group, ID, organization,
 * host and whether CUSIP is enabled) as a plain settable object. The constructor takes all six in
 * that order and stores them unchanged, and every property reads or writes its backing field with
 * no checks or change notification.
 */
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public class UIWorkspaceTemplateItem: IUIObject
    {
        private string templateName, businessGroupName, templateID, organizationName, host;
        private bool cusipEnabled;
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }
        public string BusinessGroupName
        {
            get { return businessGroupName; }
            set { businessGroupName = value; }
        }
        public string TemplateID
        {
            get { return templateID; }
            set { templateID = value; }
        }
        public string OrganizationName
        {
            get { return organizationName; }
            set { organizationName = value; }
        }
        public string Host
        {
            get { return host; }
            set { host = value; }
        }
        public bool CusipEnabled
        {
            get { return cusipEnabled; }
            set { cusipEnabled = value; }
        }

        /// <summary>
        /// No value is validated, so null strings pass straight through to the properties.
        /// </summary>
        public UIWorkspaceTemplateItem(string templateName, string businessGroupName, string templateID,string organizationName, string host,bool cusipEnabled)
        {
            this.templateName = templateName;
            this.businessGroupName = businessGroupName;
            this.templateID = templateID;
            this.organizationName = organizationName;
            this.host = host;
            this.cusipEnabled = cusipEnabled;
        }
    }
}
