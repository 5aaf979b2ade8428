/*
 * XML request body for creating workspace groups. The array becomes a workspaceGroups element with
 * one workspaceGroup child per entry.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

    [XmlRoot("workspaceGroupCreateRequest")]
    public class GroupCreateRequest
    {
        private workspaceGroup[] workspaceGroupsCreate;

        /// <summary>
        /// With a null array XmlSerializer writes no workspaceGroups element at all, while an empty
        /// array writes an empty one.
        /// </summary>
        [XmlArray("workspaceGroups")]
        [XmlArrayItem("workspaceGroup")]
        public workspaceGroup[] WorkspaceGroupsCreate
        {
            get
            {
                return workspaceGroupsCreate;
            }
            set
            {
                workspaceGroupsCreate = value;
            }
        }
    }
}
