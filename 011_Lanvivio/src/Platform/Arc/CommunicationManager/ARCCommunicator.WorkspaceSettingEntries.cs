/*
 * Converts the raw workspace settings from a server response into WorkspaceSetting objects for one
 * workspace. CreateAllWSSettings walks the incoming array and recognises each entry by its
 * upper-cased, trimmed type name. It passes each recognised entry to createWSSetting with a
 * section, a description resource key, an order number, an editor kind, and a group id and
 * caption. createWSSetting builds and registers the object and runs the raw value through
 * GetWorkspaceSettingValue. That call inverts a few flags and remaps the watermark lock codes, so
 * a stored value can differ from what the server sent. After the loop a few synthetic entries are
 * appended, one of them derived from settings the loop built, so they can only be created once the
 * loop has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Newtonsoft.Json;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds the whole list for one workspace. A null array yields an empty list with none of
        /// the synthetic entries, and any type name without a case below is dropped without notice.
        /// Matched entries keep the order of the input array and the synthetic ones follow them, so
        /// list position says nothing about OrderNumber. For example, DOC_HIDE_DATES becomes a
        /// Documents BOOLEAN entry at order 108 in group 1 with an empty caption and the
        /// description key "DOC_HIDE_DATES_DESC".
        /// </summary>
        private List<WorkspaceSetting> CreateAllWSSettings(Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting[] coreSettingsList, AbstractWorkspace workspace)
        {
            List<WorkspaceSetting> wsSettingsList = new List<WorkspaceSetting>();

            if (coreSettingsList != null)
            {
                foreach (Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting tempSetting in coreSettingsList)
                {
                    // Matching ignores case and surrounding spaces, but the description key and
                    // SettingName keep the name exactly as received. So "doc_hide_dates" matches
                    // the DOC_HIDE_DATES case yet produces the key "doc_hide_dates_DESC" and the
                    // setting name "doc_hide_dates".
                    switch (tempSetting.TypeName.ToUpper().Trim())
                    {
                        //group 1 document settings

                        //docSaveDeleted  
                        case "DOC_SAVE_DELETED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 101, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //DOC_BULK_DOWNLOAD_ENABLED
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 102, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //IL_VIEWER_ENABLED
                        case "IL_VIEWER_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 105, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //DOC_ENABLE_EFFECTIVE_DATE
                        case "DOC_ENABLE_EFFECTIVE_DATE":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 106, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //ARC_DOCUMENT_OWNER_ENABLED
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 107, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //DOC_HIDE_DATES
                        case "DOC_HIDE_DATES":
                            // DOC_HIDE_DATES and DOC_HIDE_NAMES are two of the names whose value
                            // GetWorkspaceSettingValue inverts, so a server "T" is stored on these
                            // entries as "F" and a server "F" as "T".
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 108, PropertyType.BOOLEAN, 1, "", workspace));
                            break;

                        //DOC_HIDE_NAMES
                        case "DOC_HIDE_NAMES":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 109, PropertyType.BOOLEAN, 1, "", workspace));
                            break;

                        //DOC_VERSIONING
                        case "DOC_VERSIONING":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 110, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //BINDER_ENABLED
                        case "BINDER_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 111, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //CONVERT_TO_PDF
                        case "CONVERT_TO_PDF":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 112, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        //TAG_ENABLED
                        case "TAG_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 113, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //CUSTOM_FIELD_ENABLED
                        case "CUSTOM_FIELD_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 114, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //DOC_ENABLE_INDEXING
                        case "DOC_ENABLE_INDEXING":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 115, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //CORE_ENABLE_FULL_TEXT_SEARCH
                        case "CORE_ENABLE_FULL_TEXT_SEARCH":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 116, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        //FOLDER LEVEL PERMISSION          
                        //FOLDER_LEVEL_PERMISSION
                        case "FOLDER_LEVEL_PERMISSION":
                            // Entries that share a nonzero group id also pass the same caption:
                            // every group 6 entry uses "Bulk Permissioning:", group 4 uses "PDFs
                            // using:" and group 5 uses "Position:". Groups 1, 2 and 3 pass an
                            // empty caption, like group 0.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 117, PropertyType.BOOLEAN, 6, "Bulk Permissioning:", workspace));
                            break;

                        //FLP_WITH_RESTRICTION_ON_DOC_PERMISSION
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 118, PropertyType.BOOLEAN, 6, "Bulk Permissioning:", workspace));
                            break;

                        //LIMITED_PUBLISHER
                        case "LIMITED_PUBLISHER":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 119, PropertyType.BOOLEAN, 6, "Bulk Permissioning:", workspace));
                            break;

                        //LIMITED_PUBLISHER_FOLDER
                        case "LIMITED_PUBLISHER_FOLDER":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 120, PropertyType.BOOLEAN, 6, "Bulk Permissioning:", workspace));
                            break;

                        //LIMITED_PUBLISHER_CF
                        case "LIMITED_PUBLISHER_CF":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 121, PropertyType.BOOLEAN, 6, "Bulk Permissioning:", workspace));
                            break;

                        //PDF Protection   

                        //DOC_PDF_PROTECTION
                        case "DOC_PDF_PROTECTION":
                            // The PDF protection entries form group 2 at orders 122 to 125. All
                            // are plain BOOLEAN entries whose server value passes through
                            // unchanged.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 122, PropertyType.BOOLEAN, 2, "", workspace));
                            break;

                        //PLUGINLESS_IRM_ENABLED
                        case "PLUGINLESS_IRM_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 123, PropertyType.BOOLEAN, 2, "", workspace));
                            break;

                        //DOC_PDF_PREVENT_PRINTSCREEN
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 124, PropertyType.BOOLEAN, 2, "", workspace));
                            break;

                        //DOC_PDF_RESTRICT_ID_TO_PC
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 125, PropertyType.BOOLEAN, 2, "", workspace));
                            break;
                        //Watermarking (PDFs)    

                        //DOC_WATERMARKING
                        case "DOC_WATERMARKING":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 126, PropertyType.BOOLEAN, 3, "", workspace));
                            break;

                        //DOC_WATERMARKING_LOCKED
                        case "DOC_WATERMARKING_LOCKED":
                            // DOC_WATERMARKING_LOCKED is the only SingleSelection in group 3.
                            // createWSSetting therefore loads its choices from the
                            // WS_DOC_WATERMARKING_LOCKED_OPTIONS resources, and
                            // GetWorkspaceSettingValue remaps its value, turning server "T" into
                            // "D" and "F" into "A".
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 127, PropertyType.SingleSelection, 3, "", workspace));
                            break;

                        //DOC_WATERMARKING_USERNAME
                        case "DOC_WATERMARKING_USERNAME":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 128, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                            break;

                        //DOC_WATERMARKING_ORGANIZATION
                        case "DOC_WATERMARKING_ORGANIZATION":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 129, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                            break;

                        //DOC_WATERMARKING_TIMESTAMP
                        case "DOC_WATERMARKING_TIMESTAMP":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 130, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                            break;

                        //DOC_WATERMARKING_INDEX
                        case "DOC_WATERMARKING_INDEX":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 131, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                            break;

                        //DOC_WATERMARKING_NAME
                        case "DOC_WATERMARKING_NAME":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 132, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                            break;

                        //DOC_WATERMARKING_TEXT_LABEL
                        case "DOC_WATERMARKING_TEXT_LABEL":
                            // The label setting expands into up to three entries: a checkbox, a
                            // dropdown of preset labels and a free-text box. The checkbox is
                            // renamed DOC_WATERMARKING_TEXT_LABEL_1, marked not syncable and
                            // forced to "T" in both value fields. This replaces the value
                            // createWSSetting had copied through from the server label text.
                            WorkspaceSetting newWatermarkText = createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 133, PropertyType.BOOLEAN, 4, "PDFs using:", workspace);
                            newWatermarkText.WorkspaceSettingData.SettingName = "DOC_WATERMARKING_TEXT_LABEL_1";
                            newWatermarkText.WorkspaceSettingData.IsSyncable = false;
                            newWatermarkText.WorkspaceSettingData.SettingValue = "T";
                            newWatermarkText.WorkspaceSettingData.SettingOriginalValue = "T";
                            wsSettingsList.Add(newWatermarkText);

                            //get the list of values from the properties file
                            string allWaterMarkLabels = ILResources.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL");
                            // This second resource holds the value that stands for no label. It is
                            // compared below against the server value after that value is
                            // lower-cased.
                            string doNotIndicateMessageHidden = ILResources.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL_NONE");

                            // If the preset-list resource is blank, only the checkbox is added.
                            // Neither the dropdown nor the text box exists for this workspace
                            // then.
                            if (!string.IsNullOrEmpty(allWaterMarkLabels) && allWaterMarkLabels.Trim().Length > 0)
                            {
                                List<string> allWaterMarkLabelValues = new List<string>();
                                // Splitting on ';' keeps the pieces as written. Below, the last
                                // piece is selected when the server value is a label outside the
                                // list, and the first when it equals the no-label value.
                                allWaterMarkLabelValues.AddRange(allWaterMarkLabels.Trim().Split(';'));
                                //is the string from the watermark label in the list
                                if (!allWaterMarkLabelValues.Contains(tempSetting.Value))
                                {
                                    // A server value outside the list is either the no-label value
                                    // or a custom label. For the no-label value the checkbox drops
                                    // to "F" in both current and original value, so the two still
                                    // agree.
                                    if (tempSetting.Value.ToLower().Equals(doNotIndicateMessageHidden))
                                    {
                                        newWatermarkText.WorkspaceSettingData.SettingValue = "F";
                                        newWatermarkText.WorkspaceSettingData.SettingOriginalValue = "F";
                                    }
                                    Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting watermarkDropDownList = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                                    watermarkDropDownList.TypeName = "DOC_WATERMARKING_TEXT_LABEL_LIST";
                                    // Example with the list "Confidential;Draft;Other": a server
                                    // value "Project X" keeps the checkbox at "T", selects
                                    // "Other", and puts "Project X" into an enabled text box. The
                                    // no-label value clears the checkbox, selects "Confidential",
                                    // and leaves the text box empty and disabled.
                                    watermarkDropDownList.Value = newWatermarkText.WorkspaceSettingData.SettingValue == "T" ? allWaterMarkLabelValues[allWaterMarkLabelValues.Count - 1] : allWaterMarkLabelValues[0];
                                    watermarkDropDownList.ReadOnly = tempSetting.ReadOnly;
                                    watermarkDropDownList.CanSet = tempSetting.CanSet;
                                    // The dropdown takes its ReadOnly and CanSet from the server
                                    // entry, so createWSSetting makes it read-only exactly when
                                    // the original is. Its type name is SingleSelection, so its
                                    // choices come from the
                                    // WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS resources. Its
                                    // Enable flag follows the checkbox.
                                    WorkspaceSetting wsWatermarkDropDownList = createWSSetting(watermarkDropDownList, WorkspaceSettingType.Documents, watermarkDropDownList.TypeName + "_DESC", 132, PropertyType.SingleSelection, 4, "PDFs using:", workspace);
                                    wsWatermarkDropDownList.WorkspaceSettingData.IsSyncable = false;
                                    wsWatermarkDropDownList.WorkspaceSettingData.Enable = newWatermarkText.WorkspaceSettingData.SettingValue == "T" ? true : false;
                                    wsSettingsList.Add(wsWatermarkDropDownList);

                                    Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting watermarkLabelTextBox = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                                    watermarkLabelTextBox.TypeName = "DOC_WATERMARKING_TEXT_LABEL";
                                    watermarkLabelTextBox.Value = tempSetting.Value.ToLower().Equals(doNotIndicateMessageHidden) ? string.Empty : tempSetting.Value;
                                    watermarkLabelTextBox.ReadOnly = tempSetting.ReadOnly;
                                    watermarkLabelTextBox.CanSet = tempSetting.CanSet;
                                    // The text box keeps the server name
                                    // DOC_WATERMARKING_TEXT_LABEL while the checkbox and dropdown
                                    // use derived names. Unlike those two, it is not marked
                                    // non-syncable. Its Enable flag also follows the checkbox.
                                    WorkspaceSetting wsWatermarkLabelTextBox = createWSSetting(watermarkLabelTextBox, WorkspaceSettingType.Documents, watermarkLabelTextBox.TypeName + "_DESC", 133, PropertyType.FreeText, 4, "PDFs using:", workspace);
                                    wsWatermarkLabelTextBox.WorkspaceSettingData.Enable = newWatermarkText.WorkspaceSettingData.SettingValue == "T" ? true : false;
                                    wsSettingsList.Add(wsWatermarkLabelTextBox);
                                }
                                else
                                {
                                    // The server value equals one of the presets: the dropdown
                                    // selects it directly and the checkbox stays "T". The text box
                                    // holds the same text but is disabled, so "Draft" selects
                                    // "Draft" and shows a greyed-out box reading "Draft". Here the
                                    // dropdown's Enable flag is left as createWSSetting produced
                                    // it.
                                    Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting watermarkDropDownList = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                                    watermarkDropDownList.TypeName = "DOC_WATERMARKING_TEXT_LABEL_LIST";
                                    watermarkDropDownList.Value = tempSetting.Value;
                                    watermarkDropDownList.ReadOnly = tempSetting.ReadOnly;
                                    watermarkDropDownList.CanSet = tempSetting.CanSet;
                                    WorkspaceSetting wsWatermarkDropDownList = createWSSetting(watermarkDropDownList, WorkspaceSettingType.Documents, watermarkDropDownList.TypeName + "_DESC", 132, PropertyType.SingleSelection, 4, "PDFs using:", workspace);
                                    wsWatermarkDropDownList.WorkspaceSettingData.IsSyncable = false;
                                    wsSettingsList.Add(wsWatermarkDropDownList);

                                    Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting watermarkLabelTextBox = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                                    watermarkLabelTextBox.TypeName = "DOC_WATERMARKING_TEXT_LABEL";
                                    watermarkLabelTextBox.Value = tempSetting.Value;
                                    watermarkLabelTextBox.ReadOnly = tempSetting.ReadOnly;
                                    watermarkLabelTextBox.CanSet = tempSetting.CanSet;
                                    WorkspaceSetting wsWatermarkLabelTextBox = createWSSetting(watermarkLabelTextBox, WorkspaceSettingType.Documents, watermarkDropDownList.TypeName + "_DESC", 133, PropertyType.FreeText, 4, "PDFs using:", workspace);
                                    wsWatermarkLabelTextBox.WorkspaceSettingData.Enable = false;
                                    wsSettingsList.Add(wsWatermarkLabelTextBox);
                                }
                            }

                            break;
                        //DOC_WATERMARKING_COLOR
                        case "DOC_WATERMARKING_COLOR":
                            // Colour and intensity are SingleSelection entries outside any group.
                            // Their labels and values come from the WS_<TypeName>_OPTIONS and
                            // WS_<TypeName>_OPTIONS_VAL resources.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 134, PropertyType.SingleSelection, 0, "", workspace));
                            break;

                        //DOC_WATERMARKING_INTENSITY
                        case "DOC_WATERMARKING_INTENSITY":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 135, PropertyType.SingleSelection, 0, "", workspace));
                            break;

                        //DOC_WATERMARKING_HEADFOOT
                        case "DOC_WATERMARKING_HEADFOOT":
                            // The three position flags are searched by exact name after the loop
                            // to derive DOC_WATERMARKING_POSITIONS_ALL. Changing the SettingName
                            // these entries carry would stop that combined entry from being built.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 136, PropertyType.BOOLEAN, 5, "Position:", workspace));
                            break;

                        //DOC_WATERMARKING_FOURCORNERS
                        case "DOC_WATERMARKING_FOURCORNERS":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 137, PropertyType.BOOLEAN, 5, "Position:", workspace));
                            break;

                        //DOC_WATERMARKING_CENTER
                        case "DOC_WATERMARKING_CENTER":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 138, PropertyType.BOOLEAN, 5, "Position:", workspace));
                            break;

                        case "CORE_WELCOME_ALERT":
                            // WorkspaceSettingType.UsersGroups places the 200-range entries in the member
                            // settings section.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 201, PropertyType.BOOLEAN, 0, "", workspace));
                            break;

                        case "CORE_RESTRICT_ADMIN_ACCESS":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 202, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "WORKFLOW_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 218, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "WSB_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 203, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "QA_ENABLED":
                            // The QA entries share group 10 with an empty caption at orders 219 to
                            // 221. Only the question limit uses a numeric editor.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 219, PropertyType.BOOLEAN, 10, "", workspace));
                            break;
                        case "QA_QUESTION_LIMIT":
                            WorkspaceSetting qaQuestionLimit = createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 220, PropertyType.NumberText, 10, "", workspace);
                            // The length limit is stored as the string "5" on top of the
                            // NumberText entry built above.
                            qaQuestionLimit.WorkspaceSettingData.MaxLength = "5"; 
                            wsSettingsList.Add(qaQuestionLimit);
                            break;
                        case "QA_REVPLUS_COORDINATOR":
                            WorkspaceSetting qaCoordinatorName = createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 221, PropertyType.BOOLEAN, 10, "", workspace);
                            wsSettingsList.Add(qaCoordinatorName);
                            break;    
                        case "ILC_DROPBOX_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 208, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "ARC_NAMING_RULE_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 204, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "ARC_SAVE_DELETED_CONVERSATION":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 205, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "EFORMS_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 206, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "OCR_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 207, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "COLLAB_IO_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 211, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "GEO_MOUNTPOINT":
                            // GEO_MOUNTPOINT is the only SingleSelection in the member section, so
                            // its choices come from the WS_GEO_MOUNTPOINT_OPTIONS resources.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 222, PropertyType.SingleSelection, 0, "", workspace));
                            break;
                        case "PUBLIC_PRIVATE_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 216, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "REMIND_UNDECLARED_USER_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 217, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "COLLABORATION_GROUP":
                            // WorkspaceSettingType.UsersGroups places the 300-range entries in the group
                            // settings section.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 306, PropertyType.BOOLEAN, 8, "enable:", workspace));
                            break;
                        case "BUYER_GROUP":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 307, PropertyType.BOOLEAN, 8, "enable:", workspace));
                            break;

                        case "GROUP_MEMBER_ROLES_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 304, PropertyType.BOOLEAN, 8, "enable:", workspace));
                            break;

                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            // CORE_RESTRICT_CONCURRENT_LOGIN is one of the inverted flags in
                            // GetWorkspaceSettingValue. It shares group 7 and the caption "removal
                            // options:" with REMOVE_ME_ENABLED. The two alert entries below use
                            // the same caption text under group 11.
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 302, PropertyType.BOOLEAN, 7, "removal options:", workspace));
                            break;

                        case "DISABLE_ALL_PART_PERM":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 303, PropertyType.BOOLEAN, 0, "", workspace));
                            break;


                        case "REMOVE_ME_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 301, PropertyType.BOOLEAN, 7, "removal options:", workspace));
                            break;
                        case "REMOVE_USER_ALERT_ENABLED":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 308, PropertyType.BOOLEAN, 11, "removal options:", workspace));
                            break;
                        case "SUPPRESS_REMOVE_ME_ALERT":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.UsersGroups, tempSetting.TypeName + "_DESC", 309, PropertyType.BOOLEAN, 11, "removal options:", workspace));
                            break;

                        // These two Documents entries sit late in the switch, but only the order
                        // number passed here places them; their position among the cases has no
                        // effect.
                        case "FOLDER_COLLAPSE":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 139, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                        case "FOLDERS_EXPANDED_DEFAULT":
                            wsSettingsList.Add(createWSSetting(tempSetting, WorkspaceSettingType.Documents, tempSetting.TypeName + "_DESC", 140, PropertyType.BOOLEAN, 0, "", workspace));
                            break;
                    }
                }

                // A fixed pair is added whenever the input array is non-null, even if it is empty.
                // CanSet "F" makes both read-only, with DOC_GROUPS_ONLY on and DOC_USERS_GROUPS
                // off, under group 9 "Permission by:". They use PropertyType.BOOLEAN_GROUP with
                // orders 115 and 116, the same numbers passed for DOC_ENABLE_INDEXING and
                // CORE_ENABLE_FULL_TEXT_SEARCH.
                Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting docUsersGroups = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                docUsersGroups.TypeName = "DOC_USERS_GROUPS";
                docUsersGroups.Value = "F";
                docUsersGroups.ReadOnly = "T";
                docUsersGroups.CanSet = "F";
                wsSettingsList.Add(createWSSetting(docUsersGroups, WorkspaceSettingType.Documents, docUsersGroups.TypeName + "_DESC", 115, PropertyType.BOOLEAN_GROUP, 9, "Permission by:", workspace));

                Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting docGroupsOnly = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                docGroupsOnly.TypeName = "DOC_GROUPS_ONLY";
                docGroupsOnly.Value = "T";
                docGroupsOnly.ReadOnly = "T";
                docGroupsOnly.CanSet = "F";
                wsSettingsList.Add(createWSSetting(docGroupsOnly, WorkspaceSettingType.Documents, docGroupsOnly.TypeName + "_DESC", 116, PropertyType.BOOLEAN_GROUP, 9, "Permission by:", workspace));

                //Work around for POSITIONS ALL
                WorkspaceSetting wsHeaderFooter = wsSettingsList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT");
                WorkspaceSetting wsFourCorners = wsSettingsList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS");
                WorkspaceSetting wsCenter = wsSettingsList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER");

                // The combined entry is built only when all three position settings came back from
                // the server and were matched above. Its value is "T" only when all three current
                // values are "T", so T, T and F gives "F".
                if (wsHeaderFooter != null && wsFourCorners != null && wsCenter != null)
                {
                    Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting docWatermarkPosAll = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                    docWatermarkPosAll.TypeName = "DOC_WATERMARKING_POSITIONS_ALL";
                    if (wsHeaderFooter.WorkspaceSettingData.SettingValue == "T" && wsFourCorners.WorkspaceSettingData.SettingValue == "T" && wsCenter.WorkspaceSettingData.SettingValue == "T")
                    {
                        docWatermarkPosAll.Value = "T";
                    }
                    else
                    {
                        docWatermarkPosAll.Value = "F";
                    }
                    docWatermarkPosAll.ReadOnly = "F";
                    docWatermarkPosAll.CanSet = "T";
                    // It shares order 136 and group 5 with the header/footer flag. CanSet "T"
                    // makes createWSSetting mark it editable, but IsReadOnly is then overwritten
                    // with the header/footer entry's value, so both lock together.
                    WorkspaceSetting wsDocWatermarkPosAll = createWSSetting(docWatermarkPosAll, WorkspaceSettingType.Documents, docWatermarkPosAll.TypeName + "_DESC", 136, PropertyType.BOOLEAN, 5, "Position:", workspace);
                    wsDocWatermarkPosAll.WorkspaceSettingData.IsReadOnly = wsHeaderFooter.WorkspaceSettingData.IsReadOnly;
                    wsDocWatermarkPosAll.WorkspaceSettingData.IsSyncable = false;
                    wsSettingsList.Add(wsDocWatermarkPosAll);
                }

                

                // WORKSPACE_GROUP is always on and read-only. It sits in group 8 "enable:" at
                // order 305, among the group entries numbered 304, 306 and 307.
                Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting wsGroup = new Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting();
                wsGroup.TypeName = "WORKSPACE_GROUP";
                wsGroup.Value = "T";
                wsGroup.ReadOnly = "T";
                wsGroup.CanSet = "F";
                wsSettingsList.Add(createWSSetting(wsGroup, WorkspaceSettingType.UsersGroups, wsGroup.TypeName + "_DESC", 305, PropertyType.BOOLEAN, 8, "enable:", workspace));
            }

            return wsSettingsList;
        }

        /// <summary>
        /// Converts a raw server value into the value kept on the setting. Four flags are inverted:
        /// "T" becomes "F", and anything else, "F" or null included, becomes "T".
        /// DOC_WATERMARKING_LOCKED maps T to D, F to A, D to T and A to F, and any other value
        /// keeps the initial "F". Every other name passes its value through unchanged. Applying the
        /// method twice returns the original for T and F on the inverted flags and for T, F, D and
        /// A on the lock setting.
        /// </summary>
        private string GetWorkspaceSettingValue(string typeName, string typeValue)
        {
            string result = "F";

            switch (typeName.ToUpper().Trim())
            {

                case "CORE_RESTRICT_ADMIN_ACCESS":
                    result = typeValue == "T" ? "F" : "T";
                    break;
                case "CORE_RESTRICT_CONCURRENT_LOGIN":
                    result = typeValue == "T" ? "F" : "T";
                    break;
                case "DOC_HIDE_NAMES":
                    result = typeValue == "T" ? "F" : "T";
                    break;
                case "DOC_HIDE_DATES":
                    result = typeValue == "T" ? "F" : "T";
                    break;
                case "DOC_WATERMARKING_LOCKED":
                    // The two tests cover disjoint value sets, so at most one applies. The second
                    // test reads typeValue rather than result, so it never re-maps the output of
                    // the first.
                    if (typeValue == "T" || typeValue == "F")
                    {
                        result = typeValue == "T" ? "D" : "A";
                    }

                    if (typeValue == "D" || typeValue == "A")
                    {
                        result = typeValue == "D" ? "T" : "F";
                    }
                    break;

                default:
                    result = typeValue;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Creates one WorkspaceSetting for the given workspace and fills it from a raw server
        /// entry, or returns null when that entry is null. Each caller in this file passes a
        /// non-null entry. online() and register with the workspace id are called before any data
        /// is assigned, and the data object is created fresh for every setting.
        /// </summary>
        private WorkspaceSetting createWSSetting(Arc.CommunicationManager.Response.CommonSerializeClass.workspaceSetting coreSetting, WorkspaceSettingType settingType, string settingDescription, long order, PropertyType propertyType, long groupId, string groupDescription, AbstractWorkspace workspace)
        {
            WorkspaceSetting newWSSetting = null;

            if (coreSetting != null)
            {
                newWSSetting = new WorkspaceSetting(workspace);
                newWSSetting.online();
                newWSSetting.register(workspace.Id.WorkspaceId);

                newWSSetting.OrderNumber = order;

                newWSSetting.SettingType = settingType;
                newWSSetting.WorkspaceSettingData = new WorkspaceSettingData();
                newWSSetting.WorkspaceSettingData.SettingName = coreSetting.TypeName;


                // The current and original values start equal, both taken after the
                // GetWorkspaceSettingValue mapping, so they agree until one of them is changed.
                newWSSetting.WorkspaceSettingData.SettingOriginalValue = GetWorkspaceSettingValue(coreSetting.TypeName, coreSetting.Value);
                newWSSetting.WorkspaceSettingData.SettingValue = GetWorkspaceSettingValue(coreSetting.TypeName, coreSetting.Value);
                // Read-only status comes only from CanSet: "F" gives true, and any other value,
                // null included, gives false. The entry's ReadOnly field is not read here.
                newWSSetting.WorkspaceSettingData.IsReadOnly = coreSetting.CanSet == "F" ? true : false;
                newWSSetting.WorkspaceSettingData.SettingDescription = settingDescription;
                newWSSetting.WorkspaceSettingData.GroupSettingDescription = groupDescription;
                newWSSetting.WorkspaceSettingData.GroupSettingId = groupId;
                newWSSetting.WorkspaceSettingData.SettingType = propertyType;

                if (propertyType == PropertyType.SingleSelection)
                {
                    // Option labels and option values come from two separate resources,
                    // WS_<TypeName>_OPTIONS and WS_<TypeName>_OPTIONS_VAL, each split on ';'. A
                    // missing or blank resource leaves its array unset, and the two arrays are
                    // filled independently of each other.
                    string optionText = ILResources.GetString("WS_" + coreSetting.TypeName + "_OPTIONS");
                    if (!String.IsNullOrEmpty(optionText) && optionText.Trim().Length > 0)
                    {
                        newWSSetting.WorkspaceSettingData.OptionText = optionText.Trim().Split(';');
                    }

                    string optionValue = ILResources.GetString("WS_" + coreSetting.TypeName + "_OPTIONS_VAL");
                    if (!String.IsNullOrEmpty(optionValue) && optionValue.Trim().Length > 0)
                    {
                        newWSSetting.WorkspaceSettingData.OptionValues = optionValue.Trim().Split(';');
                    }
                }
            }
            return newWSSetting;
        }
    }
}
