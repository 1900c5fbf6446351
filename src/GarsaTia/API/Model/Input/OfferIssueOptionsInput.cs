/*
 * Pairs the device id with the walletUuid whose issue options are asked for; JsonUtility writes
 * each public field under its name.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class OfferIssueOptionsInput
    {
        public string deviceUuid;
        public string walletUuid;

        public OfferIssueOptionsInput(string deviceUuid,
                                      string walletUuid)
        {
            this.deviceUuid = deviceUuid;
            this.walletUuid = walletUuid;
        }
    }
}
