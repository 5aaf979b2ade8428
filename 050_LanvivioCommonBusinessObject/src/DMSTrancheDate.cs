/*
 * Serializable holder for a date given as milliseconds in a string.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable()]
    public class DMSTrancheDate
    {
        public string MilliSeconds { get; set; }
    }
}
