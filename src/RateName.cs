/*
 * Holds a rate name's identifier, display name and package flag.
 */
namespace StandalonePOS
{
    public class RateName
    {
        public int RateNameID { get; set; }
        public string Name { get; set; }
        public bool IsPackage { get; set; }
    }
}
