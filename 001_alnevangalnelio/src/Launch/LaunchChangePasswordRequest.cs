/*
 * Request to set a user's new password for an app host and culture, with a flag marking the
 * password as encrypted and a certificate thumbprint.
 */
namespace alnevan.galnelio.launch
{
    public class LaunchChangePasswordRequest
    {
        public string AppHostKey { get; set; }

        public string CultureCode { get; set; }

        public string UserName { get; set; }

        public string NewPassword { get; set; }
        public bool IsEncrypted { get; set; }
        public string CertificateThumbprint { get; set; }
    }
}
