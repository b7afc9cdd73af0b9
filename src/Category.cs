/*
 * Holds one product-type category, optionally tied to a storage area.
 */
namespace StandalonePOS
{
    public class Category
    {
        public int ProductTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int StorageAreaID { get; set; }
    }
}
