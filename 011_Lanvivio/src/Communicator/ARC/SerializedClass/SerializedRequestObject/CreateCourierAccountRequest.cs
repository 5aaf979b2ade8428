using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    ///  Class that represents structure serialized create Courier Account. 
    /// </summary>
    [XmlRoot("createCourierAccountsRequest")]
    public class CreateCourierAccountRequest
    {
        /// <summary>
        /// These suppress flags are strings rather than bools, so the text sent is exactly what the
        /// caller sets. When a flag is null, its element is left out.
        /// </summary>
        private string suppressAccountActivationAlert;
        private string suppressBGCoordinatorAlert;
        private CourierAccount[] accounts;

       
        /// <summary>
        /// This property specifies whether account activation alerts are suppressed.
        /// </summary>
        [XmlElement("suppressAccountActivationAlerts")]
        public string SuppressAccountActivationAlert
        {
            get
            {
                return suppressAccountActivationAlert;
            }
            set
            {
                suppressAccountActivationAlert = value;
            }

        }

        /// <summary>
        /// This property specifies whether the alert to the BG coordinator is suppressed.
        /// </summary>
        [XmlElement("suppressAlertToBGCoordinator")]
        public string SuppressBGCoordinatorAlert
        {
            get
            {
                return suppressBGCoordinatorAlert;
            }
            set
            {
                suppressBGCoordinatorAlert = value;
            }

        }
        /// <summary>
        /// This property specifies list of Courier Account to be created and is Mandatory.
        /// </summary>
        [XmlArray("courierAccounts"), XmlArrayItem("courierAccount")]
        public CourierAccount[] CourierAccount
        {
            get
            {
                return this.accounts;
            }
            set
            {
                this.accounts = value;
            }

        }

    }

    /// <summary>
    /// class Serialize the update Courier Account Request.
    /// </summary>
    [XmlRoot("updateCourierAccountsRequest")]
    public class UpdateCourierAccountRequest
    {
        /// <summary>
        /// This uses the same wrapper and item names as the create request. Only the root element
        /// selects update.
        /// </summary>
        private CourierAccount[] accounts;

        /// <summary>
        /// This property specifies list of Courier Account to be updated and is Mandatory.
        /// </summary>
        [XmlArray("courierAccounts"), XmlArrayItem("courierAccount")]
        public CourierAccount[] CourierAccount
        {
            get
            {
                return this.accounts;
            }
            set
            {
                this.accounts = value;
            }

        }

    }

    /// <summary>
    /// class Serialize the Delete Courier Account Request.
    /// </summary>
    [XmlRoot("deleteCourierAccountsRequest")]
    public class DeleteCourierAccountRequest
    {
        /// <summary>
        /// Whole account objects are sent for delete, not just ids, using the same shape as create
        /// and update.
        /// </summary>
        private CourierAccount[] accounts;

        /// <summary>
        /// This property specifies list of Courier Account to be deleted and is Mandatory.
        /// </summary>
        [XmlArray("courierAccounts"), XmlArrayItem("courierAccount")]
        public CourierAccount[] CourierAccount
        {
            get
            {
                return this.accounts;
            }
            set
            {
                this.accounts = value;
            }

        }

    }
}
