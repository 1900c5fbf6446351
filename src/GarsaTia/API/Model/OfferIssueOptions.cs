/*
 * Data shapes for the issue options returned by the wallet/issueOptions request, which
 * JsonUtility.FromJson fills from the response text.
 */
using System;
using System.Collections.Generic;

namespace GarsaTia.API.Model
{
    [Serializable]
    public sealed class OfferIssueOptionsList
    {
        /// <summary>
        /// JsonUtility reads this enum as its integer value: 0 is NotAvailable, 1 is ShowEmail and
        /// 2 is RequireEmail.
        /// </summary>
        public IssueEmailOptions      showEmail;
        public List<OfferIssueOption> options;
    }

    public enum IssueEmailOptions
    {
        NotAvailable,
        ShowEmail,
        RequireEmail
    }

    [Serializable]
    public sealed class OfferIssueOption
    {
        /// <summary>
        /// This value is sent back as issueOptionType when an issue is reported.
        /// </summary>
        public int    issueOptionType;
        public string name;
        public string description;

        public override string ToString()
        {
            return string.Format("[OfferIssueOption]\n" +
                                 "issueOptionType:{0}\n" +
                                 "name:{1}\n" +
                                 "description:{2}",
                                 issueOptionType,
                                 name,
                                 description);
        }
    }
}
