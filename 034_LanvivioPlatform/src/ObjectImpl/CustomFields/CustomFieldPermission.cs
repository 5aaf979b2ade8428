/*
 * Represents the permission level that one workspace role holds on one custom field, which is held
 * in ParentCustomField, together with change-status flags and "clean" copies of permission and
 * role. A set-permission action enters through handleCustomFieldActionSetPermission. When the
 * user's transactional actions are started, it first snapshots the current permission, flags and
 * parent-field state into the action. It then applies the change through
 * UpdateCustomFieldPermission and ValidateCFPermission and pushes the action on success.
 * reverseHandleCustomFieldActionSetPermission later writes that snapshot back. Validation signals
 * rejection by throwing ILCBaseApplicationException with an error code, which
 * UpdateCustomFieldPermission turns into a WSBResponse.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl.CustomFields
{
    /// <summary>
    /// Summary description for CustomFieldPermission.
    /// </summary>
    [Serializable()]
    public class CustomFieldPermission : AbstractBusinessObject, ICustomFieldPermission
    {

        #region Class Methods
        /// <summary>
        /// Registers the undo routine for set-permission actions alongside any undo routines the
        /// base class registers.
        /// </summary>
        protected override void AddReverseHandlers()
        {
            base.AddReverseHandlers();
            AddReverseHandler(typeof(Lanvivio.Common.BusinessObject.Action.CustomFieldActionSetPermission), new ReverseActionHandler(reverseHandleCustomFieldActionSetPermission));
        }

        /// <summary>
        /// Undo for a set-permission action. It restores whichever of the four snapshot keys are
        /// present onto the permission named by ActingObject and its parent field, then marks that
        /// permission dirty. No values are restored when the acting object is not a
        /// CustomFieldPermission or the property list is null or empty.
        /// </summary>
        private object reverseHandleCustomFieldActionSetPermission(IReversibleAction baseAction)
        {
            if (baseAction != null && baseAction is CustomFieldActionSetPermission)
            {
                CustomFieldActionSetPermission cfActionSetPermission = (baseAction as CustomFieldActionSetPermission);
                if (cfActionSetPermission.ActingObject != null && cfActionSetPermission.ActingObject is CustomFieldPermission
                    && cfActionSetPermission.PropertyList != null && cfActionSetPermission.PropertyList.Count > 0)
                {
                    CustomFieldPermission cfPermission = (cfActionSetPermission.ActingObject as CustomFieldPermission);
                    if (cfActionSetPermission.PropertyList.ContainsKey("Permission"))
                    {
                        // Cast to the nullable type because the snapshot may hold a null
                        // permission.
                        cfPermission.Permission = (CustomFieldPermissionType?)cfActionSetPermission.PropertyList["Permission"];
                    }

                    if (cfActionSetPermission.PropertyList.ContainsKey("IsPermissionApplied"))
                    {
                        // IsPermissionApplied and the parent's flags are restored as well, because
                        // UpdateCustomFieldPermission changes both on the parent field.
                        cfPermission.ParentCustomField.IsPermissionApplied = (bool)cfActionSetPermission.PropertyList["IsPermissionApplied"];
                    }

                    if (cfActionSetPermission.PropertyList.ContainsKey("ParentAggregateStatus"))
                    {
                        cfPermission.ParentCustomField.AggregateStatus
                            = (ChangeStatus)cfActionSetPermission.PropertyList["ParentAggregateStatus"];
                    }

                    if (cfActionSetPermission.PropertyList.ContainsKey("AggregateStatus"))
                    {
                        // Assigning AggregateStatus replaces the whole flag set, which drops the
                        // PermissionChanged flag the update added.
                        cfPermission.AggregateStatus = (ChangeStatus)cfActionSetPermission.PropertyList["AggregateStatus"];
                    }
                    cfPermission.MarkDirty();
                }

                // Sits outside the property-list check, so the workspace flag is restored even
                // when no snapshot values were applied. It is written to this object's Workspace,
                // not the acting object's.
                if (cfActionSetPermission.WorkspaceContentChanged.HasValue)
                {
                    Workspace.IsContainChanged = cfActionSetPermission.WorkspaceContentChanged.Value;
                }
            }
            return null;
        }


        #endregion Class Methods

        #region Public Properties

        /// <summary>
        /// Null means no level is set. Comparisons in ValidateCFPermission with a null on either
        /// side are false, so a null never triggers the permission-order errors.
        /// </summary>
        private CustomFieldPermissionType? permission;
        /// <summary>
        /// CustomFieldHelper copies Permission here when changes are accepted and copies it back
        /// when they are reverted; nothing in this class reads it.
        /// </summary>
        public CustomFieldPermissionType? cleanPermission;
        public CustomFieldPermissionType? Permission
        {
            get
            {
                return permission;
            }
            set
            {
                permission = value;
            }
        }

        /// <summary>
        /// The role this permission belongs to; validation uses it to look up the matching
        /// permission on the parent or child fields.
        /// </summary>
        private WorkspaceUserRoleType workspaceRole;
        public WorkspaceUserRoleType cleanWorkspaceRole;
        public WorkspaceUserRoleType WorkspaceRole
        {
            get
            {
                return workspaceRole;
            }
            set
            {
                workspaceRole = value;
            }
        }

        private bool isReadOnly;
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        #endregion public Properties

        #region Constructors
        /// <summary>
        /// Reads the same five keys that GetObjectData writes, including the parent field, so
        /// deserializing a permission also reads back its parent CustomField. Permission is read as
        /// the non-nullable enum and then widened to the nullable property.
        /// </summary>
        public CustomFieldPermission(SerializationInfo info, StreamingContext context)
        {
            Id
                = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info,
                                                                      "Id", typeof(ObjectId));
            Permission = ((CustomFieldPermissionType)PersistenceUtility.GetObjectPropertyValue(info, "Permission", typeof(CustomFieldPermissionType)));
            WorkspaceRole
                = (WorkspaceUserRoleType)PersistenceUtility.GetObjectPropertyValue(info,
                                                                                   "WorkspaceRole",
                                                                                   typeof(WorkspaceUserRoleType));
            IsReadOnly = PersistenceUtility.SetSerializedBoolValue(info, "IsReadOnly",
                                                                              false);
            ParentCustomField = (CustomField)PersistenceUtility.GetObjectPropertyValue(info, "ParentCustomField", typeof(CustomField));
        }

        /// <summary>
        /// Public Constructor
        /// </summary>
        public CustomFieldPermission()
        {
        }
        #endregion Constructors

        private CustomField parentCustomField;

        public CustomField ParentCustomField
        {
            get { return parentCustomField; }
            set { parentCustomField = value; }
        }




        #region ISerializable Members

        /// <summary>
        /// These key strings must match the ones read in the deserialization constructor. The clean
        /// values and status flags are not written.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Permission", Permission);
            info.AddValue("WorkspaceRole", WorkspaceRole);
            info.AddValue("IsReadOnly", IsReadOnly);
            info.AddValue("ParentCustomField", ParentCustomField);
        }

        #endregion ISerializable Members

        #region Protocol/Remoting

        /// <summary>
        /// The proxy carries neither the parent field nor the status flags.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new CustomFieldPermissionProxy(Id)
            {
                Permission = this.Permission,
                WorkspaceRole = this.WorkspaceRole,
                IsReadOnly = this.IsReadOnly
            };
        }

        #endregion Protocol/Remoting

        #region ICloneable

        /// <summary>
        /// The copy's parent is a separate object obtained from ParentCustomField.clone(), and a
        /// null ParentCustomField makes that call throw NullReferenceException. Id, status flags
        /// and clean values are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            CustomFieldPermission cfper = new CustomFieldPermission();
            cfper.WorkspaceRole = this.WorkspaceRole;
            cfper.Permission = Permission;
            cfper.IsReadOnly = this.IsReadOnly;
            cfper.ParentCustomField = (CustomField)ParentCustomField.clone();
            dl = false;
            return cfper;
        }
        #endregion


        #region Status Members

        private ChangeStatus aggregateStatus;

        /// <summary>
        /// Reports the raw flag set.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return this.aggregateStatus; }
        }

        public override ValueType AggregateStatus
        {
            get
            {
                return this.aggregateStatus;
            }
            set
            {
                this.aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// ORs in the flags; the guard skips the write only when every bit of status is already
        /// set.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
                this.aggregateStatus |= (ChangeStatus)status;
        }

        /// <summary>
        /// The hasStatus guard stops XOR from setting an absent flag. Removing Deleted from
        /// Deleted|PermissionChanged leaves PermissionChanged, and removing it a second time
        /// changes nothing.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
                this.aggregateStatus ^= (ChangeStatus)status;
        }

        /// <summary>
        /// True only when every bit of status is set; a zero status counts as present.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & ((ChangeStatus)status)) == ((ChangeStatus)status))
                return true;
            else
                return false;
        }

        #endregion Status Members

        /// <summary>
        /// Update AdHoc custom Field Permission for the workspace user participent role
        /// </summary>
        /// <param name="parPermission"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldPermission(CustomFieldPermissionType? parPermission)
        {
            // Starts as Failure, so any path that does not finish the update reports failure.
            WSBResponse cfPermRes = new WSBResponse();
            cfPermRes.MainResponse = Response.Failure;
            try
            {
                // ValidateCFPermission either returns true or throws, so a rejection arrives in
                // the catch below carrying its error code.
                if (ValidateCFPermission(parPermission, true))
                {
                    this.Permission = parPermission;
                    // The parent field is marked as well, and both the parent field and this
                    // object get PermissionChanged.
                    ParentCustomField.IsPermissionApplied = true;
                    ParentCustomField.setStatus(ChangeStatus.PermissionChanged);
                    setStatus(ChangeStatus.PermissionChanged);
                    MarkDirty();
                    cfPermRes.MainResponse = Response.Success;
                }
            }
            catch (Exception ex)
            {
                // Only application exceptions fill ErrorCode. Any other exception is swallowed,
                // and the response stays Failure with no code.
                if (ex is ILCBaseApplicationException)
                {
                    cfPermRes.MainResponse = Response.Failure;
                    cfPermRes.ErrorCode = (ex as ILCBaseApplicationException).ErrorCode;
                }
            }

            return cfPermRes;
        }

        /// <summary>
        /// validate CF Permission set including parent and child Fields.
        /// </summary>
        /// <param name="cfNewPermission"></param>
        /// <param name="validateParentChild"></param>
        /// <returns></returns>
        public bool ValidateCFPermission(CustomFieldPermissionType? cfNewPermission, bool validateParentChild)
        {
            // The required-default checks run only when there is a parent field. They apply when
            // the new level is not Required (a null level counts as not Required) and the parent
            // field is required.
            if (ParentCustomField != null)
            {
                //its validate default required custom field
                if (cfNewPermission != CustomFieldPermissionType.Required && ParentCustomField.IsRequired)
                {
                    if (string.IsNullOrEmpty(ParentCustomField.DefaultValue))
                        throw new ILCBaseApplicationException() { ErrorCode = "CF_RequiredDefaultValueValidation" };
                    // For a LIST field the default must also differ from the select-option
                    // placeholder text, compared ignoring case via ToUpper.
                    if (ParentCustomField.DataType == DataTypes.LIST && ParentCustomField.DefaultValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        throw new ILCBaseApplicationException() { ErrorCode = "CF_RequiredDefaultValueValidation" };
                    if (ParentCustomField.AllChildrens != null && ParentCustomField.AllChildrens.Count > 0)
                    {
                        foreach (ICustomField cfColumn in ParentCustomField.AllChildrens)
                        {
                            if (cfColumn != null)
                            {
                                // Only required children attached to the parent's current default
                                // value are checked. That match is case-sensitive, unlike the
                                // placeholder match.
                                if (cfColumn.IsRequired && string.IsNullOrEmpty(cfColumn.DefaultValue) && cfColumn.CFParentDetails != null
                                    && cfColumn.CFParentDetails.ParentFieldValue == ParentCustomField.DefaultValue)
                                {
                                    throw new ILCBaseApplicationException() { ErrorCode = "CF_RequiredChildDefaultValueValidation" };
                                }
                                // DefaultValue is non-empty at this point, since the check above
                                // already threw for a required matching child with an empty
                                // default.
                                if (cfColumn.IsRequired && cfColumn.CFParentDetails != null && cfColumn.CFParentDetails.ParentFieldValue == ParentCustomField.DefaultValue
                                    && cfColumn.DataType == DataTypes.LIST && cfColumn.DefaultValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                                {
                                    throw new ILCBaseApplicationException() { ErrorCode = "CF_RequiredChildDefaultValueValidation" };
                                }
                            }
                        }
                    }
                }
            }

            // Orders permissions by the enum's underlying values: a child field's level may not
            // exceed its parent field's level for the same role.
            if (validateParentChild)
            {
                //its validate its parent custom field should have less than or equal permission (rights).
                if (ParentCustomField.ParentCustomField != null)
                {
                    CustomFieldPermission cfPermission = ParentCustomField.ParentCustomField.GetCustomFieldPermission(this.WorkspaceRole);
                    // For a field that has a parent field, the new level is rejected when it is
                    // above the parent field's level for this role.
                    if (cfNewPermission > cfPermission.Permission && cfNewPermission.HasValue && cfPermission.Permission.HasValue)
                    {
                        throw new ILCBaseApplicationException() { ErrorCode = "CF_MorePermissionForChildNotAllowed" };
                    }
                }
                else if (ParentCustomField.AllChildrens != null)
                {  // its validate all its children's should have less than or equal permission (rights).
                    // For a top-level field, the new level is rejected when it is below any child
                    // field's level for this role. Lowering it under a child's current level, for
                    // example, raises CF_LessPermissionForParentNotAllowed.
                    foreach (CustomFieldPermission cfPermission in ParentCustomField.GetChildrenPemission(this.WorkspaceRole))
                    {
                        if (cfNewPermission < cfPermission.Permission && cfNewPermission.HasValue && cfPermission.Permission.HasValue)
                        {
                            throw new ILCBaseApplicationException() { ErrorCode = "CF_LessPermissionForParentNotAllowed" };
                        }
                    }
                }
            }

            return true;
        }

        #region Event Handlers
        /// <summary>
        /// addHandlers
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            // Both action types reach this object through these handlers.
            addHandler(typeof(CustomFieldActionSetPermission),
                       new ActionHandler(handleCustomFieldActionSetPermission));
            addHandler(typeof(CustomFieldActionSetRole),
                      new ActionHandler(handleCustomFieldActionSetRole));
        }

        /// <summary>
        /// Returns a WSBResponse; an action of any other type yields Failure with no error code.
        /// </summary>
        private object handleCustomFieldActionSetPermission(AbstractAction baseAction)
        {
            WSBResponse cfPermRes = new WSBResponse();
            cfPermRes.MainResponse = Response.Failure;

            CustomFieldActionSetPermission actionSetPermission = baseAction as CustomFieldActionSetPermission;
            if (actionSetPermission != null)
            {
                // The snapshot is taken before UpdateCustomFieldPermission runs, so it holds the
                // values the undo handler needs. Taking it afterwards would make undo restore the
                // new state.
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    actionSetPermission.ActingObject = this;
                    if (Workspace != null)
                    {
                        actionSetPermission.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }

                    // These four keys are exactly the ones
                    // reverseHandleCustomFieldActionSetPermission looks for.
                    actionSetPermission.PropertyList = new Dictionary<string, object>();
                    actionSetPermission.PropertyList.Add("Permission", this.Permission);
                    actionSetPermission.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    actionSetPermission.PropertyList.Add("IsPermissionApplied", this.ParentCustomField.IsPermissionApplied);
                    actionSetPermission.PropertyList.Add("ParentAggregateStatus", this.ParentCustomField.AggregateStatus);
                }

                cfPermRes = UpdateCustomFieldPermission(actionSetPermission.Permission);
                if (cfPermRes.MainResponse == Response.Success)
                {
                    // The action is pushed only on success, so a rejected change leaves nothing to
                    // undo.
                    Context.currentContext.User.PushNextTransactionalAction(actionSetPermission);
                }
            }
            return cfPermRes;
        }

        private object handleCustomFieldActionSetRole(Lanvivio.Common.BusinessObject.Action.
                                                                             AbstractAction baseAction)
        {
            // Sets the role directly, with no validation, snapshot, status flag or MarkDirty call.
            // The reverse handler therefore does not undo it, and it is not flagged as a change.
            CustomFieldActionSetRole actionSetRole = baseAction as CustomFieldActionSetRole;
            if (actionSetRole != null)
            {
                this.WorkspaceRole = actionSetRole.WorkspaceRole;
            }
            return null;
        }

        #endregion Event Handlers
    }
}
