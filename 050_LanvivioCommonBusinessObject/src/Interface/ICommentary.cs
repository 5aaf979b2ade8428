/*
 * Business object exposing its commentary details as one read-only DMSCommentary value.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ICommentary : IBusinessObject
    {
        DMSCommentary CommentaryDetails { get; }
    }
}
