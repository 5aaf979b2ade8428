/*
 * Returns a communicator chosen by the ARC.usestub setting: "0" gives a StubbedCommunicator and
 * any other value gives a Communicator.
 */
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public class CommunicatorFactory
    {
        #region Private Constants

        private const string CONFIGCOMMUNICATOR = "ARC.usestub";
        private const string COMPAREVALUE = "0";

        #endregion

        #region Instance
        private static CommunicatorFactory instance = new CommunicatorFactory();

        public static CommunicatorFactory Instance
        {
            get { return instance; }
        }
        #endregion

        #region Constructor
        public CommunicatorFactory()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each read builds a new instance, so a new Communicator re-reads its retry settings from
        /// configuration every time.
        /// </summary>
        public IArcCommunicator ConfiguredCommunicator
        {
            get
            {
                if (BusinessConfiguration.GetConfigurationValue(CONFIGCOMMUNICATOR) == COMPAREVALUE)
                {
                    return new StubbedCommunicator();
                }
                else
                {
                    return new Communicator();
                }
            }
        }
        #endregion
    }
}
