/*
 * Wraps an IWorkspaceCloningOptions, forwarding every member to the core that AbstractSurrogate
 * holds. SetCloningOption and SetTemplate change the core, and GetCloningOptions and
 * SourceTemplate read it back on each call, so reads after a set reflect whatever the core then
 * holds. Nothing is cached here.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class WorkspaceCloningOptionsSurrogate : AbstractSurrogate, IWorkspaceCloningOptions
    {
        public WorkspaceCloningOptionsSurrogate()
            : base()
        { }

        public WorkspaceCloningOptionsSurrogate(IWorkspaceCloningOptions core)
            : base(core)
        { }

        /// <summary>
        /// A core that is not an IWorkspaceCloningOptions makes every member throw
        /// NullReferenceException, since as yields null.
        /// </summary>
        private IWorkspaceCloningOptions getCore()
        {
            return core as IWorkspaceCloningOptions;
        }


        public WorkspaceCloningOption[] GetCloningOptions()
        {
            return getCore().GetCloningOptions();
        }

        public WSBResponse SetCloningOption(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            return getCore().SetCloningOption(cloningOptionType, selection);
        }

        public WSBResponse SetTemplate(IWorkspaceTemplate sourceTemplate)
        {
            return getCore().SetTemplate(sourceTemplate);
        }

        public IWorkspaceTemplate SourceTemplate
        {
            get { return getCore().SourceTemplate; }
        }


    }
}
