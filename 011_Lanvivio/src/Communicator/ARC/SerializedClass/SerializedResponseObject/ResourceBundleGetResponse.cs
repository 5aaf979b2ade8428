/*
 * Reads a resourceBundleResponse: a status plus a properties element holding repeated item
 * entries, each a text key and value pair. Duplicate keys are kept as separate items in document
 * order, and nothing here merges them into a lookup.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
   [XmlRoot("resourceBundleResponse")]  
    public class GetResourceBundleResponse
    {
        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        ResourceBundleProperties properties;
        [XmlElement("properties")]
         public ResourceBundleProperties Properties
        {
            get{return properties;}
            set{properties =value;}
        }

       
    }

   [Serializable]
   public class ResourceBundleProperties 
   {
       ResourceBundleItem[] items;

       [XmlElement("item")]
       public ResourceBundleItem[] Items
       {
           get { return items; }
           set { items = value; }
       }

   }

   [Serializable]
   public class ResourceBundleItem
   {
       string key;
       
       [XmlElement("key")]
       public string Key
       {
           get { return key; }
           set { key = value; }
       }

       string value;
       [XmlElement("value")]
       public string Value
       {
           // Inside the getter, value names this class's field; in the setter it names the
           // incoming argument, which is why the field is written as this.value.
           get { return value; }
           set { this.value = value; }
       }
   }
}
