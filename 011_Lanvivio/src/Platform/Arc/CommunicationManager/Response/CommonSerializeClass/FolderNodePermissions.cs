/*
 * Wraps a single FolderNodePermissioned value in a <permissioned> element. folderNode stores it
 * under <permissions>, which gives the nesting
 * <permissions><permissioned>…</permissioned></permissions>.
 */
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    public class FolderNodePermissions
    {
        private FolderNodePermissioned folderNodePermissioned;

        /// <summary>
        /// Gets or sets FolderNodePermissioned
        /// </summary>
        [XmlElement("permissioned")]
        public FolderNodePermissioned FolderNodePermissioned
        {
            get { return folderNodePermissioned; }
            set { folderNodePermissioned = value; }
        }
    }

}
