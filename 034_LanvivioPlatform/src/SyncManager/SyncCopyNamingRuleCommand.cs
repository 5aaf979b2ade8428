namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Copies Naming Rule to target workspace.
    /// </summary>
    [Serializable]
    public class SyncCopyNamingRuleCommand : SyncCommand
    {
        /// <summary>
        /// The naming rule to copy.
        /// </summary>
        private NamingConvention namingRule;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyNamingRuleCommand"/> class.
        /// </summary>
        public SyncCopyNamingRuleCommand()
        {
            // Recorded as a create, though the class copies a rule.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.NamingRule;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the naming rule.
        /// </summary>
        public NamingConvention NamingRule
        {
            get
            {
                return this.namingRule;
            }

            set
            {
                this.namingRule = value;
            }
        }

        /// <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The naming rule is the object this command syncs; ID and version keep the base empty
            // values.
            return this.namingRule;
        }
    }
}
