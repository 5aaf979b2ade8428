/*
 * Forwards the IWorkingSet members to the core held by AbstractSurrogate, casting it through
 * getCore on each call and returning the children, identifier, description and type exactly as the
 * core gives them. The class holds no state of its own, and a core that is not an IWorkingSet
 * makes each member throw NullReferenceException.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class WorkingSetSurrogate : AbstractSurrogate, IWorkingSet
    {
        public WorkingSetSurrogate()
            : base()
        { }

        public WorkingSetSurrogate(IWorkingSet core)
            : base(core)
        { }

        private IWorkingSet getCore()
        {
            return core as IWorkingSet;
        }


        public IBusinessObject[] GetChildrens()
        {
            return getCore().GetChildrens();
        }

        public string WorkingSetId
        {
            get { return getCore().WorkingSetId; }
        }


        public string Description
        {
            get { return getCore().Description; }
        }


        public WorkingSetType WorkingSetType
        {
            get { return getCore().WorkingSetType; }
        }


    }
}
