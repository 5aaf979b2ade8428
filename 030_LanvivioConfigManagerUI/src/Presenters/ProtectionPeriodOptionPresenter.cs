/*
 * Shows the protection-period settings (days to add, days to remove, and their error codes) in a
 * view and writes the user's edits back into the option object. The constructor gets the
 * protection-period and processing options from the main presenter by type. It applies a default
 * add period, fills the view, and then subscribes to the view's two change events. Each handler
 * copies one day count from the view straight into the option object, so edits take effect as they
 * are made; this presenter defines no SaveChanges of its own.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// ProtectionPeriodOptionPresenter
    /// </summary>
    public class ProtectionPeriodOptionPresenter : BaseConfigPresenter
    {
        /// <summary>
        ///  constructor method
        /// </summary>
        /// <param name="view">view object</param>
        /// <param name="mainPresenter">main view presenter object</param>
        public ProtectionPeriodOptionPresenter(IProtectionPeriodOptionView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // Option objects are looked up by type on the main presenter, and the two handlers
            // below write into this one rather than into the view.
            this.m_configOption = this.m_mainOptPresenter.GetConfigOption(typeof(ProtectionPeriodOptions));
            IProcessingOptions processingOpt = this.m_mainOptPresenter.GetConfigOption(typeof(ProcessingOptions)) as IProcessingOptions;
            // Default rule: if removed users are not being added and the add period is 0, the add
            // period becomes 7 and AddRemovedUsers is switched on. Example: false and 0 become 7
            // and true; true and 0, or false and 5, stay as they are.
            if (!processingOpt.AddRemovedUsers && ((IProtectionPeriodOption)this.m_configOption).AddDaysProtected == 0)
            {
                ((IProtectionPeriodOption)this.m_configOption).AddDaysProtected = 7;
                processingOpt.AddRemovedUsers = true;
                ILCLogging.HandleLogging("ProtectionPeriodOption:AddDaysProtected=0-AddDaysProtected:" + ((IProtectionPeriodOption)this.m_configOption).AddDaysProtected.ToString());
            }
            // The view is filled only after the default above, so in the defaulted case it shows
            // 7, not 0.
            view.AddProtectionDays = ((IProtectionPeriodOption)this.m_configOption).AddDaysProtected;
            ILCLogging.HandleLogging("ProtectionPeriodOption-AddProtectionDays:" + view.AddProtectionDays.ToString());
            // Error codes are passed to the view as stored; this presenter does no checking of its
            // own.
            view.AddProtectionDaysError = ((IProtectionPeriodOption)this.m_configOption).AddProtectPeriodErrorCd;
            ILCLogging.HandleLogging("ProtectionPeriodOption-AddProtectionDaysError:" + ((IProtectionPeriodOption)this.m_configOption).AddProtectPeriodErrorCd);
            view.RemoveProtectionDays = ((IProtectionPeriodOption)this.m_configOption).RemoveDaysProtected;
            ILCLogging.HandleLogging("ProtectionPeriodOption-RemoveDaysProtected:" + ((IProtectionPeriodOption)this.m_configOption).RemoveDaysProtected.ToString());
            view.RemoveProtectionDaysError = ((IProtectionPeriodOption)this.m_configOption).RemoveProtectPeriodErrorCd;
            ILCLogging.HandleLogging("ProtectionPeriodOption-RemoveProtectionDaysError:" + ((IProtectionPeriodOption)this.m_configOption).RemoveProtectPeriodErrorCd);
            // From here on, every change event the view raises copies its current day count into
            // the option object.
            view.AddProtectDaysChanged += this.OnAddProtectDaysChanged;
            view.RemoveProtectDaysChanged += this.OnRemoveProtectDaysChanged;
        }

        /// <summary>
        ///  OnRemoveProtectDaysChanged.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void OnRemoveProtectDaysChanged(object sender, EventArgs e)
        {
            ((IProtectionPeriodOption)this.m_configOption).RemoveDaysProtected = ((IProtectionPeriodOptionView)this.m_view).RemoveProtectionDays;
        }

        /// <summary>
        ///  OnAddProtectDaysChanged.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void OnAddProtectDaysChanged(object sender, EventArgs e)
        {
            ((IProtectionPeriodOption)this.m_configOption).AddDaysProtected = ((IProtectionPeriodOptionView)this.m_view).AddProtectionDays;
        }
    }
}
