/*
 * Per-message switches for packing and compression, plus the API version they apply to. The public
 * constructor stamps the local APIVersion, and ResolveDefaultServiceOptions builds options for a
 * peer's version.
 */
namespace alnevan.galnelio.service
{
    public class ServiceOptions
    {
        public bool DisablePacking { get; set; }
        public bool DisableCompression { get; set; }
        public int ApiVersion { get; set; }

        public ServiceOptions(bool disablePacking, bool disableCompression)
        {
            ApiVersion = ServiceHelper.APIVersion;
            DisablePacking = disablePacking;
            DisableCompression = disableCompression;
        }

        private ServiceOptions(int apiVersion)
        {
            ApiVersion = apiVersion;
        }

        public static ServiceOptions ResolveDefaultServiceOptions(int apiVersion)
        {
            // Both start disabled, so any version below the oldest known one gets inline,
            // uncompressed messages.
            var serviceOptions = new ServiceOptions(apiVersion)
            {
                DisablePacking = true,
                DisableCompression = true
            };

            // Example: version 1560 keeps both disabled, while 1570 or 1841 enables both.
            if (apiVersion >= ServiceHelper.AllApiVersions.OneFiveSevenZero)
            {
                serviceOptions.DisablePacking = false;
                serviceOptions.DisableCompression = false;
            }

            return serviceOptions;
        }
    }
}
