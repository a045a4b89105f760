/*
 * Gathers company and location fields plus lists of Product and DomainUser entries into one
 * request object. The constructor creates both lists empty, so callers can add to them straight
 * away.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.registration;

public class CreateRequest
{
    public string CompanyName { get; set; }
    public string CompanyIdentifier { get; set; }
    public string Country { get; set; }
    public string City { get; set; }
    public string StateProvince { get; set; }
    public string PostalCode { get; set; }

    public List<Product> Products { get; set; }
    public List<DomainUser> DomainUsers { get; set; }

    public CreateRequest()
    {
        Products = new List<Product>();
        DomainUsers = new List<DomainUser>();
    }
}
