/*
 * Represents one selectable option of a custom field: its text, a mapped id, its position among
 * the parent's options and a set of change-status flags. Edits arrive as action objects and are
 * routed through the handler table built in addHandlers. Each handler saves the old values into
 * the action's PropertyList when transactional actions are started, applies the edit through
 * Delete, UpdateDisplayOrder or UpdateOptionValue, and pushes the action only when the edit
 * succeeds. The reverse handlers read that saved data back to undo the edit. Every edit also flags
 * the parent CustomField as Updated, and a reorder changes the DisplayOrder and status of sibling
 * options in the parent's OptionsList.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl.CustomFields;

namespace Lanvivio.Platform.ObjectImpl.CustomFields {
    /// <summary>
    /// Only CFValue and MappedCFId go through custom serialization. Display order, the parent link
    /// and the status flags are not written, so a deserialized instance has order 0, no parent and
    /// the default status value until something sets them.
    /// </summary>
    [Serializable]
    public class CFValueMapping : AbstractBusinessObject, ICFValueMapping, System.Runtime.Serialization.ISerializable {

        #region " Private Fields "
        /// <summary>
        /// Option text, compared case-insensitively with the parent's default value and with the
        /// texts of the other options.
        /// </summary>
        private string cfValue;
        private string mappedCFId;
        /// <summary>
        /// Position among the parent's options. UpdateDisplayOrder keeps positions distinct by
        /// shifting the options that lie between the old and new position.
        /// </summary>
        private Int32 displayOrder;
        /// <summary>
        /// Owning custom field. Most members use it without a null check, so it must be set before
        /// IsReadOnly, IsDefault, Delete or UpdateOptionValue are used.
        /// </summary>
        private CustomField parent;
        /// <summary>
        /// Bit set of ChangeStatus flags, combined with OR in setStatus. The undo handlers read and
        /// replace the whole set at once through AggregateStatus.
        /// </summary>
        private ChangeStatus aggregateStatus;
        #endregion

        #region " Public Properties "
        public string CFValue {
            get {
                return this.cfValue;
            }
            set {
                this.cfValue = value;
            }
        }

        public string MappedCFId {
            get {
                return this.mappedCFId;
            }
            set {
                this.mappedCFId = value;
            }
        }

        public Int32 DisplayOrder {
            get {
                return this.displayOrder;
            }
            set {
                this.displayOrder = value;
            }
        }

        /// <summary>
        /// The option is locked while its parent is active or read-only, except when it still
        /// carries private_new; such an option stays editable even then.
        /// </summary>
        public bool IsReadOnly {
            get {
                return (this.Parent.IsActive || this.Parent.IsReadOnly) && ! hasStatus(ChangeStatus.private_new);
            }
        }

        /// <summary>
        /// Case-insensitive match of this option's text with the parent's default value, and false
        /// when either one is null or empty. Example: a default of "Red" and an option of "RED"
        /// give true.
        /// </summary>
        public bool IsDefault {
            get {
                bool result = false;
                if (!string.IsNullOrEmpty(this.Parent.DefaultValue) && !string.IsNullOrEmpty(this.cfValue)) {
                    result = (this.Parent.DefaultValue.ToLower() == this.CFValue.ToLower());
                }
                return result;
            }
        }

        /// <summary>
        /// Returns Failure and changes nothing when IsReadOnly is true. Otherwise the option is
        /// only flagged Deleted, not removed from the parent's list, and the parent is flagged
        /// Updated.
        /// </summary>
        public WSBResponse Delete() {
            WSBResponse wsbResp = new WSBResponse();
            wsbResp.MainResponse = Response.Success;
            if (this.IsReadOnly) {
                wsbResp.MainResponse = Response.Failure;
                return wsbResp;
            }
            this.setStatus(ChangeStatus.Deleted);
            this.Parent.setStatus(ChangeStatus.Updated);
            MarkDirty();
            return wsbResp;
        }

        /// <summary>
        /// Moves this option and shifts by one each sibling between the old and new positions.
        /// Moving later, from 2 to 4, decrements the siblings at 2 through 4, so the ones at 3 and
        /// 4 become 2 and 3. Moving earlier, from 4 to 2, increments the siblings at 2 through 4,
        /// so 2 and 3 become 3 and 4. A move earlier needs a target above zero. An equal target
        /// shifts nothing but still flags this option and the parent Updated.
        /// </summary>
        public WSBResponse UpdateDisplayOrder(int displayOrder) {
            WSBResponse wsbResp = new WSBResponse();
            wsbResp.MainResponse = Response.Success;
            if (displayOrder > this.DisplayOrder) {
                if (Parent != null && Parent.OptionsList != null) {
                    foreach (CFValueMapping cfValueTemp in Parent.OptionsList) {
                        // Siblings are skipped by Id, not by reference. The bound is the old
                        // position, which is read before this.DisplayOrder is reassigned below.
                        if (cfValueTemp.Id != this.Id && cfValueTemp.DisplayOrder >= this.DisplayOrder && cfValueTemp.displayOrder <= displayOrder) {
                            cfValueTemp.DisplayOrder--;
                            cfValueTemp.setStatus(ChangeStatus.Updated);
                            cfValueTemp.MarkDirty();
                        }
                    }
                }
                this.DisplayOrder = displayOrder;
                MarkDirty();
            } else if (displayOrder < this.DisplayOrder && displayOrder > 0 && Parent != null && Parent.OptionsList != null) {
                foreach (CFValueMapping cfValueTemp in Parent.OptionsList) {
                    if (cfValueTemp.Id != this.Id && cfValueTemp.displayOrder >= displayOrder && cfValueTemp.displayOrder <= this.DisplayOrder) {
                        cfValueTemp.DisplayOrder++;
                        cfValueTemp.setStatus(ChangeStatus.Updated);
                        cfValueTemp.MarkDirty();
                    }
                }
                this.DisplayOrder = displayOrder;
                MarkDirty();
            }
            // The parent re-sorts its options once the positions have been changed.
            if (Parent.OptionsList.Length > 0) {
                Parent.SortOptions();
            }
            // setStatus ignores Updated on an option that still carries private_new, so a new
            // option keeps reporting itself as new.
            this.setStatus(ChangeStatus.Updated);
            this.Parent.setStatus(ChangeStatus.Updated);
            return wsbResp;
        }

        /// <summary>
        /// Runs the checks in order and reports only the first failure as ErrorCode. The order is:
        /// missing text, text longer than the configured length, a disallowed character or either
        /// disallowed substring, then a case-insensitive duplicate of another option's text in the
        /// parent's Options. This option's own entry is excluded by Id, so saving its unchanged or
        /// re-cased value again passes. Validation changes no state.
        /// </summary>
        public WSBResponse ValidateOptionValue(string optionValue) {
            WSBResponse wsbResp = new WSBResponse();
            wsbResp.MainResponse = Response.Success;
            if (string.IsNullOrEmpty(optionValue)) {
                wsbResp.MainResponse = Response.Failure;
                wsbResp.ErrorCode = "CF_OptionValueRequired";
            } else if (optionValue.Length > CustomFieldOptionaValueValidation.Length) {
                wsbResp.MainResponse = Response.Failure;
                wsbResp.ErrorCode = "CF_OptionValueMaxLength";
            } else if (optionValue.IndexOfAny(CustomFieldOptionaValueValidation.NotAllowedChars) >= 0 || optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr) >= 0 || optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr2) >= 0) {
                wsbResp.MainResponse = Response.Failure;
                wsbResp.ErrorCode = "CF_OptionValueInvalidChars";
            } else if (Parent != null && Parent.Options != null && Array.Find(Parent.Options, cfValueMapping => cfValueMapping.CFValue.ToLower() == optionValue.ToLower() && !cfValueMapping.Id.Equals(Id)) != null) {
                wsbResp.MainResponse = Response.Failure;
                wsbResp.ErrorCode = "CF_OptionValueDuplicate";
            }
            return wsbResp;
        }

        public WSBResponse UpdateOptionValue(string optionValue) {

            WSBResponse wsbResp = new WSBResponse();
            wsbResp.MainResponse = Response.Success;
            // Replaces the response created just above with the validation result, so a failure
            // returns the validation's error code.
            wsbResp = ValidateOptionValue(optionValue);
            if (wsbResp.MainResponse == Response.Failure) {
                return wsbResp;
            } else {

                // Both IsDefault and ReWireChildrenToParent read the current CFValue, so they must
                // run before the new text is assigned. After the assignment the old value would be
                // gone and the default would no longer match it.
                if (IsDefault) {
                    Parent.UpdateCustomFieldDefaultValue(optionValue);
                }
                Parent.ReWireChildrenToParent(CFValue, optionValue);

                this.CFValue = optionValue;
                this.setStatus(ChangeStatus.Updated);
                this.Parent.setStatus(ChangeStatus.Updated);
                MarkDirty();
                return wsbResp;
            }
        }
        #endregion

        #region " Public Props "
        public CustomField Parent {
            get {
                return parent;
            }
            set {
                parent = value;
            }
        }
        #endregion

        #region "Proxy Creation Method"
        /// <summary>
        /// Builds the transport copy. IsReadOnly and IsDefault are computed at this moment from the
        /// parent's state and stored in the proxy as plain values.
        /// </summary>
        protected override AbstractProxy createProxy() {
            return new CFValueMappingProxy(this.Id) {
                CFValue = this.CFValue,
                IsReadOnly = this.IsReadOnly,
                MappedCFId = this.MappedCFId,
                IsDefault = this.IsDefault,
                DisplayOrder = this.DisplayOrder
            };
        }
        #endregion

        #region "Status Methods"
        /// <summary>
        /// Exposes the raw flag set. The undo handlers assign saved values through it to restore
        /// the whole set in one step.
        /// </summary>
        public override ValueType AggregateStatus {
            get {
                return this.aggregateStatus;
            }
            set {
                this.aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// An option carrying private_new ignores Updated and Moved, and any other flag is ORed in.
        /// Example: a set holding private_new that then gets Updated stays private_new alone, while
        /// Deleted is still added.
        /// </summary>
        public override void setStatus(ValueType status) {
            if (hasStatus(ChangeStatus.private_new)) {
                if ((ChangeStatus)status == ChangeStatus.Updated || (ChangeStatus)status == ChangeStatus.Moved) {
                    return;
                }
            }

            if (!hasStatus(status)) {
                this.aggregateStatus |= (ChangeStatus)status;
            }
        }

        public override void removeStatus(ValueType status) {
            if (hasStatus(status)) {
                // The XOR runs only after hasStatus confirms that every bit is present, so it
                // clears those bits and never sets one.
                this.aggregateStatus ^= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when every bit of status is set, so a multi-bit argument needs all of its
        /// bits.
        /// </summary>
        public override bool hasStatus(ValueType status) {
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks one status for display, in this order of priority: new and deleted together show
        /// Deleted, then new, then Deleted, then Updated, and otherwise Temp.
        /// </summary>
        ChangeStatus getDisplayStatus() {
            if (hasStatus(ChangeStatus.private_new) && hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;
            else if (hasStatus(ChangeStatus.private_new))
                return ChangeStatus.private_new;
            else if (hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;
            else if (hasStatus(ChangeStatus.Updated))
                return ChangeStatus.Updated;
            else
                return ChangeStatus.Temp;
        }

        public override ValueType DisplayStatus {
            get {
                return getDisplayStatus();
            }
        }
        #endregion

        #region "Serialization Methods"
        /// <summary>
        /// Writes only the text and the mapped id. Any failure is logged through ILCException and
        /// rethrown wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            try {
                info.AddValue("CFValue", CFValue);
                info.AddValue("MappedCFId", MappedCFId);
            } catch (Exception ex) {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CFValueMapping", ex);
            }
        }

        public CFValueMapping() {
        }

        /// <summary>
        /// Counterpart of GetObjectData: reads the same two keys, wraps failures the same way, and
        /// leaves the other fields at their defaults.
        /// </summary>
        public CFValueMapping(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            try {
                CFValue = PersistenceUtility.GetStringPropertyValue(info, "CFValue");
                MappedCFId = PersistenceUtility.GetStringPropertyValue(info, "MappedCFId");
            } catch (Exception ex) {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving CFValueMapping", ex);
            }
        }
        #endregion

        #region "Action Handlers"

        /// <summary>
        /// The base handlers are registered first, then one handler for each of the three action
        /// types.
        /// </summary>
        protected override void addHandlers() {
            base.addHandlers();
            this.addHandler(typeof(CFValueMappingActionUpdateOptionValue), this.handleCFValueMappingActionUpdateOptionValue);
            this.addHandler(typeof(CFValueMappingActionDelete), this.handleCFValueMappingActionDelete);
            this.addHandler(typeof(CFValueMappingActionUpdateDisplayOrder), this.handleCFValueMappingActionUpdateDisplayOrder);
        }

        /// <summary>
        /// Forward handler for a reorder. Undo data is saved only while the user has transactional
        /// actions started. It holds the old DisplayOrder under "SortOrder", the status set of
        /// every sibling, and this option's and the parent's status sets. The sibling sets are
        /// needed because UpdateDisplayOrder flags each sibling it shifts.
        /// </summary>
        private object handleCFValueMappingActionUpdateDisplayOrder(AbstractAction baseAction) {
            WSBResponse actionResult = new WSBResponse();
            CFValueMappingActionUpdateDisplayOrder action = baseAction as CFValueMappingActionUpdateDisplayOrder;
            if (action != null) {
                if (Context.currentContext.User.IsTransactionalActionsStarted) {
                    action.ActingObject = this;
                    if (this.Workspace != null) {
                        action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    }
                    action.PropertyList = new Dictionary<string, Object>();
                    action.PropertyList.Add("SortOrder", this.DisplayOrder);
                    // Keyed by the sibling instance, so the undo handler can write each saved set
                    // straight back.
                    Dictionary<CFValueMapping, ValueType> siblingStatus = new Dictionary<CFValueMapping, ValueType>();
                    if (this.Parent.OptionsList != null) {
                        foreach (CFValueMapping sibling in this.Parent.OptionsList) {
                            siblingStatus[sibling] = sibling.AggregateStatus;
                        }
                    }
                    action.PropertyList.Add("SiblingAggregateStatus", siblingStatus);
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    action.PropertyList.Add("ParentAggregateStatus", this.Parent.AggregateStatus);
                }
                // The edit runs whether or not undo data was saved. The action is pushed as the
                // next transactional action only when the edit succeeds.
                actionResult = UpdateDisplayOrder(action.DisplayOrder);
                if (actionResult.MainResponse == Response.Success) {
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return actionResult;
        }

        /// <summary>
        /// Saves this option's and the parent's status sets before deleting. If Delete fails
        /// because the option is read-only, nothing is pushed.
        /// </summary>
        private object handleCFValueMappingActionDelete(AbstractAction baseAction) {
            WSBResponse actionResult = new WSBResponse();
            CFValueMappingActionDelete action = baseAction as CFValueMappingActionDelete;
            if (action != null) {
                if (Context.currentContext.User.IsTransactionalActionsStarted) {
                    action.ActingObject = this;
                    if (this.Workspace != null) {
                        action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    }
                    action.PropertyList = new Dictionary<string, Object>();
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    action.PropertyList.Add("ParentAggregateStatus", this.Parent.AggregateStatus);
                }
                actionResult = Delete();
                if (actionResult.MainResponse == Response.Success) {
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return actionResult;
        }

        /// <summary>
        /// Saves the current text under "OptionValue" before UpdateOptionValue overwrites it, so
        /// the undo can restore it. A validation failure returns its error code and pushes nothing.
        /// </summary>
        private object handleCFValueMappingActionUpdateOptionValue(AbstractAction baseAction) {
            WSBResponse actionResult = new WSBResponse();
            CFValueMappingActionUpdateOptionValue action = baseAction as CFValueMappingActionUpdateOptionValue;
            if (action != null) {
                if (Context.currentContext.User.IsTransactionalActionsStarted) {
                    action.ActingObject = this;
                    if (this.Workspace != null) {
                        action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    }
                    action.PropertyList = new Dictionary<string, Object>();
                    action.PropertyList.Add("OptionValue", this.CFValue);
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    action.PropertyList.Add("ParentAggregateStatus", this.Parent.AggregateStatus);
                }
                actionResult = UpdateOptionValue(action.OptionValue);

                if (actionResult.MainResponse == Response.Success) {
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return actionResult;
        }
        #endregion

        #region " Reverse Handlers "
        /// <summary>
        /// The delete and display-order undo handlers are overloads that share their forward names
        /// but take IReversibleAction. The delegate type each registration expects picks the
        /// overload.
        /// </summary>
        protected override void AddReverseHandlers() {
            base.AddReverseHandlers();
            this.AddReverseHandler(typeof(CFValueMappingActionUpdateOptionValue), this.handleReverseCFValueMappingActionUpdateOptionValue);
            this.AddReverseHandler(typeof(CFValueMappingActionDelete), this.handleCFValueMappingActionDelete);
            this.AddReverseHandler(typeof(CFValueMappingActionUpdateDisplayOrder), this.handleCFValueMappingActionUpdateDisplayOrder);
        }

        /// <summary>
        /// Moves this option back to its saved position, shifting the siblings back, restores the
        /// saved status flags, then restores the workspace changed flag.
        /// </summary>
        private object handleCFValueMappingActionUpdateDisplayOrder(IReversibleAction baseAction) {
            if (baseAction != null && baseAction is CFValueMappingActionUpdateDisplayOrder) {
                CFValueMappingActionUpdateDisplayOrder action = baseAction as CFValueMappingActionUpdateDisplayOrder;
                if (action.ActingObject != null && action.ActingObject is CFValueMapping && action.PropertyList != null && action.PropertyList.Count > 0) {
                    CFValueMapping cfValueMapping = action.ActingObject as CFValueMapping;
                    if (action.PropertyList.ContainsKey("SortOrder")) {
                        // Moving back to the saved position reuses the forward reorder logic. That
                        // logic shifts the siblings back but also flags them Updated, and the
                        // saved status sets restored next overwrite those flags.
                        cfValueMapping.UpdateDisplayOrder((Int32)action.PropertyList["SortOrder"]);
                    }
                    if (action.PropertyList.ContainsKey("SiblingAggregateStatus")) {
                        // Each sibling's whole flag set, and then this option's and the parent's,
                        // replaces whatever the reorder has just set.
                        foreach (KeyValuePair<CFValueMapping, ValueType> entry in (Dictionary<CFValueMapping, ValueType>)action.PropertyList["SiblingAggregateStatus"]) {
                            entry.Key.AggregateStatus = entry.Value;
                        }
                    }
                    if (action.PropertyList.ContainsKey("AggregateStatus")) {
                        cfValueMapping.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    }
                    if (action.PropertyList.ContainsKey("ParentAggregateStatus")) {
                        cfValueMapping.Parent.AggregateStatus = (ChangeStatus)action.PropertyList["ParentAggregateStatus"];
                    }
                    cfValueMapping.MarkDirty();
                }
                // Workspace here is the handler's own, not one read from cfValueMapping.
                if (action.WorkspaceContentChanged.HasValue) {
                    Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Undoing a delete only restores the saved flag sets. Delete only set flags, so bringing
        /// back the option's pre-delete status clears Deleted.
        /// </summary>
        private object handleCFValueMappingActionDelete(IReversibleAction baseAction) {
            if (baseAction != null && baseAction is CFValueMappingActionDelete) {
                CFValueMappingActionDelete action = baseAction as CFValueMappingActionDelete;
                if (action.ActingObject != null && action.ActingObject is CFValueMapping && action.PropertyList != null && action.PropertyList.Count > 0) {
                    CFValueMapping cfValueMapping = action.ActingObject as CFValueMapping;
                    if (action.PropertyList.ContainsKey("AggregateStatus")) {
                        cfValueMapping.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    }
                    if (action.PropertyList.ContainsKey("ParentAggregateStatus")) {
                        cfValueMapping.Parent.AggregateStatus = (ChangeStatus)action.PropertyList["ParentAggregateStatus"];
                    }
                    cfValueMapping.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue) {
                    Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Restores the saved text and then the saved status sets. The restored text does not go
        /// through ValidateOptionValue.
        /// </summary>
        private object handleReverseCFValueMappingActionUpdateOptionValue(IReversibleAction baseAction) {
            if (baseAction != null && baseAction is CFValueMappingActionUpdateOptionValue) {
                CFValueMappingActionUpdateOptionValue action = baseAction as CFValueMappingActionUpdateOptionValue;
                if (action.ActingObject != null && action.ActingObject is CFValueMapping && action.PropertyList != null && action.PropertyList.Count > 0) {
                    CFValueMapping cfValueMapping = action.ActingObject as CFValueMapping;
                    if (action.PropertyList.ContainsKey("OptionValue")) {
                        // The parent's default value and the child mappings are moved back to the
                        // saved text before it is assigned.
                        if (cfValueMapping.IsDefault) {
                            cfValueMapping.Parent.UpdateCustomFieldDefaultValue((String)action.PropertyList["OptionValue"]);
                        }
                        cfValueMapping.Parent.ReWireChildrenToParent(cfValueMapping.CFValue, (String)action.PropertyList["OptionValue"]);
                        cfValueMapping.CFValue = (String)action.PropertyList["OptionValue"];
                    }
                    // Restoring the whole saved set drops the Updated flag that the forward edit
                    // added.
                    if (action.PropertyList.ContainsKey("AggregateStatus")) {
                        cfValueMapping.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    }
                    if (action.PropertyList.ContainsKey("ParentAggregateStatus")) {
                        cfValueMapping.Parent.AggregateStatus = (ChangeStatus)action.PropertyList["ParentAggregateStatus"];
                    }
                    cfValueMapping.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue) {
                    Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
                }
            }
            return null;
        }
        #endregion
    }
}
