namespace alnevan.galnelio.license
{
    /// <summary>
    /// Specifies PortalDao command to execute.
    /// </summary>
    public enum LicenseCommand
    {
        /// <summary>
        /// Assign license command.
        /// </summary>
        AssignLicense,

        /// <summary>
        /// Revoke license command.
        /// </summary>
        RevokeLicense,

        /// <summary>
        /// Get user license info command.
        /// </summary>
        GetUserLicenseInfo,

        /// <summary>
        /// Get product license name and total count command.
        /// </summary>
        GetProductLicenseInfo,

        /// <summary>
        /// Get domain product license command.
        /// </summary>
        GetDomainProductLicenseInfo,

        /// <summary>
        /// Resend invite command.
        /// </summary>
        ResendInvite
    }
}
