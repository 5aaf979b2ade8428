using System;
using System.Xml.Serialization;
using System.Xml;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class is used to Serialize , UnSerialize the Search Exchange Confirmation XML string to the Object
    /// which is defined in SearchExchangeConfirmation.cs
    /// Class for Search Exchange Confirmation performed.
    /// </summary>

    [XmlRootAttribute(ElementName = "searchResultItemList")]
    public class SearchExchangeGetResponse
    {
        /// <summary>
        /// Paging values are strings, so callers must parse start index, page size and total
        /// themselves.
        /// </summary>
        [XmlElement("pagingContext")]
        public pagingContext PagingContext { get; set; }

        [XmlElement("status")]
        public status Status { get; set; }
        [XmlElement("isMaxSearchResultReached")]
        public string IsMaxSearchResultReached { get; set; }

        [XmlElement("itemList")]
        public ItemList ItemListDetail { get; set; }
        
    }

    [System.Serializable]
    public class pagingContext
    {
        [XmlElement("startIndex")]
        public string startIndex;
        [XmlElement("itemsPerPage")]
        public string itemsPerPage;
        [XmlElement("totalResults")]
        public string totalResults;
    }

    [System.Serializable]
    public class ItemList
    {
        /// <summary>
        /// No wrapper: each "searchResultItem" inside "itemList" becomes one entry; with none the
        /// array stays null.
        /// </summary>
        [XmlElement("searchResultItem")]
        public SearchResultItem[] SearchResultItems { get; set; }
    }
}
