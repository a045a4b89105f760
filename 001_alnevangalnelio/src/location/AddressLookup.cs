using System;

namespace alnevan.galnelio.location
{
  /// <summary>
  /// Defines the parameters used to search for addresses.
  /// </summary>
  public class AddressLookup
  {
    /// <summary>
    /// Gets and sets the country for the address lookup.
    /// </summary>
    /// <value>The country.</value>
    public string Country { get; set; }

    /// <summary>
    /// Gets and sets the country code for the address lookup.
    /// </summary>
    /// <value>The country code.</value>
    public string CountryCode { get; set; }

    /// <summary>
    /// Gets and sets the lookup date associated with the address lookup.
    /// </summary>
    /// <value>The lookup date.</value>
    public DateTime LookupDate { get; set; }

    /// <summary>
    /// Gets and sets a state province or section of the address lookup.
    /// </summary>
    /// <value>The state province.</value>
    public string StateProvince { get; set; }

    /// <summary>
    /// Gets and sets a state province code or section of the address lookup.
    /// </summary>
    /// <value>The state province.</value>
    public string StateProvinceCode { get; set; }
  }
}
