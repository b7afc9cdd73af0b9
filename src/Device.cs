/*
 * Holds a payment device's identifier and display name for the POS.
 */
namespace StandalonePOS
{
    public class Device
    {
        public int PaymentDeviceID { get; set; }
        public string Name { get; set; }
    }
}
