/*
 * Builds apiOrganizerActionData requests for the organizer service. Each static method sets an
 * action name and, where needed, a resource URI and an array of nameValueNode parameters, then
 * returns the object to the caller. Update and delete target an existing entity by its URI. Create
 * takes the action string from the caller and describes the entity only by name, parent and sort
 * order. The methods share no state, so they can be called in any order.
 */
using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    public static class ActionCreator
    {
        /// <summary>
        /// The parameters sent depend on the entity type and on whether a parent URI was given,
        /// while the action is always "update" and the resource URI is the entity's own URI.
        /// </summary>
        public static apiOrganizerActionData GetActionDataForUpdateEntity(string strEntityType, string strEntityName, string strEntityURI, string strEntityParentURI, long lngEntitySortOrder)
        {
            apiOrganizerActionData apiOrganizerActionData = new apiOrganizerActionData();

            nameValueNode nameValueNodeEntityName = new nameValueNode();

            nameValueNode nameValueNodeEntityParentURI = new nameValueNode();

            nameValueNode nameValueNodeSortOrder = new nameValueNode();

            // Entity Name
            nameValueNodeEntityName.name = "name";
            nameValueNodeEntityName.value = strEntityName;

            // Only publications and folders get a sort order value; for other types the node stays
            // empty but is never put into the parameter array.
            if (strEntityType == "X5Publication" || strEntityType == "X5Folder")
            {
                // Entity Sort Order
                nameValueNodeSortOrder.name = "sortOrder";
                nameValueNodeSortOrder.value = lngEntitySortOrder.ToString();
            }

            // Entity Parent URI
            nameValueNodeEntityParentURI.name = "parentURI";
            nameValueNodeEntityParentURI.value = strEntityParentURI;

            // Prepare parent id node //

            if (!string.IsNullOrEmpty(strEntityParentURI))
            {
                // With a parent given, an X5Publication with sort order 4 sends name, parentURI
                // and sortOrder "4", while any other type sends name and parentURI only.
                if (strEntityType == "X5Publication" || strEntityType == "X5Folder")
                {
                    apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI, nameValueNodeSortOrder };
                }
                else
                    apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI };
            }
            else
                if (strEntityType == "X5Folder")
                {
                    // An X5Folder without a parent is placed under the fixed folder URI below
                    // instead of the empty value it was given.
                    nameValueNodeEntityParentURI.name = "parentURI";
                    nameValueNodeEntityParentURI.value = "urn:Lanvivio:FOLDER.0";
                    apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI, nameValueNodeSortOrder };
                }
                else
                    if (strEntityType == "X5Publication")
                    {
                        // A publication without a parent still sends the parentURI node, carrying
                        // the null or empty value it received.
                        apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI, nameValueNodeSortOrder };
                    }
                    else
                        if (strEntityType == "X5Attachment")
                        {
                            // Attachments without a parent send only their name; any other type in
                            // this case leaves actionParameters unset.
                            apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName };
                        }


            apiOrganizerActionData.action = "update";


            // Entity URI
            apiOrganizerActionData.resourceURI = strEntityURI;

            return apiOrganizerActionData;
        }

        /// <summary>
        /// No resourceURI is set here, and the sort order is always sent; for example 3 becomes the
        /// string "3".
        /// </summary>
        public static apiOrganizerActionData GetActionDataForCreateEntity(string strEntityName, string strEntityParentURI, long lngEntitySortOrder, string strAction, string strParentHash, string strEntityType)
        {
            apiOrganizerActionData apiOrganizerActionData = new apiOrganizerActionData();

            nameValueNode nameValueNodeEntityName = new nameValueNode();

            nameValueNode nameValueNodeEntityParentURI = new nameValueNode();

            nameValueNode nameValueNodeSortOrder = new nameValueNode();

            // Entity Name
            nameValueNodeEntityName.name = "name";
            nameValueNodeEntityName.value = strEntityName;

            // Entity Sort Order
            nameValueNodeSortOrder.name = "sortOrder";
            nameValueNodeSortOrder.value = lngEntitySortOrder.ToString();

            apiOrganizerActionData.action = strAction;

            // Both strings must equal string.Empty here, so a null parent with an empty hash fails
            // this test and falls to the next branch, which sends parentURI with a null value; the
            // hash only picks the branch and is never sent.
            if (strEntityParentURI == string.Empty && strParentHash == string.Empty)
            {
                // Prepare without parent id node //

                apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeSortOrder };
            }
            else if (strEntityParentURI == string.Empty || strEntityParentURI == null)
            {
                // Entity Parent URI
                nameValueNodeEntityParentURI.name = "parentURI";
                nameValueNodeEntityParentURI.value = null;
                apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI, nameValueNodeSortOrder };
            }
            else
            {
                // Entity Parent URI
                nameValueNodeEntityParentURI.name = "parentURI";
                nameValueNodeEntityParentURI.value = strEntityParentURI;
                apiOrganizerActionData.actionParameters = new nameValueNode[] { nameValueNodeEntityName, nameValueNodeEntityParentURI, nameValueNodeSortOrder };


            }

            return apiOrganizerActionData;
        }

        /// <summary>
        /// Delete needs only the action and the target URI, so no parameters are attached.
        /// </summary>
        public static apiOrganizerActionData GetActionDataForDeleteEntity(string strEntityURI)
        {
            apiOrganizerActionData apiOrganizerActionData = new apiOrganizerActionData();

            apiOrganizerActionData.action = "delete";

            // Entity URI
            apiOrganizerActionData.resourceURI = strEntityURI;

            return apiOrganizerActionData;
        }
    }
}
