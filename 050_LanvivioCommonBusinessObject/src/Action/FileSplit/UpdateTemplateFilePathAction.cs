/*
 * Serializable action carrying a template file path and a DistributionType, each behind a setter
 * that returns early on an equal value, plus the ObjectId passed to AbstractAction.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class UpdateTemplateFilePathAction : AbstractAction
    {
        private string templateFilePath;
        public string TemplateFilePath
        {
            get
            {
                return this.templateFilePath;
            }
            set
            {
                // String == compares contents: an equal path returns early and keeps the existing
                // reference, while null or any different string replaces it.
                if (this.templateFilePath == value)
                {
                    return;
                }

                this.templateFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the distribution type.
        /// </summary>
        /// <value>The type of the distribution.</value>
        private DistributionType typeOfDistribution;
        public DistributionType TypeOfDistribution
        {
            get { return typeOfDistribution; }
            set
            {
                // When == reports no change, the field is left exactly as it was.
                if (this.typeOfDistribution == value)
                {
                    return;
                }

                this.typeOfDistribution = value;
            }
        }

        #region [Constructors]
        public UpdateTemplateFilePathAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
