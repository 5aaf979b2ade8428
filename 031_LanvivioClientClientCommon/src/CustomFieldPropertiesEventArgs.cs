using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Event arguments for Custom Field properties event used to return
    /// the controls user clicks Cancel or OK
    /// </summary>
    public class CustomFieldPropertiesEventArgs : EventArgs
    {
        //private data members
        private ICustomField[] currentCustomFields;
        private bool isNewCustomfieldRequest;
        private InitialViewTypes initialView;
        private bool hasSavedChanges;

        /// <summary>
        /// Gets a value indicating if the save operation was successfull 
        /// </summary>
        public bool HasSavedChanges
        {
            get { return hasSavedChanges; }
            set { hasSavedChanges = value; }
        }

        /// <summary>
        /// Gets flag indicating if the Add (new) option was used
        /// </summary>
        public bool IsNewCustomfieldRequest
        {
            // Read-only; fixed at construction so handlers cannot change which request this was.
            get { return isNewCustomfieldRequest; }
        }

        /// <summary>
        /// Gets flag identifying the view that should be open/active  
        /// after the window is reopened
        /// </summary>
        public InitialViewTypes InitialView 
        {
            // Read-only; set once by the constructor and used to choose the view when the window
            // reopens.
            get { return initialView; }
        }

        /// <summary>
        /// Passes the current list of CustomField (one foreach tab) 
        /// in the settings
        /// </summary>
        public CustomFieldPropertiesEventArgs(ICustomField[] currentCustomFields,
                            bool isNewCustomfieldRequest, InitialViewTypes initialView)
        {
            // The array is kept as passed, one entry per tab, whichever tab is open.
            this.currentCustomFields = currentCustomFields;
            this.isNewCustomfieldRequest = isNewCustomfieldRequest;
            this.initialView = initialView;
        }

        /// <summary>
        /// The current custom fields in the settings for this control, regardless of the tab
        /// that is open
        /// </summary>
        public ICustomField[] CurrentCustomFields
        {
            get { return currentCustomFields; }
        }
       
    }
}
