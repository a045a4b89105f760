/*
 * Carries the product name and two flags that GetDomainProductLicenseInfo forwards unchanged as
 * command parameters.
 */
namespace alnevan.galnelio.license
{
    public class ProductLicenseInfoRequest
    {
        public string ProductName { get; set; }

        public bool IncludeUserInfo { get; set; }

        public bool IncludeExpiredBatches { get; set; }

        public ProductLicenseInfoRequest()
        {
        }
    }
}
