/*
 * Reads a createCourierAccountsResponse document into two lists. Created accounts come from
 * courierAccount items under successList, and failed ones from failedAccount items under
 * failureList. A missing wrapper leaves its array null, not empty.
 */
using System;using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Create Courier Account request
    /// </summary>
    [XmlRootAttribute("createCourierAccountsResponse")]
    public class CreateCourierAccountResponse
    {
        private CourierAccount[] successList;
        private FailedAccount[] failedList;

        [XmlArray("successList")]
        [XmlArrayItem("courierAccount")]
        public CourierAccount[] SuccessList { get => successList; set => successList = value; }
        [XmlArray("failureList")]
        [XmlArrayItem("failedAccount")]
        public FailedAccount[] FailedList { get => failedList; set => failedList = value; }
    }

    /// <summary>
    /// One account that failed to be created. The name element lands in ExchangeName, and the code
    /// element is read as lowercase subcode, so an element spelled subCode would not match.
    /// </summary>
    public class FailedAccount
    {
        private String name;
        private String subCode;
        private String message;

        [XmlElement("name")]
        public String ExchangeName { get => name; set => name = value; }
        [XmlElement("subcode")]
        public String SubCode { get => subCode; set => subCode = value; }
        [XmlElement("message")]
        public String Message { get => message; set => message = value; }
    }
}
