/*
 * Models one field of a file-split template: its name, the Excel column it maps to, and its
 * format. Its validity is worked out from the name each time it is read. It can be serialized
 * through ISerializable and turned into a TemplateFieldProxy. Update actions reach it through
 * handlers that addHandlers registers. Each update stores the new value, marks the object dirty
 * and returns Response.Success; a mapping change also asks the grandparent object to recheck its
 * stage validity.
 */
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
	using Lanvivio.Common.Utilities;
	using Lanvivio.Common.FileSplit;
	using Lanvivio.Common.BusinessObject.Action;
	using Lanvivio.Common.BusinessObject.Action.FileSplit;

	#region Class TemplateField
    /// <summary>
    /// Class TemplateField.
    /// </summary>
    [Serializable()]
	public class TemplateField : AbstractFileSplitBusinessObject, ITemplateField, System.Runtime.Serialization.ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public TemplateField() : base()
		{
			// Every call to this constructor registers the TemplateField-to-TemplateFieldProxy
			// mapping with ProxyConverter, so instances can be converted to proxies.
			ProxyConverter.AddProxyTypeMap(typeof(TemplateField), typeof(TemplateFieldProxy));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		public TemplateField(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Any failure while reading is first passed to ILCException.HandleException. It is
			// then rethrown as SaveRetrievePersistedDataException with the original exception as
			// its inner exception.
			try
			{
				// These keys match the ones GetObjectData writes: Parent, Name, MappedExcelField
				// and Id.
				this.parent = (TemplateFile) PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(TemplateFile));
				Name = PersistenceUtility.GetStringPropertyValue(info, "Name");
				MappedExcelField = PersistenceUtility.GetStringPropertyValue(info, "MappedExcelField");
				bool? hasChangesVar = PersistenceUtility.GetBoolPropertyValue(info, "HasChanges");
				// The helper returns a nullable bool, and a missing or null HasChanges value is
				// taken as false.
				if(!hasChangesVar.HasValue)
				   this.HasChanges = false;
				else
				   this.HasChanges = hasChangesVar.Value;
				this.Id = (ObjectId) PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex);
				throw new SaveRetrievePersistedDataException("Error retrieving template field.", ex);
			}
		}

        /// <summary>
        /// Only Parent, Name, MappedExcelField and Id are written, so format and required keep
        /// their default values after a round trip.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			try
			{				
				info.AddValue("Parent", this.parent);
				info.AddValue("Name", Name);
				info.AddValue("MappedExcelField", MappedExcelField);
				info.AddValue("Id", Id);
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex);
				throw new SaveRetrievePersistedDataException("Error saving TemplateField", ex);
			}
		}
		#endregion	
		
		#region Variables
        /// <summary>
        /// name.
        /// </summary>
		private string name;
        /// <summary>
        /// format.
        /// </summary>
		private FieldType format;
        /// <summary>
        /// required.
        /// </summary>
        private bool required;
        /// <summary>
        /// mappedExcelField.
        /// </summary>
		private string mappedExcelField;
        /// <summary>
        /// isValid.
        /// </summary>
        private bool isValid;
		/// <summary>
        /// parent.
		/// </summary>
		private TemplateFile parent;
		#endregion	

		#region Properties
		/// <summary>
		/// Property Parent.
		/// </summary>
		public TemplateFile Parent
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
		/// Property Name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Property MappedExcelField.
		/// </summary>
		public string MappedExcelField
		{
			get
			{
				return mappedExcelField;
			}
			set
			{
				mappedExcelField = value;
			}
		}

		/// <summary>
		/// Property isValid.
		/// </summary>
		public bool IsValid
        {
			get
            {
                // The stored isValid field is overwritten on each read, so it only holds the
                // result of the most recent check.
                isValid = IsFieldValid();
                return isValid;
            }
        }

        /// <summary>
        /// IsFieldValid.
        /// </summary>
        /// <returns>bool.</returns>
        private bool IsFieldValid()
        {
            // A name is invalid when it is null or empty, is longer than
            // VariableFieldNameValidator.Length, or contains a disallowed character, "//" or a
            // backslash. For example, "a//b" returns false.
            if (string.IsNullOrEmpty(name) || name.Length > VariableFieldNameValidator.Length || 
				name.IndexOfAny(VariableFieldNameValidator.NotAllowedChars) >= 0 || name.Contains("//") || name.Contains(@"\"))
            {
                return false;
            }
			return true;
        }
		#endregion

		#region Methods
		/// <summary>
		/// Allows to configure the Excel column to be used by the type of Index Creation Strategy: Field Mapping.
		/// </summary>
		/// <param name="mappedExcelField">Excel column.</param>
		/// <returns>Response.</returns>
		public Response UpdateMappedExcelField(string mappedExcelField)
		{
			this.mappedExcelField = mappedExcelField;
			// The stage check only runs when this field belongs to a TemplateFile that itself has
			// a parent. A detached field just stores the column and is marked dirty.
			if (parent != null && parent.Parent != null)
			{
				parent.Parent.CheckStageValidity();
			}
			// The object is marked dirty after the value is stored, so the change is recorded as
			// unsaved.
			MarkDirty();
			return Response.Success;
		}

		/// <summary>
		/// Property DisplayStatus.
		/// </summary>
		public override ValueType DisplayStatus
		{
			get
			{
				// A template field has no display status, so null is returned.
				return null;
			}
		}

		/// <summary>
		/// createProxy.
		/// </summary>
		/// <returns>AbstractProxy.</returns>
		protected override AbstractProxy createProxy()
		{
			// The proxy is a snapshot of Id, name, mapped column and a freshly computed IsValid.
			return new TemplateFieldProxy(Id) { Id = Id, IsValid = IsValid, MappedExcelField = mappedExcelField, Name = name };
		}

		/// <summary>
		/// Allows to configure the format to be used by the templateField.
		/// </summary>
		/// <param name="fieldType">FieldType.</param>
		/// <returns>Response.</returns>
		public Response UpdateTemplateFieldFormat(FieldType fieldType)
		{
			this.format = fieldType;
			MarkDirty();
			return Response.Success;
		}

		/// <summary>
		/// clone.
		/// </summary>
		/// <returns>AbstractBusinessObject.</returns>
        public override AbstractBusinessObject clone()
        {
				// The cloning flag is set only while the copy is built. The clone gets Id,
				// validity, mapping and name, but not parent or format.
				cloning = true;
            TemplateField cloned = new TemplateField();
			cloned.Id = this.Id;
			cloned.isValid = this.IsValid;
			cloned.MappedExcelField = this.MappedExcelField;
			cloned.Name = this.Name;
            cloning = false;
            return cloned;
        }

		/// <summary>
		/// addHandlers.
		/// </summary>
		protected override void addHandlers()
		{
			// Each action type maps to one handler, so an UpdateMappedExcelFieldAction sent to
			// this object runs HandleUpdateMappedExcelField.
			base.addHandler(typeof(UpdateMappedExcelFieldAction), new ActionHandler(HandleUpdateMappedExcelField));
			base.addHandler(typeof(UpdateTemplateFieldFormatAction), new ActionHandler(HandleUpdateTemplateFieldFormatAction));
		}

        /// <summary>
        /// HandleUpdateTemplateFieldFormatAction.
        /// </summary>
        /// <param name="baseAction">baseAction.</param>
        /// <returns>object.</returns>
        private object HandleUpdateTemplateFieldFormatAction(AbstractAction baseAction)
		{
			// addHandlers registers this handler, so the format-update action is dispatched to it.
			UpdateTemplateFieldFormatAction action = baseAction as UpdateTemplateFieldFormatAction;			
			return UpdateTemplateFieldFormat(action.FieldFormat);
		}

        /// <summary>
        /// HandleUpdateMappedExcelField.
        /// </summary>
        /// <param name="baseAction">baseAction.</param>
        /// <returns>object.</returns>
        private object HandleUpdateMappedExcelField(AbstractAction baseAction)
		{
			UpdateMappedExcelFieldAction action = baseAction as UpdateMappedExcelFieldAction;
			// If the action is not an UpdateMappedExcelFieldAction, the as-cast gives null and the
			// handler returns Response.Failure without changing anything.
			Response result = Response.Failure;
			if (action != null)
			{
				result = UpdateMappedExcelField(action.MappedExcelField);
			}
			return result;
		}

		#endregion
	}
	#endregion
}
