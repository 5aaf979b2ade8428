/*
 * Fetches a workspace's settings from the server and turns them into a tree of WorkspaceSetting
 * objects stored on the workspace. LoadWorkspaceSettingsData sends a WorkspaceSettingsRequest and
 * passes the raw settings to CreateAllWSSettings. That method maps each known type name to a
 * setting with an order number, group and property type, and adds locally built entries for the
 * watermark text label and the combined position switch. The flat list is then reshaped in a fixed
 * order: WiredDependentSettings moves child settings under a parent and disables them when the
 * parent is off, while WiredSubscribedSettings only links peers to a provider and leaves the list
 * as it is. The remaining top-level settings replace the workspace's previous data and are sorted,
 * and createWSSetting is the shared factory every setting passes through.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Delegates to getWorkspaceSetting after an as-cast, so a workspace that is not an
        /// ArcWorkspace reaches it as null; the two log lines only bracket the call.
        /// </summary>
        public void LoadWorkSapceSettings(AbstractWorkspace workSpace)
        {
            logInfo("Communication Loads workspace settings - Start - Time -> ");
            getWorkspaceSetting(workSpace as ArcWorkspace);
            logInfo("Communication Loads workspace settings - Start - End -> ");
        }

        /// <summary>
        /// Reloads workspaceSettingsData for the given workspace from one server round trip. When
        /// the response carries no settings the method returns without touching
        /// workspaceSettingsData, so whatever list was there before stays in place.
        /// </summary>
        public void LoadWorkspaceSettingsData(AbstractWorkspace workSpace)
        {
            logInfo("Communication Get Workspace Setting data - Start - Time -> ");
            Lanvivio.Common.Utilities.RequestProperty requestProperty = new RequestProperty();
            // The workspace id is held as a string and parsed here; Int64.Parse throws if it is
            // null, not numeric or outside the long range, and the request is then never sent.
            // Only WorkspaceId is set on requestProperty before it is handed to the request.
            requestProperty.WorkspaceId = Int64.Parse(workSpace.getWorkSpaceID());
            WorkspaceSettingsRequest v_objWorkspaceSettingsRequest = new WorkspaceSettingsRequest();
            v_objWorkspaceSettingsRequest.getWorkspaceSettingsRequest(requestProperty);

            // The as-cast yields null when Invoke returns any other response type, and that case
            // falls into the same no-data path as an empty settings array.
            IndexSettingResponse v_objIndexSettingResponse = m_communicator.Invoke(v_objWorkspaceSettingsRequest) as IndexSettingResponse;
            // Every level is checked before the array is used, so a reply with a null wrapper, a
            // null array or a zero-length array counts as no data.
            if (v_objIndexSettingResponse != null && v_objIndexSettingResponse.m_IndexSettingResponse != null && v_objIndexSettingResponse.m_IndexSettingResponse.workspaceSettings != null && v_objIndexSettingResponse.m_IndexSettingResponse.workspaceSettings.Length > 0)
            {

                // The old list is replaced before parsing starts, so from here on the workspace
                // shows an empty list until the AddRange below fills it.
                workSpace.workspaceSettingsData = new List<WorkspaceSetting>();
                // The wiring calls below find settings only by their exact SettingName, so they
                // depend on the names CreateAllWSSettings gives, including the renamed
                // DOC_WATERMARKING_TEXT_LABEL_1.
                List<WorkspaceSetting> v_WorkspaceSettingList = CreateAllWSSettings(v_objIndexSettingResponse.m_IndexSettingResponse.workspaceSettings, workSpace);

                List<string> v_DependentSettingNames = new List<string>();
                v_DependentSettingNames.Add("IRM_ALLOW_COPY_FOR_EXCEL");
                v_DependentSettingNames.Add("IRM_ALLOW_SAVE_FOR_EXCEL");
                // The two Excel IRM switches become children of the PDF protection setting and
                // leave the top-level list. If DOC_PDF_PROTECTION itself was not sent, the
                // children are still left out of the returned list and attached to nothing.
                v_WorkspaceSettingList = WiredDependentSettings("DOC_PDF_PROTECTION", v_DependentSettingNames, v_WorkspaceSettingList);

                List<string> v_DependentSettingNames2 = new List<string>();
                v_DependentSettingNames2.Add("DOC_WATERMARKING_TEXT_LABEL");
                // Runs before the DOC_WATERMARKING wiring, so the label is nested under the label
                // list first, and the list, already carrying its child, is later nested under
                // DOC_WATERMARKING, giving a two-level tree.
                v_WorkspaceSettingList = WiredDependentSettings("DOC_WATERMARKING_TEXT_LABEL_LIST", v_DependentSettingNames2, v_WorkspaceSettingList);

                List<string> v__DependentSettingNames3 = new List<string>();
                v__DependentSettingNames3.Add("DOC_WATERMARKING_HEADFOOT");
                v__DependentSettingNames3.Add("DOC_WATERMARKING_FOURCORNERS");
                v__DependentSettingNames3.Add("DOC_WATERMARKING_CENTER");
                // Subscription wiring removes nothing from the list, so no return value is needed;
                // POSITIONS_ALL gets the three single position switches as subscribers.
                WiredSubscribedSettings("DOC_WATERMARKING_POSITIONS_ALL", v__DependentSettingNames3, v_WorkspaceSettingList);

                List<string> v_DependentSettingNames4 = new List<string>();
                v_DependentSettingNames4.Add("DOC_WATERMARKING_POSITIONS_ALL");
                v_DependentSettingNames4.Add("DOC_WATERMARKING_FOURCORNERS");
                v_DependentSettingNames4.Add("DOC_WATERMARKING_CENTER");
                // The position subscriptions have to run while all four position settings are
                // still top-level items: once DOC_WATERMARKING claims them as children below, a
                // provider search here would find nothing and link nothing.
                WiredSubscribedSettings("DOC_WATERMARKING_HEADFOOT", v_DependentSettingNames4, v_WorkspaceSettingList);

                // The same list is reused by swapping one name: for FOURCORNERS it holds
                // POSITIONS_ALL, CENTER and HEADFOOT, and for CENTER below it holds POSITIONS_ALL,
                // HEADFOOT and FOURCORNERS, so each single position subscribes to the other three.
                // The provider's own name must stay out of the list, since a setting named in the
                // list is never picked as provider.
                v_DependentSettingNames4.Add("DOC_WATERMARKING_HEADFOOT");
                v_DependentSettingNames4.Remove("DOC_WATERMARKING_FOURCORNERS");
                WiredSubscribedSettings("DOC_WATERMARKING_FOURCORNERS", v_DependentSettingNames4, v_WorkspaceSettingList);

                v_DependentSettingNames4.Add("DOC_WATERMARKING_FOURCORNERS");
                v_DependentSettingNames4.Remove("DOC_WATERMARKING_CENTER");
                WiredSubscribedSettings("DOC_WATERMARKING_CENTER", v_DependentSettingNames4, v_WorkspaceSettingList);

                List<string> v_DependentSettingNames5 = new List<string>();
                v_DependentSettingNames5.Add("DOC_WATERMARKING_LOCKED");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_USERNAME");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_ORGANIZATION");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_TIMESTAMP");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_TEXT_LABEL_1");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_TEXT_LABEL_LIST");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_COLOR");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_INTENSITY");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_HEADFOOT");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_FOURCORNERS");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_CENTER");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_ALL");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_POSITIONS_ALL");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_INDEX");
                v_DependentSettingNames5.Add("DOC_WATERMARKING_NAME");
                // Every remaining watermark option, including the four position switches and the
                // label list, moves under DOC_WATERMARKING; names in this list that no setting
                // carries are simply not matched.
                v_WorkspaceSettingList = WiredDependentSettings("DOC_WATERMARKING", v_DependentSettingNames5, v_WorkspaceSettingList);

                List<string> v_DependentSettingNames6 = new List<string>();
                v_DependentSettingNames6.Add("REMIND_UNDECLARED_USER_ENABLED");
                // The undeclared-user reminder moves under the public/private switch and is
                // disabled when that switch is not "T".
                v_WorkspaceSettingList = WiredDependentSettings("PUBLIC_PRIVATE_ENABLED", v_DependentSettingNames6, v_WorkspaceSettingList);

                List<string> v_DependentSettingNames7 = new List<string>();
                v_DependentSettingNames7.Add("SME_DELEGATION_ENABLED");
                v_DependentSettingNames7.Add("QA_REVPLUS_COORDINATOR");
                v_DependentSettingNames7.Add("ENABLE_CLEAN_TEAMS");
                // The QA delegation, coordinator and clean-team settings become children of
                // QA_ENABLED under the same disable rule.
                v_WorkspaceSettingList = WiredDependentSettings("QA_ENABLED", v_DependentSettingNames7, v_WorkspaceSettingList);

                // The list is never null here, since CreateAllWSSettings returns a new list and
                // WiredDependentSettings returns either its own list or the one passed in; it is
                // empty when no type name matched.
                if (v_WorkspaceSettingList != null && v_WorkspaceSettingList.Count > 0)
                {
                    workSpace.workspaceSettingsData.AddRange(v_WorkspaceSettingList);
                }

                // Only top-level settings are in this list, so children attached through
                // SetDependentSettings are not part of this sort. The OrderNumber values given in
                // CreateAllWSSettings run in hundreds by area: 101 to 111 and 120 to 142 for
                // EADMIN, 201 to 209 for COLLABORATION and 301 to 307 for COMPLIANCE.
                workSpace.workspaceSettingsData.Sort(new SortByOrderNumber());
            }
            logInfo("Communication Get Workspace Setting data - End - Time -> ");
        }

        #region "updating workspace settings"
        /// <summary>
        /// Maps each raw server setting to a WorkspaceSetting by its type name, choosing setting
        /// type, order number, property type, group id and group caption per name. Entries that are
        /// null, have an empty type name, or carry a name not listed in the switch are dropped. The
        /// switch compares the upper-cased, trimmed name, but createWSSetting stores the name as
        /// received, so a name sent in another case is accepted here yet not matched by the
        /// exact-name wiring in LoadWorkspaceSettingsData.
        /// </summary>
        private List<WorkspaceSetting> CreateAllWSSettings(CommonSerializeClass.workspaceSetting[] coreSettingsList, AbstractWorkspace workspace)
        {
            List<WorkspaceSetting> v_WorkspaceSettingDataList = new List<WorkspaceSetting>();
            if (coreSettingsList != null && coreSettingsList.Length > 0)
            {
                // These hold the header/footer, four-corner and center settings after the loop;
                // they are read only to build the combined POSITIONS_ALL entry.
                WorkspaceSetting v_WorkspaceSettingFront;
                WorkspaceSetting v_WorkspaceSettingCenter;
                WorkspaceSetting v_WorkspaceSettingBack;

                foreach (CommonSerializeClass.workspaceSetting coreSetting in coreSettingsList)
                {
                    if (coreSetting != null && !string.IsNullOrEmpty(coreSetting.TypeName))
                    {
                        switch (coreSetting.TypeName.ToUpper().Trim())
                        {
                            case "FOLDER_LEVEL_PERMISSION":
                                // Management group, id 0. Each case passes coreSetting itself,
                                // which is non-null here, so createWSSetting never returns null
                                // inside this switch and the Add calls need no null check.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 101, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "LIMITED_PUBLISHER":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 102, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_HIDE_DATES":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 103, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_HIDE_NAMES":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 104, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_VERSIONING":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 105, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_ENABLE_INDEXING":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 106, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "OCR_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 107, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "CORE_ENABLE_FULL_TEXT_SEARCH":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 108, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_UNAUTH_ACCESS":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 109, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_ENABLE_EFFECTIVE_DATE":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 110, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "ENABLE_AI_REDACTION":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 111, PropertyType.BOOLEAN, 0, "Management:", workspace));
                                break;
                            case "DOC_PDF_PROTECTION":
                                // Security group, id 1, ordered 120 to 122 so the PDF protection
                                // parent comes before its two Excel children.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 120, PropertyType.BOOLEAN, 1, "Security:", workspace));
                                break;
                            case "IRM_ALLOW_COPY_FOR_EXCEL":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 121, PropertyType.BOOLEAN, 1, "Security:", workspace));
                                break;
                            case "IRM_ALLOW_SAVE_FOR_EXCEL":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 122, PropertyType.BOOLEAN, 1, "Security:", workspace));
                                break;
                            case "DOC_WATERMARKING":
                                // The watermark master switch and its locked list carry group id 3
                                // with an empty caption; the content choices that follow use group
                                // 4 with the "PDFs using:" caption.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 130, PropertyType.BOOLEAN, 3, "", workspace));
                                break;
                            case "DOC_WATERMARKING_LOCKED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 131, PropertyType.LSTGROUP, 3, "", workspace));
                                break;
                            case "DOC_WATERMARKING_USERNAME":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 132, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                                break;
                            case "DOC_WATERMARKING_ORGANIZATION":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 133, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                                break;
                            case "DOC_WATERMARKING_TIMESTAMP":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 134, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                                break;
                            case "DOC_WATERMARKING_INDEX":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 135, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                                break;
                            case "DOC_WATERMARKING_NAME":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 136, PropertyType.BOOLEAN, 4, "PDFs using:", workspace));
                                break;
                            case "DOC_WATERMARKING_TEXT_LABEL":
                                // One raw DOC_WATERMARKING_TEXT_LABEL setting expands into up to
                                // three local settings: an on/off flag renamed
                                // DOC_WATERMARKING_TEXT_LABEL_1, a list-type
                                // DOC_WATERMARKING_TEXT_LABEL_LIST and a string
                                // DOC_WATERMARKING_TEXT_LABEL. The flag starts at "T" in both
                                // value and original value, overriding what createWSSetting
                                // derived from the server value, and is marked not syncable.
                                WorkspaceSetting v_objText = createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 137, PropertyType.BOOLEAN, 4, "PDFs using:", workspace);
                                v_objText.WorkspaceSettingData.SettingName = "DOC_WATERMARKING_TEXT_LABEL_1";
                                v_objText.WorkspaceSettingData.IsSyncable = false;
                                v_objText.WorkspaceSettingData.SettingValue = "T";
                                v_objText.WorkspaceSettingData.SettingOriginalValue = "T";
                                v_WorkspaceSettingDataList.Add(v_objText);
                                // The options come from the same resource key that createWSSetting
                                // reads for the label list's OptionValues, so the value picked
                                // below is one of that list's choices. If this resource is empty
                                // or blank only the flag is added, and no list or label setting
                                // exists.
                                String v_StrOptions = Lanvivio.Common.ILResources.ILResources.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL");
                                String v_StrNone = Lanvivio.Common.ILResources.ILResources.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL_NONE");
                                if (!string.IsNullOrEmpty(v_StrOptions) && v_StrOptions.Trim().Length > 0)
                                {
                                    List<string> v_ListOptions = new List<string>();
                                    v_ListOptions.AddRange(v_StrOptions.Trim().Split(';'));

                                    // A server value that matches no preset option is treated as
                                    // free text or as the none marker. Example with options a;b;c:
                                    // a value of "Draft" keeps the flag "T", sets the list to the
                                    // last option c and the label to "Draft", enabled; a value
                                    // equal to the none text turns the flag to "F", sets the list
                                    // to the first option a and leaves the label empty and
                                    // disabled.
                                    if (!v_ListOptions.Contains(coreSetting.Value))
                                    {
                                        // Only the server value is lower-cased, so the none
                                        // resource text matches only if it is itself lower case;
                                        // if that resource is null, Equals returns false and the
                                        // flag stays "T".
                                        if (coreSetting.Value.ToLower().Equals(v_StrNone))
                                        {
                                            v_objText.WorkspaceSettingData.SettingValue = "F";
                                            v_objText.WorkspaceSettingData.SettingOriginalValue = "F";
                                        }
                                        // A raw setting is built locally so the list can pass
                                        // through createWSSetting like server data, taking
                                        // ReadOnly and CanSet from the original label setting.
                                        CommonSerializeClass.workspaceSetting v_List_SettingInfoList = new CommonSerializeClass.workspaceSetting();
                                        v_List_SettingInfoList.TypeName = "DOC_WATERMARKING_TEXT_LABEL_LIST";
                                        // The list's value is picked by position in the option
                                        // list, not by name: the last entry while the flag is on,
                                        // the first entry when it is off.
                                        v_List_SettingInfoList.Value = v_objText.WorkspaceSettingData.SettingValue == "T" ? v_ListOptions[v_ListOptions.Count - 1] : v_ListOptions[0];
                                        v_List_SettingInfoList.ReadOnly = coreSetting.ReadOnly;
                                        v_List_SettingInfoList.CanSet = coreSetting.CanSet;
                                        // Order 136 places the list beside DOC_WATERMARKING_NAME,
                                        // and the label at 137 follows it.
                                        WorkspaceSetting v_List_objText = createWSSetting(v_List_SettingInfoList, WorkspaceSettingType.EADMIN, v_List_SettingInfoList.TypeName + "_DESC", 136, PropertyType.LSTGROUP, 4, "PDFs using:", workspace);
                                        v_List_objText.WorkspaceSettingData.IsSyncable = false;
                                        // List and label are enabled only when the flag is on;
                                        // WiredDependentSettings later ANDs the label's Enable
                                        // with the list's Enable because the list is LSTGROUP.
                                        v_List_objText.WorkspaceSettingData.Enable = (v_objText.WorkspaceSettingData.SettingValue == "T" ? true : false);
                                        v_WorkspaceSettingDataList.Add(v_List_objText);

                                        CommonSerializeClass.workspaceSetting v_SettingInfoList = new CommonSerializeClass.workspaceSetting();
                                        v_SettingInfoList.TypeName = "DOC_WATERMARKING_TEXT_LABEL";
                                        v_SettingInfoList.Value = coreSetting.Value.ToLower().Equals(v_StrNone) ? string.Empty : coreSetting.Value;
                                        v_SettingInfoList.ReadOnly = coreSetting.ReadOnly;
                                        v_SettingInfoList.CanSet = coreSetting.CanSet;
                                        WorkspaceSetting v_objLabel = createWSSetting(v_SettingInfoList, WorkspaceSettingType.EADMIN, v_SettingInfoList.TypeName + "_DESC", 137, PropertyType.STRING, 4, "PDFs using:", workspace);
                                        v_objLabel.WorkspaceSettingData.Enable = (v_objText.WorkspaceSettingData.SettingValue == "T" ? true : false);
                                        v_WorkspaceSettingDataList.Add(v_objLabel);
                                    }
                                    else
                                    {
                                        // The server value is one of the preset options, so the
                                        // list takes it directly, for example b, and the label
                                        // receives the same text but is disabled; the flag stays
                                        // "T" in this branch.
                                        CommonSerializeClass.workspaceSetting v_SettingInfoList = new CommonSerializeClass.workspaceSetting();
                                        v_SettingInfoList.TypeName = "DOC_WATERMARKING_TEXT_LABEL_LIST";
                                        v_SettingInfoList.Value = coreSetting.Value;
                                        v_SettingInfoList.ReadOnly = coreSetting.ReadOnly;
                                        v_SettingInfoList.CanSet = coreSetting.CanSet;
                                        WorkspaceSetting v_List_objText = createWSSetting(v_SettingInfoList, WorkspaceSettingType.EADMIN, v_SettingInfoList.TypeName + "_DESC", 136, PropertyType.LSTGROUP, 4, "PDFs using:", workspace);
                                        v_List_objText.WorkspaceSettingData.IsSyncable = false;
                                        v_WorkspaceSettingDataList.Add(v_List_objText);

                                        CommonSerializeClass.workspaceSetting v_SettingInfo = new CommonSerializeClass.workspaceSetting();
                                        v_SettingInfo.TypeName = "DOC_WATERMARKING_TEXT_LABEL";
                                        v_SettingInfo.Value = coreSetting.Value;
                                        v_SettingInfo.ReadOnly = coreSetting.ReadOnly;
                                        v_SettingInfo.CanSet = coreSetting.CanSet;
                                        WorkspaceSetting v_objLabel = createWSSetting(v_SettingInfo, WorkspaceSettingType.EADMIN, v_SettingInfoList.TypeName + "_DESC", 137, PropertyType.STRING, 4, "PDFs using:", workspace);
                                        v_objLabel.WorkspaceSettingData.Enable = false;
                                        v_WorkspaceSettingDataList.Add(v_objLabel);
                                    }
                                }
                                break;
                            case "DOC_WATERMARKING_COLOR":
                                // Colour and intensity are list-type settings with group id 0, so
                                // createWSSetting loads their option texts and values from
                                // resources.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 138, PropertyType.LSTGROUP, 0, "", workspace));
                                break;
                            case "DOC_WATERMARKING_INTENSITY":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 139, PropertyType.LSTGROUP, 0, "", workspace));
                                break;
                            case "DOC_WATERMARKING_HEADFOOT":
                                // The three position switches share group 5 and the "Position:"
                                // caption; the combined POSITIONS_ALL entry built after the loop
                                // reuses order 140.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 140, PropertyType.BOOLEAN, 5, "Position:", workspace));
                                break;
                            case "DOC_WATERMARKING_FOURCORNERS":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 141, PropertyType.BOOLEAN, 5, "Position:", workspace));
                                break;
                            case "DOC_WATERMARKING_CENTER":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.EADMIN, coreSetting.TypeName + "_DESC", 142, PropertyType.BOOLEAN, 5, "Position:", workspace));
                                break;
                            case "CORE_WELCOME_ALERT":
                                // Collaboration settings take orders 201 to 209;
                                // PUBLIC_PRIVATE_ENABLED at 208 is later made parent of
                                // REMIND_UNDECLARED_USER_ENABLED at 209.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 201, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "ENABLE_AUTO_ALERTS_FOR_UPLOADS":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 202, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "GROUP_MEMBER_ROLES_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 203, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "COLLABORATION_GROUP":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 204, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "BUYER_GROUP":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 205, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "REMOVE_ME_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 206, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "REMOVE_USER_ALERT_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 207, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "PUBLIC_PRIVATE_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 208, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "REMIND_UNDECLARED_USER_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COLLABORATION, coreSetting.TypeName + "_DESC", 209, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "CUSTOM_FIELD_ENABLED":
                                // Compliance settings take orders 301 to 307; QA_ENABLED at 304 is
                                // later made parent of the three settings that follow it.
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 301, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "ENABLE_E_INVESTOR_DOCS":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 302, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "WORKFLOW_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 303, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "QA_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 304, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "SME_DELEGATION_ENABLED":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 305, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "QA_REVPLUS_COORDINATOR":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 306, PropertyType.BOOLEAN, 0, "", workspace));
                                break;
                            case "ENABLE_CLEAN_TEAMS":
                                v_WorkspaceSettingDataList.Add(createWSSetting(coreSetting, WorkspaceSettingType.COMPLIANCE, coreSetting.TypeName + "_DESC", 307, PropertyType.BOOLEAN, 0, "", workspace));
                                break;

                        }
                    }
                }

                // Find returns the first match or null, so the combined switch is built only when
                // all three position settings were sent.
                v_WorkspaceSettingFront = v_WorkspaceSettingDataList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT");
                v_WorkspaceSettingCenter = v_WorkspaceSettingDataList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS");
                v_WorkspaceSettingBack = v_WorkspaceSettingDataList.Find(wsSettingObject => wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER");
                if (v_WorkspaceSettingFront != null && v_WorkspaceSettingCenter != null && v_WorkspaceSettingBack != null)
                {
                    CommonSerializeClass.workspaceSetting v_SettingInfoList = new CommonSerializeClass.workspaceSetting();
                    v_SettingInfoList.TypeName = "DOC_WATERMARKING_POSITIONS_ALL";
                    // The combined switch is "T" only when all three positions are "T"; for
                    // example HEADFOOT "T", FOURCORNERS "F" and CENTER "T" give "F".
                    if (v_WorkspaceSettingFront.WorkspaceSettingData.SettingValue == "T" && v_WorkspaceSettingCenter.WorkspaceSettingData.SettingValue == "T" && v_WorkspaceSettingBack.WorkspaceSettingData.SettingValue == "T")
                    {
                        v_SettingInfoList.Value = "T";
                    }
                    else
                    {
                        v_SettingInfoList.Value = "F";
                    }
                    // createWSSetting derives IsReadOnly from CanSet alone, so with CanSet "T" the
                    // entry starts writable; the read-only state is then copied from the
                    // header/footer setting.
                    v_SettingInfoList.ReadOnly = "F";
                    v_SettingInfoList.CanSet = "T";
                    // Group 5 and order 140 match the header/footer switch, so the combined entry
                    // sits among the position settings.
                    WorkspaceSetting v_WorkspaceSettingAll = createWSSetting(v_SettingInfoList, WorkspaceSettingType.EADMIN, v_SettingInfoList.TypeName + "_DESC", 140, PropertyType.BOOLEAN, 5, "Position:", workspace);
                    v_WorkspaceSettingAll.WorkspaceSettingData.IsReadOnly = v_WorkspaceSettingFront.WorkspaceSettingData.IsReadOnly;
                    // Marked not syncable, like the other locally built entries: the text flag and
                    // the label list.
                    v_WorkspaceSettingAll.WorkspaceSettingData.IsSyncable = false;
                    v_WorkspaceSettingDataList.Add(v_WorkspaceSettingAll);
                }
            }
            // An empty list comes back when the input is null, empty or holds no known type name.
            return v_WorkspaceSettingDataList;
        }

        /// <summary>
        /// This splits allSettings into the items that stay at top level and the named children,
        /// and attaches the children to the parent. A disabled list-type parent disables the
        /// children. Any other parent whose value is not "T" disables every child, and one that
        /// is "T" leaves each child's Enable as it is. Names are matched exactly
        /// and are case-sensitive. If the arguments are null, or every item is a child, the input
        /// list is returned unchanged.
        /// </summary>
        private List<WorkspaceSetting> WiredDependentSettings(string parentSettingType, List<string> dependentSettingsType, List<WorkspaceSetting> allSettings)
        {
            // settings collects every item whose name is not a child name, in input order; the
            // parent is taken only from these, so a name given both as parent and in the child
            // list can never be the parent.
            List<WorkspaceSetting> settings = new List<WorkspaceSetting>();
            List<WorkspaceSetting> dependentSettings = new List<WorkspaceSetting>();
            WorkspaceSetting parentSetting = null;

            if (allSettings != null && !string.IsNullOrEmpty(parentSettingType) && dependentSettingsType != null)
            {
                foreach (WorkspaceSetting v_WorkspaceSetting in allSettings)
                {
                    if (!dependentSettingsType.Contains(v_WorkspaceSetting.WorkspaceSettingData.SettingName))
                    {
                        settings.Add(v_WorkspaceSetting);
                        if (v_WorkspaceSetting.WorkspaceSettingData.SettingName.Equals(parentSettingType))
                        {
                            // If several items share the parent name, the last one found is used.
                            parentSetting = v_WorkspaceSetting;
                        }
                    }
                    else
                    {
                        dependentSettings.Add(v_WorkspaceSetting);
                    }
                }

                if (parentSetting != null && dependentSettings.Count > 0)
                {
                    foreach (WorkspaceSetting v_WorkspaceSetting in dependentSettings)
                    {
                        // For a list-type parent the value is not a T/F flag, so its Enable state
                        // is used instead; in both branches a child that is already disabled stays
                        // disabled.
                        if (parentSetting.WorkspaceSettingData.SettingType == PropertyType.LSTGROUP)
                        {
                            v_WorkspaceSetting.WorkspaceSettingData.Enable &= parentSetting.WorkspaceSettingData.Enable;
                        }
                        else if (parentSetting.WorkspaceSettingData.SettingValue != "T")
                        {
                            v_WorkspaceSetting.WorkspaceSettingData.Enable = false;
                        }
                        // Attachment happens whatever the enable outcome, so every child found
                        // ends up under the parent.
                        parentSetting.SetDependentSettings(v_WorkspaceSetting);
                    }
                }
            }
            // When the parent is absent but children were found, this new list without the
            // children is still returned, so those children are dropped from the result.
            if (settings.Count > 0)
            {
                return settings;
            }
            return allSettings;
        }

        /// <summary>
        /// Links subscriber settings to a provider without changing the list or any Enable flag;
        /// the list passed in is only read. The provider is the last item named providerSettingType
        /// that is not itself in the subscriber list, and nothing is linked when the provider or
        /// all subscribers are missing.
        /// </summary>
        private void WiredSubscribedSettings(string providerSettingType, List<string> subscribeSettingsType, List<WorkspaceSetting> allSettings)
        {
            List<WorkspaceSetting> subscribeSettings = new List<WorkspaceSetting>();
            WorkspaceSetting providerSetting = null;

            if (allSettings != null && !string.IsNullOrEmpty(providerSettingType) && subscribeSettingsType != null)
            {
                foreach (WorkspaceSetting v_WorkspaceSetting in allSettings)
                {
                    if (!subscribeSettingsType.Contains(v_WorkspaceSetting.WorkspaceSettingData.SettingName))
                    {
                        if (v_WorkspaceSetting.WorkspaceSettingData.SettingName.Equals(providerSettingType))
                        {
                            providerSetting = v_WorkspaceSetting;
                        }
                    }
                    else
                    {
                        subscribeSettings.Add(v_WorkspaceSetting);
                    }
                }
            }
            // This check can sit outside the argument guard because with invalid arguments
            // providerSetting stays null and the loop is skipped.
            if (providerSetting != null && subscribeSettings.Count > 0)
            {
                foreach (WorkspaceSetting v_WorkspaceSetting in subscribeSettings)
                {
                    providerSetting.SetSubcribedSettings(v_WorkspaceSetting);
                }
            }
        }

        /// <summary>
        /// Builds one WorkspaceSetting bound to the workspace from a raw setting and the display
        /// metadata chosen by the caller, or returns null when coreSetting is null. online and
        /// register are called before any field is set.
        /// </summary>
        private WorkspaceSetting createWSSetting(CommonSerializeClass.workspaceSetting coreSetting, WorkspaceSettingType settingType, String settingDescription, long order, PropertyType propertyType, long groupId, String groupDescription, AbstractWorkspace workspace)
        {
            WorkspaceSetting v_WorkspaceSetting = null;
            if (coreSetting != null)
            {
                v_WorkspaceSetting = new WorkspaceSetting(workspace);
                v_WorkspaceSetting.online();
                v_WorkspaceSetting.register(workspace.Id.WorkspaceId);
                v_WorkspaceSetting.OrderNumber = order;
                v_WorkspaceSetting.SettingType = settingType;
                v_WorkspaceSetting.WorkspaceSettingData = new Lanvivio.Common.BusinessObject.WorkspaceSettingData();
                v_WorkspaceSetting.WorkspaceSettingData.SettingName = coreSetting.TypeName;
                // Original and current values come from two GetWorkspaceSettingValue calls with
                // the same arguments, so a new setting starts with both values equal; callers that
                // override one, as the text-label flag does, set both.
                v_WorkspaceSetting.WorkspaceSettingData.SettingOriginalValue = GetWorkspaceSettingValue(coreSetting.TypeName, coreSetting.Value);
                v_WorkspaceSetting.WorkspaceSettingData.SettingValue = GetWorkspaceSettingValue(coreSetting.TypeName, coreSetting.Value);
                // Read-only depends only on CanSet being exactly "F"; the raw ReadOnly field is
                // not consulted, and any other CanSet value, null included, leaves the setting
                // editable.
                v_WorkspaceSetting.WorkspaceSettingData.IsReadOnly = coreSetting.CanSet=="F"? true : false;
                v_WorkspaceSetting.WorkspaceSettingData.SettingDescription = settingDescription;
                v_WorkspaceSetting.WorkspaceSettingData.GroupSettingDescription = groupDescription;
                v_WorkspaceSetting.WorkspaceSettingData.GroupSettingId = groupId;
                v_WorkspaceSetting.WorkspaceSettingData.SettingType = propertyType;

                // List-type settings get display texts and stored values from resources keyed
                // WS_<TypeName>_OPTIONS and WS_<TypeName>_OPTIONS_VAL, each split on ';'. A
                // missing or blank resource leaves the matching array unset, and the two arrays
                // are filled independently of each other.
                if (propertyType == PropertyType.LSTGROUP)
                {
                    String v_StrOptions = Lanvivio.Common.ILResources.ILResources.GetString("WS_" + coreSetting.TypeName + "_OPTIONS");
                    if (!string.IsNullOrEmpty(v_StrOptions) && v_StrOptions.Trim().Length > 0)
                    {
                        v_WorkspaceSetting.WorkspaceSettingData.OptionText = v_StrOptions.Trim().Split(';');
                    }
                    String v_StrOptionsVal = Lanvivio.Common.ILResources.ILResources.GetString("WS_" + coreSetting.TypeName + "_OPTIONS_VAL");
                    if (!string.IsNullOrEmpty(v_StrOptionsVal) && v_StrOptionsVal.Trim().Length > 0)
                    {
                        v_WorkspaceSetting.WorkspaceSettingData.OptionValues = v_StrOptionsVal.Trim().Split(';');
                    }
                }
            }
            return v_WorkspaceSetting;
        }
        #endregion
    }
}
