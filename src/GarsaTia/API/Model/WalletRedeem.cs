/*
 * Result of RedeemOffer, holding only the redeem code as text.
 */
using System;

namespace GarsaTia.API.Model
{
    [Serializable]
    public sealed class WalletRedeem
    {
        public string redeemCode;
    }
}
