using System.Xml.Serialization;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Holds the service's answer to creating or updating a vote commitment; one type covers both
    /// operations.
    /// </summary>
    public class CreateUpdateVoteCommitmentResponse :ARCResponse
    {
        #region Public Declarations

        /// <summary>
        /// Intaialze for class variable m_VoteCommitmentCreateResponse
        /// </summary>
        public VoteCommitmentCreateUpdateResponse m_VoteCommitmentCreateResponse;
        #endregion
        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The cast to VoteCommitmentCreateUpdateResponse throws if the reply maps to another
            // type, leaving the field unchanged.
            m_VoteCommitmentCreateResponse = (VoteCommitmentCreateUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(VoteCommitmentCreateUpdateResponse));
        }
        #endregion
    }
}
