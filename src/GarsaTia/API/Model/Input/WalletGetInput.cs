/*
 * Holds the device id and a latitude and longitude as doubles; the example and most tests pass 0
 * for both.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class WalletGetInput
    {
        public string deviceUuid;
        public double latitude;
        public double longitude;

        public WalletGetInput(string deviceUuid,
                              double latitude,
                              double longitude)
        {
            this.deviceUuid = deviceUuid;
            this.latitude   = latitude;
            this.longitude  = longitude;
        }
    }
}
