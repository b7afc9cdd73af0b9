// Stand-in for the maker's SdlUtils library: the cache that the calling program fills, and the
// records that StandalonePOS reads from it.
using System;
using System.Collections.Generic;
using System.Linq;
using SdlUtils.Enums;
using SdlUtils.Structs;

namespace SdlUtils.Enums
{
    [Flags]
    public enum ShAppTypes
    {
        Pos = 1
    }

    public static class RateConsts
    {
        public const int RateAll = 0;
    }
}

namespace SdlUtils.Structs
{
    public struct LevyInfo
    {
        public int mLevyID;
        public string mName;
        public bool mAccomOnly;
        public bool mIsActive;
    }

    public struct TaxInfo
    {
        public int mTaxID;
        public string mName;
        public double mPercentage;
        public bool mIsActive;
        public int mRuleDays;
        public double mRulePercentage;
        public bool mRuleActive;
        public bool mRuleInclPackages;
    }

    public struct CategoryStoragePrinter
    {
        public int CategoryID { get; set; }
        public int StorageAreaID { get; set; }
    }
}

namespace SdlUtils
{
    public static class SdlCache
    {
        public static SdlVenueInfo ActiveVenue { get; set; }
        public static int DefaultScaleProductID { get; set; }
        public static List<SdhProductType> ProductTypes { get; set; } = new List<SdhProductType>();
        public static List<SdhTerminal> Terminals { get; set; } = new List<SdhTerminal>();
        public static List<LevyInfo> Levies { get; set; } = new List<LevyInfo>();
        public static List<SdhProduct> Products { get; set; } = new List<SdhProduct>();
        public static List<SdhRateName> RateNames { get; set; } = new List<SdhRateName>();
        public static List<SubCategory> SubCategories { get; set; } = new List<SubCategory>();
        public static List<TaxInfo> Taxes { get; set; } = new List<TaxInfo>();
    }

    public class SdlVenueInfo
    {
        public int VenueID { get; set; }
        public bool PromptReason { get; set; }
        public bool AllocateSupervisorPaymentsToWaiter { get; set; }
        public string CurrencySymbol { get; set; }
        public int DefaultRateNameID { get; set; }
    }

    public class SdhTerminal
    {
        public int PosTerminalID { get; set; }
        public int VenueID { get; set; }
        public string TermName { get; set; }
        public string TermNo { get; set; }
        public bool IsActive { get; set; }
        public List<int> ProductTypes { get; set; }
        public List<CategoryStoragePrinter> CategoryStoragePrinterList { get; set; }
    }

    public static class SdhTerminals
    {
        /// <summary>
        /// The cached terminal with this ID, or an empty terminal without a TermNo.
        /// </summary>
        public static SdhTerminal Load(int pPosTerminalID)
        {
            return SdlCache.Terminals.Find(T => T.PosTerminalID == pPosTerminalID) ?? new SdhTerminal();
        }
    }

    public class SdhProductType
    {
        public int ProductTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }

    public class SdhProduct
    {
        public int ProductID { get; set; }
        public int ProductTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public int SubCategoryID { get; set; }
        public int SubCategoryID2 { get; set; }
        public int SubCategoryID3 { get; set; }
        public int SubCategoryID4 { get; set; }
        public int SubCategoryID5 { get; set; }
        public bool IsStockItem { get; set; }
        public bool NeverSold { get; set; }
        public bool IsSmallProduct { get; set; }
        public bool IsRecipe { get; set; }
        public bool OnlySoldSmallerUnits { get; set; }
        public int MasterProductID { get; set; }
        public int CategoryID2 { get; set; }
        public int CategoryID3 { get; set; }
        public int CategoryID4 { get; set; }
        public int CategoryID5 { get; set; }
        public bool IsPortioned { get; set; }
        public int PortionedProductID { get; set; }
        public bool SoldViaScale { get; set; }
        public int SmallUnitsProductID { get; set; }
        public bool IsBulkProduct { get; set; }
        public int MeasurementTypeID { get; set; }
        public decimal SalesQuantity { get; set; }
        public int ScaleProductID { get; set; }
    }

    public class SdhRateName
    {
        public int RateNameID { get; set; }
        public string Name { get; set; }
        public bool IsPackage { get; set; }
        public ShAppTypes AppTypes { get; set; }
    }

    public static class SdhRateNames
    {
        /// <summary>
        /// The IDs of the cached rate names used by pAppType. The two IDs and the rate constant are
        /// only ever passed as -1, -1 and RateConsts.RateAll, meaning any, and the flags are not read.
        /// </summary>
        public static List<int> GetRateNameIDs(int pID1, int pID2, int pRateConst, bool pFlag1, bool pFlag2, ShAppTypes pAppType)
        {
            return SdlCache.RateNames.Where(R => (R.AppTypes & pAppType) == pAppType).Select(R => R.RateNameID).ToList();
        }
    }

    public class SubCategory
    {
        public int SubCategoryID { get; set; }
        public int ProductTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int OnlineOrderingDisplayIndex { get; set; }
        public bool IsActive { get; set; }
    }
}
