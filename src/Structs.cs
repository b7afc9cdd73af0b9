/*
 * Declares the public class Structs, which has no members.
 */
namespace StandalonePOS
{
    public class Structs
    {
    }
}
