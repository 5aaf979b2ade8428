/*
 * Serializable holder that pairs a document id with an exchange id, both plain strings with no
 * validation.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Represents DocumentInfo Params
    /// </summary>
    [Serializable]
    public class DocumentInfo
    {
        public string DocumentId { get; set; }

        public string ExchangeId { get; set; }
    }
}
