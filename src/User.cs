/*
 * Holds a POS user's identifier, first and last name, login password and super-user flag.
 */
namespace StandalonePOS
{
    public class User
    {
        public int UserID { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Password { get; set; }
        public bool IsSuperUser { get; set; }
    }
}
