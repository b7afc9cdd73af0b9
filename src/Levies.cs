/*
 * Exposes the cached levies that apply at the POS, mapping each active levy that is not
 * accommodation-only to a Levy.
 */
using SdlUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Levies : ISync
    {
        /// <summary>
        /// The list is empty when the cache holds no levies.
        /// </summary>
        public static List<Levy> LoadAll()
        {
            try
            {
                List<Levy> lList = new List<Levy>();
                if (SdlCache.Levies.Count > 0)
                {

                    // Because accommodation-only levies are filtered out here, AccomOnly on every
                    // returned Levy is false.
                    lList = SdlCache.Levies.Where(L => L.mIsActive && !L.mAccomOnly).Select(L => mapToClass(L)).ToList();
                }

                return lList;
            }
            catch (Exception pEx)
            {
                // Exceptions, including any from reading the cache, are rethrown wrapped with the
                // original as inner exception.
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
