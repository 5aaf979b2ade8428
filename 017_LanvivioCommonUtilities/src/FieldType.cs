/*
 * Field value kinds 0 to 10; General (0) is the default, and Number and Numeric stay distinct
 * values.
 */
using System;

namespace Lanvivio.Common.Utilities
{
    public enum FieldType
    {
        General = 0,

        Text = 1,

        Number = 2,

        DateTime = 3,

        Currency = 4,

        Percentage = 5,
        Date = 6,
        Numeric = 7,
        Email = 8,
        Link = 9,
        Delimited = 10
    }
}
