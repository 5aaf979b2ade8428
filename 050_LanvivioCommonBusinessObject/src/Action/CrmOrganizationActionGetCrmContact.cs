/*
 * Action with no payload beyond its ObjectId, declared without the [Serializable] attribute.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    public class CrmOrganizationActionGetCrmContact : AbstractAction
    {
        public CrmOrganizationActionGetCrmContact(ObjectId id) : base(id) { }
    }
}
