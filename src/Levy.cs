/*
 * Holds a levy's identifier, name and accommodation-only flag.
 */
namespace StandalonePOS
{
    public class Levy
    {
        public int LevyID { get; set; }
        public string Name { get; set; }
        public bool AccomOnly { get; set; }
    }
}
