/*
 * Event data holding one filter string, given at construction or set later; the parameterless
 * constructor leaves it null.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Summary description for FilterEventArg.
    /// </summary>
    public class FilterEventArg : EventArgs
    {
        public FilterEventArg()
        {

        }

        public FilterEventArg(string filter)
        {
            m_filter = filter;
        }

        public string FilterString
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
        private string m_filter;
    }
}
