/*
 * Carries a redeem request: the device id, the walletUuid of the entry to redeem, the geoOverride
 * flag, and a latitude and longitude as doubles. Unity's JsonUtility writes each public field
 * under its own name, so renaming one changes the JSON key.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class WalletRedeemInput
    {
        public string deviceUuid;
        public string walletUuid;
        public bool   geoOverride;
        public double latitude;
        public double longitude;

        public WalletRedeemInput(string deviceUuid,
                                 string walletUuid,
                                 bool geoOverride,
                                 double latitude,
                                 double longitude)
        {
            this.deviceUuid  = deviceUuid;
            this.walletUuid  = walletUuid;
            this.geoOverride = geoOverride;
            this.latitude    = latitude;
            this.longitude   = longitude;
        }
    }
}
