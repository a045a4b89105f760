/*
 * Holds the user key and product name that GetUserLicenseInfo sends as command parameters.
 */
namespace alnevan.galnelio.license
{
    public class UserLicenseInfoRequest
    {
        public string UserKey { get; set; }

        public string ProductName { get; set; }

        public UserLicenseInfoRequest()
        {

        }
    }
}
