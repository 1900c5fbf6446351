using System;

namespace GarsaTia.API.Model
{
    /// <summary>
    /// GetWalletListCoroutine overwrites internalUniqueId after parsing, so the response never
    /// decides its value.
    /// </summary>
    [Serializable]
    public sealed class WalletList
    {
        public int      internalUniqueId;  // optional for matching requests to original responses
        public Offer[]  offers;
    }
}
