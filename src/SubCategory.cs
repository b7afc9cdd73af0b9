/*
 * Holds a subcategory's identifier, name, description, parent product type and online ordering
 * display index.
 */
using SdlUtils;

namespace StandalonePOS
{
    public class SubCategory
    {
        public int SubCategoryID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int ProductTypeID { get; set; }
        public int OnlineOrderingDisplayIndex { get; set; }
    }
}
