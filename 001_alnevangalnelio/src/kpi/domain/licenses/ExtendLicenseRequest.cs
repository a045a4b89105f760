/*
 * Request body asking to move a product's license end date, optionally for every license.
 */
using System;
 
namespace alnevan.galnelio.kpi.domain.licenses
{
    public class ExtendLicenseRequest
    {
        public string ProductName { get; set; }
        public DateTime CurrentEndDate { get; set; }
        public DateTime NewEndDate { get; set; }
        public Boolean UpdateAllLicenses { get; set; }
    }
}
