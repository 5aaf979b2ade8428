using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// Only granteeId is numeric. If that element is missing it stays 0, and if it holds text that
    /// is not numeric, deserialization fails. The type and the allowed-flags stay raw strings, and
    /// each is null when its element is absent.
    /// </summary>
    [Serializable]
    public class GranteeInfo
    {
        /// <summary>
        /// holds <granteeId> value 
        /// </summary>
        private long granteeId;

        /// <summary>
        /// holds  <granteeType> Value
        /// </summary>
        private string granteeType;

        /// <summary>
        /// holds <createAllowed> value 
        /// </summary>
        private string createAllowed;

        /// <summary>
        /// holds <folderCreateAllowed> value 
        /// </summary>
        private string folderCreateAllowed;

        /// <summary>
        /// holds <folderCFUpdateAllowed> value 
        /// </summary>
        private string folderCFUpdateAllowed;

        //Public accessor for the granteeId
        [XmlElement("granteeId")]
        public long GranteeId
        {
            get
            {
                return granteeId;
            }
            set
            {
                granteeId = value;
            }
        }

        //Public accessor for the granteeType
        [XmlElement("granteeType")]
        public string GranteeType
        {
            get
            {
                return granteeType;
            }
            set
            {
                granteeType= value;
            }
        }

        //Public accessor for the createAllowed
        [XmlElement("createAllowed")]
        public string CreateAllowed
        {
            get
            {
                return createAllowed;
            }
            set
            {
                createAllowed= value;
            }
        }

        //Public accessor for the folderCreateAllowed
        [XmlElement("folderCreateAllowed")]
        public string FolderCreateAllowed
        {
            get
            {
                return folderCreateAllowed;
            }
            set
            {
                folderCreateAllowed = value;
            }
        }

        // Public accessor for the folderCFUpdateAllowed 
        [XmlElement("folderCFUpdateAllowed")]
        public string FolderCFUpdateAllowed
        {
            get
            {
                return folderCFUpdateAllowed;
            }
            set
            {
                folderCFUpdateAllowed = value;
            }
        }
    }
}
