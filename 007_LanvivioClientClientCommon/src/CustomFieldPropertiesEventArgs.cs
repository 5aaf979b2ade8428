using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Event args for Properties Selection
    /// </summary>
	public class CustomFieldPropertiesEventArgs : EventArgs
	{
        /// <summary>
        /// Field
        /// </summary>
        private ICustomField[] currentCustomFields;
        /// <summary>
        /// Field
        /// </summary>
        private bool isNewCustomfieldRequest;
        /// <summary>
        /// Field
        /// </summary>
        private InitialViewTypes initialView;
        /// <summary>
        /// Has data modified or not
        /// </summary>
        private bool hasSavedChanges;

        /// <summary>
        /// Gets or sets the hasSavedChanges field
        /// </summary>
        public bool HasSavedChanges
        {
            // This is the only writable member, so a handler can report back whether it saved
            // changes.
            get { return hasSavedChanges; }
            set { hasSavedChanges = value; }
        }

        /// <summary>
        /// Gets the IsNewCustomfieldRequest field
        /// </summary>
        public bool IsNewCustomfieldRequest
        {
            // Read-only and fixed at construction. It is true when the request is for a new field
            // and not for editing the current ones.
            get { return isNewCustomfieldRequest; }
        }

        /// <summary>
        /// Gets the InitialView field
        /// </summary>
        public InitialViewTypes InitialView
        {
            get { return initialView; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentCustomFields">List of currently selected Fields</param>
        /// <param name="isNewCustomfieldRequest">Is New Custom Field Request being raised</param>
        /// <param name="initialView">Initial View Type to show</param>
        public CustomFieldPropertiesEventArgs(ICustomField[] currentCustomFields, bool isNewCustomfieldRequest, InitialViewTypes initialView)
		{
			// The array is kept by reference. A handler that edits its elements changes the
			// caller's array.
			this.currentCustomFields = currentCustomFields;
            this.isNewCustomfieldRequest = isNewCustomfieldRequest;
            this.initialView = initialView;
		}

        /// <summary>
        /// Gets Current custom Fields
        /// </summary>
        public ICustomField[] CurrentCustomFields
        {
            get { return currentCustomFields; }
        }
	}
}
