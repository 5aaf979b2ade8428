namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Holds the data-trust manager shared by the client; the tray turns its check off while a
    /// modal dialog is open.
    /// </summary>
    public static class Security
    {
        private static readonly DataTrustManager s_currentDataTrustManager = new DataTrustManager();

        public static DataTrustManager CurrentDataTrustManager
        {
            get { return s_currentDataTrustManager; }
        }
    }

    public class DataTrustManager
    {
        private bool m_isCheckDataTrust = true;

        /// <summary>
        /// True while data trust is checked; the check is on until someone turns it off.
        /// </summary>
        public bool IsCheckDataTrust
        {
            get { return m_isCheckDataTrust; }
            set { m_isCheckDataTrust = value; }
        }
    }
}
