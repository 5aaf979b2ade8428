namespace PlatformFileSplit.ObjectImpl
{
	using System;
	using System.Security.Permissions;
	using Lanvivio.Platform;
	using Lanvivio.Platform.ObjectImpl;
	using Lanvivio.Common;
	using Lanvivio.Common.BusinessObject;
	using Lanvivio.Common.BusinessObject.Interface;
	using Lanvivio.Common.BusinessObject.Interface.FileSplit;
	using Lanvivio.Common.Utilities.Exceptions;
	using Lanvivio.Common.Protocol.Remoting.Proxy;
	using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;	
	using Lanvivio.Common.Protocol.Remoting;
	using Lanvivio.Common.BusinessObject.Action;
	using Lanvivio.Common.BusinessObject.Action.FileSplit;
	using Lanvivio.Common.Utilities;

	/// <summary>
	/// Class TemplateFieldValue.
	/// </summary>
	[Serializable()]
	public class TemplateFieldValue : AbstractFileSplitBusinessObject, ITemplateFieldValue, System.Runtime.Serialization.ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public TemplateFieldValue() : base()
		{
			ProxyConverter.AddProxyTypeMap(typeof(TemplateFieldValue), typeof(TemplateFieldValueProxy));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		public TemplateFieldValue(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			try
			{
				// Parent is a NonSerialized field and GetObjectData writes it, so what comes back
				// here depends on how the formatter handled that entry. It may be null.
				this.parent = (DistributionItem) PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(DistributionItem));
				this.FieldDetails = (ITemplateField) PersistenceUtility.GetObjectPropertyValue(info, "FieldDetails", typeof(ITemplateField));
				FieldValue = PersistenceUtility.GetStringPropertyValue(info, "FieldValue");
				// An IsValid entry that is missing or unreadable counts as invalid.
				bool? isValidVar = PersistenceUtility.GetBoolPropertyValue(info, "IsValid");
				if(!isValidVar.HasValue)
				   this.IsValid = false;
				else
				   this.IsValid = isValidVar.Value;
				this.ErrorCode = PersistenceUtility.GetStringPropertyValue(info, "ErrorCode");
				this.Id = (ObjectId) PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex);
				// Any read failure is reported first and then rethrown wrapped, so a partly read
				// object is never returned.
				throw new SaveRetrievePersistedDataException("Error retrieving template field value.", ex);
			}
		}

        [SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			try
			{					
				info.AddValue("Parent", this.parent);
				info.AddValue("FieldDetails", FieldDetails);
				info.AddValue("FieldValue", FieldValue);
				info.AddValue("IsValid", IsValid);
				info.AddValue("ErrorCode", ErrorCode);
				info.AddValue("Id", Id);
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex);
				throw new SaveRetrievePersistedDataException("Error saving TemplateFieldValue", ex);
			}
		}
		#endregion	
		
		#region Variables
        /// <summary>
        /// templateField.
        /// </summary>
        private TemplateField templateField;
        /// <summary>
        /// fieldValue.
        /// </summary>
        private string fieldValue;
        /// <summary>
        /// isValid.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// errorCode.
        /// </summary>
        private string errorCode;
		/// <summary>
		/// DistributionItem instance.
		/// </summary>
		[NonSerialized]
		private DistributionItem parent;
		/// <summary>
		/// Holds the state from before the first edit since the last discard. It is null when
		/// nothing is pending.
		/// </summary>
		private TemplateFieldValue cleanStage;
		#endregion

		#region Properties

		/// <summary>
		/// Property Parent.
		/// </summary>
		public DistributionItem Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;			
			}
		}

		/// <summary>
		/// GetTemplateField.
		/// </summary>
		/// <returns>ITemplateField.</returns>
		public ITemplateField FieldDetails
		{
			get
			{
				return this.templateField;
			}
			set
			{
				this.templateField = (TemplateField) value;			
			}
		}

		/// <summary>
		/// Return Value.
		/// </summary>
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

		/// <summary>
		/// Return valid.
		/// </summary>
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

		/// <summary>
		/// Return error code.
		/// </summary>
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
		#endregion

		#region Methods

		/// <summary>
		/// createProxy.
		/// </summary>
		/// <returns>AbstractProxy.</returns>
		protected override AbstractProxy createProxy()
		{
			// The proxy carries the value and its validity but not the parent or the field
			// details.
			return new TemplateFieldValueProxy(Id) { FieldValue = fieldValue, IsValid = isValid, ErrorCode = ErrorCode };
		}

		/// <summary>
		/// clone.
		/// </summary>
		/// <returns>AbstractBusinessObject.</returns>
        public override AbstractBusinessObject clone()
        {
                        // The clone leaves out the parent, the field details and the pending
                        // snapshot, so it cannot be validated against the unique column or
                        // discarded.
                        cloning = true;
            TemplateFieldValue cloned = new TemplateFieldValue();
			cloned.errorCode = this.errorCode;
			cloned.Id = this.Id;
			cloned.IsValid = this.isValid;
			cloned.fieldValue = this.fieldValue;
            cloning = false;
            return cloned;
        }

		/// <summary>
		/// getDisplayName.
		/// </summary>
		/// <returns>string.</returns>
		public override string getDisplayName()
		{
			return DisplayName;
		}

		/// <summary>
		/// DisplayStatus.
		/// </summary>
		public override ValueType DisplayStatus
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the related templateField.
		/// </summary>
		/// <returns>ITemplateField.</returns>
		public ITemplateField GetTemplateField()
		{
			return templateField;
		}

		/// <summary>
		/// Discards changes made by the user. It cannot be undone.
		/// </summary>
        public void DiscardChanges()
		{
			// With no snapshot, meaning no edit since the last discard, this does nothing.
			// Clearing the snapshot means a second call has no effect and the discard itself
			// cannot be undone.
			if(cleanStage != null)
			{
				this.fieldValue = cleanStage.FieldValue;
				this.errorCode = cleanStage.ErrorCode;
				this.isValid = cleanStage.IsValid;
				this.cleanStage = null;
			}
		}

		/// <summary>
		/// Allows to configure the value to be used by the type of Index Creation Strategy: Manual Entry.
		/// </summary>
		/// <param name="parFieldValue">Value of the field.</param>
		/// <returns>Response.</returns>
		public Response UpdateFieldValue(string parFieldValue)
		{
			// The first edit since the last discard snapshots the current value, error code and
			// validity, so DiscardChanges returns to the state before the whole run of edits, not
			// just the last one.
			if (cleanStage == null)
			{
                // Parent is not serialized, so a serialization round-trip copy comes back without
                // it and it has to be set again by hand.
                Object clonedObj = ObjectCopier.Clone(this);
                cleanStage = (TemplateFieldValue) clonedObj;
                // Preserving parent for cloned object.
                cleanStage.parent = this.parent;
			}
			// Every call starts out valid with no error code, so an earlier refusal does not stay
			// once the edit is allowed.
			errorCode = null;
			isValid = true;
			// Without a parent, its parent and a data file source, no column can be checked, so
			// the value is stored without that check; the call marks the object dirty and returns
			// OK.
			if (parent != null && parent.Parent != null && parent.Parent.DataFileSource != null )
			{
				// The column that uniquely keys each item cannot be edited by hand; the edit is
				// refused with an error code and the old value is kept, but the response is still
				// OK.
				if (FieldDetails.MappedExcelField == parent.Parent.DataFileSource.UniqueExcelField)
				{
					errorCode = "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed";
					isValid = false;
				}
				else
				{
					this.fieldValue = parFieldValue;
					this.IsValid = true;
				}
			}
			else
			{
				this.fieldValue = parFieldValue;
			}
			// Dirty is marked even when the edit was refused, so a refused edit still counts as a
			// change.
			MarkDirty();
			return Response.Success;
		}

		/// <summary>
		/// addHandlers.
		/// </summary>
		protected override void addHandlers()
		{
			base.addHandler(typeof(GetTemplateFieldAction), new ActionHandler(HandleGetTemplateField));
			base.addHandler(typeof(UpdateTemplateFieldValueAction), new ActionHandler(HandleUpdateTemplateFieldValueAction));
		}

        /// <summary>
        /// HandleGetTemplateField.
        /// </summary>
        /// <param name="baseAction">baseAction.</param>
        /// <returns>object.</returns>
        private object HandleGetTemplateField(AbstractAction baseAction)
		{
			return GetTemplateField();
		}

        /// <summary>
        /// HandleUpdateTemplateFieldValueAction.
        /// </summary>
        /// <param name="baseAction">baseAction.</param>
        /// <returns>object.</returns>
		private object HandleUpdateTemplateFieldValueAction(AbstractAction baseAction)
		{
			// Any other action type falls through to ERROR without changing anything.
			UpdateTemplateFieldValueAction action = baseAction as UpdateTemplateFieldValueAction;
			Response result = Response.Failure;
			if (action != null)
			{
				result = UpdateFieldValue(action.FieldValue);	
			}
			return result;
		}
        #endregion
	}
}
