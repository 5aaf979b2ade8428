/*
 * Serializes a batch of vote commitments to create or update, placing one voteCommitment element
 * per array entry inside a single voteCommitments wrapper under the root.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("voteCommitmentCreateUpdateRequest", Namespace = "", IsNullable = false)]
    public class VoteCommitmentCreateUpdateRequest
    {
        private VoteCommitmentItem[] voteCommitments;

        /// <summary>
        /// A null array omits the wrapper entirely, while an empty array writes an empty one.
        /// </summary>
        [XmlArray("voteCommitments")]
        [XmlArrayItem("voteCommitment")]
        public VoteCommitmentItem[] VoteCommitments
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
