using alnevan.environment;
using alnevan.galnelio.navigation;
using System;

namespace alnevan.galnelio.launch
{
    public static class LaunchLinkHelper
    {
        /// <summary>
        /// Generates the alnevan or alnevan-environment protocol scheme for the launch URl.
        /// </summary>
        public static string GetLaunchScheme(string environment, bool forceStandardProtocol)
        {
            // Production-family, empty or forced environments share the plain scheme. Any other
            // environment gets its own scheme, for example "QA.East" becomes "alnevan-qa-east".
            return (string.IsNullOrEmpty(environment) || NamedEnvironments.IsProductionFamily(environment) || forceStandardProtocol)
                ? "alnevan" : ("alnevan." + environment).ToLower().Replace(".", "-");
        }
        
        /// <summary>
        /// Builds a launch link that opens a specific entity. The navigation link is carried in the
        /// link query value.
        /// </summary>
        public static Uri GenerateLaunchUrl(long entityId, string domainCode, string environment, bool forceStandardProtocol = false)
        {
            var targetURL = NavigationLinkHelper.GenerateLink(entityId, domainCode);

            // The values are concatenated as they are, without encoding, so the scheme handler has
            // to parse the raw text.
            var launchQuery = "environment=" + environment + "&link=" + targetURL;

            // The host is null, so the whole query text is placed in the path of the scheme URI.
            System.UriBuilder uriBuilder = new System.UriBuilder(GetLaunchScheme(environment, forceStandardProtocol), null)
            {
                Path = launchQuery
            };
            return uriBuilder.Uri;
        }

        /// <summary>
        /// Builds a launch link that only selects an environment, with no target entity.
        /// </summary>
        public static Uri GenerateLaunchUrl(string environment, bool forceStandardProtocol= false)
        {
            var launchQuery = "environment=" + environment;

            System.UriBuilder uriBuilder = new System.UriBuilder(GetLaunchScheme(environment, forceStandardProtocol), null)
            {
                Path = launchQuery
            };
            return uriBuilder.Uri;
        }
    }
}
