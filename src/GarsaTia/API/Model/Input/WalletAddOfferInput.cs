/*
 * Pairs the device id with the offerUuid to add, unlike delete and redeem, which name the wallet
 * entry by walletUuid.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class WalletAddOfferInput
    {
        public string deviceUuid;
        public string offerUuid;

        public WalletAddOfferInput(string deviceUuid,
                                   string offerUuid)
        {
            this.deviceUuid = deviceUuid;
            this.offerUuid  = offerUuid;
        }
    }
}
