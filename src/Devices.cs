/*
 * Loads the payment devices known to SdlPaymentDevices and maps each to a Device carrying only its
 * ID and name.
 */
using SdlUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Devices : ISync
    {
        public static List<Device> LoadAll()
        {
            List<Device> lList = new List<Device>();

            try
            {
                List<SdlPaymentDevices> lDevicesList = SdlPaymentDevices.LoadAll();
                // A null or empty source list yields an empty list rather than null.
                if (lDevicesList != null && lDevicesList.Count > 0)
                {
                    lList = lDevicesList.Select(T => mapToClass(T)).ToList();
                }
            }
            catch (Exception pEx)
            {
                // Any failure in loading or mapping is rethrown wrapped, with the original as
                // inner exception.
                throw new Exception("Could not Load Devices", pEx);
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }

        private static Device mapToClass(SdlPaymentDevices pDevice)
        {
            return new Device()
            {
                PaymentDeviceID = pDevice.PaymentDeviceID,
                Name = pDevice.Name
            };
        }
    }
}
