/*
 * Serializable data holder for one tranche's terms, with no logic of its own. It covers
 * identifiers and type, currency, amounts, rates, spreads, floor, maturity and status. It also
 * holds arrays of use-of-proceeds entries, alternative currencies, fees and subsidiary borrowers.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable()]
    public class DMSTranche
    {
        /// <summary>
        /// Array properties start as null, not empty, so readers must check before iterating.
        /// </summary>
        public string[] UseOfProceeds { get; set; }
        public string[] AlternativeCurrencies { get; set; }
        public DMSFee[] TrancheFees { get; set; }
        public DMSBorrowerEntityDetail[] SubsidiaryBorrowers { get; set; }

        public string TrancheName { get; set; }
        
        public string TrancheId { get; set; }

        public string TrancheType { get; set; }

        public string TrancheSubType { get; set; }

        public string FacilityCUSIP { get; set; }

        public string Secured { get; set; }

        public string HighYield { get; set; }

        public string DrawDownAvailability { get; set; }

        public string TrancheCurrency { get; set; }

        /// <summary>
        /// Kept as a string while FinalHoldAmount and TrancheAmount are nullable doubles; any
        /// conversion between them is left to callers.
        /// </summary>
        public string TargetHoldAmount { get; set; }

        /// <summary>
        /// Nullable so an absent value is null rather than 0.
        /// </summary>
        public double? FinalHoldAmount { get; set; }

        public double? TrancheAmount { get; set; }   

        /// <summary>
        /// Date wrapper whose MilliSeconds value is itself a string.
        /// </summary>
        public DMSTrancheDate MaturityDate { get; set; }

        public double? MaturityValue { get; set; }

        public string AssociatedWithMaturity { get; set; }

        public double? AllInRate { get; set; }

        public string AssociatedAllInRate { get; set; }

        public string TrancheInterestType { get; set; }

        public string BaseRateName { get; set; }

        public double? BaseRate { get; set; }

        public string AssociatedBaseRate { get; set; }

        public string PriceTalk { get; set; }

        public string AssociatedPriceTalk { get; set; }

        public double? FinalSpread { get; set; }

        public string AssociatedFinalSpread { get; set; }

        public string Status { get; set; }

        public double? Floor { get; set; }

        public string AssociatedFloor { get; set; }

        public string Version { get; set; }
    }
}
