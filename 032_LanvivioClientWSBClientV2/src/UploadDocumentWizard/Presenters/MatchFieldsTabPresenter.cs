/*
 * Maps the columns of the imported file to the application's fields on the wizard's field-matching
 * tab. On first activation it builds one MappingField per application field: a base list from a
 * comma-separated resource string plus numbered custom fields. It then auto-fills matches: the two
 * required fields by substring, "Effective Date" by exact name, and the other optional fields with
 * leftover headers in order. The view holds the mapping as UIMappingField wrappers.
 * OnImportFieldChanged re-checks required fields after each user edit and enables Next, and GoNext
 * copies the mapping to the parent presenter so that later activations keep it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Lanvivio.Common.ILResources;
using System.Data;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters
{
    public class MatchFieldsTabPresenter : ITabBasePresenter
    {
        private IMatchFieldsTab m_view;
        /// <summary>
        /// True when the last fields shown carried any ErrorCode; Next stays disabled while it is
        /// set.
        /// </summary>
        private bool m_hasErrors;

        public MatchFieldsTabPresenter(IMatchFieldsTab view)
        {
            m_view = view;
            m_view.ImportFieldChanged += new EventHandler<EventArgs>(this.OnImportFieldChanged);
        }

        #region ITabBasePresenter Members

        public bool CanGoBack
        {
            get { return true; }
        }

        public bool CanGoNext
        {
            get 
            {
                // Next requires a UI mapping in which every required field has an import column.
                return IsAllImportFieldsSet();
            }
        }

        public bool CanGoImport
        {
            get { return false; }
        }

        public bool CanSaveResult
        {
            get { return false; }
        }

        public void Activate()
        {
            // After GoNext has stored a mapping on the parent presenter, returning to this tab
            // keeps the user's choices instead of rebuilding them.
            if (m_view.ParentView.Presenter.MatchFields != null &&
                m_view.ParentView.Presenter.MatchFields.Length > 0)
            {
                //already have the mapping information
                return;
            }

            if (m_view.ParentView.Presenter.DataSource != null)
            {
                List<string> dsImportFields = GetDataSourceHeaders();
                // If the resource list yields no fields, or the file has no headers, nothing is
                // shown.
                List<string> ilFields = GetLanvivioFields(dsImportFields);
                List<MappingField> list = new List<MappingField>();
                if (ilFields == null || ilFields.Count == 0)
                {
                    return;
                }

                if (dsImportFields == null || dsImportFields.Count == 0)
                {
                    return;
                }

                // Starts as every file header; headers used by a match are removed so the optional
                // fill below uses only leftovers.
                List<string> unMatchedFields = new List<string>();
                foreach (string strVal in dsImportFields)
                {
                    unMatchedFields.Add(strVal);
                }

                foreach (string ilFieldName in ilFields)
                {
                    MappingField mapField = new MappingField();
                    mapField.ILField = ilFieldName;
                    mapField.ImportField = null;
                    // Only these two field names, compared without regard to case, are required.
                    if (string.Compare(mapField.ILField,"Exchange Id",true) == 0 ||
                        string.Compare(mapField.ILField,"Folder Path",true) == 0)
                        mapField.IsRequired = true;
                    list.Add(mapField);
                }

                if (list != null && list.Count > 0)
                {
                    foreach (MappingField mf in list)
                    {
                        foreach (string iField in dsImportFields)
                        {
                            if (!string.IsNullOrEmpty(mf.ILField) && !string.IsNullOrEmpty(iField))
                            {
                                // The test is whether the application field name contains the file
                                // header, not the reverse. For example, a header "Folder" matches
                                // "Folder Path". The first header that matches wins, and two
                                // required fields can pick the same header.
                                if (mf.ILField.ToLower().Contains(iField.ToLower()) && mf.IsRequired == true)
                                {
                                    mf.ImportField = iField;
                                    break;
                                }
                                else if (mf.IsRequired == false &&
                                    string.Compare(mf.ILField, "Effective Date", true) == 0 &&
                                    string.Compare(mf.ILField, iField, true) == 0)
                                {
                                    // "Effective Date" is matched only to a header of exactly that
                                    // name, ignoring case.
                                    mf.ImportField = iField;
                                    break;
                                }
                            }
                        }
                    }

                    //If all required fields are matched, the remaining optional fields
                    //are filled with the unmatched file columns in order
                    {
                        // A required field left without a header gets PM_MappingFieldRequired,
                        // which ShowMappingFields turns into m_hasErrors.
                        bool blnRequiredFieldsEmpty = false;
                        foreach (MappingField mfield in list)
                        {
                            if (mfield != null)
                            {
                                if (mfield.IsRequired == true && string.IsNullOrEmpty(mfield.ImportField))
                                {
                                    mfield.ErrorCode = "PM_MappingFieldRequired";
                                    blnRequiredFieldsEmpty = true;
                                    continue;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(mfield.ImportField))
                                    {
                                        if (unMatchedFields.Contains(mfield.ImportField))
                                            unMatchedFields.Remove(mfield.ImportField);
                                    }
                                }
                            }
                        }

                        // Optional fields are auto-filled only when both required fields matched;
                        // otherwise they stay empty.
                        if (blnRequiredFieldsEmpty == false)
                        {
                            foreach (MappingField result in list)
                            {
                                //"Effective Date" SHOULD not be matching with file first parameter by default.
                                if (result != null && result.IsRequired == false &&
                                    string.IsNullOrEmpty(result.ImportField) &&
                                    string.Compare(result.ILField, "Effective Date", true) != 0 &&
                                    unMatchedFields.Count > 0)
                                {
                                    // Leftover headers are taken from the front in file order. For
                                    // example, with leftovers [Author, Title], the first two
                                    // eligible optional fields in list order get Author, then
                                    // Title, and any fields after that stay empty.
                                    result.ImportField = unMatchedFields[0];
                                    if (unMatchedFields.Contains(result.ImportField))
                                        unMatchedFields.Remove(result.ImportField);
                                }
                            }
                        }
                    }
                }

                ShowMappingFields(list.ToArray(), dsImportFields.ToArray());
            }
        }

        private List<string> GetLanvivioFields(List<string> dsImportFields)
        {
            List<string> resultValue = new List<string>();
            // The resource value is split on commas only, so any spaces around the names are kept.
            string fieldNames = ILResources.GetString("CopyDocumentLanvivioFields");
            if (!string.IsNullOrEmpty(fieldNames))
            {
                string[] array = fieldNames.Split(new char[] { ',' });

                if (array != null && array.Length > 0)
                {
                    foreach (string strVal in array)
                    {
                        resultValue.Add(strVal);
                    }
                }

                #region Adding Custom Fields
                // One custom field is added per file column beyond two. For example, 5 columns add
                // custom fields 1 to 3, and 2 or fewer add none.
                if (dsImportFields != null && dsImportFields.Count > 2)
                {
                    for (int i = 1; i <= dsImportFields.Count - 2; i++)
                    {
                        resultValue.Add(ILResources.GetString("Custom_Fields_Initials") + " " + i.ToString());
                    }
                }
                #endregion Adding Custom Fields
            }
            return resultValue;
        }

        private List<string> GetDataSourceHeaders()
        {
            List<string> resultList = new List<string>();
            // Headers come from the parent presenter's data source in column order.
            DataTable dtResult = m_view.ParentView.Presenter.DataSource;
            if (dtResult != null &&
                dtResult.Columns != null && dtResult.Columns.Count > 0)
            {
                for (int i = 0; i < dtResult.Columns.Count; i++)
                {
                    resultList.Add(dtResult.Columns[i].ColumnName);
                }
            }

            return resultList;
        }

        public bool GoNext()
        {
            // This is the point where the mapping is handed to the parent presenter, and that
            // makes later Activate calls return early.
            if (m_view.ParentView.Presenter.DataSource != null &&
                m_view.MatchFields != null)
            {
                m_view.ParentView.Presenter.MatchFields = m_view.MatchFields;
                return true;
            }
            else
                return false;
        }

        public bool Skip()
        {
            return false;
        }

        #endregion ITabBasePresenter Members

        private void ShowMappingFields(MappingField[] fields, string[] headers)
        {
            if (fields != null)
            {
                m_hasErrors = false;

                // Each field is wrapped for display, and m_hasErrors is recomputed from scratch on
                // every call.
                UIMappingField[] uiMappingFields = new UIMappingField[fields.Length];

                for (int i = 0; i < fields.Length; i++)
                {
                    if (!string.IsNullOrEmpty(fields[i].ErrorCode))
                    {
                        m_hasErrors = true;
                    }

                    uiMappingFields[i] = new UIMappingField(fields[i]);
                }
                m_view.MatchFields = uiMappingFields;
            }

            if ((headers != null) && (headers.Length > 0))
            {
                // The choice list shown to the user is an empty first entry followed by the file
                // headers.
                string[] items = new string[headers.Length + 1];
                items[0] = string.Empty;

                for (int i = 0; i < headers.Length; i++)
                {
                    items[i + 1] = headers[i];
                }

                m_view.ImportFields = items;
            }
        }

        private void OnImportFieldChanged(object sender, EventArgs e)
        {
            if (m_view.ParentView.Presenter.DataSource != null)
            {
                // The mapping is rebuilt from the UI's current wrappers, so the user's edits
                // become the new state.
                UIMappingField[] uiMappingFields = m_view.MatchFields;
                if (uiMappingFields != null)
                {
                    MappingField[] mappingFields = new MappingField[uiMappingFields.Length];

                    for (int i = 0; i < uiMappingFields.Length; i++)
                    {
                        mappingFields[i] = uiMappingFields[i].MapField;
                        // Old errors are cleared and only the required-field check is reapplied.
                        mappingFields[i].ErrorCode = null;

                        if (mappingFields[i].IsRequired && string.IsNullOrEmpty(mappingFields[i].ImportField))
                        {
                            mappingFields[i].ErrorCode = "PM_MappingFieldRequired";
                        }
                    }

                    ShowMappingFields(mappingFields, this.GetDataSourceHeaders().ToArray());
                }

                // Runs after the redisplay so that it sees the freshly computed m_hasErrors.
                this.CheckIfAllImportFieldsSet();
            }
        }

        #region Helpers
        /// <summary>
        /// With no UI fields yet, the result is false, so Next cannot proceed before Activate has
        /// shown a mapping.
        /// </summary>
        private bool IsAllImportFieldsSet()
        {
            bool result = true;
            UIMappingField[] uiMappingFields = m_view.MatchFields;
            if (uiMappingFields != null)
            {
                foreach (UIMappingField uiField in uiMappingFields)
                {
                    if (uiField.IsRequired && string.IsNullOrEmpty(uiField.ImportField))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
                result = false;
            return result;
        }

        private void CheckIfAllImportFieldsSet()
        {
            UIMappingField[] uiMappingFields = m_view.MatchFields;
            if (uiMappingFields != null)
            {
                bool allSet = true;

                foreach (UIMappingField uiField in uiMappingFields)
                {
                    if (uiField.IsRequired && string.IsNullOrEmpty(uiField.ImportField))
                    {
                        allSet = false;
                    }
                }

                if (allSet)
                {
                    // Even when all required fields are set, Next is enabled only if the last
                    // ShowMappingFields call found no errors.
                    this.m_view.EnableNextBtn(!this.m_hasErrors);
                }
                else
                {
                    this.m_view.EnableNextBtn(false);
                }
            }
        }

        #endregion
    }
}
