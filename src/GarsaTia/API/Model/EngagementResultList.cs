/*
 * Serializable holder for a cooldown value, a country flag and an array of engagement results.
 */
using System;

namespace GarsaTia.API.Model
{
    [Serializable]
    public sealed class EngagementResultList
    {
        public int       cooldownTimer;
        public bool      unsupportedCountry;
        public EngagementResult[] engagements;
    }
}
