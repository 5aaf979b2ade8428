/*
 * Serializable search filter holding several exchange ids, a from/to date range kept as unparsed
 * strings, and a document type.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Represents Document Params
    /// </summary>
    [Serializable]
    public class DocumentParameter
    {
        public String[] ExchangeID { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string DocumentType { get; set; }
    }
}
