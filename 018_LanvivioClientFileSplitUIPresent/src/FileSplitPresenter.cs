/*
 * Shared base presenter for the file-split screens. It keeps a two-way map between view items and
 * business objects. It also gives derived presenters workspace lookup, resource-string lookup and
 * conversion of a workspace to an exchange-type name. The map lives in two dictionaries, one keyed
 * by UI object and one by business-object Id. bind and the two unbind overloads update both
 * together, so either side can be found from the other. The workspace helpers depend on
 * CurrentUser from the base presenter and return null instead of throwing when there is no user or
 * no match.
 */
namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;

    public class FileSplitPresenter : BasePresenter
    {
        #region Private Data

        /// <summary>
        /// Forward map from a view item to the business object it shows; keys use the UI object's
        /// default equality.
        /// </summary>
        private Dictionary<IUIObject, IBusinessObject> bindings;
        /// <summary>
        /// Reverse map keyed by the business object's Id rather than the object, so another
        /// instance with the same Id finds the same view item.
        /// </summary>
        private Dictionary<ObjectId, IUIObject> reverseBindings;

        #endregion

        #region Constructor

        protected FileSplitPresenter(IView view)
            : base(view)
        {
            bindings = new Dictionary<IUIObject, IBusinessObject>();
            reverseBindings = new Dictionary<ObjectId, IUIObject>();
        }

        #endregion
        #region BO/UI Mapping
        /// <summary>
        /// Create mapping for object Bo and UI
        /// </summary>
        protected void bind(IUIObject uiObj, IBusinessObject bo)
        {
            // Both maps are written by indexer, so rebinding overwrites instead of throwing. A
            // different UI object bound earlier to the same Id stays in the forward map unless
            // unbind is called first, as SearchViewPresenter does.
            this.bindings[uiObj] = bo;
            reverseBindings[bo.Id] = uiObj;
        }

        /// <summary>
        /// Remove from mapping
        /// </summary>
        public void unbind(IUIObject uiObj)
        {
            // An unknown UI object is ignored, so a second call has no effect.
            if (bindings.ContainsKey(uiObj))
            {
                IBusinessObject bo = bindings[uiObj];
                bindings.Remove(uiObj);
                if (reverseBindings.ContainsKey(bo.Id))
                { reverseBindings.Remove(bo.Id); }

            }
        }

        /// <summary>
        /// Reset all bindings
        /// </summary>
        protected void UnbindAll()
        {
            if (bindings != null)
            {
                bindings.Clear();
            }

            if (reverseBindings != null)
            {
                reverseBindings.Clear();
            }
        }

        /// <summary>
        /// unes BO object and remove the respectives mapping
        /// </summary>
        protected void unbind(IBusinessObject bo)
        {
            // A null business object is ignored. The lookup goes through the Id, so the UI object
            // found is the one bound last for that Id, and its forward entry is removed as well.
            if (bo == null) { return; }
            if (reverseBindings.ContainsKey(bo.Id))
            {
                IUIObject uIObj = reverseBindings[bo.Id];
                reverseBindings.Remove(bo.Id);
                if (bindings.ContainsKey(uIObj))
                { bindings.Remove(uIObj); }
            }
        }

        /// <summary>
        /// search for match regarding the View and return bo
        /// </summary>
        /// <param name="uiObj">UIObject</param>
        /// <returns>match BusinessObject</returns>
        protected IBusinessObject findBusinessObject(IUIObject uiObj)
        {
            // Returns null for a null or unbound UI object, and also when the stored value is
            // null.
            if (uiObj != null && bindings != null && bindings.ContainsKey(uiObj))
            {
                IBusinessObject boObj = bindings[uiObj];
                if (boObj != null) { return boObj; }
            }

            return null;
        }

        /// <summary>
        /// Search for match regarding the Data Object
        /// </summary>
        /// <param name="bo">BusinessObject</param>
        /// <returns>match UIObject</returns>
        protected IUIObject findUIObject(IBusinessObject bo)
        {
            if (reverseBindings.ContainsKey(bo.Id))
            {
                return reverseBindings[bo.Id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get a reach "collection type" object from Generic Collection
        /// </summary>
        protected BindingList<T> GetBindingList<T>(ICollection<T> genericList)
        {
            // Items are copied in the collection's enumeration order; a null collection gives an
            // empty list, never null.
            BindingList<T> bindingList = new BindingList<T>();
            if (genericList != null)
            {
                foreach (T t in genericList)
                {
                    bindingList.Add(t);
                }
            }

            return bindingList;
        }

        #endregion

        #region Workspace

        /// <summary>
        /// Get the workspace with sent ID from the sent workspace collection e.g currentuser
        /// </summary>
        /// <param name="workspaceID">workspace id</param>
        /// <param name="workspaces">collection of workspaces</param>
        /// <returns>Workspace with sent ID</returns>
        protected IWorkspace GetWorkspaceById(string workspaceID, ICollection<IWorkspace> workspaces)
        {
            // Returns null whenever CurrentUser is null, even if a workspace collection is passed.
            if (this.CurrentUser == null)
            {
                return null;
            }

            if (workspaces == null || workspaces.Count < 1)
            {
                return null;
            }

            // Linear search using ordinal, case-sensitive string equality on WorkSpaceID; null
            // entries are skipped and the first match wins.
            foreach (IWorkspace workspace in workspaces)
            {
                if (workspace != null && workspace.WorkSpaceID == workspaceID)
                {
                    return workspace;
                }
            }

            return null;
        }
        #endregion Workspace

        /// <summary>
        /// Looks up a localized string by resource key, for status text as well as errors; a null
        /// key yields an empty string without a lookup.
        /// </summary>
        protected string GetErrorMessage(string errorCode)
        {
            if (errorCode == null)
            {
                return string.Empty;
            }

            return Lanvivio.Common.ILResources.ILResources.GetString(errorCode);
        }

        /// <summary>
        /// To get workspaces
        /// </summary>
        protected IWorkspace[] GetWorkspaces()
        {
            IWorkspace[] workspaces = null;
            if (this.CurrentUser == null)
            {
                return workspaces;
            }

            try
            {
                workspaces = this.CurrentUser.getWorkspaceList();
            }
            catch (WSBCommunicationException wsbCommunicationException)
            {
                // The exception is always logged first. Only the one error code checked below is
                // swallowed, which leaves workspaces null; any other communication error is
                // rethrown to the caller.
                ILCException.HandleException(wsbCommunicationException, LogMessageType.Error);
                if (wsbCommunicationException.ErrorCode != "IL_2_002_001")
                {
                    throw wsbCommunicationException;
                }
            }

            return workspaces;
        }

        /// <summary>
        /// Converts IL exchange type (ArcEnabled, IsSecuredWorkspace, IsHTMLViewEnabledWorkspace, IsHTMLViewEnabledSecuredWorkspace) to FP exchange types (Arc, ArcSecure, ArcHTMLView, ArcHTMLViewSecure, FIVEX)
        /// </summary>
        /// <param name="exchange">The exchange whose attributes will be turned into an FPSetting</param>
        protected static string GetExchangeType(IWorkspace exchange)
        {
            if (exchange == null)
            { return "Arc"; }

            // Check order matters. With ArcEnabled, IsSecuredWorkspace and
            // IsHTMLViewEnabledSecuredWorkspace all true, the first two branches fail on the
            // secured-HTML flag and the result is ArcHTMLViewSecure. With only ArcEnabled and
            // IsSecuredWorkspace true, the result is ArcSecure.
            if (exchange.ArcEnabled)
            {
                if (exchange.IsSecuredWorkspace && !exchange.IsHTMLViewEnabledSecuredWorkspace)
                {
                    return "ArcSecure";
                }
                else if (exchange.IsHTMLViewEnabledWorkspace && !exchange.IsHTMLViewEnabledSecuredWorkspace)
                {
                    return "ArcHTMLView";
                }
                else if (exchange.IsHTMLViewEnabledSecuredWorkspace)
                {
                    return "ArcHTMLViewSecure";
                }
                else
                {
                    return "Arc";
                }
            }
            else
            {
                // Any workspace without ArcEnabled maps to FIVEX, whatever its other flags; a null
                // workspace maps to Arc above.
                return "FIVEX";
            }
        }
    }
}
