/*
 * Outcome of resolving a launch: whether the user was found, their auth information and user name,
 * whether a code was sent, the launch mode, alternate authentication environments as one string,
 * and desktop download and launch override URLs.
 */
using alnevan.galnelio.session;

namespace alnevan.galnelio.launch
{
    public class LaunchResolveResult
    {
        public bool Found { get; set; }

        public AuthInformationResult AuthInformation { get; set; }

        public string AlternateAuthenticationEnvironments { get; set; }

        public string UserName { get; set; }

        public bool CodeSent { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public bool DesktopDownloadEnabled { get; set; }

        public string DesktopDownloadUrl { get; set; }

        public string LaunchOverrideUrl { get; set; }
    }
}
