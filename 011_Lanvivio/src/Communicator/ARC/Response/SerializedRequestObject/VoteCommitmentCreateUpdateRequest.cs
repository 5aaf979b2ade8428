/*
 * XML request body that creates or updates vote commitments. Each array entry becomes a
 * voteCommitment element inside a voteCommitments wrapper, and the wrapper is omitted when the
 * array is null.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;
    using Lanvivio.Communicator.ARC.SerializedClass;

    [XmlRoot("voteCommitmentCreateUpdateRequest")]
    public class VoteCommitmentCreateUpdateRequest
    {
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.VoteCommitmentItem[] voteCommitments;

        [XmlArray("voteCommitments")]
        [XmlArrayItem("voteCommitment")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.VoteCommitmentItem[] VoteCommitments
        {
            get
            {
                return voteCommitments;
            }

            set
            {
                voteCommitments = value;
            }
        }
    }
}
