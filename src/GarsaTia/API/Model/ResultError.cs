/*
 * Serializable error payload with a single message field, which ToString formats for logs.
 */
using System;

namespace GarsaTia.API.Model
{
    [Serializable]
    internal sealed class ResultError
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string __message = "";

        public override string ToString()
        {
            return string.Format("[ResultError]\n" +
                                 "__message:{0}",
                                 __message);
        }
    }
}
