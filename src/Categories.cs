/*
 * Builds the list of product-type categories a POS terminal may use. LoadAll loads the terminal,
 * then walks the cached product types in name order and emits one Category per distinct pair of
 * product type and storage area found in the terminal's category storage printer mappings.
 */
using SdlUtils;
using SdlUtils.Structs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Categories : ISync
    {
        public static List<Category> LoadAll(int pPOSTerminalID)
        {
            try
            {
                List<Category> lList = new List<Category>();
                SdhTerminal lTerminal = SdhTerminals.Load(pPOSTerminalID);
                // A terminal with no TermNo yields an empty list, as does an empty product-type
                // cache or a terminal whose ProductTypes is null.
                if (!String.IsNullOrEmpty(lTerminal.TermNo))
                {
                    if (SdlCache.ProductTypes.Count > 0 && lTerminal.ProductTypes != null)
                    {
                        // Get Categories for this terminal based on their mapping for product types
                        foreach (SdhProductType PT in SdlCache.ProductTypes.OrderBy(o => o.Name))
                        {
                            if (PT.IsActive)
                            {
                                List<CategoryStoragePrinter> lTerminalStorage = lTerminal.CategoryStoragePrinterList.Where(P => P.CategoryID == PT.ProductTypeID).ToList();
                                foreach (CategoryStoragePrinter lPrinter in lTerminalStorage)
                                {
                                    Category lCat = new Category();
                                    lCat.ProductTypeID = PT.ProductTypeID;
                                    lCat.Name = PT.Name;
                                    lCat.Description = PT.Description;
                                    // A storage area ID of zero or less leaves StorageAreaID at 0.
                                    if (lPrinter.StorageAreaID > 0)
                                    {
                                        lCat.StorageAreaID = lPrinter.StorageAreaID;
                                    }
                                    // Printers sharing a type and storage area collapse into one
                                    // entry; for example printers with storage areas 0 and -1 for
                                    // type 5 both give the pair (5, 0), so only the first is
                                    // added.
                                    if (!lList.Any(C => C.ProductTypeID == lCat.ProductTypeID && C.StorageAreaID == lCat.StorageAreaID))
                                    {
                                        lList.Add(lCat);
                                    }
                                }
                            }
                        }

                    }
                }
                return lList;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load Categories", pEx);
            }
        }
        public bool Sync()
        {
            return false;
        }
    }
}
