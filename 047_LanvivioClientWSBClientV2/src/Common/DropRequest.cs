/*
 * Holds a drag-and-drop payload: business objects, a list of downloaded site content strings and
 * SharePoint list items.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.SharePointCommunicator.Common;

namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Marks the type for runtime serialization, which serializes its private fields, so every
    /// stored element must itself be serializable.
    /// </summary>
    [Serializable]   
    public class DropRequest
    {
        private ICollection<IBusinessObject> businessObjectList;
        public DropRequest()
        {
            // The parameterless constructor starts with an empty list, while the other two
            // properties remain null until assigned.
            this.businessObjectList = new List<IBusinessObject>();
        }
        public DropRequest( ICollection<IBusinessObject> businessObjectList)
        {
            // Stores the caller's collection reference as given. A null argument leaves
            // BusinessObjectList null.
            this.businessObjectList = businessObjectList;
        }
        public ICollection<IBusinessObject> BusinessObjectList
        {
            get
            {
                return this.businessObjectList;
            }
            set
            {
                this.businessObjectList = value;
            }
        }
        /// <summary>
        /// Null until assigned, so readers must check it before enumerating.
        /// </summary>
        private List<string> downloadedSiteContent;
        public List<string> DownloadedSiteContent
        {
            get
            {
                return downloadedSiteContent;
            }
            set
            {
                downloadedSiteContent = value;
            }
        }
        /// <summary>
        /// SharePoint items dragged from the site view; null when the drop comes from elsewhere.
        /// </summary>
        private IList<ListItem> siteContent;
        public IList<ListItem> SiteContent
        {
            get
            {
                return siteContent;
            }
            set
            {
                siteContent = value;
            }
        }
       
    }

}
