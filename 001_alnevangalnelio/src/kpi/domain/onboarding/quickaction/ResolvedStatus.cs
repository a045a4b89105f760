using System;

namespace alnevan.galnelio.kpi.domain.onboarding.quickaction
{
    /// <summary>
    /// The resolved status for the system lookup of the user's email address
    /// </summary>
    [Serializable]
    public enum ResolvedStatus
    {
        /// <summary>
        /// Unknow is 0, so an unset status reads as Unknow rather than InCommunity. Keep the
        /// spelling, because the name is the identifier.
        /// </summary>
        Unknow,
        /// <summary>
        /// The email address was found in the system as an other account using
        /// this address.
        /// </summary>
        InCommunity,
        /// <summary>
        /// The email address can be resolved from the person's local contact records.
        /// </summary>
        InLocalContacts
    }
}
