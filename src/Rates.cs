/*
 * Lists the rate names available at the POS. It takes the cached rate names whose IDs
 * SdhRateNames.GetRateNameIDs returns for the POS app, excludes ID 1, and falls back to the
 * venue's default rate when that leaves nothing.
 */
using System;
using System.Collections.Generic;
using SdlUtils;
using SdlUtils.Enums;
using System.Linq;

namespace StandalonePOS
{
    public class Rates : ISync
    {
        public static List<RateName> LoadAll()
        {
            List<RateName> lList = new List<RateName>();
            // An empty rate-name cache skips everything and returns an empty list.
            if (SdlCache.RateNames.Count > 0)
            {
                List<int> lRateNameIDs = SdhRateNames.GetRateNameIDs(-1, -1, RateConsts.RateAll, false, false, ShAppTypes.Pos);
                if (lRateNameIDs != null)
                {
                    lList = SdlCache.RateNames.Where(R => lRateNameIDs.Contains(R.RateNameID) && R.RateNameID != 1).Select(R => mapToClass(R)).ToList();
                }
                // If no rates then use default rate
                if (lList.Count <= 0)
                {
                    // Reached both when the ID lookup returns null and when every match was
                    // filtered out; the list then holds the single default rate entry.
                    SdhRateName lDefaultRate = SdlCache.RateNames.Find(R => SdlCache.ActiveVenue.DefaultRateNameID == R.RateNameID);
                    lList.Add(mapToClass(lDefaultRate));
                }
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }

        private static RateName mapToClass(SdhRateName pRateName)
        {
            return new RateName()
            {
                RateNameID = pRateName.RateNameID,
                Name = pRateName.Name,
                IsPackage = pRateName.IsPackage,
            };
        }
    }
}
