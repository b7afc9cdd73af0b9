/*
 * Produces the POS product list from SdlCache.Products. LoadAll orders the cached products by
 * name, keeps only the active ones and converts each through mapToClass, which copies the
 * product's fields one to one except stock on hand. An empty cache gives an empty list, and any
 * exception is rethrown wrapped with the original as inner exception.
 */
using SdlUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Products : ISync
    {
        public static List<Product> LoadAll()
        {
            try
            {
                List<Product> lList = new List<Product>();
                if (SdlCache.Products.Count > 0)
                {
                    // Sorting happens before filtering, so the result is still in name order;
                    // OrderBy is stable, so products with equal names keep their cache order.
                    lList = SdlCache.Products
                                    .OrderBy(a => a.Name)
                                    .Where(P => P.IsActive)
                                    .Select(P => mapToClass(P)).ToList();
                }

                return lList;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load Products", pEx);
            }
        }

        public bool Sync()
        {
            return false;
        }

        /// <summary>
        /// Each call builds a new Product, so later edits to it do not change the cached
        /// SdhProduct; StockOnHand is set to zero rather than read from the source, so no stock
        /// figure is carried across.
        /// </summary>
        private static Product mapToClass(SdhProduct pProduct)
        {
            return new Product()
            {
                ProductID = pProduct.ProductID,
                ProductTypeID = pProduct.ProductTypeID,
                Name = pProduct.Name,
                Description = pProduct.Description,
                SubCategoryID = pProduct.SubCategoryID,
                SubCategoryID2 = pProduct.SubCategoryID2,
                SubCategoryID3 = pProduct.SubCategoryID3,
                SubCategoryID4 = pProduct.SubCategoryID4,
                SubCategoryID5 = pProduct.SubCategoryID5,
                IsStockItem = pProduct.IsStockItem,
                StockOnHand = decimal.Zero,
                NeverSold = pProduct.NeverSold,
                IsSmallProduct = pProduct.IsSmallProduct,
                IsRecipe = pProduct.IsRecipe,
                OnlySoldSmallerUnits = pProduct.OnlySoldSmallerUnits,
                MasterProductID = pProduct.MasterProductID,
                CategoryID2 = pProduct.CategoryID2,
                CategoryID3 = pProduct.CategoryID3,
                CategoryID4 = pProduct.CategoryID4,
                CategoryID5 = pProduct.CategoryID5,
                IsPortioned = pProduct.IsPortioned,
                PortionedProductID = pProduct.PortionedProductID,
                SoldViaScale = pProduct.SoldViaScale,
                SmallUnitsProductID = pProduct.SmallUnitsProductID,
                IsBulkProduct = pProduct.IsBulkProduct,
                MeasurementTypeID = pProduct.MeasurementTypeID,
                SalesQuantity = pProduct.SalesQuantity,
                ScaleProductID = pProduct.ScaleProductID,
            };
        }
    }
}
