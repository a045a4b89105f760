namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Holds the error codes for license operations.
    /// </summary>
    public static class LicenseErrorCode
    {
        /// <summary>
        /// A general license error.
        /// </summary>
        public const int LicenseErrorGeneral = 7000;

        /// <summary>
        /// An error revoking an admin license.
        /// </summary>
        public const int LicenseRevokeAdminError = 7001;

        /// <summary>
        /// Access denied when granting a license.
        /// </summary>
        public const int LicenseGrantAccessDenied = 7010;

        /// <summary>
        /// Access denied when revoking a license.
        /// </summary>
        public const int LicenseRevokeAccessDenied = 7020;

        /// <summary>
        /// Access denied when viewing a license.
        /// </summary>
        public const int LicenseViewAccessDenied = 7030;
    }
}
