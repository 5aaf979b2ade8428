using System;

namespace Lanvivio.Arc.BusinessObject.PM
{
    /// <summary>
    /// Error codes the client puts in a report when the server gives no code of its own.
    /// </summary>
    [Serializable]
    public enum ErrorCode
    {
        GEN_0000,
        IL_ARC_GEN_0000
    }
}
