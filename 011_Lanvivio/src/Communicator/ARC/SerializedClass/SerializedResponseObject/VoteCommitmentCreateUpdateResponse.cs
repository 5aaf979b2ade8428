/*
 * Maps a voteCommitmentCreateUpdateResponse root to a status block and its lenderVoteCommitment
 * children. These repeat directly under the root with no wrapper element, and with none present
 * the array stays null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("voteCommitmentCreateUpdateResponse")]
    public class VoteCommitmentCreateUpdateResponse
    {

        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }


        lenderVoteCommitment[] m_LenderVoteCommitments;
        [XmlElement("lenderVoteCommitment")]
        public lenderVoteCommitment[] LenderVoteCommitments
        {
            get { return m_LenderVoteCommitments; }
            set { m_LenderVoteCommitments = value; }
        }

    }
}
