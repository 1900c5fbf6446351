/*
 * Carries only the device id for an offer count, as one serializable public field.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class OfferCountInput
    {
        public string deviceUuid;

        public OfferCountInput(string deviceUuid)
        {
            this.deviceUuid = deviceUuid;
        }
    }
}
