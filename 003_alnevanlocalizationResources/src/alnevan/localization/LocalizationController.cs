using System.Globalization;

namespace alnevan.localization
{
    public class LocalizationController : ILocalizationController
    {
        protected static System.Resources.ResourceManager _resourceManager;
        private static bool _useKey = false;
        /// <summary>
        /// Probes the resources once per process; if the lookup throws, every later Get returns the
        /// key unchanged instead of a translation.
        /// </summary>
        static LocalizationController()
        {
            _resourceManager = new System.Resources.ResourceManager("alnevan.localization.Resources.Strings", typeof(Resources.Strings).Assembly);

            try
            {
                // The result is ignored: only whether the call throws matters, so a missing value
                // still counts as loaded.
                _resourceManager.GetString("Label_EmailAddress");
            }
            catch
            {
                _useKey = true;
            }
        }

        /// <summary>
        /// Get the localized string for the resource specified, IF the Resx file is loaded
        /// Other platforms should handle localization and return the keys themselves, for now
        /// </summary>
        public string Get(string resource, CultureInfo cultureInfo)
        {
            if (!_useKey)
                return _resourceManager.GetString(resource, cultureInfo);

            return resource;
        }

        public string Get(string resourceKey, string cultureCode)
        {
            // Throws CultureNotFoundException for an unknown code, even when keys are being
            // returned.
            var cinfo = new CultureInfo(cultureCode);

            if (!_useKey)
                return _resourceManager.GetString(resourceKey, cinfo);

            return resourceKey;
        }
    }
}
