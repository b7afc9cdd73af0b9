/*
 * Provides the POS view of the cached active venue. GetPOSActiveVenue copies selected venue
 * settings from SdlCache into a new ActiveVenue, or returns one with default values when the cache
 * holds no venue.
 */
using SdlUtils;
using System;

namespace StandalonePOS
{
    public class ActiveVenue : ISync
    {
        public int VenueID { get; set; }
        public bool PromptReason { get; set; }
        public bool AllocateSupervisorPaymentsToWaiter { get; set; }
        public string CurrencySymbol { get; set; }
        public int DefaultScaleProductID { get; set; }

        public static ActiveVenue GetPOSActiveVenue()
        {
            try
            {
                ActiveVenue lActiveVenue = new ActiveVenue();
                // Without a cached venue every property keeps its default, so VenueID and
                // DefaultScaleProductID are 0 and CurrencySymbol is null.
                if (SdlCache.ActiveVenue != null)
                {
                    lActiveVenue = mapToClass(SdlCache.ActiveVenue);
                }

                return lActiveVenue;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load POS Active venue", pEx);
            }
        }

        public bool Sync()
        {
            return false;
        }

        /// <summary>
        /// DefaultScaleProductID is read from the cache itself, not from the venue record passed
        /// in.
        /// </summary>
        private static ActiveVenue mapToClass(SdlVenueInfo pVenue)
        {
            return new ActiveVenue()
            {
                VenueID = pVenue.VenueID,
                PromptReason = pVenue.PromptReason,
                AllocateSupervisorPaymentsToWaiter = pVenue.AllocateSupervisorPaymentsToWaiter,
                CurrencySymbol = pVenue.CurrencySymbol,
                DefaultScaleProductID = SdlCache.DefaultScaleProductID,
            };
        }
    }
}
