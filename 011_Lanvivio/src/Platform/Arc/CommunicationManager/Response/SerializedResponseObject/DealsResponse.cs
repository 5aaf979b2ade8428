/*
 * Maps a dealsResponse root with XmlSerializer into a status and a dealsList element, whose
 * repeated deal children fill DealsList.dealItems, read as response.deals.dealItems.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRoot("dealsResponse")]
    public class DealsResponse
    {
        [XmlElement("status")]
        public status Status
        {
            get;
            set;
        }

        [XmlElement("dealsList")]
        public DealsList deals { get; set; }

    }

    [Serializable]
    public class DealsList
    {
        [XmlElement("deal")]
        public DealItem[] dealItems { get; set; }
    }
}
