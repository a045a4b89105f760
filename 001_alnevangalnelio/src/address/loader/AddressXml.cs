/*
 * Element names for address data in XML: the single and plural record names, two street lines,
 * city, town, locality, region and state, postal code, a full form, and id and version keys.
 */
#pragma warning disable CA1707
using System;
using System.CodeDom;

namespace alnevan.galnelio.address.loader;

public static class AddressXml
{
    public const string Address = @"Address";
    public const string Addresses = @"Addresses";
    public const string Address1 = @"Address1";
    public const string Address2 = @"Address2";
    public const string City = @"City";
    public const string Country = @"Country";
    /// <summary>
    /// Country, CountyRegion and StateProvince each pair with a separate ...Code key, so a name and
    /// its code are kept apart.
    /// </summary>
    public const string CountryCode = @"CountryCode";
    public const string CountyRegion = @"CountyRegion";
    public const string CountyRegionCode = @"CountyRegionCode";
    public const string Full = @"Full";
    public const string PostalCode = @"PostalCode";
    public const string StateProvince = @"StateProvince";
    public const string StateProvinceCode = @"StateProvinceCode";
    public const string Town = @"Town";
    public const string Locality = @"Locality";
    public const string Id = @"Id";
    public const string Version = @"Version";
    public const string VersionId = @"VersionId";
}
