using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// To provide edit cloning event arguments
    /// </summary>
    public class EditCloningOptionSelectionArgs : EventArgs
    {
        /// <summary>
        /// store edit option
        /// </summary>
        WorkspaceCloningOptionType editOptionType;
        /// <summary>
        /// The workspace being cloned. The handler may replace it through the setter.
        /// </summary>
        IWorkspace cloningExchange;
        IWorkspaceTemplate cloningExchangeTemplate;
        /// <summary>
        /// Never set by the constructor, so it starts false until a handler cancels.
        /// </summary>
        bool cancel;
        bool hasErrors;
        bool showExchangeSettingsStatusOnly;

        /// <summary>
        /// The property name is spelled differently from its field. Callers must use this spelling.
        /// </summary>
        public bool ShowExchageSettingsStatusOnly
        {
            get { return showExchangeSettingsStatusOnly; }
            set { showExchangeSettingsStatusOnly = value; }
        }

        /// <summary>
        /// Indicates whether clone exchange has errors.
        /// </summary>
        public bool HasErrors
        {
            get { return hasErrors; }
            set { hasErrors = value; }
        }

        /// <summary>
        /// Indicates whether clone exchange is cancelled or not
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public IWorkspaceTemplate CloningExchangeTemplate
        {
            get { return cloningExchangeTemplate; }
            set { cloningExchangeTemplate = value; }
        }

        public IWorkspace CloningExchange
        {
            get { return cloningExchange; }
            set { cloningExchange = value; }
        }
        /// <summary>
        /// Getter property to get current editoptiontype
        /// </summary>
        public WorkspaceCloningOptionType EditOptionType
        {
            get { return editOptionType; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editOptionType">value to edit option</param>
        public EditCloningOptionSelectionArgs(WorkspaceCloningOptionType editOptionType, IWorkspace cloningExchange, bool hasErrors, IWorkspaceTemplate cloningExchangeTemplate, bool showExchageSettingsStatusOnly)
        {
            // The edit option is fixed for the life of the args. The other values stay writable so
            // handlers can change them.
            this.editOptionType = editOptionType;
            this.cloningExchange = cloningExchange;
            // Starts from the value passed in. Handlers may raise or clear it after validating.
            this.hasErrors = hasErrors;
            this.cloningExchangeTemplate = cloningExchangeTemplate;
            this.showExchangeSettingsStatusOnly = showExchageSettingsStatusOnly;
        }

    }

}
