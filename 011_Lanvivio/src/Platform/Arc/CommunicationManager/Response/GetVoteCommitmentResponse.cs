using System.Xml.Serialization;

using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Holds the vote commitment reply returned by the service.
    /// </summary>
    public class GetVoteCommitmentResponse: ARCResponse
    {
        /// <summary>
        /// Intaialze for class variable m_getVoteCommitmentResponse
        /// </summary>
        public VoteCommitmentResponse m_getVoteCommitmentResponse;
        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override  void processResponseXML(string p_xmlResponse)
        {
            // The cast to VoteCommitmentResponse throws if the reply maps to another type; the
            // field otherwise keeps only the last reply.
            m_getVoteCommitmentResponse = (VoteCommitmentResponse)deserializeFromXmlString(p_xmlResponse, typeof(VoteCommitmentResponse));
        }
        #endregion
    }
}
