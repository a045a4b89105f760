using System;

namespace alnevan.galnelio.license
{
    /// <summary>
    /// User license status.
    /// </summary>
    [Serializable]
    public enum UserLicenseStatus
    {
        /// <summary>
        /// Unassigned is 0, so an unset status reads as Unassigned.
        /// </summary>
        Unassigned,
        Assigned,
        Pending
    }
}
