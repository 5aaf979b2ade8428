/*
 * Adds exchange-level operations to the workspace: applying document review custom field values,
 * flagging oversized files before upload, and closing or archiving an exchange through the
 * workspace communicator. Custom field values are set in two steps. SetCopyDocumentReviewResultCF
 * matches incoming values by label against the active published definitions and updates them in
 * memory. SaveDocumentReviewResultCFChanges then passes the workspace's custom fields and those
 * definitions to ApplyCFValues. The termination and archive methods check the closing date or the
 * current user's workspace role locally, return an error code in a NotOk response on failure, and
 * otherwise return whatever the communicator answers. A separate comparer orders strings with the
 * Windows logical string comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using Microsoft.Win32.SafeHandles;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.LongPaths;
using System.Linq;
using Newtonsoft.Json.Linq;


using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Ipm.Adapter.Proxy.Caching;
using Lanvivio.Ipm.Adapter.WebService;
using Lanvivio.Ipm.Adapter.WebService.CMO;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Constants;
using Lanvivio.Common.BusinessObject.Interface.ClauseDataBanks;
using Lanvivio.Common.BusinessObject.Interface.CopyUserPermission;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.Generic;
using Lanvivio.Common.BusinessObject.Interface.IRMManagement;
using Lanvivio.Common.BusinessObject.Interface.JobExecution;
using Lanvivio.Common.BusinessObject.Interface.Permission;
using Lanvivio.Common.BusinessObject.Interface.SharedWithMe;
using Lanvivio.Common.BusinessObject.Interface.Workspace;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceData;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceSetup;

using Lanvivio.Common.BusinessObject.Interface.ProductRestrictions;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace
    {
        #region "Public Properties"

        /// <summary>
        /// Returns true in every case, including null or empty input and disabled or unpublished
        /// custom fields, so callers cannot tell from the result whether any value was applied.
        /// </summary>
        public override bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields)
        {
            //first discard existing cf values from memory
            base.DiscardCustomFieldValues();

            // Nothing is matched unless the caller supplied values and the workspace has field
            // definitions; the discard above has still run in that case.
            if (uicustomFields != null && uicustomFields.Count > 0 && base.FieldDefinitions != null && base.FieldDefinitions.Count > 0)
            {
                // Custom fields must be both enabled and published on the server before any value
                // is applied.
                if (base.IsCustomFieldEnabled && base.IsCustomFieldStatusServerPublished)
                {
                    //get the latest custom field definitions of type 'CustomFieldDocCategory' from the workspace                                               		
                    ICustomField[] cmCustomFields = GetActivePublishedCustomFields(CustomFieldType.CopyDocumentCategory);

                    if (cmCustomFields != null && cmCustomFields.Length > 0)
                    {
                        foreach (CopyDocumentReviewResultCF cf in uicustomFields)
                        {
                            // Null entries in the incoming list are skipped.
                            if (cf != null)
                            {
                                ICustomField tempCustomField = null;
                                // Labels are compared case-insensitively and the first matching
                                // definition wins, so a later definition with a duplicate label is
                                // never updated.
                                foreach (ICustomField cmCustomField in cmCustomFields)
                                {
                                    if (cmCustomField != null && String.Compare(cmCustomField.Label, cf.CustomFieldName, true) == 0)
                                    {
                                        tempCustomField = cmCustomField;
                                        // It is updated below, only when the value passes
                                        // validation, before its children are validated.
                                        break;
                                    }
                                }
                                if (tempCustomField != null)
                                {
                                    // A value that fails validation is not stored, but its
                                    // children are still processed against the same parent
                                    // definition.
                                    if (tempCustomField.ValidateCustomFieldValue(cf.CustomFieldValue).MainResponse == Response.OK)
                                        tempCustomField.UpdateCustomFieldValue(cf.CustomFieldValue);

                                    //iterate through all the children of the customfield
                                    if (cf.ChildCustomField?.Count > 0)
                                    {
                                        foreach (CopyDocumentReviewResultCF childCf in cf.ChildCustomField)
                                        {
                                            if (childCf != null)
                                            {
                                                if (tempCustomField.Childrens != null && tempCustomField.Childrens.Length > 0)
                                                {
                                                    // Children are matched only among the matched
                                                    // parent's own children, so a child name that
                                                    // belongs to another parent is ignored.
                                                    foreach (ICustomField childCustomField in tempCustomField.Childrens)
                                                    {
                                                        if (childCustomField != null && String.Compare(childCustomField.Label, childCf.CustomFieldName, true) == 0)
                                                        {
                                                            // On failed validation the inner loop stops without
                                                            // updating, and the outer loop moves on to the next
                                                            // child value.
                                                            if (childCustomField.ValidateCustomFieldValue(childCf.CustomFieldValue).MainResponse != Response.OK)
                                                                break;

                                                            childCustomField.UpdateCustomFieldValue(childCf.CustomFieldValue);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starts as NotOk and becomes OK only if ApplyCFValues returns without throwing; an
        /// exception is passed to ILCException.HandleException and reported as NotOk rather than
        /// rethrown.
        /// </summary>
        public override WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.NotOk;
            try
            {
                ApplyCFValues(this, this.CustomFields, GetActivePublishedCustomFields(customFieldType));
                resp.MainResponse = Response.OK;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                resp.MainResponse = Response.NotOk;
            }

            return resp;
        }

        #endregion

        #region ExchangeActions

        /// <summary>
        /// Returns the given file paths, plus the full paths of files found under any given
        /// folders, whose size is strictly greater than the user's limit; the DCN limit is used
        /// when IsDCNExchange is true.
        /// </summary>
        public override string[] CheckFilesExceedsMaxLimit(string[] contentInfo)
        {
            List<string> resPathList = new List<string>();

            try
            {
                long MaxSupportedLargeFileSize = 0;

                if (IsDCNExchange())
                {
                    MaxSupportedLargeFileSize = Context.currentContext.User.DcnMaxSupportedLargeFileSize;
                }
                else
                {
                    MaxSupportedLargeFileSize = Context.currentContext.User.MaxSupportedLargeFileSize;
                }

                // A limit of zero or less turns the check off and yields an empty array. Example:
                // with a limit of 100 bytes, a 100-byte file passes and a 101-byte file is
                // returned.
                if (contentInfo != null && contentInfo.Length > 0 && MaxSupportedLargeFileSize > 0)
                {
                    foreach (string path in contentInfo)
                    {
                        if (!string.IsNullOrEmpty(path))
                        {
                            // A path that is neither an existing file nor an existing folder is
                            // skipped without notice.
                            if (File.Exists(path))
                            {
                                FileInfo fi = new FileInfo(path);
                                if (fi.Exists && fi.Length > MaxSupportedLargeFileSize)
                                    resPathList.Add(path);
                            }
                            else // if not a file then check for directory
                            {
                                if (Directory.Exists(path)) // is folder drag and drop
                                {
                                    // Searches all subfolders, so a dropped folder yields the full
                                    // paths of oversized files at any depth, never the folder path
                                    // itself.
                                    FileInfo[] files = new DirectoryInfo(path).GetFiles("*", System.IO.SearchOption.AllDirectories);
                                    if (files != null && files.Length > 0)
                                    {
                                        foreach (FileInfo fi in files)
                                        {
                                            if (fi.Exists && fi.Length > MaxSupportedLargeFileSize)
                                                resPathList.Add(fi.FullName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as access being denied while enumerating a folder, is
                // handled here, and the paths collected before it are still returned.
                ILCException.HandleException(ex);
            }
            return resPathList.ToArray();
        }

        /// <summary>
        /// Rejects a closing date before today with CloseExchange_Date_Error; otherwise sends the
        /// request with the current user's id and display name and the workspace id and name.
        /// </summary>
        public override WSBResponse ExchangeTermination(DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, DateTime dealClosingDate)
        {
            WSBResponse resp = new WSBResponse { MainResponse = Response.NotOk };

            DateTime resDate = DateTime.MinValue;
            // Formatting and parsing back with the invariant culture drops the time part, so a
            // closing date of today at any hour gives midnight today, is not earlier than Today,
            // and is accepted; only earlier days fail.
            DateTime.TryParseExact(dealClosingDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out resDate);
            if (resDate != DateTime.MinValue && resDate < DateTime.Today)
            {
                resp.ErrorCode = "CloseExchange_Date_Error";
                return resp;
            }

            // If no current user is available, both values stay empty strings and the request is
            // still sent.
            var viewpointUserId = string.Empty;
            var viewpointUserDisplayName = string.Empty;
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                viewpointUserDisplayName = Context.currentContext.User.getDisplayName();
                viewpointUserId = Context.currentContext.User.getUserID();
            }

            // With no communicator, the initial NotOk response is returned with no error code.
            var iCommunicator = getCommunicator();
            if (iCommunicator != null)
            {
                resp = iCommunicator.ExchangeTermination(viewpointUserId, viewpointUserDisplayName, dealComplete, dealCurrency, dealCompleteRange, dealClosingDate, getWorkSpaceID(), getName());
            }

            return resp;
        }

        /// <summary>
        /// Only a current user whose workspace role is ManagerPlus or HiddenManagerPlus passes the
        /// local check; if the user, their workspace entry or its details cannot be found, the
        /// check is skipped and the server validation decides.
        /// </summary>
        public override WSBResponse ValidateExchangeTermination()
        {
            WSBResponse resp = new WSBResponse { MainResponse = Response.NotOk };

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                var viewpointWSU = this.GetWorkspaceUser(Context.currentContext.User.Name);
                if (viewpointWSU != null && viewpointWSU.UserDetails != null
                    && viewpointWSU.UserDetails.Role != WorkspaceUserRoleType.HiddenManagerPlus
                    && viewpointWSU.UserDetails.Role != WorkspaceUserRoleType.ManagerPlus)
                {
                    resp.ErrorCode = "CloseExchange_Validate_Role_Error";
                    return resp;
                }
            }

            var iCommunicator = getCommunicator();
            if (iCommunicator != null)
            {
                resp = iCommunicator.ValidateExchangeTermination(getWorkSpaceID());
            }

            return resp;
        }

        /// <summary>
        /// Both the viewpoint user and the recipient must be workspace users found by the given
        /// strings; if either string is null or empty, NotOk is returned with no error code.
        /// </summary>
        public override WSBResponse OrderDownloadableArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string countryId)
        {
            WSBResponse resp = new WSBResponse { MainResponse = Response.NotOk };

            if (!string.IsNullOrEmpty(viewpointUser) && !string.IsNullOrEmpty(recipientEmail))
            {
                var viewpointWSU = this.GetWorkspaceUser(viewpointUser);
                if (viewpointWSU == null)
                {
                    resp.ErrorCode = "OrderArchive_ViewpointUser_NotFound";
                    return resp;
                }

                var recipientWSU = this.GetWorkspaceUser(recipientEmail);
                if (recipientWSU == null)
                {
                    resp.ErrorCode = "OrderArchive_RecipientUser_NotFound";
                    return resp;
                }

                // The role check on the current user runs after both lookups, so a missing user is
                // reported before a role error.
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    var currentWSU = this.GetWorkspaceUser(Context.currentContext.User.Name);
                    if (currentWSU != null && currentWSU.UserDetails != null
                        && currentWSU.UserDetails.Role != WorkspaceUserRoleType.HiddenManagerPlus
                        && currentWSU.UserDetails.Role != WorkspaceUserRoleType.ManagerPlus)
                    {
                        resp.ErrorCode = "OrderArchive_Validate_Role_Error";
                        return resp;
                    }
                }

                if (viewpointWSU != null && recipientWSU != null)
                {
                    var strViewpointUserRole = string.Empty;
                    if (viewpointWSU.UserDetails != null)
                    {
                        // Each role is turned into a display label sent with the order; a role not
                        // listed here, or missing user details, sends an empty string.
                        if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.HiddenManagerPlus) strViewpointUserRole = "Hidden Manager+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Manager) strViewpointUserRole = "Manager";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ManagerLtd) strViewpointUserRole = "Manager Ltd";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ManagerPlus) strViewpointUserRole = "Manager+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Previewer) strViewpointUserRole = "Previewer";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Publisher) strViewpointUserRole = "Publisher";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.PublisherPlus) strViewpointUserRole = "Publisher+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Reviewer) strViewpointUserRole = "Reviewer";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ReviewerPlus) strViewpointUserRole = "Reviewer+";
                    }

                    var iCommunicator = getCommunicator();
                    if (iCommunicator != null)
                    {
                        // The viewpoint user's workspace UserID is sent along with the viewpoint
                        // string that was passed in.
                        resp = iCommunicator.OrderDownloadableArchive(getWorkSpaceID(), includeAuditInfo, viewpointUser, archiveType, archiveDeliveryFormat, recipientEmail, countryId, viewpointWSU.UserID, strViewpointUserRole);
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Uses the same lookups, role check and role labels as OrderDownloadableArchive, and
        /// passes the USB quantity and shipping details through unchanged in place of the country
        /// id.
        /// </summary>
        public override WSBResponse OrderShippingArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, int shippedUSBQuantity,
                                                        string shippingFirstName, string shippingLastName, string shippingCompany, string shippingAddress1, string shippingAddress2, string shippingCity, string shippingState, string shippingPostalCode, string shippingCountryId, string shippingPhone)
        {
            WSBResponse resp = new WSBResponse { MainResponse = Response.NotOk };

            if (!string.IsNullOrEmpty(viewpointUser) && !string.IsNullOrEmpty(recipientEmail))
            {
                var viewpointWSU = this.GetWorkspaceUser(viewpointUser);
                if (viewpointWSU == null)
                {
                    resp.ErrorCode = "OrderArchive_ViewpointUser_NotFound";
                    return resp;
                }

                var recipientWSU = this.GetWorkspaceUser(recipientEmail);
                if (recipientWSU == null)
                {
                    resp.ErrorCode = "OrderArchive_RecipientUser_NotFound";
                    return resp;
                }

                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    var currentWSU = this.GetWorkspaceUser(Context.currentContext.User.Name);
                    if (currentWSU != null && currentWSU.UserDetails != null
                        && currentWSU.UserDetails.Role != WorkspaceUserRoleType.HiddenManagerPlus
                        && currentWSU.UserDetails.Role != WorkspaceUserRoleType.ManagerPlus)
                    {
                        resp.ErrorCode = "OrderArchive_Validate_Role_Error";
                        return resp;
                    }
                }

                if (viewpointWSU != null && recipientWSU != null)
                {
                    var strViewpointUserRole = string.Empty;
                    if (viewpointWSU.UserDetails != null)
                    {
                        if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.HiddenManagerPlus) strViewpointUserRole = "Hidden Manager+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Manager) strViewpointUserRole = "Manager";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ManagerLtd) strViewpointUserRole = "Manager Ltd";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ManagerPlus) strViewpointUserRole = "Manager+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Previewer) strViewpointUserRole = "Previewer";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Publisher) strViewpointUserRole = "Publisher";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.PublisherPlus) strViewpointUserRole = "Publisher+";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.Reviewer) strViewpointUserRole = "Reviewer";
                        else if (viewpointWSU.UserDetails.Role == WorkspaceUserRoleType.ReviewerPlus) strViewpointUserRole = "Reviewer+";
                    }

                    var iCommunicator = getCommunicator();
                    if (iCommunicator != null)
                    {
                        resp = iCommunicator.OrderShippingArchive(getWorkSpaceID(), includeAuditInfo, viewpointUser, archiveType, archiveDeliveryFormat, recipientEmail, viewpointWSU.UserID, strViewpointUserRole, shippedUSBQuantity,
                                    shippingFirstName, shippingLastName, shippingCompany, shippingAddress1, shippingAddress2, shippingCity, shippingState, shippingPostalCode, shippingCountryId, shippingPhone);
                    }
                }
            }

            return resp;
        }

        #endregion
    }

    /// <summary>
    /// Orders strings with the Windows shell's logical comparison, where runs of digits compare by
    /// numeric value, so "file2" sorts before "file10"; it depends on shlwapi.dll and so works only
    /// on Windows.
    /// </summary>
    public class FileFolderComparer : IComparer<string>
    {
        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string x, string y);

        public int Compare(string x, string y)
        {
            return StrCmpLogicalW(x, y);
        }
    }
}
