/*
 * Holds a void or discount reason's identifier and name as public fields.
 */
using DatabaseHandlers;

namespace StandalonePOS
{
    public class Reason
    {
        public int ReasonID;
        public string ReasonName;
    }
}
