/*
 * Describes the assetLocationResponse document for XmlSerializer as three nested levels. The root
 * holds a status and a wrapped list of assets, and each asset holds an id, a type, a location and
 * a wrapped list of URL entries.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRootAttribute(ElementName = "assetLocationResponse")]
    public class AssetLocationResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlArray("assets")]
        [XmlArrayItem("asset")]
        public List<Asset> Assets { get; set; }
    }

   
    [System.Serializable]
    public class Asset
    {
        [XmlElement("id")]
        public string AssetId { get; set; }

        [XmlElement("assetType")]
        public string AssetType { get; set; }

        [XmlElement("location")]
        public string Location { get; set; }

        /// <summary>
        /// Each url element inside the urls wrapper becomes one URL holding a type string and a
        /// value string.
        /// </summary>
        [XmlArray("urls")]
        [XmlArrayItem("url")]
        public List<URL> URLS { get; set; }  
    }

    [System.Serializable]
    public class URL
    {
        [XmlElement("type")]
        public string Type { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }
}
