/*
 * Request body for reporting an issue with an offer. WalletAPI.ReportOfferIssueCoroutine builds
 * one and passes it to JsonUtility.ToJson, so each public field name becomes a key in the JSON
 * body.
 */
using System;

namespace GarsaTia.API.Model.Input
{
    [Serializable]
    internal sealed class OfferIssueSubmitInput
    {
        /// <summary>
        /// These are public fields rather than properties because JsonUtility serializes fields
        /// only.
        /// </summary>
        public string deviceUuid;
        public string offerUuid;
        /// <summary>
        /// Holds the issueOptionType of the OfferIssueOption the user chose.
        /// </summary>
        public int    issueOptionType;
        public string email;

        public OfferIssueSubmitInput(string deviceUuid,
                                     string offerUuid,
                                     int issueOptionType,
                                     string email)
        {
            this.deviceUuid      = deviceUuid;
            this.offerUuid       = offerUuid;
            this.issueOptionType = issueOptionType;
            this.email           = email;
        }

        /// <summary>
        /// Multi-line dump for logging, which prints every field as given, including email.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[OfferIssueSubmitInput]\n" +
                                 "deviceUuid:{0}\n" +
                                 "offerUuid:{1}\n" +
                                 "issueOptionType:{2}\n" +
                                 "email:{3}",
                                 deviceUuid,
                                 offerUuid,
                                 issueOptionType,
                                 email);
        }
    }
}
