/*
 * A serializable action whose only data is the ObjectId given at construction to the base class.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GetCommitImportJobIImportResultAction : AbstractAction
    {
        public GetCommitImportJobIImportResultAction(ObjectId id)
            : base(id)
        {
        }
    }
}
