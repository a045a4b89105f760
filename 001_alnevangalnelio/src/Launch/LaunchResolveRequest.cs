/*
 * Request to resolve a launch for an account key or email, with app host key and version, host,
 * culture, and whether to create a code automatically.
 */
namespace alnevan.galnelio.launch
{
    public class LaunchResolveRequest
    {
        public string AccountKey { get; set; }

        public string Email { get; set; }

        public string CultureCode { get; set; }

        public bool AutoCreateCode { get; set; }

        public string AppHostKey { get; set; }

        public string AppHostVersion { get; set; }

        public string Host { get;set; }
    }
}
