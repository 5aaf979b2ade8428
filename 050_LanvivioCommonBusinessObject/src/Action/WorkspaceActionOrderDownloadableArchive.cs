/*
 * Gathers the options for ordering a downloadable archive in a serializable action whose id goes
 * to the base action. These include audit inclusion, archive type, delivery format, recipient and
 * country, and the setters store them unchecked.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the order downloadable archive.
    /// </summary>
    [Serializable]
    public class WorkspaceActionOrderDownloadableArchive : AbstractAction
    {
        public WorkspaceActionOrderDownloadableArchive (ObjectId id) : base(id)
        {
        }
        
        private bool includeAuditInfo;
        public bool IncludeAuditInfo
        {
            get { return includeAuditInfo; }
            set { includeAuditInfo = value; }
        }
        /// <summary>
        /// The string options start empty, so an unset viewpoint user, recipient or country reads
        /// as "" rather than null.
        /// </summary>
        private string viewpointUser = string.Empty;
        public string ViewpointUser
        {
            get { return viewpointUser; }
            set { viewpointUser = value; }
        }
        /// <summary>
        /// Starts as Downloadable, so a caller that never sets ArchiveType still gets that type.
        /// </summary>
        private ArchiveType archiveType = Lanvivio.Common.ArchiveType.Downloadable;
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
        private string recipientEmail = string.Empty;
        public string RecipientEmail
        {
            get { return recipientEmail; }
            set { recipientEmail = value; }
        }
        private string countryId = string.Empty;
        public string CountryId
        {
            get { return countryId; }
            set { countryId = value; }
        }
    }
}
