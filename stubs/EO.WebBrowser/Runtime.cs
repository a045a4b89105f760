// Stand-in for EO.WebBrowser's Runtime: only AddLicense, which kBuilder calls at start.
// The licence check stays in force: the stand-in knows no valid key, so no key is accepted.
using System;

namespace EO.WebBrowser
{
    public static class Runtime
    {
        public static bool IsLicensed { get; private set; }

        public static void AddLicense(string licenseKey)
        {
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                throw new ArgumentException("A licence key is required.", nameof(licenseKey));
            }
            IsLicensed = false;
        }
    }
}
