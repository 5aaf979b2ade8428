/*
 * Holds one workspace's feature switches and options (mostly booleans, plus several enums, a
 * question limit, a mount-point string and four integer viewer settings) and carries them across
 * serialization through a hand-written ISerializable contract. Callers build an instance with the
 * parameterless constructor and set properties, each of which reads or writes its backing field
 * with no checks. When a formatter serializes the object, GetObjectData writes each persisted
 * property under a string key equal to its property name. On the way back, the two-argument
 * constructor looks up the same keys through PersistenceUtility helpers and assigns them through
 * the properties. The two key lists must stay in step, because lookups go by name and not by
 * position, and a failure in either direction goes to ILCException.HandleException and is rethrown
 * as SaveRetrievePersistedDataException.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Because the class is marked Serializable and implements ISerializable, a formatter calls
    /// GetObjectData to save and the (SerializationInfo, StreamingContext) constructor to restore,
    /// instead of copying fields by reflection. A field added here is carried across serialization
    /// only if it gets a key in both of those methods.
    /// </summary>
    [Serializable]
    public class WorkspaceSettings : ISerializable
    {
        #region Variables

        /// <summary>
        /// Fields declared without an initializer, like this one and isGroupMemberRolesEnabled,
        /// start at the language default: false for bool and the zero value for an enum. For the
        /// booleans that is the same as the explicit false initializers on the neighbouring fields.
        /// </summary>
        private bool flp_with_Restriction_On_Doc_Permission;
        private bool isGroupMemberRolesEnabled;
        private bool documentFolderFreezeIndex = false;
        private bool indexingEnabled = false;
        private bool drmEnabled = false;
        private bool bulkDownloadEnabled = false;
        private bool effectiveDateEnabled = false;
        /// <summary>
        /// Has no initializer, so a fresh instance holds the ContentSort value whose underlying
        /// number is 0 until the property is set or deserialization assigns it.
        /// </summary>
        private ContentSort documentSortOrder;
        private bool buyerGroupEnabled = false;
        private bool collaborationGroupEnabled = false;
        private bool convertIRMDocsToPDFEnabled = false;
        private bool irmEnabled = false;
        private bool saveDeletedDocuments = false;
        private bool versionModifiedDocuments = false;
        private bool hideNamesFromReviewers = false;
        private bool hideDatesFromReviewers = false;
        private bool allowPDFPrintScreen = false;
        private bool pdfRestrictIdToPC = false;
        private bool watermarkingEnabled = false;
        private bool watermarkingOnLockedDocsEnabled = false;
        private bool watermarkingIncludeUsername = false;
        private bool watermarkingIncludeOrgName = false;
        private bool watermarkingIncludeTimestamp = false;
        private bool watermarkingIncludeTextLabel = false;
        private bool watermarkingInHeaderFooter = false;
        private bool watermarkingInCenter = false;
        private bool fullTextSearchEnabled = false;
        private bool restrictAdminAccess = false;
        private bool passwordRenewalEnabled = false;
        private bool restrictConcurrentLogin = false;
        private bool multilingualAlertEnabled = false;
        private bool qaEnabled = false;
        private bool threadedQAEnabled = false;
        /// <summary>
        /// Zero is both the starting value and the value the serialization constructor substitutes
        /// when the stored limit comes back as int.MinValue.
        /// </summary>
        private int qaQuestionLimit = 0;
        private bool qaFreezeCategory = false;
        private bool showWelcomeAlert = false;
        private bool irmWatermarkOption = false;
        private bool irmWatermarkUsername = false;
        private bool irmWatermarkTimestamp = false;
        private bool customFieldEnabled = false;
        private bool tagEnabled = false;
        private bool wsbEnabled = false;
        private bool workflowEnabled = false;
        private bool bpmEnabled = false;
        /// <summary>
        /// These four enum fields start at named defaults. Those defaults last only for objects
        /// built with the parameterless constructor, because the serialization constructor assigns
        /// each one from the stored data right after the initializers run.
        /// </summary>
        private WatermarkPosition irmWatermarkPosition = WatermarkPosition.Diagonal;
        private WorkspaceSecurity workspaceSecurityLevel = WorkspaceSecurity.Standard;
        private WatermarkingColor documentWatermarkingColor = WatermarkingColor.Red;
        private WatermarkingIntensity documentWatermarkingIntensity = WatermarkingIntensity.Level1;
        private bool documentWatermarkingFourCorners = false;
        private bool irmEnabledForDownload = false;
        private bool folderPermissioningEnabled = false;
        private bool limitedPublishingEnabled = false;
        /// <summary>
        /// Like limitedPublisherCFEnabled below, this flag has no initializer and starts false; it
        /// is persisted under its own key, independent of limitedPublishingEnabled.
        /// </summary>
        private bool limitedPublisherFolderEnabled;
        private bool limitedPublisherCFEnabled;
        private bool binderEnabled = false;
        private bool removeUserAlertEnabled = false;
        private bool allowSelfRemovalEnabled;
        private bool documentOwnershipEnabled = false;
        private bool namingRuleEnabled;
        private bool isPublicPrivateEnable;
        private bool allParticipantPermissioningEnabled;
        private bool autoDocumentAlertsEnabled;
        private bool isPluginFreeIRMProtectionEnabled;

        private bool isCustomAlertEnable;

        private bool ocrEnable = false;
        /// <summary>
        /// Starts as an empty string, not null. The serialization constructor replaces it with
        /// whatever GetStringPropertyValue returns, and the setter stores null as readily as any
        /// string, so readers should not assume a non-null value.
        /// </summary>
        private string geoMountPoint = string.Empty;

        private bool ilcDropBoxEnable = false;
        private bool eFormEnable = false;
        private bool isSecured = false;


        /// <summary>
        /// Neither GetObjectData nor the serialization constructor touches these four integer
        /// auto-properties, so after a serialization round trip each one reads 0, whatever it held
        /// before.
        /// </summary>
        public int PdfILViewerSetting { get; set; }
        public int WordILViewerSetting { get; set; }
        public int ExcelILViewerSetting { get; set; }
        public int PowerpointILViewerSetting { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Every property in this region passes straight through to its backing field, with no
        /// validation, change notification or side effect. Setting one only changes what this
        /// object reports and what GetObjectData will write.
        /// </summary>
        public bool IsPluginFreeIRMProtectionEnabled
        {
            get { return isPluginFreeIRMProtectionEnabled; }
            set { isPluginFreeIRMProtectionEnabled = value; }
        }

       
        /// <summary>
        /// Stored and serialized separately from LimitedPublishingEnabled and
        /// LimitedPublisherFolderEnabled; no setter here changes either of the others.
        /// </summary>
        public bool LimitedPublisherCFEnabled
        {
            get { return limitedPublisherCFEnabled; }
            set { limitedPublisherCFEnabled = value; }
        }
        
        public bool LimitedPublisherFolderEnabled
        {
            get { return limitedPublisherFolderEnabled; }
            set { limitedPublisherFolderEnabled = value; }
        }
        
        public bool IsCustomAlertEnable
        {
            get { return isCustomAlertEnable; }
            set { isCustomAlertEnable = value; }
        }

        /// <summary>
        /// These one-line properties behave exactly like the expanded ones. OCREnable,
        /// ILCDropBoxEnable, EFormEnable and IsSecured are each persisted under a key spelled like
        /// the property name.
        /// </summary>
        public bool OCREnable { get { return ocrEnable; } set { ocrEnable = value; } }

        public bool ILCDropBoxEnable { get { return ilcDropBoxEnable; } set { ilcDropBoxEnable = value; } }

        public bool EFormEnable { get { return eFormEnable; } set { eFormEnable = value; } }

        public bool IsSecured { get { return isSecured; } set { isSecured = value; } }

        public bool IsPublicPrivateEnable
        {
            get { return isPublicPrivateEnable; }
            set { isPublicPrivateEnable = value; }
        }

        public bool AllParticipantPermissioningEnabled
        {
            get { return allParticipantPermissioningEnabled; }
            set { allParticipantPermissioningEnabled = value; }
        }

        public bool NamingRuleEnabled
        {
            get { return namingRuleEnabled; }
            set { namingRuleEnabled = value; }
        }

        public bool DocumentOwnershipEnabled
        {
            get { return documentOwnershipEnabled; }
            set { documentOwnershipEnabled = value; }
        }

        public bool IsGroupMemberRolesEnabled
        {
            get { return isGroupMemberRolesEnabled; }
            set { isGroupMemberRolesEnabled = value; }
        }

        public bool RemoveUserAlertEnabled
        {
            get { return removeUserAlertEnabled; }
            set { removeUserAlertEnabled = value; }
        }

        public bool AllowSelfRemovalEnabled
        {
            get { return allowSelfRemovalEnabled; }
            set { allowSelfRemovalEnabled = value; }
        }

        public bool DocumentFolderFreezeIndex
        {
            get { return documentFolderFreezeIndex; }
            set { documentFolderFreezeIndex = value; }
        }

        public bool IndexingEnabled
        {
            get { return indexingEnabled; }
            set { indexingEnabled = value; }
        }

        public bool DRMEnabled
        {
            get { return drmEnabled; }
            set { drmEnabled = value; }
        }

        public bool BulkDownloadEnabled
        {
            get { return bulkDownloadEnabled; }
            set { bulkDownloadEnabled = value; }
        }

        public bool EffectiveDateEnabled
        {
            get { return effectiveDateEnabled; }
            set { effectiveDateEnabled = value; }
        }

        /// <summary>
        /// This enum is restored by casting the object returned from GetObjectPropertyValue. A
        /// value that cannot be unboxed to ContentSort throws inside the try, and the caller then
        /// sees SaveRetrievePersistedDataException.
        /// </summary>
        public ContentSort DocumentSortOrder
        {
            get { return documentSortOrder; }
            set { documentSortOrder = value; }
        }

        public bool BuyerGroupEnabled
        {
            get { return buyerGroupEnabled; }
            set { buyerGroupEnabled = value; }
        }

        public bool CollaborationGroupEnabled
        {
            get { return collaborationGroupEnabled; }
            set { collaborationGroupEnabled = value; }
        }

        public bool ConvertIRMDocsToPDFEnabled
        {
            get { return convertIRMDocsToPDFEnabled; }
            set { convertIRMDocsToPDFEnabled = value; }
        }

        /// <summary>
        /// IRMEnabled, IRMEnabledForDownload, ConvertIRMDocsToPDFEnabled and
        /// IsPluginFreeIRMProtectionEnabled are separate flags; nothing in this class makes one
        /// depend on another, so any combination can be stored and serialized.
        /// </summary>
        public bool IRMEnabled
        {
            get { return irmEnabled; }
            set { irmEnabled = value; }
        }

        public bool SaveDeletedDocuments
        {
            get { return saveDeletedDocuments; }
            set { saveDeletedDocuments = value; }
        }

        public bool VersionModifiedDocuments
        {
            get { return versionModifiedDocuments; }
            set { versionModifiedDocuments = value; }
        }

        public bool HideNamesFromReviewers
        {
            get { return hideNamesFromReviewers; }
            set { hideNamesFromReviewers = value; }
        }

        public bool HideDatesFromReviewers
        {
            get { return hideDatesFromReviewers; }
            set { hideDatesFromReviewers = value; }
        }

        public bool AllowPDFPrintScreen
        {
            get { return allowPDFPrintScreen; }
            set { allowPDFPrintScreen = value; }
        }

        public bool PDFRestrictIdToPC
        {
            get { return pdfRestrictIdToPC; }
            set { pdfRestrictIdToPC = value; }
        }

        /// <summary>
        /// The Watermarking* flags are independent booleans. Nothing here ties the include or
        /// placement options to WatermarkingEnabled, so for example WatermarkingInCenter can be
        /// true while WatermarkingEnabled is false.
        /// </summary>
        public bool WatermarkingEnabled
        {
            get { return watermarkingEnabled; }
            set { watermarkingEnabled = value; }
        }

        public bool WatermarkingOnLockedDocsEnabled
        {
            get { return watermarkingOnLockedDocsEnabled; }
            set { watermarkingOnLockedDocsEnabled = value; }
        }

        public bool WatermarkingIncludeUsername
        {
            get { return watermarkingIncludeUsername; }
            set { watermarkingIncludeUsername = value; }
        }

        public bool WatermarkingIncludeOrgName
        {
            get { return watermarkingIncludeOrgName; }
            set { watermarkingIncludeOrgName = value; }
        }

        public bool WatermarkingIncludeTimestamp
        {
            get { return watermarkingIncludeTimestamp; }
            set { watermarkingIncludeTimestamp = value; }
        }

        public bool WatermarkingIncludeTextLabel
        {
            get { return watermarkingIncludeTextLabel; }
            set { watermarkingIncludeTextLabel = value; }
        }

        public bool WatermarkingInHeaderFooter
        {
            get { return watermarkingInHeaderFooter; }
            set { watermarkingInHeaderFooter = value; }
        }

        public bool WatermarkingInCenter
        {
            get { return watermarkingInCenter; }
            set { watermarkingInCenter = value; }
        }

        public bool FullTextSearchEnabled
        {
            get { return fullTextSearchEnabled; }
            set { fullTextSearchEnabled = value; }
        }

        public bool AutoDocumentAlertsEnabled
        {
            get { return autoDocumentAlertsEnabled; }
            set { autoDocumentAlertsEnabled = value; }
        }

        public bool RestrictAdminAccess
        {
            get { return restrictAdminAccess; }
            set { restrictAdminAccess = value; }
        }

        public bool PasswordRenewalEnabled
        {
            get { return passwordRenewalEnabled; }
            set { passwordRenewalEnabled = value; }
        }

        public bool RestrictConcurrentLogin
        {
            get { return restrictConcurrentLogin; }
            set { restrictConcurrentLogin = value; }
        }

        public bool MultilingualAlertEnabled
        {
            get { return multilingualAlertEnabled; }
            set { multilingualAlertEnabled = value; }
        }

        /// <summary>
        /// QAEnabled, ThreadedQAEnabled, QAFreezeCategory and QAQuestionLimit are independent:
        /// setting ThreadedQAEnabled does not switch on QAEnabled, and the limit is kept even while
        /// Q&amp;A is off.
        /// </summary>
        public bool QAEnabled
        {
            get { return qaEnabled; }
            set { qaEnabled = value; }
        }

        public bool ThreadedQAEnabled
        {
            get { return threadedQAEnabled; }
            set { threadedQAEnabled = value; }
        }

        /// <summary>
        /// The setter stores any int, including negative values. The only adjustment anywhere in
        /// this class is the serialization constructor turning int.MinValue into 0.
        /// </summary>
        public int QAQuestionLimit
        {
            get { return qaQuestionLimit; }
            set { qaQuestionLimit = value; }
        }

        public bool QAFreezeCategory
        {
            get { return qaFreezeCategory; }
            set { qaFreezeCategory = value; }
        }


        public bool ShowWelcomeAlert
        {
            get { return showWelcomeAlert; }
            set { showWelcomeAlert = value; }
        }

        /// <summary>
        /// The IRMWatermark* settings are kept apart from the document watermarking flags and
        /// colour/intensity enums; no property links them to each other or to IRMEnabled.
        /// </summary>
        public bool IRMWatermarkOption
        {
            get { return irmWatermarkOption; }
            set { irmWatermarkOption = value; }
        }

        public WatermarkPosition IRMWatermarkPosition
        {
            get { return irmWatermarkPosition; }
            set { irmWatermarkPosition = value; }
        }

        public bool IRMWatermarkUsername
        {
            get { return irmWatermarkUsername; }
            set { irmWatermarkUsername = value; }
        }

        public bool IRMWatermarkTimestamp
        {
            get { return irmWatermarkTimestamp; }
            set { irmWatermarkTimestamp = value; }
        }


        public bool CustomFieldEnabled
        {
            get { return customFieldEnabled; }
            set { customFieldEnabled = value; }
        }


        public bool TagEnabled
        {
            get { return tagEnabled; }
            set { tagEnabled = value; }
        }

        public bool WSBEnabled
        {
            get { return wsbEnabled; }
            set { wsbEnabled = value; }
        }

        public bool WorkflowEnabled
        {
            get { return workflowEnabled; }
            set { workflowEnabled = value; }
        }

        public bool BPMEnabled
        {
            get { return bpmEnabled; }
            set { bpmEnabled = value; }
        }

        /// <summary>
        /// New objects start at WorkspaceSecurity.Standard. On deserialization the value comes from
        /// the key WorkspaceSecurityLevel through the same cast-from-object path as the other
        /// enums.
        /// </summary>
        public WorkspaceSecurity WorkspaceSecurityLevel
        {
            get { return workspaceSecurityLevel; }
            set { workspaceSecurityLevel = value; }
        }

        public WatermarkingColor DocumentWatermarkingColor
        {
            get { return documentWatermarkingColor; }
            set { documentWatermarkingColor = value; }
        }

        public WatermarkingIntensity DocumentWatermarkingIntensity
        {
            get { return documentWatermarkingIntensity; }
            set { documentWatermarkingIntensity = value; }
        }

        public bool DocumentWatermarkingFourCorners
        {
            get { return documentWatermarkingFourCorners; }
            set { documentWatermarkingFourCorners = value; }
        }

        public bool IRMEnabledForDownload
        {
            get { return irmEnabledForDownload; }
            set { irmEnabledForDownload = value; }
        }

        public bool FolderPermissioningEnabled
        {
            get { return folderPermissioningEnabled; }
            set { folderPermissioningEnabled = value; }
        }

        /// <summary>
        /// LimitedPublishingEnabled is one of three separate limited-publishing keys; turning it
        /// off does not clear LimitedPublisherFolderEnabled or LimitedPublisherCFEnabled.
        /// </summary>
        public bool LimitedPublishingEnabled
        {
            get { return limitedPublishingEnabled; }
            set { limitedPublishingEnabled = value; }
        }

        public string GeoMountPoint
        {
            get { return geoMountPoint; }
            set { geoMountPoint = value; }
        }

        public bool BinderEnabled
        {
            get { return binderEnabled; }
            set { binderEnabled = value; }
        }

        /// <summary>
        /// The property and its serialization key keep the field's underscored name as it stands;
        /// the key string in both methods must match this spelling character for character.
        /// </summary>
        public bool Flp_with_Restriction_On_Doc_Permission
        {
           get { return flp_with_Restriction_On_Doc_Permission; }
           set { flp_with_Restriction_On_Doc_Permission = value; }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Used for ordinary construction. Formatters that honour ISerializable use the constructor
        /// below instead, so the field initializers are the only defaults a new object gets.
        /// </summary>
        public WorkspaceSettings() { }

        /// <summary>
        /// Restores state by name from the SerializationInfo the formatter fills. Lookups go by
        /// key, so these assignments need not follow the order GetObjectData writes in, but every
        /// key must be spelled the same in both methods. Field initializers run before this body,
        /// so any value not assigned here keeps its initializer or language default.
        /// </summary>
        public WorkspaceSettings(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Each boolean flag is fetched by its property name through
                // SetSerializedBoolValue, with false as the third argument, which is also each
                // flag's starting value.
                AllowPDFPrintScreen = PersistenceUtility.SetSerializedBoolValue(info, "AllowPDFPrintScreen", false);
                BulkDownloadEnabled = PersistenceUtility.SetSerializedBoolValue(info, "BulkDownloadEnabled", false);
                BuyerGroupEnabled = PersistenceUtility.SetSerializedBoolValue(info, "BuyerGroupEnabled", false);
                CollaborationGroupEnabled = PersistenceUtility.SetSerializedBoolValue(info, "CollaborationGroupEnabled", false);
                ConvertIRMDocsToPDFEnabled = PersistenceUtility.SetSerializedBoolValue(info, "ConvertIRMDocsToPDFEnabled", false);
                CustomFieldEnabled = PersistenceUtility.SetSerializedBoolValue(info, "CustomFieldEnabled", false);
                DocumentFolderFreezeIndex = PersistenceUtility.SetSerializedBoolValue(info, "DocumentFolderFreezeIndex", false);
                // Enum settings use GetObjectPropertyValue with the target type and an explicit
                // cast. If the returned object cannot be unboxed to that enum, the cast throws and
                // the whole constructor fails through the catch block below.
                DocumentSortOrder = (ContentSort)PersistenceUtility.GetObjectPropertyValue(info, "DocumentSortOrder", typeof(ContentSort));
                DocumentWatermarkingColor = (WatermarkingColor)PersistenceUtility.GetObjectPropertyValue(info, "DocumentWatermarkingColor", typeof(WatermarkingColor));
                DocumentWatermarkingFourCorners = PersistenceUtility.SetSerializedBoolValue(info, "DocumentWatermarkingFourCorners", false);
                DocumentWatermarkingIntensity = (WatermarkingIntensity)PersistenceUtility.GetObjectPropertyValue(info, "DocumentWatermarkingIntensity", typeof(WatermarkingIntensity));
                DRMEnabled = PersistenceUtility.SetSerializedBoolValue(info, "DRMEnabled", false);
                EffectiveDateEnabled = PersistenceUtility.SetSerializedBoolValue(info, "EffectiveDateEnabled", false);
                FullTextSearchEnabled = PersistenceUtility.SetSerializedBoolValue(info, "FullTextSearchEnabled", false);
                HideDatesFromReviewers = PersistenceUtility.SetSerializedBoolValue(info, "HideDatesFromReviewers", false);
                HideNamesFromReviewers = PersistenceUtility.SetSerializedBoolValue(info, "HideNamesFromReviewers", false);
                IndexingEnabled = PersistenceUtility.SetSerializedBoolValue(info, "IndexingEnabled", false);
                IRMEnabled = PersistenceUtility.SetSerializedBoolValue(info, "IRMEnabled", false);
                IRMEnabledForDownload = PersistenceUtility.SetSerializedBoolValue(info, "IRMEnabledForDownload", false);
                IRMWatermarkOption = PersistenceUtility.SetSerializedBoolValue(info, "IRMWatermarkOption", false);
                IRMWatermarkPosition = (WatermarkPosition)PersistenceUtility.GetObjectPropertyValue(info, "IRMWatermarkPosition", typeof(WatermarkPosition));
                IRMWatermarkTimestamp = PersistenceUtility.SetSerializedBoolValue(info, "IRMWatermarkTimestamp", false);
                IRMWatermarkUsername = PersistenceUtility.SetSerializedBoolValue(info, "IRMWatermarkUsername", false);
                MultilingualAlertEnabled = PersistenceUtility.SetSerializedBoolValue(info, "MultilingualAlertEnabled", false);
                PasswordRenewalEnabled = PersistenceUtility.SetSerializedBoolValue(info, "PasswordRenewalEnabled", false);
                PDFRestrictIdToPC = PersistenceUtility.SetSerializedBoolValue(info, "PDFRestrictIdToPC", false);
                QAEnabled = PersistenceUtility.SetSerializedBoolValue(info, "QAEnabled", false);
                ThreadedQAEnabled = PersistenceUtility.SetSerializedBoolValue(info, "ThreadedQAEnabled", false);
                QAFreezeCategory = PersistenceUtility.SetSerializedBoolValue(info, "QAFreezeCategory", false);
                // The question limit is read as a plain int with no fallback argument; the next
                // line adjusts one specific result.
                QAQuestionLimit = PersistenceUtility.GetIntPropertyValue(info, "QAQuestionLimit");
                // int.MinValue from GetIntPropertyValue is not kept as a limit. For example, a
                // stored 25 stays 25, while int.MinValue becomes 0, the same value a new object
                // starts with.
                if (QAQuestionLimit == int.MinValue)
                    QAQuestionLimit = 0;
                RestrictAdminAccess = PersistenceUtility.SetSerializedBoolValue(info, "RestrictAdminAccess", false);
                RestrictConcurrentLogin = PersistenceUtility.SetSerializedBoolValue(info, "RestrictConcurrentLogin", false);
                SaveDeletedDocuments = PersistenceUtility.SetSerializedBoolValue(info, "SaveDeletedDocuments", false);
                ShowWelcomeAlert = PersistenceUtility.SetSerializedBoolValue(info, "ShowWelcomeAlert", false);
                TagEnabled = PersistenceUtility.SetSerializedBoolValue(info, "TagEnabled", false);
                VersionModifiedDocuments = PersistenceUtility.SetSerializedBoolValue(info, "VersionModifiedDocuments", false);
                AllowSelfRemovalEnabled = PersistenceUtility.SetSerializedBoolValue(info, "AllowSelfRemovalEnabled", false);
                WatermarkingEnabled = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingEnabled", false);
                WatermarkingInCenter = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingInCenter", false);
                WatermarkingIncludeOrgName = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingIncludeOrgName", false);
                WatermarkingIncludeTextLabel = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingIncludeTextLabel", false);
                WatermarkingIncludeTimestamp = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingIncludeTimestamp", false);
                WatermarkingIncludeUsername = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingIncludeUsername", false);
                WatermarkingInHeaderFooter = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingInHeaderFooter", false);
                WatermarkingOnLockedDocsEnabled = PersistenceUtility.SetSerializedBoolValue(info, "WatermarkingOnLockedDocsEnabled", false);
                WorkflowEnabled = PersistenceUtility.SetSerializedBoolValue(info, "WorkflowEnabled", false);
                WorkspaceSecurityLevel = (WorkspaceSecurity)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceSecurityLevel", typeof(WorkspaceSecurity));
                // This flag is read here, between WorkspaceSecurityLevel and WSBEnabled, while
                // GetObjectData writes it after FolderPermissioningEnabled. The different
                // positions do no harm because SerializationInfo is keyed by name.
                Flp_with_Restriction_On_Doc_Permission = PersistenceUtility.SetSerializedBoolValue(info, "Flp_with_Restriction_On_Doc_Permission", false);

                WSBEnabled = PersistenceUtility.SetSerializedBoolValue(info, "WSBEnabled", false);


                FolderPermissioningEnabled = PersistenceUtility.SetSerializedBoolValue(info, "FolderPermissioningEnabled", false);
                IsGroupMemberRolesEnabled = PersistenceUtility.SetSerializedBoolValue(info, "IsGroupMemberRolesEnabled", false);
                RemoveUserAlertEnabled = PersistenceUtility.SetSerializedBoolValue(info, "RemoveUserAlertEnabled", false);
                LimitedPublishingEnabled = PersistenceUtility.SetSerializedBoolValue(info, "LimitedPublishingEnabled", false);
                LimitedPublisherFolderEnabled = PersistenceUtility.SetSerializedBoolValue(info, "LimitedPublisherFolderEnabled", false);
                LimitedPublisherCFEnabled = PersistenceUtility.SetSerializedBoolValue(info, "LimitedPublisherCFEnabled", false);
                // GeoMountPoint is the only string setting. It is read with
                // GetStringPropertyValue, which takes no fallback argument, so the empty-string
                // initializer is replaced by whatever that helper returns for this key.
                GeoMountPoint = PersistenceUtility.GetStringPropertyValue(info, "GeoMountPoint");
                BinderEnabled = PersistenceUtility.SetSerializedBoolValue(info, "BinderEnabled", false);
                DocumentOwnershipEnabled = PersistenceUtility.SetSerializedBoolValue(info, "DocumentOwnershipEnabled", false);
                AllParticipantPermissioningEnabled = PersistenceUtility.SetSerializedBoolValue(info, "AllParticipantPermissioningEnabled", false);
                IsPublicPrivateEnable = PersistenceUtility.SetSerializedBoolValue(info, "IsPublicPrivateEnable", false);
                IsCustomAlertEnable = PersistenceUtility.SetSerializedBoolValue(info, "IsCustomAlertEnable", false);
                OCREnable = PersistenceUtility.SetSerializedBoolValue(info, "OCREnable", false);
                EFormEnable = PersistenceUtility.SetSerializedBoolValue(info, "EFormEnable", false);
                ILCDropBoxEnable = PersistenceUtility.SetSerializedBoolValue(info, "ILCDropBoxEnable", false);
                IsPluginFreeIRMProtectionEnabled = PersistenceUtility.SetSerializedBoolValue(info, "IsPluginFreeIRMProtectionEnabled", false);
                AutoDocumentAlertsEnabled = PersistenceUtility.SetSerializedBoolValue(info, "AutoDocumentAlertsEnabled", false);
                IsSecured = PersistenceUtility.SetSerializedBoolValue(info, "IsSecured", false);
                NamingRuleEnabled = PersistenceUtility.SetSerializedBoolValue(info, "NamingRuleEnabled", false);
                // BPMEnabled is the last key read. A new setting belongs in this list and in
                // GetObjectData under an identical key, or it will not survive serialization.
                BPMEnabled = PersistenceUtility.SetSerializedBoolValue(info, "BPMEnabled", false);
            }
            catch (Exception e)
            {
                // Any exception from any single lookup or cast lands here, so one bad key fails
                // the whole restore: the constructor throws and no partly restored object reaches
                // the caller. The error goes to ILCException.HandleException first and is then
                // rethrown wrapped, with the original as the inner exception.
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving WorkspaceSettings", e);
            }
        }
        /// <summary>
        /// Demands that callers hold the SerializationFormatter security permission before
        /// GetObjectData runs; this is a code access security check and applies where the runtime
        /// enforces such demands.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes each persisted property under a key equal to its property name. The
            // serialization constructor looks up these same strings, so a key renamed here must be
            // renamed there too, and data written under an old key will not be found under a new
            // one.
            try
            {
                info.AddValue("AllowPDFPrintScreen", AllowPDFPrintScreen);
                info.AddValue("BulkDownloadEnabled", BulkDownloadEnabled);
                info.AddValue("BuyerGroupEnabled", BuyerGroupEnabled);
                info.AddValue("CollaborationGroupEnabled", CollaborationGroupEnabled);
                info.AddValue("ConvertIRMDocsToPDFEnabled", ConvertIRMDocsToPDFEnabled);
                info.AddValue("CustomFieldEnabled", CustomFieldEnabled);
                info.AddValue("DocumentFolderFreezeIndex", DocumentFolderFreezeIndex);
                // Enum values go in as objects, and SerializationInfo records their runtime type;
                // that is what lets the constructor read them back with GetObjectPropertyValue and
                // a cast.
                info.AddValue("DocumentSortOrder", DocumentSortOrder);
                info.AddValue("DocumentWatermarkingColor", DocumentWatermarkingColor);
                info.AddValue("DocumentWatermarkingFourCorners", DocumentWatermarkingFourCorners);
                info.AddValue("DocumentWatermarkingIntensity", DocumentWatermarkingIntensity);
                info.AddValue("DRMEnabled", DRMEnabled);
                info.AddValue("EffectiveDateEnabled", EffectiveDateEnabled);
                info.AddValue("FullTextSearchEnabled", FullTextSearchEnabled);
                info.AddValue("HideDatesFromReviewers", HideDatesFromReviewers);
                info.AddValue("HideNamesFromReviewers", HideNamesFromReviewers);
                info.AddValue("IndexingEnabled", IndexingEnabled);
                info.AddValue("IRMEnabled", IRMEnabled);
                info.AddValue("IRMEnabledForDownload", IRMEnabledForDownload);
                info.AddValue("IRMWatermarkOption", IRMWatermarkOption);
                info.AddValue("IRMWatermarkPosition", IRMWatermarkPosition);
                info.AddValue("IRMWatermarkTimestamp", IRMWatermarkTimestamp);
                info.AddValue("IRMWatermarkUsername", IRMWatermarkUsername);
                info.AddValue("MultilingualAlertEnabled", MultilingualAlertEnabled);
                info.AddValue("PasswordRenewalEnabled", PasswordRenewalEnabled);
                info.AddValue("PDFRestrictIdToPC", PDFRestrictIdToPC);
                info.AddValue("QAEnabled", QAEnabled);
                info.AddValue("ThreadedQAEnabled", ThreadedQAEnabled);
                info.AddValue("QAFreezeCategory", QAFreezeCategory);
                // The limit is written exactly as held, including a negative value or
                // int.MinValue, since neither the setter nor this method filters it.
                info.AddValue("QAQuestionLimit", QAQuestionLimit);
                info.AddValue("RestrictAdminAccess", RestrictAdminAccess);
                info.AddValue("RestrictConcurrentLogin", RestrictConcurrentLogin);
                info.AddValue("SaveDeletedDocuments", SaveDeletedDocuments);
                info.AddValue("ShowWelcomeAlert", ShowWelcomeAlert);
                info.AddValue("TagEnabled", TagEnabled);
                info.AddValue("VersionModifiedDocuments", VersionModifiedDocuments);
                info.AddValue("AllowSelfRemovalEnabled", AllowSelfRemovalEnabled);
                info.AddValue("WatermarkingEnabled", WatermarkingEnabled);
                info.AddValue("WatermarkingInCenter", WatermarkingInCenter);
                info.AddValue("WatermarkingIncludeOrgName", WatermarkingIncludeOrgName);
                info.AddValue("WatermarkingIncludeTextLabel", WatermarkingIncludeTextLabel);
                info.AddValue("WatermarkingIncludeTimestamp", WatermarkingIncludeTimestamp);
                info.AddValue("WatermarkingIncludeUsername", WatermarkingIncludeUsername);
                info.AddValue("WatermarkingInHeaderFooter", WatermarkingInHeaderFooter);
                info.AddValue("WatermarkingOnLockedDocsEnabled", WatermarkingOnLockedDocsEnabled);
                info.AddValue("WorkflowEnabled", WorkflowEnabled);
                info.AddValue("WorkspaceSecurityLevel", WorkspaceSecurityLevel);

                info.AddValue("WSBEnabled", WSBEnabled);


                info.AddValue("FolderPermissioningEnabled", FolderPermissioningEnabled);
                info.AddValue("Flp_with_Restriction_On_Doc_Permission", Flp_with_Restriction_On_Doc_Permission);
                info.AddValue("LimitedPublishingEnabled", LimitedPublishingEnabled);
                info.AddValue("LimitedPublisherFolderEnabled", LimitedPublisherFolderEnabled);
                info.AddValue("LimitedPublisherCFEnabled", LimitedPublisherCFEnabled);
                info.AddValue("RemoveUserAlertEnabled", RemoveUserAlertEnabled);
                info.AddValue("IsGroupMemberRolesEnabled", IsGroupMemberRolesEnabled);
                // A null GeoMountPoint is passed to AddValue without a check; SerializationInfo
                // accepts null values, so writing does not fail on it.
                info.AddValue("GeoMountPoint", GeoMountPoint);
                info.AddValue("BinderEnabled", BinderEnabled);
                info.AddValue("DocumentOwnershipEnabled", DocumentOwnershipEnabled);
                info.AddValue("AllParticipantPermissioningEnabled", AllParticipantPermissioningEnabled);
                info.AddValue("IsPublicPrivateEnable", IsPublicPrivateEnable);
                info.AddValue("IsCustomAlertEnable", IsCustomAlertEnable);
                info.AddValue("OCREnable", OCREnable);
                info.AddValue("EFormEnable", EFormEnable);
                info.AddValue("ILCDropBoxEnable", ILCDropBoxEnable);
                info.AddValue("IsPluginFreeIRMProtectionEnabled", IsPluginFreeIRMProtectionEnabled);
                info.AddValue("AutoDocumentAlertsEnabled", AutoDocumentAlertsEnabled);
                info.AddValue("IsSecured", IsSecured);
                info.AddValue("NamingRuleEnabled", NamingRuleEnabled);
                info.AddValue("BPMEnabled", BPMEnabled);

            }
            catch (Exception e)
            {
                // Mirrors the constructor's handling: the failure goes to
                // ILCException.HandleException and is then rethrown as
                // SaveRetrievePersistedDataException with a saving message and the original
                // exception inside, so the formatter's caller sees the wrapped type.
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error saving WorkspaceSettings", e);
            }

        }
        #endregion
    }
}
