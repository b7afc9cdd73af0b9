using SdlUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Levies : ISync
    {
        /// <summary>
        /// The list is empty whenever the cache holds no terminals, even if levies exist.
        /// </summary>
        public static List<Levy> LoadAll()
        {
            try
            {
                List<Levy> lList = new List<Levy>();
                if (SdlCache.Terminals.Count > 0)
                {

                    // Keeps only active levies that are not accommodation-only.
                    lList = SdlCache.Levies.Where(L => L.mIsActive && !L.mAccomOnly).ToList().Select(L => mapToClass(L)).ToList();
                }

                return lList;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load POS Levies", pEx);
            }
        }

        public bool Sync()
        {
            return false;
        }

        private static Levy mapToClass(SdlUtils.Structs.LevyInfo pLevy)
        {
            return new Levy()
            {
                LevyID = pLevy.mLevyID,
                Name = pLevy.mName,
                AccomOnly = pLevy.mAccomOnly
            };
        }
    }
}
