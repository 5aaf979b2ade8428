using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// To provide filter Event Arguments
    /// </summary>
    public class FilterEventArg: EventArgs
    {
        /// <summary>
        /// Null after the parameterless constructor until FilterString is set.
        /// </summary>
        string m_filter;

        /// <summary>
        /// To provide Constructor
        /// </summary>
        public FilterEventArg()
        {
        }

        /// <summary>
        /// To provide overloaded Constructor
        /// </summary>
        /// <param name="filter"></param>
        public FilterEventArg(string filter)
        {
            // Stored exactly as passed. Null or empty strings are not changed.
            m_filter = filter;
        }

        /// <summary>
        /// To provide string filter 
        /// </summary>
        public string FilterString
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
    }

}
