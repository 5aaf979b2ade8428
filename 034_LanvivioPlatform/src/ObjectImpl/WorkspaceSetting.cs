/*
 * Models one workspace setting as a node holding its data record, a list of dependent settings
 * below it and a list of subscribed peer settings. SetSettingValue stores a new value and calls
 * NotifyChange, which enables or disables dependents recursively for "T" and "F" and then applies
 * per-name rules that keep the document watermark label and position settings consistent.
 * ConfirmSettingValues, GetChangedSettings, IsSettingValueChanged and RevertSettingValues walk the
 * dependent tree, comparing SettingValue with SettingOriginalValue. Change state is kept as
 * ChangeStatus flags in aggregateStatus. Action handlers route incoming setting actions to these
 * methods, while clone, createProxy and SetPropertiesFromClone move data between copies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Data;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Utilities;

using Lanvivio.Common;

using Lanvivio.Common.Protocol;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Microsoft.VisualBasic;
using Lanvivio.Common.Utilities.Exceptions;
using System.Linq;

namespace Lanvivio.Platform.ObjectImpl
{
    [System.Serializable()]
    public class WorkspaceSetting : AbstractBusinessObject, IWorkspaceSetting
    {
        /// <summary>
        /// type of workspace setting
        /// </summary>
        private WorkspaceSettingType settingType;
        /// <summary>
        /// Name, current and original value, and the Enable, IsReadOnly and IsSyncable flags used
        /// throughout; clone and SetPropertiesFromClone assign this same value rather than building
        /// a new one.
        /// </summary>
        private WorkspaceSettingData workspaceSettingData;
        private long orderNumber;
        private SettingCopyStatus copyStatus;
        private string notCopiedReason;
        /// <summary>
        /// Child settings walked recursively by NotifyChange, ConfirmSettingValues,
        /// GetChangedSettings, IsSettingValueChanged, RevertSettingValues and clone. Insertion
        /// order matters because several NotifyChange cases act only on index 0.
        /// </summary>
        private List<WorkspaceSetting> dependentSettings;
        /// <summary>
        /// Peer settings that the watermark position cases read and write directly. They are not
        /// walked recursively and are not copied by clone.
        /// </summary>
        private List<WorkspaceSetting> subcribedSettings;
        /// <summary>
        /// Bit-flag combination of ChangeStatus values, changed only through setStatus and
        /// removeStatus.
        /// </summary>
        private ChangeStatus aggregateStatus;

        #region Constructor
        public WorkspaceSetting(AbstractWorkspace workspace)
            : base(workspace)
		{
        }
        #endregion

        #region Public Properties

        public WorkspaceSettingType SettingType
        {
            get { return settingType; }
            set { settingType = value; }
        }
        public WorkspaceSettingData WorkspaceSettingData
        {
            get { return workspaceSettingData; }
            set { workspaceSettingData = value; }
        }
        public long OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public SettingCopyStatus CopyStatus { get { return copyStatus; } set { copyStatus = value; } }

        public string NotCopiedReason { get { return notCopiedReason; } set { notCopiedReason = value; } }

        /// <summary>
        /// The response starts as Failure, but the shown path always ends with Success. The value
        /// is stored before NotifyChange because the name-specific cases read
        /// this.WorkspaceSettingData.SettingValue rather than the argument.
        /// </summary>
        public WSBResponse SetSettingValue(string settingValue)
        {
            WSBResponse wsResponse = new WSBResponse();
            wsResponse.MainResponse = Response.Failure;
            this.WorkspaceSettingData.SettingValue = settingValue;
            NotifyChange(settingValue);
            MarkDirty();
            wsResponse.MainResponse = Response.Success;
            return wsResponse;
        }

        /// <summary>
        /// The cascade runs first: "T" enables every dependent and "F" disables it, passing the
        /// same value down so each dependent runs its own cascade and its own name case. Any other
        /// value skips the cascade but still reaches the switch below.
        /// </summary>
        public void NotifyChange(string settingValue)
        {
            if (settingValue == "T")
            {
                if (this.dependentSettings != null)
                {
                    foreach (WorkspaceSetting wsSetting in dependentSettings)
                    {
                        wsSetting.WorkspaceSettingData.Enable = true;
                        wsSetting.NotifyChange(settingValue);
                        wsSetting.MarkDirty();
                    }
                }
            }
            else if (settingValue == "F")
            {
                if (this.dependentSettings != null)
                {
                    foreach (WorkspaceSetting wsSetting in dependentSettings)
                    {
                        wsSetting.WorkspaceSettingData.Enable = false;
                        wsSetting.NotifyChange(settingValue);
                        wsSetting.MarkDirty();
                    }
                }
            }

            // Chooses follow-up rules by this setting's name; names not listed here do nothing
            // beyond the cascade above.
            switch (this.WorkspaceSettingData.SettingName)
            {
                // Reads a semicolon-separated option list from resources. The last option enables
                // the first dependent; any other value is copied to that dependent and the
                // dependent is disabled.
                case "DOC_WATERMARKING_TEXT_LABEL_LIST":
                    if (this.dependentSettings != null && this.dependentSettings.Count > 0)
                    {
                        string currentLang = Common.ILResources.ILResources.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL");
                        if (!String.IsNullOrEmpty(currentLang) && currentLang.Trim().Length > 0)
                        {
                            List<string> lstLang = new List<string>();
                            lstLang.AddRange(currentLang.Trim().Split(';'));

                            // Example with options "A;B;C": value "C" enables dependent 0; value
                            // "B" sets its value to "B" and disables it; value "Z" is not in the
                            // list, so dependent 0 gets "A", the first option.
                            if (lstLang[lstLang.Count - 1].Equals(this.WorkspaceSettingData.SettingValue))
                            {
                                this.dependentSettings[0].WorkspaceSettingData.Enable = true;
                                this.dependentSettings[0].MarkDirty();
                            }
                            else
                            {
                                this.dependentSettings[0].WorkspaceSettingData.SettingValue = lstLang.Contains(this.WorkspaceSettingData.SettingValue) ? this.WorkspaceSettingData.SettingValue : lstLang[0];
                                this.dependentSettings[0].WorkspaceSettingData.Enable = false;
                                this.dependentSettings[0].MarkDirty();
                            }
                        }
                    }
                    // Overrides the Enable set inside the block above: anything other than "F"
                    // ends up enabled. This is skipped when dependentSettings is null or
                    // empty.
                    if (this.dependentSettings != null && this.dependentSettings.Count > 0)
                    {
                        this.dependentSettings[0].WorkspaceSettingData.Enable = (settingValue == "F" ? false : true);
                    }
                    break;
                // Forwards the value to the DOC_WATERMARKING_TEXT_LABEL_LIST setting through
                // SetSettingValue, so that setting's cascade and its own case above run too.
                // Afterwards, "F" clears the list's first dependent value, and the list's Enable
                // is set last, overriding whatever its cascade set.
                case "DOC_WATERMARKING_TEXT_LABEL_1":
                    if (this.Workspace != null && this.Workspace.workspaceSettingsData != null && this.Workspace.workspaceSettingsData.Count > 0)
                    {
                        WorkspaceSetting wsSetting = this.Workspace.GetWorkspaceSettings("DOC_WATERMARKING_TEXT_LABEL_LIST");
                        if (wsSetting != null)
                        {
                            wsSetting.SetSettingValue(settingValue);
                            if (settingValue == "F" && wsSetting.dependentSettings != null && wsSetting.dependentSettings.Count > 0)
                            {
                                wsSetting.dependentSettings[0].WorkspaceSettingData.SettingValue = "";
                            }
                            wsSetting.WorkspaceSettingData.Enable = (settingValue == "F" ? false : true);
                        }
                    }
                    break;
                // Copies this setting's value to the first dependent only, without MarkDirty and
                // without running that dependent's NotifyChange.
                case "PUBLIC_PRIVATE_ENABLED":
                    if (this.dependentSettings != null && this.dependentSettings.Count > 0)
                    {
                        this.dependentSettings[0].WorkspaceSettingData.SettingValue = this.WorkspaceSettingData.SettingValue;
                    }
                    break;
                // "T" turns every subscribed setting on. "F" turns off only
                // DOC_WATERMARKING_FOURCORNERS. Values are written directly, so the subscribed
                // settings' own NotifyChange rules do not run.
                case "DOC_WATERMARKING_POSITIONS_ALL":
                    if (this.subcribedSettings != null && this.subcribedSettings.Count > 0)
                    {
                        if (settingValue == "T")
                        {
                            foreach (WorkspaceSetting wsSettingObject in this.subcribedSettings)
                            {
                                wsSettingObject.WorkspaceSettingData.SettingValue = "T";
                                wsSettingObject.MarkDirty();
                            }
                        }
                        else if (settingValue == "F")
                        {
                            foreach (WorkspaceSetting wsSettingObject in this.subcribedSettings)
                            {
                                if (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS")
                                {
                                    wsSettingObject.WorkspaceSettingData.SettingValue = "F";
                                    wsSettingObject.MarkDirty();
                                }
                            }
                        }
                    }
                    break;
                // Turning this position on sets DOC_WATERMARKING_POSITIONS_ALL to "T" when both
                // DOC_WATERMARKING_FOURCORNERS and DOC_WATERMARKING_CENTER are already "T", that
                // is, when all three positions are on.
                case "DOC_WATERMARKING_HEADFOOT":
                    if (this.subcribedSettings != null && this.subcribedSettings.Count > 0)
                    {
                        if (settingValue == "T")
                        {
                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS" ||
                                            wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER") &&
                                            wsSettingObject.WorkspaceSettingData.SettingValue == "T";
                            });

                            WorkspaceSetting pvt = this.subcribedSettings.Find(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL";
                            });

                            // pvt is dereferenced only in this branch, so a matching
                            // DOC_WATERMARKING_POSITIONS_ALL entry must be among the subscribed
                            // settings whenever both other positions are on.
                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                pvt.WorkspaceSettingData.SettingValue = "T";
                                pvt.MarkDirty();
                            }
                        }
                        else if (settingValue == "F")//unchecking corner and center watermark settings will reflect in positions as well.
                        {
                            // Turning any single position off means not all positions are on, so
                            // DOC_WATERMARKING_POSITIONS_ALL is cleared first.
                            foreach (WorkspaceSetting wsSettingObject in this.subcribedSettings)
                            {
                                if (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL")
                                {
                                    wsSettingObject.WorkspaceSettingData.SettingValue = "F";
                                    wsSettingObject.MarkDirty();
                                }
                            }

                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS" ||
                                            wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER") &&
                                            wsSettingObject.WorkspaceSettingData.SettingValue == "F";
                            });

                            // If the other two positions are also off, this setting is switched
                            // back to "T" so that at least one position stays selected. Example:
                            // unchecking HEADFOOT while FOURCORNERS and CENTER are both "F" leaves
                            // HEADFOOT at "T". The dependent cascade above has already run with
                            // "F".
                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                this.WorkspaceSettingData.SettingValue = "T";
                                this.MarkDirty();
                            }
                        }
                    }
                    break;
                // Same rules as DOC_WATERMARKING_HEADFOOT, with DOC_WATERMARKING_CENTER and
                // DOC_WATERMARKING_HEADFOOT as the other two positions.
                case "DOC_WATERMARKING_FOURCORNERS":
                    if (this.subcribedSettings != null && this.subcribedSettings.Count > 0)
                    {
                        if (settingValue == "T")
                        {
                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER" ||
                                            wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT") &&
                                            wsSettingObject.WorkspaceSettingData.SettingValue == "T";
                            });

                            WorkspaceSetting pvt = this.subcribedSettings.Find(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL";
                            });

                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                pvt.WorkspaceSettingData.SettingValue = "T";
                                pvt.MarkDirty();
                            }
                        }
                        else if (settingValue == "F")
                        {
                            foreach (WorkspaceSetting wsSettingObject in this.subcribedSettings)
                            {
                                if (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL")
                                {
                                    wsSettingObject.WorkspaceSettingData.SettingValue = "F";
                                    wsSettingObject.MarkDirty();
                                }
                            }

                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_CENTER" ||
                                wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT") &&
                                wsSettingObject.WorkspaceSettingData.SettingValue == "F";
                            });

                            // All three positions would be off, so this one is restored to "T", as
                            // in the HEADFOOT case.
                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                this.WorkspaceSettingData.SettingValue = "T";
                                this.MarkDirty();
                            }
                        }
                    }
                    break;
                // Same rules again, with DOC_WATERMARKING_FOURCORNERS and
                // DOC_WATERMARKING_HEADFOOT as the other two positions.
                case "DOC_WATERMARKING_CENTER":
                    if (this.subcribedSettings != null && this.subcribedSettings.Count > 0)
                    {
                        if (settingValue == "T")
                        {
                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS" ||
                                            wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT") &&
                                            wsSettingObject.WorkspaceSettingData.SettingValue == "T";
                            });

                            WorkspaceSetting pvt = this.subcribedSettings.Find(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL";
                            });

                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                pvt.WorkspaceSettingData.SettingValue = "T";
                                pvt.MarkDirty();
                            }
                        }
                        else if (settingValue == "F")
                        {
                            foreach (WorkspaceSetting wsSettingObject in this.subcribedSettings)
                            {
                                if (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_POSITIONS_ALL")
                                {
                                    wsSettingObject.WorkspaceSettingData.SettingValue = "F";
                                    wsSettingObject.MarkDirty();
                                }
                            }
                            List<WorkspaceSetting> lstTemp = this.subcribedSettings.FindAll(delegate(WorkspaceSetting wsSettingObject)
                            {
                                return (wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_HEADFOOT" ||
                                            wsSettingObject.WorkspaceSettingData.SettingName == "DOC_WATERMARKING_FOURCORNERS") &&
                                            wsSettingObject.WorkspaceSettingData.SettingValue == "F";
                            });

                            // Keeps CENTER on when it is the last remaining position.
                            if (lstTemp != null && lstTemp.Count == 2)
                            {
                                this.WorkspaceSettingData.SettingValue = "T";
                                this.MarkDirty();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends; duplicates are not filtered, and the first
        /// one added becomes the index-0 dependent used by NotifyChange.
        /// </summary>
        public void SetDependentSettings(WorkspaceSetting wsSetting)
        {
            if (this.dependentSettings == null)
            {
                dependentSettings = new List<WorkspaceSetting>();

            }
            this.dependentSettings.Add(wsSetting);
        }
        public List<WorkspaceSetting> SubcribedSettings
        {
            get { return subcribedSettings; }
            set { subcribedSettings = value; }
        }
        /// <summary>
        /// Creates the list on first use and appends without checking for duplicates.
        /// </summary>
        public void SetSubcribedSettings(WorkspaceSetting wsSetting)
        {
            if (this.subcribedSettings == null)
            {
                subcribedSettings = new List<WorkspaceSetting>();

            }
            this.subcribedSettings.Add(wsSetting);
        }

        #region IWorkspaceSetting Members

        /// <summary>
        /// Returns null, not an empty array, when no dependent was ever added. A clone always has a
        /// list, so a clone with no dependents returns an empty array.
        /// </summary>
        public IWorkspaceSetting[] DependentSettings()
        {
            if (this.dependentSettings != null)
            {
                return this.dependentSettings.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the Updated flag when the value differs from the original and clears it otherwise,
        /// then does the same for each dependent depth-first. The result is the last dependent's
        /// response, or the first Failure, which stops the walk.
        /// </summary>
        public WSBResponse ConfirmSettingValues()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            if (WorkspaceSettingData.SettingOriginalValue != WorkspaceSettingData.SettingValue)
            {
                this.setStatus(ChangeStatus.Updated);
            }
            else
            {
                this.removeStatus(ChangeStatus.Updated);
            }
            if (this.dependentSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in dependentSettings)
                {
                    response = wsSetting.ConfirmSettingValues();
                    if (response.MainResponse == Response.Failure)
                    {
                        return response;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Collects this setting, then each dependent's results in list order, giving a flat
        /// depth-first list. A dependent is included on its own merits even when its parent is
        /// unchanged or not syncable.
        /// </summary>
        public List<WorkspaceSetting> GetChangedSettings()
        {
            List<WorkspaceSetting> changedSettings = new List<WorkspaceSetting>();
            if (WorkspaceSettingData.SettingOriginalValue != this.WorkspaceSettingData.SettingValue && this.WorkspaceSettingData.IsSyncable == true)
            {
                changedSettings.Add(this);
            }

            if (this.dependentSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in dependentSettings)
                {
                    List<WorkspaceSetting> dependentChangedSettings = wsSetting.GetChangedSettings();
                    if (dependentChangedSettings != null && dependentChangedSettings.Count > 0)
                    {
                        changedSettings.AddRange(dependentChangedSettings);
                    }
                }
            }

            return changedSettings;
        }

        public bool IsSettingValueChanged()
        {
            bool isChanged = false;

            if (this.WorkspaceSettingData.SettingOriginalValue != this.WorkspaceSettingData.SettingValue)
            {
                isChanged = true;
            }

            //check for dependent settings as well. If atleast one change return true.
            if (!isChanged && this.dependentSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in dependentSettings)
                {
                    isChanged = wsSetting.IsSettingValueChanged();

                    if (isChanged)
                    {
                        break;
                    }
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Restores values only: NotifyChange, MarkDirty and status flags are not touched, so
        /// Enable flags set by an earlier cascade stay as they are.
        /// </summary>
        public WSBResponse RevertSettingValues()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            this.WorkspaceSettingData.SettingValue = this.WorkspaceSettingData.SettingOriginalValue;

            if (this.dependentSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in dependentSettings)
                {
                    response = wsSetting.RevertSettingValues();
                    if (response.MainResponse == Response.Failure)
                    {
                        return response;
                    }
                }
            }
            return response;
        }
        #endregion

        /// <summary>
        /// Copies the source value onto this setting, then matches dependents by name. Each source
        /// dependent is copied into the first destination dependent with the same name that is not
        /// read-only; break stops at that match. A source dependent with no such match is skipped.
        /// No NotifyChange or MarkDirty runs here.
        /// </summary>
        public void CoypWorkspaceSetting(WorkspaceSetting sourceSetting)
        {
            this.WorkspaceSettingData.SettingValue = sourceSetting.WorkspaceSettingData.SettingValue;
            IWorkspaceSetting[] sourceSettings = sourceSetting.DependentSettings();
            IWorkspaceSetting[] destinationSettings = this.DependentSettings();
            if (sourceSettings != null && sourceSettings.Length != 0
                && destinationSettings != null && destinationSettings.Length != 0)
            {
                foreach (IWorkspaceSetting sourceSettingObject in sourceSettings)
                {
                    foreach (IWorkspaceSetting destinationSettingObject in destinationSettings)
                    {
                        if (sourceSettingObject.WorkspaceSettingData.SettingName
                            == destinationSettingObject.WorkspaceSettingData.SettingName
                            && !destinationSettingObject.WorkspaceSettingData.IsReadOnly)
                        {
                            (destinationSettingObject as WorkspaceSetting)
                                .CoypWorkspaceSetting(sourceSettingObject as WorkspaceSetting);
                            break;
                        }
                    }
                }

            }
        }

        #endregion

        #region Overriding Base methods

        /// <summary>
        /// The proxy carries the id, setting data, copy status and reason; dependent and subscribed
        /// settings are not included.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            WorkspaceSettingProxy proxyWorkspaceSetting = new WorkspaceSettingProxy(this.Id);
            proxyWorkspaceSetting.WorkspaceSettingData = this.WorkspaceSettingData;
            proxyWorkspaceSetting.CopyStatus = this.CopyStatus;
            proxyWorkspaceSetting.NotCopiedReason = this.NotCopiedReason;
            return proxyWorkspaceSetting;
        }

        /// <summary>
        /// Dependents are cloned recursively into a fresh list, while WorkspaceSettingData is
        /// assigned as-is. SettingType, OrderNumber, aggregateStatus and subscribed settings are
        /// not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            WorkspaceSetting clonedWorkspaceSetting = new WorkspaceSetting(this.Workspace);
            clonedWorkspaceSetting.Id = this.Id;
            clonedWorkspaceSetting.WorkspaceSettingData = this.WorkspaceSettingData;
            clonedWorkspaceSetting.CopyStatus = this.CopyStatus;
            clonedWorkspaceSetting.NotCopiedReason = this.NotCopiedReason;
            clonedWorkspaceSetting.dependentSettings = new List<WorkspaceSetting>();
            if (this.dependentSettings != null && this.dependentSettings.Count > 0)
            {
                foreach (WorkspaceSetting dependentWorkspaceSetting in dependentSettings)
                {
                    clonedWorkspaceSetting.dependentSettings.Add(dependentWorkspaceSetting.clone() as WorkspaceSetting);
                }
            }


            return clonedWorkspaceSetting;
        }

        /// <summary>
        /// Takes back only the setting data, copy status and reason; a null or non-WorkspaceSetting
        /// argument leaves this object unchanged. Dependents are not copied back.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            if (objClone == null)
            {
                return;
            }

            WorkspaceSetting cloneWorkspaceSetting = objClone as WorkspaceSetting;

            if (cloneWorkspaceSetting == null)
            {
                return;
            }

            this.WorkspaceSettingData = cloneWorkspaceSetting.WorkspaceSettingData;
            this.CopyStatus = cloneWorkspaceSetting.CopyStatus;
            this.NotCopiedReason = cloneWorkspaceSetting.NotCopiedReason;
        }

        public override string getDisplayName()
        {
            return WorkspaceSettingData.SettingName;
        }

        #region StatusandActions
        /// <summary>
        ///  Overrides Base Class property DisplayStatus
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return (ValueType)(getDisplayStatus());
            }
        }
        /// <summary>
        /// return value depending on the status of the flat
        /// </summary>
        /// <returns></returns>
        private ChangeStatus getDisplayStatus()
        {

            // Updated is the only flag reported; any other combination displays as NotChanged.
            if (this.hasStatus(ChangeStatus.Updated))
            {
                return ChangeStatus.Updated;
            }


            return ChangeStatus.NotChanged;
        }

        /// <summary>
        /// Overrides Base class Status property
        /// </summary>
        override
        public ValueType AggregateStatus
        {
            get { return (ValueType)aggregateStatus; }
            set { aggregateStatus = (ChangeStatus)value; }
        }
        /// <summary>
        /// Adds the flag with OR only if it is not already fully present.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!this.hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }
        }
        /// <summary>
        /// The hasStatus guard makes XOR act as a clear: with Updated set, XOR removes it, whereas
        /// XOR on an absent flag would set it.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (this.hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }
        }
        public override bool hasStatus(ValueType status)
        {
            // True only when every bit of the given status is set in aggregateStatus.
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }
        #endregion

        protected override void addHandlers()
        {
            // Base handlers are registered first, then the two setting-specific action types are
            // mapped to their handlers.
            base.addHandlers();

            addHandler(typeof(WorkspaceSettingActionSetSettingValue), new ActionHandler(this.handleSetSettingValue));
            addHandler(typeof(WorkspaceSettingActionDependentSettings), new ActionHandler(this.handleDependentSettings));
        }

        /// <summary>
        /// Returns the dependent array, which can be null, or null for any other action type.
        /// </summary>
        private Object handleDependentSettings(AbstractAction baseAction)
        {
            Object wsResponse = null;
            if (baseAction is WorkspaceSettingActionDependentSettings)
            {
                wsResponse = this.DependentSettings();
            }
            return wsResponse;
        }

        /// <summary>
        /// Returns a Failure response unless the action is a WorkspaceSettingActionSetSettingValue,
        /// in which case SetSettingValue's response is returned.
        /// </summary>
        private Object handleSetSettingValue(AbstractAction baseAction)
        {
            WSBResponse wsResponse = new WSBResponse();
            wsResponse.MainResponse = Response.Failure;

            if (baseAction is WorkspaceSettingActionSetSettingValue)
            {
                WorkspaceSettingActionSetSettingValue actionSetSettingValue = baseAction as WorkspaceSettingActionSetSettingValue;
                wsResponse = this.SetSettingValue(actionSetSettingValue.SettingValue);
            }
            return wsResponse;
        }

        #endregion


    }

}
