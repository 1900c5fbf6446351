/*
 * One wallet entry: its own walletUuid and the offerUuid it holds.
 */
using System;

namespace GarsaTia.API.Model
{
    [Serializable]
    public sealed class Offer
    {
        public string walletUuid;
        public string offerUuid;
    }
}
