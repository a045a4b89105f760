/*
 * Links an app name to the license requirement that the invitation service reports for it.
 */
using alnevan.galnelio.license;
 
namespace alnevan.galnelio.kpi.domain.invitation
{
    public class AppLicenseRequirement
    {
        public string AppName { get; set; }

        public LicenseRequirement LicenseRequirement { get; set; }
    }
}
