/*
 * Carries one workspace cloning option edit to event handlers and back. The option type is fixed
 * at construction. Everything else has a setter, so a handler can swap the workspace or template
 * or set Cancel and HasErrors for the raiser to read afterwards.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.ClientCommon
{
    public class EditCloningOptionSelectionArgs : EventArgs
    {
        private WorkspaceCloningOptionType editOptionType;

        public WorkspaceCloningOptionType EditOptionType
        {
            get { return editOptionType; }
        }

        private IWorkspace cloningExchange;
        public IWorkspace CloningExchange
        {
            get { return cloningExchange; }
            set { cloningExchange = value; }
        }

        private IWorkspaceTemplate cloningExchangeTemplate;
        public IWorkspaceTemplate CloningExchangeTemplate
        {
            get { return cloningExchangeTemplate; }
            set { cloningExchangeTemplate = value; }
        }

        /// <summary>
        /// The constructor does not take this flag, so it starts false until a handler sets it.
        /// </summary>
        private bool cancel;
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        private bool hasErrors;
        public bool HasErrors
        {
            get { return hasErrors; }
            set { hasErrors = value; }
        }

        private bool showExchageSettingsStatusOnly;
        public bool ShowExchageSettingsStatusOnly
        {
            get { return showExchageSettingsStatusOnly; }
            set { showExchageSettingsStatusOnly = value; }
        }

        /// <summary>
        /// Takes every value but Cancel; the workspace and template are stored as given, null
        /// included.
        /// </summary>
        public EditCloningOptionSelectionArgs(WorkspaceCloningOptionType editOptionType, IWorkspace cloningExchange, bool hasErrors,
                                        IWorkspaceTemplate cloningExchangeTemplate, bool showExchageSettingsStatusOnly)
        {
            this.editOptionType = editOptionType;
            this.cloningExchange = cloningExchange;
            this.hasErrors = hasErrors;
            this.cloningExchangeTemplate = cloningExchangeTemplate;
            this.showExchageSettingsStatusOnly = showExchageSettingsStatusOnly;
        }
    }
}
