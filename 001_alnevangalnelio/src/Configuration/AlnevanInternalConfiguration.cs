/*
 * Two boolean flags, both false unless a caller sets them.
 */
namespace alnevan.galnelio.Configuration
{
    public class AlnevanInternalConfiguration
    {
        public bool IncludeVendorNumberInCompanySelect { get; set; }
        public bool AllowClientConfiguration { get; set; }
    }
}
