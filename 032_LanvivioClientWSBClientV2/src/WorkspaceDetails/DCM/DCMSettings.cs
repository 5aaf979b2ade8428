/*
 * Holds the two values the settings dialog returns once the user confirms: whether the publication
 * is declared public or private, and the date from which that applies. Both can be replaced after
 * construction through their setters.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.DCM
{
    using Lanvivio.Common;
    using System;

    public class DCMSettings
    {
        private PubsDeclaration declaration;
        private DateTime effectiveDate;

        public DCMSettings(PubsDeclaration declaration, DateTime effectiveDate)
        {
            this.declaration = declaration;
            this.effectiveDate = effectiveDate;
        }

        public PubsDeclaration Declaration
        {
            get
            {
                return this.declaration;
            }
            set
            {
                this.declaration = value;
            }
        }

        public DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDate;
            }
            set
            {
                this.effectiveDate = value;
            }
        }
    }
}
