/*
 * A question and its answer, as public serializable string fields.
 */
using System;

namespace GarsaTia.API.Model
{
    [Serializable]
    public sealed class Faq
    {
        public string question;
        public string answer;
    }
}
