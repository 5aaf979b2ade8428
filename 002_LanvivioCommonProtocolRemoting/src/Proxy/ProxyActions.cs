using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Asks a bulk job to reorder the document entries of each workspace entry by size.
    /// </summary>
    [Serializable]
    public class BulkJobActionSortDocumentEntriesBySize : AbstractAction
    {
        public BulkJobActionSortDocumentEntriesBySize(ObjectId id) : base(id) { }
    }

    /// <summary>
    /// Starts the given distribution for the user.
    /// </summary>
    [Serializable]
    public class UserActionStartDistribution : AbstractAction
    {
        public UserActionStartDistribution(ObjectId id) : base(id) { }

        public IDistribution Distribution { get; set; }
    }

    /// <summary>
    /// Reads the list of system codes.
    /// </summary>
    [Serializable]
    public class UserActionGetSystemCodesList : AbstractAction
    {
        public UserActionGetSystemCodesList(ObjectId id) : base(id) { }
    }

    /// <summary>
    /// Sets the e-mail domains whose users are left out.
    /// </summary>
    [Serializable]
    public class UserActionSetDomainExclusion : AbstractAction
    {
        public UserActionSetDomainExclusion(ObjectId id) : base(id) { }

        public ICollection<string> Domains { get; set; }
    }

    /// <summary>
    /// Sets the workspace roles whose users are left out.
    /// </summary>
    [Serializable]
    public class UserActionSetRoleExclusion : AbstractAction
    {
        public UserActionSetRoleExclusion(ObjectId id) : base(id) { }

        public ICollection<WorkspaceUserRoleType> Roles { get; set; }
    }
}
