using Lanvivio.Common.BusinessObject;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a bulk import data source. It is described by the source type, the operation and
    /// the kind of object being imported.
    /// </summary>
    [Serializable]
    public class UserActionGetDataSourceForBulkImport : AbstractAction
    {
        /// <summary>
        /// The data source type
        /// </summary>
        private DataSourceType dataSourceType;

        /// <summary>
        /// The operation type
        /// </summary>
        private OperationType operationType;

        /// <summary>
        /// The import object type
        /// </summary>
        private ImportObjectTypes importObjectType;

        /// <summary>
        /// Gets or sets the data source type
        /// </summary>
        public DataSourceType DataSourceType
        {
            // Holds the enum default (zero) until set.
            get { return dataSourceType; }
            set { dataSourceType = value; }
        }

        /// <summary>
        /// Gets or sets the operation type
        /// </summary>
        public OperationType OperationType
        {
            // Holds the enum default (zero) until set.
            get { return operationType; }
            set { operationType = value; }
        }

        /// <summary>
        /// Gets or sets the import object type
        /// </summary>
        public ImportObjectTypes ImportObjectType
        {
            // Holds the enum default (zero) until set.
            get { return importObjectType; }
            set { importObjectType = value; }
        }

        /// <summary>
        /// Initializes a new instance of the UserActionGetDataSourceForBulkImport class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserActionGetDataSourceForBulkImport(ObjectId id) : base(id)
        { }
    }
}
