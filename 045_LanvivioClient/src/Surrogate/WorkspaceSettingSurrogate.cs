/*
 * Forwards an IWorkspaceSetting's value update, dependent settings and copy status to the core
 * that AbstractSurrogate holds. Each member casts core through getCore on each call and returns
 * the core's result unchanged, keeping no state here.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class WorkspaceSettingSurrogate : AbstractSurrogate, IWorkspaceSetting
    {
        public WorkspaceSettingSurrogate()
            : base()
        { }

        public WorkspaceSettingSurrogate(IWorkspaceSetting core)
            : base(core)
        { }

        private IWorkspaceSetting getCore()
        {
            return core as IWorkspaceSetting;
        }


        /// <summary>
        /// settingValue is always a string; any parsing, validation and the result reported in the
        /// WSBResponse are left to the core.
        /// </summary>
        public WSBResponse SetSettingValue(string settingValue)
        {
            return getCore().SetSettingValue(settingValue);
        }

        public IWorkspaceSetting[] DependentSettings()
        {
            return getCore().DependentSettings();
        }


        public WorkspaceSettingData  WorkspaceSettingData
        {
            get { return getCore().WorkspaceSettingData; }
        }

        public SettingCopyStatus  CopyStatus
        {
            get { return getCore().CopyStatus; }
        }

        public string NotCopiedReason
        {
            get { return getCore().NotCopiedReason; }
        }

    }
}
