/*
 * Supplies the POS subcategory list from SdlCache.SubCategories: the active entries in name order,
 * each mapped to a SubCategory with its product type and online ordering display index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SdlUtils;

namespace StandalonePOS
{
    public class SubCategories : ISync
    {
        public static List<SubCategory> LoadAll()
        {
            try
            {
                List<SubCategory> lList = new List<SubCategory>();
                // An empty cache returns an empty list; any exception is rethrown wrapped with the
                // original as inner exception.
                if (SdlCache.SubCategories.Count > 0)
                {
                    lList = SdlCache.SubCategories
                                    .OrderBy(a => a.Name)
                                    .Where(S => S.IsActive)
                                    .Select(S => mapToClass(S)).ToList();
                }

                return lList;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load Sub Categories", pEx);
            }
        }

        public bool Sync()
        {
            return false;
        }

        /// <summary>
        /// The parameter is the SdlUtils.SubCategory type, fully qualified because this namespace
        /// declares its own SubCategory.
        /// </summary>
        private static SubCategory mapToClass(SdlUtils.SubCategory pSubCategory)
        {
            return new SubCategory()
            {
                SubCategoryID = pSubCategory.SubCategoryID,
                ProductTypeID = pSubCategory.ProductTypeID,
                Name = pSubCategory.Name,
                Description = pSubCategory.Description,
                OnlineOrderingDisplayIndex = pSubCategory.OnlineOrderingDisplayIndex
            };
        }
    }
}
