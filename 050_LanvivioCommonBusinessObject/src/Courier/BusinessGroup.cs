/*
 * Groups a business group's ID and name with an organization name and an array of TemplateDetails,
 * as a serializable record built from plain get/set properties.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Courier
{
    [Serializable()]
    public class BusinessGroup
    {
        /// <summary>
        /// The three strings start as empty strings rather than null.
        /// </summary>
        private string _businessGroupID = string.Empty;
        public string BusinessGroupID
        {
            get { return _businessGroupID; }
            set { _businessGroupID = value; }
        }

         private string _businessGroupName = string.Empty;
         public string BusinessGroupName
        {
            get { return _businessGroupName; }
            set { _businessGroupName = value; }
        }

         private string _orgName = string.Empty;
         public string OrgName
         {
             get { return _orgName; }
             set { _orgName = value; }
         }

        /// <summary>
        /// Templates starts null, not as an empty array.
        /// </summary>
        private TemplateDetails[] _templates;
        public TemplateDetails[] Templates
        {
            get { return _templates; }
            set { _templates = value; }
        }
    }
}
