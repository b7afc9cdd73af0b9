/*
 * Holds the POS copy of a product: identifiers, up to five subcategory and extra category links,
 * stock and unit flags, and portioning and scale settings.
 */
using SdlUtils;
using SdlUtils.Structs;

namespace StandalonePOS
{
    public class Product
    {
        public int ProductID { get; set; }
        public int SubCategoryID { get; set; }
        public int SubCategoryID2 { get; set; }
        public int SubCategoryID3 { get; set; }
        public int SubCategoryID4 { get; set; }
        public int SubCategoryID5 { get; set; }
        public int ProductTypeID { get; set; }
        public bool IsStockItem { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Products.LoadAll sets this to zero instead of copying a stock figure from the source
        /// product.
        /// </summary>
        public decimal StockOnHand { get; set; }
        public bool IsSmallProduct { get; set; }
        public bool NeverSold { get; set; }
        public bool IsRecipe { get; set; }
        public bool OnlySoldSmallerUnits { get; set; }
        public int MasterProductID { get; set; }
        public int CategoryID2 { get; set; }
        public int CategoryID3 { get; set; }
        public int CategoryID4 { get; set; }
        public int CategoryID5 { get; set; }
        public bool IsPortioned { get; set; }
        public int PortionedProductID { get; set; }
        /// <summary>
        /// SoldViaScale and ScaleProductID are held per product; the venue-wide default scale
        /// product is held on ActiveVenue instead.
        /// </summary>
        public bool SoldViaScale { get; set; }
        public int SmallUnitsProductID { get; set; }
        public bool IsBulkProduct { get; set; }
        public int MeasurementTypeID { get; set; }
        public decimal SalesQuantity { get; set; }
        public int ScaleProductID { get; set; }

    }
}
