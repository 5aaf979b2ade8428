using System;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Simple object representing filter criteria when retrieving list of content from an exchange
    /// or folder
    /// </summary>
    [Serializable]
    public class ContentObject 
    {
        public ContentObject()
        {
        }

        public string Name { get; set; }

        public string ParentId { get; set; }

        public string ContentId { get; set; }  

        public string Version { get; set; }

        public string ILorderNumber { get; set; }
    }
}
