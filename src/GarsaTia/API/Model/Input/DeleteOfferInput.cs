/*
 * Pairs the device id with the walletUuid of the entry to delete, as public fields JsonUtility
 * writes under their names.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class DeleteOfferInput
    {
        public string deviceUuid;
        public string walletUuid;

        public DeleteOfferInput(string deviceUuid,
                                string walletUuid)
        {
            this.deviceUuid = deviceUuid;
            this.walletUuid = walletUuid;
        }
    }
}
