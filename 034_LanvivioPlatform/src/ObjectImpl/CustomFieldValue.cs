/*
 * Holds one custom field's value for a business object, keeping a current value beside a confirmed
 * baseline. SetFieldValue loads both from a raw value. UpdateFieldValue validates and normalizes
 * an edit into the current value only. ConfirmFieldValue then commits it to the baseline, or
 * RevertFieldValue restores the baseline, and each of these except ConfirmFieldValue pushes the
 * value into the AppliedTo object's field dictionary. Change flags are kept as a bitwise
 * ChangeStatus set, and the type also builds its remote proxy, clones and serializes itself, and
 * answers update and lookup actions through registered handlers.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using System.Runtime.Serialization;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]

    public class CustomFieldValue : AbstractBusinessObject, ICustomFieldValue, ISerializable
    {
        private CustomField customField;
        /// <summary>
        /// Filled only by the deserialization constructor from the "Children" entry and handed out
        /// as is by GetOlderVersionChildren.
        /// </summary>
        private List<CustomFieldValue> olderVersionChildren;
        private string fieldValue;
        /// <summary>
        /// Baseline of the last loaded or confirmed value; UpdateFieldValue leaves it alone so
        /// RevertFieldValue can restore it.
        /// </summary>
        private string oldFieldValue;
        private AbstractBusinessObject appliedTo;
        private string errorCode;
        /// <summary>
        /// Bitwise set of ChangeStatus flags, combined by setStatus and cleared by removeStatus.
        /// </summary>
        private ChangeStatus aggregateStatus;
        #region Properties

        public ICustomField CustomField
        {
            get
            {
                return customField;
            }
            // The cast means any ICustomField that is not a CustomField throws
            // InvalidCastException, while null is accepted. A non-null default overwrites both the
            // current and baseline value, so clone and the deserialization constructor assign
            // CustomField before FieldValue.
            set
            {
                customField = (CustomField)value;

                if (customField != null && customField.DefaultValue != null)
                {
                    fieldValue = customField.DefaultValue;
                    oldFieldValue = customField.DefaultValue;
                }
            }
        }

        public List<CustomFieldValue> GetOlderVersionChildren()
        {
            return this.olderVersionChildren;
        }

        public string FieldValue
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }

        public string OldFieldValue
        {
            get
            {
                return oldFieldValue;
            }
            set
            {
                oldFieldValue = value;
            }
        }

        public AbstractBusinessObject AppliedTo
        {
            get
            {
                return appliedTo;
            }
            set
            {
                appliedTo = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        #endregion Properties

        #region Public Functions

        /// <summary>
        /// Normalizes a raw stored value by data type, and CustomField must be set. For DATE, a
        /// string that parses as a long goes through ConvertJavaMiliSecondToDateTime and comes back
        /// as a current-culture short date, while non-numeric text is returned unchanged. For LIST,
        /// a case-insensitive match returns the option's own spelling: with options "Red" and
        /// "Blue", "RED" becomes "Red" and "green" stays "green". Other types and null pass
        /// through.
        /// </summary>
        public string ConvertToProperDataType(string fieldValue)
        {
            if (CustomField.DataType == DataTypes.DATE)
            {
                long convertedValue;
                if (long.TryParse(fieldValue, out convertedValue))
                {
                    DateTime dateTimeValue = CommonUtilities.ConvertJavaMiliSecondToDateTime(long.Parse(fieldValue));
                    return dateTimeValue.ToShortDateString();
                }

            }
            else if (this.CustomField.DataType == DataTypes.LIST)
            {
                if (fieldValue != null)
                {
                    foreach (CFValueMapping option in this.CustomField.Options)
                    {
                        if (option.CFValue.ToUpper() == fieldValue.ToUpper())
                        {
                            fieldValue = option.CFValue.ToString();
                            break;
                        }
                    }
                }
            }
            return fieldValue;
        }

        /// <summary>
        /// Loads a value without validation. Null falls back to the field's default, and the result
        /// is normalized. Current and baseline are then set equal, so nothing counts as changed.
        /// AppliedTo and CustomField must both be non-null, because the value is written into
        /// AppliedTo's dictionary under the field id.
        /// </summary>
        public void SetFieldValue(string fieldValue)
        {
            if (fieldValue == null && CustomField != null)
            {
                fieldValue = CustomField.DefaultValue;                
            }

            this.fieldValue = ConvertToProperDataType(fieldValue);
            this.oldFieldValue = this.fieldValue;
            AppliedTo.PopulateCustomFieldDictionary(CustomField.FieldId, this.fieldValue);
        }

        /// <summary>
        /// Validate parFieldValue against rule of the custom field.
        /// If valid, update parFieldValue for this custome field value.
        /// </summary>
        /// <param name="parFieldValue"></param>
        /// <returns></returns>
        public WSBResponse UpdateFieldValue(string parFieldValue)
        {
            WSBResponse result = new WSBResponse();
            errorCode = null;

            // Validation runs on the raw input before any normalization; a non-null code means the
            // edit is rejected.
            errorCode = customField.IsValid(parFieldValue);

            // Before the first edit is recorded, a workspace owner snapshots whether it already
            // held changes, and IsExchangeDirtyFlagSet keeps later edits from overwriting that
            // snapshot. This happens even when validation failed.
            if (AppliedTo != null)
            {
                if (AppliedTo is AbstractWorkspace)
                {
                    AbstractWorkspace ws = (AbstractWorkspace)AppliedTo;
                    if (ws != null && !ws.IsExchangeDirtyFlagSet)
                    {
                        ws.TempVarWasExchangeDirty = ws.IsContainChanged;
                        ws.IsExchangeDirtyFlagSet = true;
                    }
                }
            }
            if (errorCode == null)
            {
                if (this.CustomField.DataType == DataTypes.DATE && parFieldValue != null)
                {
                    DateTime outParFiledValue;

                    // A parseable date is rewritten as a current-culture short date string;
                    // unparseable text is stored as given.
                    if (DateTime.TryParse(parFieldValue, out outParFiledValue))
                    {
                        parFieldValue = outParFiledValue.ToShortDateString();
                    }
                }
                else if (this.CustomField.DataType == DataTypes.LIST && !string.IsNullOrEmpty(parFieldValue) && CustomField.Options != null)
                {
                    // A case-insensitive match stores the option's own casing, so "red" becomes
                    // "Red" when that option exists.
                    foreach (CFValueMapping option in this.CustomField.Options)
                    {
                        if (option.CFValue.ToUpper() == parFieldValue.ToUpper())
                        {
                            parFieldValue = option.CFValue;
                            break;
                        }
                    }
                }
                // Only the current value changes; oldFieldValue stays the baseline until
                // ConfirmFieldValue.
                fieldValue = parFieldValue;
                setStatus(ChangeStatus.UpdatedCustomField);
                if (AppliedTo != null)
                {
                    AppliedTo.PopulateCustomFieldDictionary(CustomField.FieldId, parFieldValue);
                }
                result.MainResponse = Response.Success;
            }
            else
            {

                result.ErrorCode = errorCode;
                result.MainResponse = Response.Failure;
            }
            // The object is marked dirty on success and failure alike.
            MarkDirty();
            return result;

        }



        public CustomFieldValue(AbstractWorkspace ws)
            : base(ws)
        {
        }

        /// <summary>
        /// Restores the last loaded or confirmed value and pushes it back into AppliedTo's
        /// dictionary, so AppliedTo must be non-null.
        /// </summary>
        public void RevertFieldValue()
        {
            fieldValue = oldFieldValue;
            AppliedTo.PopulateCustomFieldDictionary(this.CustomField.FieldId, fieldValue);
        }



        /// <summary>
        /// Re-validates the current value, and on success it becomes the new baseline that a later
        /// RevertFieldValue returns to. On failure the baseline is kept, and the response carries
        /// the error code and Failure.
        /// </summary>
        public WSBResponse ConfirmFieldValue()
        {
            WSBResponse result = new WSBResponse();
            errorCode = null;

            errorCode = customField.IsValid(fieldValue);

            if (errorCode == null)
            {
                oldFieldValue = fieldValue;
            }
            else
            {
                result.ErrorCode = errorCode;
                result.MainResponse = Response.Failure;
            }
            MarkDirty();
            return result;
        }


        /// <summary>
        /// Checks if the customfield matched its value with parameter given
        /// </summary>
        /// <param name="customFieldDetails"></param>
        /// <returns></returns>
        public bool HasFieldValueMatch(CustomFieldDetail customFieldDetails)
        {
            bool retVal = false;
            // Labels compare case-insensitively. STRING, MultipleList and LIST need an exact,
            // case-sensitive value match and a non-null FieldValue. DATE defers to
            // CommonUtilities.CompareDate. Any other data type, or a different label, yields
            // false.
            if (customField != null && customField.Label.ToLower().Equals(customFieldDetails.Label.ToLower()))
            {
                switch (customField.DataType)
                {
                    case DataTypes.STRING:
                    case DataTypes.MultipleList:
                    case DataTypes.LIST:
                        retVal = FieldValue.Equals(customFieldDetails.FieldValue);                        
                        break;
                    case DataTypes.DATE:
                        retVal = CommonUtilities.CompareDate(FieldValue, customFieldDetails.FieldValue);
                        break;
                }
               
            }

            return retVal;
        }

        #endregion Public Functions

        #region Overridden Functions

        /// <summary>
        /// The proxy carries only the id and the current value.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            CustomFieldValueProxy proxy;
            proxy = new CustomFieldValueProxy(Id);
            proxy.FieldValue = fieldValue;
            return proxy;
        }

        /// <summary>
        /// The copy shares the CustomField and AppliedTo references. Because CustomField is
        /// assigned first, its default seeds both values, and FieldValue then overwrites the
        /// current one. The copy's baseline is therefore the field default (or null), and its
        /// change flags start at the enum's default.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            CustomFieldValue newBO = new CustomFieldValue(Workspace);
            newBO.CustomField = this.CustomField;
            newBO.FieldValue = FieldValue;
            newBO.AppliedTo = this.AppliedTo;
            newBO.errorCode = this.errorCode;
            newBO.Id = Id;
            dl = false;
            return newBO;
        }

        public override String getDisplayName()
        {
            if (customField != null)
                return customField.getDisplayName();
            else
                return string.Empty;

        }


        /// <summary>
        /// Display status reports the same flag set as AggregateStatus.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return aggregateStatus;
            }
        }

        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                this.aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// ORs the flag in unless every bit of it is already present.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
            {
                aggregateStatus = aggregateStatus | (ChangeStatus)status;
            }
        }


        /// <summary>
        /// XOR is applied only when all bits of the flag are set, so it clears exactly those bits.
        /// For a combined flag with only some bits set, nothing changes.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
            {
                aggregateStatus = aggregateStatus ^ (ChangeStatus)status;
            }
        }


        /// <summary>
        /// True when every bit of the given flag is set, so a zero flag always counts as present.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
                return true;

            return false;

        }

        #endregion OverRidden Functions

        #region Serialization Methods

        /// <summary>
        /// Writes the id, status, owner, field definition and current value. The baseline, error
        /// code and older-version children are not written.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            try
            {
                info.AddValue("Id", Id);
                info.AddValue("AggregateStatus", AggregateStatus);
                info.AddValue("AppliedTo", AppliedTo);
                info.AddValue("CustomField", CustomField);
                info.AddValue("FieldValue", FieldValue);
            }

            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CustomFieldValue", ex);
            }

        }


        /// <summary>
        /// Reads the stored entries, assigning CustomField before FieldValue so the field default
        /// does not overwrite the stored value; the baseline ends up as the field default when
        /// there is one. A null status becomes NotChanged, a null value becomes an empty string,
        /// and a null id or field definition throws. Every failure, including that one, is passed
        /// to ILCException.HandleException and rethrown wrapped in
        /// SaveRetrievePersistedDataException.
        /// </summary>
        public CustomFieldValue(SerializationInfo info, StreamingContext context)
        {
            try
            {

                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                AggregateStatus = (ValueType)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ValueType)) ?? ChangeStatus.NotChanged;
                AppliedTo = (AbstractBusinessObject)PersistenceUtility.GetObjectPropertyValue(info, "AppliedTo", typeof(AbstractBusinessObject));
                this.olderVersionChildren = (List<CustomFieldValue>)PersistenceUtility.GetObjectPropertyValue(info, "Children", typeof(List<CustomFieldValue>));
                CustomField = (ICustomField)PersistenceUtility.GetObjectPropertyValue(info, "CustomField", typeof(ICustomField));
                FieldValue = PersistenceUtility.GetStringPropertyValue(info, "FieldValue");

                if (Id == null || CustomField == null)
                    throw new SaveRetrievePersistedDataException("Error retrieving CustomFieldValue");

                if (FieldValue == null)
                    FieldValue = string.Empty;
            }

            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving CustomFieldValue", ex);
            }
        }

        #endregion Serialization Methods

        #region Utilities

        /// <summary>
        /// Builds a tab-delimited entry: this value, then Label:"value" pairs for each entry in
        /// fieldValues whose parent field id equals this field's id. Each such entry needs a
        /// non-null CustomField. The last character is cut before the closing tab, which removes
        /// the trailing comma or, with no children, the first tab. For example, value A with child
        /// B="x" gives A\tB:"x"\t, and with no children it gives A\t. lastProcessedFieldId is the
        /// last matched child's id, or empty.
        /// </summary>
        internal string GenerateMetadata(List<CustomFieldValue> fieldValues, out string lastProcessedFieldId)
        {
            string metadata = string.Empty;
            metadata = this.FieldValue + "\t";
            lastProcessedFieldId = string.Empty;
            if (fieldValues != null && fieldValues.Count > 0)
            {
                foreach (CustomFieldValue cfValue in fieldValues)
                {
                    if (cfValue.CustomField.CFParentDetails != null)
                    {
                        if (cfValue.CustomField.CFParentDetails.ParentFieldId.ToString() == this.CustomField.FieldId.ToString())
                        {
                            metadata += cfValue.CustomField.Label + ":\"" + cfValue.FieldValue + "\",";
                            lastProcessedFieldId = cfValue.CustomField.FieldId;
                        }
                    }
                }
            }
            if (metadata != null && metadata.Length > 0)
            {
                metadata = metadata.Substring(0, metadata.Length - 1);
            }
            metadata = metadata + "\t";
            return metadata;
        }

        #endregion Utilities

        #region "Action Handlers"
        /// <summary>
        /// Routes UpdateFieldValueAction, CustomFieldValueGetCustomField and
        /// CustomFieldValueGetChildren to the handlers below, after the base registrations.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(UpdateFieldValueAction), new ActionHandler(handleUpdateFieldValueAction));
            addHandler(typeof(CustomFieldValueGetCustomField), new ActionHandler(handleGetCustomField));
            addHandler(typeof(CustomFieldValueGetChildren), new ActionHandler(handleGetChildren));
        }
        /// <summary>
        /// Answers every children request with null.
        /// </summary>
        private object handleGetChildren(AbstractAction baseAction)
        {            
            return null;
        }
        /// <summary>
        /// Returns the field definition as the concrete CustomField, or null when the action is of
        /// another type.
        /// </summary>
        private object handleGetCustomField(AbstractAction baseAction)
        {
            object res = null;
            if (baseAction is CustomFieldValueGetCustomField)
            {
                res = CustomField as CustomField;
            }
            return res;
        }

        /// <summary>
        /// Delegates to UpdateFieldValue; an action of any other type gets a Failure response with
        /// no error code.
        /// </summary>
        private object handleUpdateFieldValueAction(AbstractAction baseAction)
        {
            WSBResponse result = new WSBResponse();
            UpdateFieldValueAction action = baseAction as UpdateFieldValueAction;
            if (action != null)
            {
                result = UpdateFieldValue(action.FieldValue);
            }
            else
            {
                result.MainResponse = Response.Failure;
            }
            return result;
        }
        #endregion
   
    }
}
