/*
 * Takes review-result custom field values from the UI and applies them to the workspace's
 * published custom field definitions, then saves them. SetCopyDocumentReviewResultCF matches each
 * incoming value, and each of its children, to a published field by label, ignoring case, and
 * updates a field only when its value validates. SaveDocumentReviewResultCFChanges then passes the
 * workspace's custom fields and the published definitions to ApplyCFValues and reports the
 * outcome. A separate comparer sorts strings in Windows natural order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {
        /// <summary>
        /// Returns true on every path, including when nothing is applied, so callers cannot use the
        /// result to tell whether any value was stored.
        /// </summary>
        public override bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields)
        {
            // Runs before any check, so it happens even when the list is null or empty or custom
            // fields are disabled.
            DiscardCustomFieldValues();
            // All five conditions must hold; if any one fails, no values are applied.
            if (uicustomFields != null && uicustomFields.Count > 0 && FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
            {
                var publishedCustomFields = GetActivePublishedCustomFields(CustomFieldType.DocumentReviewResultCF);
                // No published definitions of this type means nothing can match, so the method
                // exits early, still returning true.
                if (publishedCustomFields == null || publishedCustomFields.Length <= 0) return true;
                // Entries whose name matches no published label are skipped without any signal.
                foreach (var reviewResultCF in uicustomFields.Where(reviewResultCF => reviewResultCF != null))
                {
                    ICustomField currentField = null;
                    // Only the first published field whose label matches is used. It is updated
                    // below, only when the value passes validation.
                    foreach (var t in publishedCustomFields.Where(t => t != null && string.Compare(t.Label, reviewResultCF.CustomFieldName, true) == 0))
                    {
                        currentField = t;
                        break;
                    }

                    var currentCustomField = currentField;
                    if (currentCustomField != null)
                    {
                        if (currentCustomField.ValidateCustomFieldValue(reviewResultCF.CustomFieldValue).MainResponse ==
                            Response.Success)
                        {
                            currentCustomField.UpdateCustomFieldValue(reviewResultCF.CustomFieldValue);
                        }

                        // Children are processed even when the parent's own value failed
                        // validation.
                        if (reviewResultCF.ChildCustomField != null &&
                            reviewResultCF.ChildCustomField.Count > 0)
                        {
                            foreach (var t in reviewResultCF.ChildCustomField
                                .Where(t => t != null))
                            {
                                // Child definitions come from the matched parent definition, so a
                                // child name is looked up only under its own parent.
                                var currentChildFieldDefinitions = currentCustomField.Childrens;
                                if (currentChildFieldDefinitions == null || currentChildFieldDefinitions.Length <= 0)
                                    continue;
                                // Only the first child definition whose label matches, ignoring
                                // case, is tried; both branches break, so a failed validation does
                                // not fall through to a later child with the same label.
                                foreach (var currentChildCustomField in currentChildFieldDefinitions.Where(
                                    currentChildCustomField =>
                                        currentChildCustomField != null &&
                                        string.Compare(currentChildCustomField.Label, t.CustomFieldName, true) ==
                                        0))
                                {
                                    if (currentChildCustomField.ValidateCustomFieldValue(t.CustomFieldValue)
                                            .MainResponse != Response.Success)
                                    {
                                        break;
                                    }

                                    currentChildCustomField.UpdateCustomFieldValue(t.CustomFieldValue);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        public override WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType)
        {
            // Starts as Failure, so any path that does not reach the Success assignment reports
            // failure.
            var wsBResponse = new WSBResponse {MainResponse = Response.Failure};
            try
            {
                // The published definitions are fetched for the type the caller passes in, which
                // need not be DocumentReviewResultCF.
                ApplyCFValues(this, CustomFields, GetActivePublishedCustomFields(customFieldType));
                wsBResponse.MainResponse = Response.Success;
            }
            catch (Exception)
            {
                // Any exception is turned into a Failure response, and its details are not kept or
                // rethrown.
                wsBResponse.MainResponse = Response.Failure;
            }

            return wsBResponse;
        }
    }

    /// <summary>
    /// Orders names the way Windows Explorer does: runs of digits compare as numbers, so "Folder 9"
    /// sorts before "Folder 10", whereas an ordinal compare puts "Folder 10" first.
    /// </summary>
    public class FileFolderComparer : IComparer<string>
    {
        /// <summary>
        /// Calls a native Windows shell function, so this comparer works only where shlwapi.dll can
        /// be loaded.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int StrCmpLogicalW(String x, String y);

        public int Compare(string x, string y)
        {
            // The native result is negative, zero or positive, which matches the IComparer
            // contract.
            return StrCmpLogicalW(x, y);
        }
    }
}
