/*
 * Gathers the options for ordering a shipped archive in a serializable action whose id goes to the
 * base action. It has the same audit, viewpoint, type, format and recipient settings as the
 * downloadable order, plus a USB quantity and a full set of shipping contact fields. It adds no
 * logic, and every setter stores its value unchecked.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the order shipping archive.
    /// </summary>
    [Serializable]
    public class WorkspaceActionOrderShippingArchive : AbstractAction
    {
        public WorkspaceActionOrderShippingArchive(ObjectId id) : base(id)
        {
        }
        
        /// <summary>
        /// Reads false until a caller sets it.
        /// </summary>
        private bool includeAuditInfo;
        public bool IncludeAuditInfo
        {
            get { return includeAuditInfo; }
            set { includeAuditInfo = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string viewpointUser = string.Empty;
        public string ViewpointUser
        {
            get { return viewpointUser; }
            set { viewpointUser = value; }
        }
        /// <summary>
        /// Starts as Downloadable here too, as in the downloadable order, so a shipping order that
        /// never sets ArchiveType still reports Downloadable.
        /// </summary>
        private ArchiveType archiveType = ArchiveType.Downloadable;
        public ArchiveType ArchiveType
        {
            get { return archiveType; }
            set { archiveType = value; }
        }
        /// <summary>
        /// Has no initializer, so it holds its type's default until set.
        /// </summary>
        private ArchiveDeliveryFormat archiveDeliveryFormat;
        public ArchiveDeliveryFormat ArchiveDeliveryFormat
        {
            get { return archiveDeliveryFormat; }
            set { archiveDeliveryFormat = value; }
        }
        /// <summary>
        /// Starts empty like the other strings, but null can still be assigned because the setter
        /// does not check.
        /// </summary>
        private string recipientEmail = string.Empty;
        
        public string RecipientEmail
        {
            get { return recipientEmail; }
            set { recipientEmail = value; }
        }
        /// <summary>
        /// Starts at 0, and the setter accepts any int, including zero or negative counts, without
        /// checking.
        /// </summary>
        private int shippedUSBQuantity;
        public int ShippedUSBQuantity
        {
            get { return shippedUSBQuantity; }
            set { shippedUSBQuantity = value; }
        }
        /// <summary>
        /// Each shipping string starts empty, so an unset field reads as "" and is never null
        /// unless a caller assigns null.
        /// </summary>
        private string shippingFirstName = string.Empty;
        public string ShippingFirstName
        {
            get { return shippingFirstName; }
            set { shippingFirstName = value; }
        }
        private string shippingLastName = string.Empty;
        public string ShippingLastName
        {
            get { return shippingLastName; }
            set { shippingLastName = value; }
        }
        private string shippingCompany = string.Empty;
        public string ShippingCompany
        {
            get { return shippingCompany; }
            set { shippingCompany = value; }
        }
        private string shippingAddress1 = string.Empty;
        public string ShippingAddress1
        {
            get { return shippingAddress1; }
            set { shippingAddress1 = value; }
        }
        private string shippingAddress2 = string.Empty;
        public string ShippingAddress2
        {
            get { return shippingAddress2; }
            set { shippingAddress2 = value; }
        }
        private string shippingCity = string.Empty;
        public string ShippingCity
        {
            get { return shippingCity; }
            set { shippingCity = value; }
        }
        private string shippingState = string.Empty;
        public string ShippingState
        {
            get { return shippingState; }
            set { shippingState = value; }
        }
        private string shippingPostalCode = string.Empty;
        public string ShippingPostalCode
        {
            get { return shippingPostalCode; }
            set { shippingPostalCode = value; }
        }
        private string shippingCountryId = string.Empty;
        public string ShippingCountryId
        {
            get { return shippingCountryId; }
            set { shippingCountryId = value; }
        }
        /// <summary>
        /// The phone is a plain string, and nothing here checks its format or length.
        /// </summary>
        private string shippingPhone = string.Empty;
        public string ShippingPhone
        {
            get { return shippingPhone; }
            set { shippingPhone = value; }
        }
    }
}
