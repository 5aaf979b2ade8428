/*
 * Serializable action holding one AdminSettings value, exposed under the property name
 * AdapterSettings.
 */
using System;
using Lanvivio.Common.BusinessObject.UserManagement;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CSAActionSetAdminSettings : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// This is the class's only state. It keeps the default of its type until AdapterSettings
        /// is assigned, and the property performs no checks.
        /// </summary>
        private AdminSettings adapterSettings;

        #endregion

        #region Constructors
        public CSAActionSetAdminSettings(ObjectId id) : base(id) { }
        #endregion

        #region Public Properties
        public AdminSettings AdapterSettings
        {
            get { return adapterSettings; }
            set { adapterSettings = value; }
        }
        #endregion


    }
}
