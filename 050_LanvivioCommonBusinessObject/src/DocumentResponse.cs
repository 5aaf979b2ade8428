/*
 * Serializable response that carries one exchange id and one document id as strings, with no
 * checks or logic.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Represents Document Response
    /// </summary>
    [Serializable]
    public class DocumentResponse
    {
        public string ExchangeID { get; set; }
        public string DocumentID { get; set; }
    }
}
