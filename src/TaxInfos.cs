/*
 * Copies the cached tax definitions from SdlCache.Taxes into Tax objects, one per entry and in
 * cache order. Inactive taxes are included because no filter is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SdlUtils;

namespace StandalonePOS
{
    public class TaxInfos : ISync
    {
        public static List<Tax> LoadAll()
        {
            List<Tax> lList = new List<Tax>();
            try
            {
                List<SdlUtils.Structs.TaxInfo> lTaxes = SdlCache.Taxes;
                // A null or empty cache gives an empty list instead of null.
                if (lTaxes != null && lTaxes.Count > 0)
                {
                    lList = lTaxes.Select(T => mapToClass(T)).ToList();
                }
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not load Tax Info's", pEx);
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }

        /// <summary>
        /// Each property is set from the TaxInfo field with the matching name and an m prefix, with
        /// no rounding or conversion applied to the percentages.
        /// </summary>
        private static Tax mapToClass(SdlUtils.Structs.TaxInfo pTax)
        {
            return new Tax()
            {
                TaxID = pTax.mTaxID,
                Name = pTax.mName,
                Percentage = pTax.mPercentage,
                IsActive = pTax.mIsActive,
                RuleDays = pTax.mRuleDays,
                RulePercentage = pTax.mRulePercentage,
                RuleActive = pTax.mRuleActive,
                RuleInclPackages = pTax.mRuleInclPackages
            };
        }
    }
}
